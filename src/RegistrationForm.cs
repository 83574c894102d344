/*
 * Collects contact details and a printer serial number, checks them, and emails them as a
 * registration request. The constructor fills the fields from a PolygonActivation object. The
 * register button validates each field and the serial's prefix and layout, then SendMail sends the
 * message asynchronously. Only when that send completes without error are the edited values
 * written back to the object and DialogResult set to OK. The register button stays disabled from
 * the start of a send until it completes or fails.
 */
using System;
using System.Net.Mail;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace RalriFen.view
{
	public partial class RegistrationForm : Form
	{
		/// <summary>
		/// Builds an SMTP client on port 587 with SSL and explicit credentials and starts an
		/// asynchronous send, so the result is handled in the SendCompleted callback, not on
		/// return. An exception thrown before the send starts is caught below and reported like a
		/// failed send.
		/// </summary>
		private void SendMail(string smtpServer, string from, string password,
			 string mailto, string caption, string message, string attachFile = null)
		{
			var smtpClient = new SmtpClient();
			smtpClient.Port = 587;
			smtpClient.Host = smtpServer;
			smtpClient.EnableSsl = true;
			smtpClient.Timeout = 10000;
			smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
			smtpClient.UseDefaultCredentials = false;
			smtpClient.Credentials = new NetworkCredential(from, password);
			var mail = new MailMessage(from, mailto, caption, message);
			// UTF-8 keeps the Cyrillic field labels in the body intact.
			mail.BodyEncoding = Encoding.UTF8;
			// Runs once SendAsync finishes. On this path it owns disposal of the message, and it
			// re-enables the button whatever the outcome.
			smtpClient.SendCompleted += new SendCompletedEventHandler((s, e) =>
																		{
																			mail.Dispose();
																			if (e.Error != null)
																				MessageBox.Show(string.Format(model.Trans.T("MB_REG_SEND_ERROR"), e.Error), model.Trans.T("MB_ERROR_CAPTION"),
																								MessageBoxButtons.OK,
																								MessageBoxIcon.Error);
																			else
																			{
																				// The three Pro types get a different confirmation
																				// text; the same three types can select the other
																				// recipient in regButton_Click.
																				if (_type == utils.PrinterType.DesignerPRO250 || _type == utils.PrinterType.DesignerXLPro || _type == utils.PrinterType.DesignerXPro)
																					MessageBox.Show(model.Trans.T("MB_REG_SEND_OK"), model.Trans.T("MB_REG_OK_CONFIRM_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
																				else
																					MessageBox.Show(model.Trans.T("MB_REG_SEND_OK_SIMPLE"), model.Trans.T("MB_REG_OK_CONFIRM_CAPTION"),
																								MessageBoxButtons.OK,
																								MessageBoxIcon.Information);
																				// Setting DialogResult closes a modally shown form.
																				// The field values are copied back to _pa only here,
																				// after a confirmed send.
																				DialogResult = DialogResult.OK;
																				_pa.Name = name.TextString;
																				_pa.Company = company.TextString;
																				_pa.Phone = phone.TextString;
																				_pa.EMail = this.mail.TextString;
																				_pa.Occupation = sfera.TextString;
																				_pa.IWantInfo = sendNews.Checked;
																			}
																			regButton.Enabled = true;
																		});
			try
			{
				smtpClient.SendAsync(mail, null);
			}
			catch (Exception ex)
			{
				// SendAsync threw synchronously, so SendCompleted will not run: the message is
				// disposed and the button re-enabled here instead.
				mail.Dispose();
				MessageBox.Show(string.Format(model.Trans.T("MB_REG_SEND_ERROR"), ex.Message), model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				regButton.Enabled = true;
				canOfflineReg = true;
			}
		}

		private PolygonActivation _pa;
		private utils.PrinterType _type;
		private bool canOfflineReg;

		/// <summary>
		/// InitializeComponent must run first because translate and the prefills below use the
		/// controls it creates. translate then replaces the designer's fixed texts with translated
		/// ones.
		/// </summary>
		public RegistrationForm(PolygonActivation pa, utils.PrinterType type)
		{
			InitializeComponent();
			translate();
			canOfflineReg = false;
			_pa = pa;
			_type = type;
			name.TextString = _pa.Name;
			company.TextString = _pa.Company;
			phone.TextString = _pa.Phone;
			mail.TextString = _pa.EMail;
			sfera.TextString = _pa.Occupation;
			sendNews.Checked = _pa.IWantInfo;
		}

		private void translate()
		{
			Text = model.Trans.T("C_REG_TXT");
			text1Label.Text = model.Trans.T("L_REG_TXT1");
			contactLabel.Text = model.Trans.T("L_REG_NAME");
			mailLabel.Text = model.Trans.T("L_REG_MAIL");
			companyLabel.Text = model.Trans.T("L_REG_COMPANY");
			phoneLabel.Text = model.Trans.T("L_REG_PHONE");
			serialLabel.Text = model.Trans.T("L_REG_SERIAL");
			occupationLabel.Text = model.Trans.T("L_REG_OCCUPATION");
			regButton.Text = model.Trans.T("B_REG_SEND");
			newsLabel.Text = model.Trans.T("L_REG_NEWS");
			text2Label.Text = model.Trans.T("L_REG_TXT2");
		}

		public static bool IsValidEmail(string email)
		{
			try
			{
				var addr = new System.Net.Mail.MailAddress(email);
				return addr.Address == email;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Ctrl+Shift+E confirms the form without validating or sending anything. It shows the
		/// success message, copies the fields to _pa and sets DialogResult. Returning true consumes
		/// the key; every other key goes to the base handling.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Shift | Keys.Control | Keys.E))
			{
				MessageBox.Show(model.Trans.T("MB_REG_SEND_OK"), model.Trans.T("MB_REG_OK_CONFIRM_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				DialogResult = DialogResult.OK;
				_pa.Name = name.TextString;
				_pa.Company = company.TextString;
				_pa.Phone = phone.TextString;
				_pa.EMail = mail.TextString;
				_pa.Occupation = sfera.TextString;
				_pa.IWantInfo = sendNews.Checked;
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void regButton_Click(object sender, EventArgs e)
		{
			// Checks run in a fixed order and stop at the first empty field, naming that field in
			// the message.
			if (name.TextString == string.Empty)
			{
				MessageBox.Show(string.Format(model.Trans.T("MB_EMPTY_FIELD_REG"), model.Trans.T("L_REG_NAME")), model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				return;
			}
			if (company.TextString == string.Empty)
			{
				MessageBox.Show(string.Format(model.Trans.T("MB_EMPTY_FIELD_REG"), model.Trans.T("L_REG_COMPANY")), model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				return;
			}
			if (phone.TextString == string.Empty)
			{
				MessageBox.Show(string.Format(model.Trans.T("MB_EMPTY_FIELD_REG"), model.Trans.T("L_REG_PHONE")), model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				return;
			}
			if (mail.TextString == string.Empty)
			{
				MessageBox.Show(string.Format(model.Trans.T("MB_EMPTY_FIELD_REG"), model.Trans.T("L_REG_MAIL")), model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				return;
			}
			if (sfera.TextString == string.Empty)
			{
				MessageBox.Show(string.Format(model.Trans.T("MB_EMPTY_FIELD_REG"), model.Trans.T("L_REG_OCCUPATION")), model.Trans.T("MB_ERROR_CAPTION"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Serials shorter than 13 characters are rejected before prefix parsing; the exact
			// length rule is enforced below.
			if (serial.TextString.Length < 13)
			{
				MessageBox.Show(model.Trans.T("MB_REG_WRONG_FORMAT"), model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			var str = string.Empty;
			var t = true;
			// Each printer type requires its own case-insensitive prefix, which is stripped off
			// into str, and a wrong prefix sets t to false. DesignerClassic leaves str empty, so
			// the length check below rejects it.
			switch (_type)
			{
				case utils.PrinterType.Designer:
					if (!serial.TextString.ToLower().StartsWith("d"))
						t = false;
					else
						str = serial.TextString.Remove(0, 1);
					break;
				case utils.PrinterType.DesignerPRO250:
					if (!serial.TextString.ToLower().StartsWith("dp"))
						t = false;
					else
						str = serial.TextString.Remove(0, 2);
					break;
				case utils.PrinterType.DesignerX:
					if (!serial.TextString.ToLower().StartsWith("dx"))
						t = false;
					else
						str = serial.TextString.Remove(0, 2);
					break;
				case utils.PrinterType.DesignerXL:
					if (!serial.TextString.ToLower().StartsWith("dxl"))
						t = false;
					else
						str = serial.TextString.Remove(0, 3);
					break;
				case utils.PrinterType.DesignerXLPro:
					if (!serial.TextString.ToLower().StartsWith("dxlp"))
						t = false;
					else
						str = serial.TextString.Remove(0, 4);
					break;
				case utils.PrinterType.DesignerXPro:
					if (!serial.TextString.ToLower().StartsWith("dpx"))
						t = false;
					else
						str = serial.TextString.Remove(0, 3);
					break;
				case utils.PrinterType.DesignerClassic:
					break;
			}
			// Exactly 12 characters must remain after the prefix. Example for DesignerPRO250:
			// "DPabcd2305RU12" strips to "abcd2305RU12". The first 4 characters are skipped, num
			// is 23 and num2 is 5, which lie in 10–99 and 1–12. The rest, "RU12", starts with
			// "ru", so the serial passes. The pair 9 and 17 is the one accepted exception to the
			// ranges.
			if (t) //validation
			{
				if (str.Length != 12) t = false;
				else
				{
					str = str.Remove(0, 4);
					int num;
					if (!int.TryParse(str.Substring(0, 2), out num)) t = false;
					else
					{
						int num2;
						if (!int.TryParse(str.Substring(2, 2), out num2)) t = false;
						else
						{
							if ((num >= 10 && num <= 99 && num2 >= 1 && num2 <= 12) || (num == 9 && num2 == 17))
							{
								str = str.Remove(0, 4);
								if (!str.ToLower().StartsWith("ru") && !str.ToLower().StartsWith("eu"))
									t = false;
							}
							else t = false;
						}
					}
				}
			}
			if (t)
			{
				if (!IsValidEmail(mail.TextString))
				{
					MessageBox.Show(model.Trans.T("MB_WRONG_MAIL_REG"), model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// The button stays disabled until the send completes or fails, so a second click
				// cannot start another send.
				regButton.Enabled = false;
				var messageBody = new StringBuilder();
				messageBody.AppendLine(string.Format("Контактное лицо: {0}", name.TextString));
				messageBody.AppendLine(string.Format("Компания: {0}", company.TextString));
				messageBody.AppendLine(string.Format("Телефон: {0}", phone.TextString));
				messageBody.AppendLine(string.Format("EMail: {0}", mail.TextString));
				messageBody.AppendLine(string.Format("Серийный номер: {0}", serial.TextString));
				messageBody.AppendLine(string.Format("Сфера деятельности: {0}", sfera.TextString));
				messageBody.AppendLine(string.Format("Согласился на подписку: {0}", sendNews.Checked ? "Да" : "Нет"));
				string recipient;
				// Pro types go to a different recipient while the application is not yet
				// activated.
				if ((_type == utils.PrinterType.DesignerPRO250 || _type == utils.PrinterType.DesignerXLPro || _type == utils.PrinterType.DesignerXPro) && !Main.main.IsActivated)
					recipient = "key_in@vendor.example";
				else
					recipient = "key@vendor.example";
				// The subject indexes PrinterTypeString by the enum's integer value, so that
				// array's order must follow PrinterType.
				SendMail("smtp.yandex.com", "key_out@vendor.example", "SMTP_PASSWORD_PLACEHOLDER", recipient,
										 "Регистрация " + utils.PrinterIconControl.PrinterTypeString[(int)_type], messageBody.ToString());
			}
			else
				MessageBox.Show(model.Trans.T("MB_REG_WRONG_FORMAT"), model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
