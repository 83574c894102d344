using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.view.utils;

namespace RalriFen.view
{
	partial class RegistrationForm
	{
		private Button regButton;
		private Label contactLabel;
		private Label companyLabel;
		private Label phoneLabel;
		private Label mailLabel;
		private Label serialLabel;
		private Label occupationLabel;
		private CustomCheckBox sendNews;
		private Label text1Label;
		private Label newsLabel;
		private Label text2Label;
		private MyTextBox name;
		private MyTextBox company;
		private MyTextBox phone;
		private MyTextBox mail;
		private MyTextBox serial;
		private MyTextBox sfera;
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
            {
                components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			regButton = new Button();
			contactLabel = new Label();
			companyLabel = new Label();
			phoneLabel = new Label();
			mailLabel = new Label();
			serialLabel = new Label();
			occupationLabel = new Label();
			text1Label = new Label();
			newsLabel = new Label();
			text2Label = new Label();
			sfera = new MyTextBox();
			serial = new MyTextBox();
			mail = new MyTextBox();
			phone = new MyTextBox();
			company = new MyTextBox();
			name = new MyTextBox();
			sendNews = new CustomCheckBox();
			SuspendLayout();
			// 
			// regButton
			// 
			regButton.Location = new Point(345, 318);
			regButton.Name = "regButton";
			regButton.Size = new Size(210, 31);
			regButton.TabIndex = 0;
			regButton.Text = "Зарегистрировать";
			regButton.UseVisualStyleBackColor = true;
			regButton.Click += regButton_Click;
			// 
			// contactLabel
			// 
			contactLabel.AutoSize = true;
			contactLabel.Location = new Point(45, 82);
			contactLabel.Name = "contactLabel";
			contactLabel.Size = new Size(93, 13);
			contactLabel.TabIndex = 3;
			contactLabel.Text = "Контактное лицо";
			// 
			// companyLabel
			// 
			companyLabel.AutoSize = true;
			companyLabel.Location = new Point(45, 165);
			companyLabel.Name = "companyLabel";
			companyLabel.Size = new Size(58, 13);
			companyLabel.TabIndex = 4;
			companyLabel.Text = "Компания";
			// 
			// phoneLabel
			// 
			phoneLabel.AutoSize = true;
			phoneLabel.Location = new Point(45, 248);
			phoneLabel.Name = "phoneLabel";
			phoneLabel.Size = new Size(114, 13);
			phoneLabel.TabIndex = 11;
			phoneLabel.Text = "Контактный телефон";
			// 
			// mailLabel
			// 
			mailLabel.AutoSize = true;
			mailLabel.Location = new Point(342, 82);
			mailLabel.Name = "mailLabel";
			mailLabel.Size = new Size(104, 13);
			mailLabel.TabIndex = 12;
			mailLabel.Text = "Электронная почта";
			// 
			// serialLabel
			// 
			serialLabel.AutoSize = true;
			serialLabel.Location = new Point(342, 165);
			serialLabel.Name = "serialLabel";
			serialLabel.Size = new Size(143, 13);
			serialLabel.TabIndex = 13;
			serialLabel.Text = "Серийный номер принтера";
			// 
			// occupationLabel
			// 
			occupationLabel.AutoSize = true;
			occupationLabel.Location = new Point(342, 248);
			occupationLabel.Name = "occupationLabel";
			occupationLabel.Size = new Size(113, 13);
			occupationLabel.TabIndex = 14;
			occupationLabel.Text = "Сфера деятельности";
			// 
			// text1Label
			// 
			text1Label.AutoSize = true;
			text1Label.Location = new Point(25, 21);
			text1Label.Name = "text1Label";
			text1Label.Size = new Size(549, 26);
			text1Label.TabIndex = 16;
			text1Label.Text =
				"Для получения ключа активации для RalriFen* пожалуйста заполните форму регистрации продукта ниже.\r\nКлюч активации будет выслан Вам в течение 24 часов.";
			text1Label.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// newsLabel
			// 
			newsLabel.AutoSize = true;
			newsLabel.Location = new Point(68, 321);
			newsLabel.Name = "newsLabel";
			newsLabel.Size = new Size(253, 26);
			newsLabel.TabIndex = 17;
			newsLabel.Text = "Я хочу получать информацию об обновлении ПО\r\nи новости компании.\r\n";
			// 
			// text2Label
			// 
			text2Label.Location = new Point(12, 370);
			text2Label.Name = "text2Label";
			text2Label.Size = new Size(576, 53);
			text2Label.TabIndex = 18;
			text2Label.Text =
				"* Предоставляемая лицензия привязана к серийному номеру устройства компании PELDAVIA и не подлежит распространению. В случае нарушения условий использования, лицензия подлежит аннулированию.";
			text2Label.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// sfera
			// 
			sfera.BackColor = Color.Transparent;
			sfera.DecimalPlaces = 0;
			sfera.FixedColor = SystemColors.WindowText;
			sfera.FixedFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			sfera.FixedText = "";
			sfera.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			sfera.IsValueBox = false;
			sfera.Location = new Point(345, 264);
			sfera.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			sfera.MaximumSize = new Size(0, 34);
			sfera.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			sfera.MinimumSize = new Size(0, 34);
			sfera.Name = "sfera";
			sfera.Size = new Size(210, 34);
			sfera.TabIndex = 24;
			sfera.TextString = "";
			sfera.Value = new decimal(new int[] { 0, 0, 0, 0 });
			// 
			// serial
			// 
			serial.BackColor = Color.Transparent;
			serial.DecimalPlaces = 0;
			serial.FixedColor = SystemColors.WindowText;
			serial.FixedFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			serial.FixedText = "";
			serial.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			serial.IsValueBox = false;
			serial.Location = new Point(345, 181);
			serial.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			serial.MaximumSize = new Size(0, 34);
			serial.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			serial.MinimumSize = new Size(0, 34);
			serial.Name = "serial";
			serial.Size = new Size(210, 34);
			serial.TabIndex = 23;
			serial.TextString = "";
			serial.Value = new decimal(new int[] { 0, 0, 0, 0 });
			// 
			// mail
			// 
			mail.BackColor = Color.Transparent;
			mail.DecimalPlaces = 0;
			mail.FixedColor = SystemColors.WindowText;
			mail.FixedFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			mail.FixedText = "";
			mail.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			mail.IsValueBox = false;
			mail.Location = new Point(345, 98);
			mail.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			mail.MaximumSize = new Size(0, 34);
			mail.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			mail.MinimumSize = new Size(0, 34);
			mail.Name = "mail";
			mail.Size = new Size(210, 34);
			mail.TabIndex = 22;
			mail.TextString = "";
			mail.Value = new decimal(new int[] { 0, 0, 0, 0 });
			// 
			// phone
			// 
			phone.BackColor = Color.Transparent;
			phone.DecimalPlaces = 0;
			phone.FixedColor = SystemColors.WindowText;
			phone.FixedFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			phone.FixedText = "";
			phone.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			phone.IsValueBox = false;
			phone.Location = new Point(48, 264);
			phone.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			phone.MaximumSize = new Size(0, 34);
			phone.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			phone.MinimumSize = new Size(0, 34);
			phone.Name = "phone";
			phone.Size = new Size(210, 34);
			phone.TabIndex = 21;
			phone.TextString = "";
			phone.Value = new decimal(new int[] { 0, 0, 0, 0 });
			// 
			// company
			// 
			company.BackColor = Color.Transparent;
			company.DecimalPlaces = 0;
			company.FixedColor = SystemColors.WindowText;
			company.FixedFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			company.FixedText = "";
			company.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			company.IsValueBox = false;
			company.Location = new Point(48, 181);
			company.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			company.MaximumSize = new Size(0, 34);
			company.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			company.MinimumSize = new Size(0, 34);
			company.Name = "company";
			company.Size = new Size(210, 34);
			company.TabIndex = 20;
			company.TextString = "";
			company.Value = new decimal(new int[] { 0, 0, 0, 0 });
			// 
			// name
			// 
			name.BackColor = Color.Transparent;
			name.DecimalPlaces = 0;
			name.FixedColor = SystemColors.WindowText;
			name.FixedFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			name.FixedText = "";
			name.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			name.IsValueBox = false;
			name.Location = new Point(48, 98);
			name.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			name.MaximumSize = new Size(0, 34);
			name.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			name.MinimumSize = new Size(0, 34);
			name.Name = "name";
			name.Size = new Size(210, 34);
			name.TabIndex = 19;
			name.TextString = "";
			name.Value = new decimal(new int[] { 0, 0, 0, 0 });
			// 
			// sendNews
			// 
			sendNews.Checked = true;
			sendNews.CheckState = CheckState.Checked;
			sendNews.Location = new Point(47, 323);
			sendNews.Name = "sendNews";
			sendNews.Size = new Size(24, 26);
			sendNews.TabIndex = 15;
			sendNews.UseVisualStyleBackColor = true;
			// 
			// RegistrationForm
			// 
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(600, 436);
			Controls.Add(sfera);
			Controls.Add(serial);
			Controls.Add(mail);
			Controls.Add(phone);
			Controls.Add(company);
			Controls.Add(name);
			Controls.Add(text2Label);
			Controls.Add(newsLabel);
			Controls.Add(text1Label);
			Controls.Add(sendNews);
			Controls.Add(occupationLabel);
			Controls.Add(serialLabel);
			Controls.Add(mailLabel);
			Controls.Add(phoneLabel);
			Controls.Add(companyLabel);
			Controls.Add(contactLabel);
			Controls.Add(regButton);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RegistrationForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Форма регистрации";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
