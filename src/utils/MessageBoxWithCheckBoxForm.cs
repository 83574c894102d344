namespace RalriFen.view.utils
{
    using model;
    using System.Linq;
    using System.Windows.Forms;
    
    public partial class MessageBoxWithCheckBoxForm : Form
    {
        public MessageBoxWithCheckBoxForm(int currentVersion, string[] versionFileLines)
        {
            InitializeComponent();
            translate();
            // currentVersion is divided by 100, so 123 is shown as "1.23".
            curr_text.Text = (currentVersion / 100f).ToString("F2", Main.main.provider);
            new_text.Text = versionFileLines[0];
            // versionFileLines[0] is shown as the new version, versionFileLines[1] is dropped, and the remaining lines list
            // the changes.
            version_text.Lines = versionFileLines.Skip(2).ToArray();
            version_text.Select(0, 0);
        }

        private void translate()
        {
            refresh.Text = Trans.T("B_PO_REFRESH");
            skip.Text = Trans.T("B_PO_SKIP");
            current_version.Text = Trans.T("L_CURR_VERSION_TXT");
            new_version.Text = Trans.T("L_NEW_VERSION_TXT");
        }

    }
}
