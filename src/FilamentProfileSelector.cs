/*
 * Lists the names in Main.main.filament_list and shows the selected profile's four parameter
 * groups in four PropertyGrids, editable only for user profiles. Add copies the selected profile
 * under the typed name; Delete removes a user profile. Adding, deleting and any grid edit set
 * listChanged, and FormClosed then writes the user list once, however the dialog was closed.
 * Callers read the chosen name through GetFilamentName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;

namespace RalriFen.view
{
    /// <summary>
    /// Выбор профиля пластика из Main.main.filament_list (кнопки филамента панелей нарезки) и
    /// менеджер профилей (меню Настройки): пользовательский профиль можно создать копией
    /// выбранного, изменить и удалить; изменения пишутся в файл пользовательских профилей.
    /// </summary>
    public class FilamentProfileSelector : Form
    {
        private ListBox profilesList;
        private TextBox nameBox;
        private Button addButton;
        private Button deleteButton;
        private Button okButton;
        private Button cancelButton;
        private TabControl paramsTabs;
        private PropertyGrid[] paramsGrids;
        private bool listChanged;

        /// <summary>
        /// Without a name the first profile is selected; centring on the parent replaces the Manual
        /// position set in InitializeComponent.
        /// </summary>
        public FilamentProfileSelector() : this(null)
        {
            StartPosition = FormStartPosition.CenterParent;
        }

        public FilamentProfileSelector(string selectedName)
        {
            InitializeComponent();
            FillList(selectedName);
        }

        public string GetFilamentName()
        {
            // Null when nothing is selected.
            return profilesList.SelectedItem as string;
        }

        private Filament Selected
        {
            // Looked up again by name on each access, so it follows the list box selection.
            get { return Main.main.filament_list.GetFilament(GetFilamentName()); }
        }

        private void FillList(string selectedName)
        {
            profilesList.Items.Clear();
            foreach (Filament f in Main.main.filament_list)
            {
                profilesList.Items.Add(f.Name);
            }
            // The list index is used as a list box index, which holds because both come from
            // iterating the same list in the same order.
            int index = Main.main.filament_list.GetFilamentIndex(selectedName);
            if (profilesList.Items.Count > 0)
            {
                // An unknown or null name selects the first profile; setting SelectedIndex raises
                // SelectedIndexChanged, which fills the grids.
                profilesList.SelectedIndex = index >= 0 ? index : 0;
            }
        }

        private void profilesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Filament f = Selected;
            deleteButton.Enabled = f != null && f.IsUser;
            // With no profile found, four nulls clear the grids.
            object[] parts = f == null ? new object[4] : new object[] { f.TemperatureParams, f.MechanicParams, f.CoolingParams, f.CommonParams };
            for (int i = 0; i < 4; i++)
            {
                paramsGrids[i].SelectedObject = parts[i];
                // заводские профили только для просмотра
                paramsGrids[i].Enabled = f != null && f.IsUser;
            }
        }

        /// <summary>
        /// Новый пользовательский профиль: копия выбранного под именем из поля.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            Filament src = Selected;
            string name = nameBox.Text.Trim();
            // Nothing is added without a selection, with a name that is empty after trimming, or
            // with a name already in the list.
            if (src == null || name.Length == 0 || Main.main.filament_list.GetFilamentIndex(name) >= 0)
            {
                return;
            }
            TemperatureParams t = src.TemperatureParams;
            MechanicParams m = src.MechanicParams;
            CoolingParams c = src.CoolingParams;
            CommonParams p = src.CommonParams;
            // The ID keeps only the user bit and the source's soluble bit. Fresh parameter objects
            // are built from the source's values, so the grids edit the copy's own objects.
            Filament f = new Filament(name, Filament.USER_MASK | (src.ID & Filament.SOLUBLE_MASK), src.ProfileVersion,
                new CommonParams(p.FirstLayerHeight, p.Price, p.Flowrate, p.ZHop),
                new CoolingParams(c.CoolModelKoeff, c.CoolBoxKoeff, c.CirculationBoxKoeff, c.MinLayerTime),
                new TemperatureParams(t.ExtrTemp, t.BedTemp, t.BoxTemp, t.RadiatorMaxTemp, t.ExtractTemp, t.CoolTemp, t.CoolTime),
                new MechanicParams(m.ExtractSpeed, m.PurgeSpeed, m.RetractSpeed, m.UnretractSpeed, m.PurgeLength, m.RetractLength, m.UnretractLength));
            Main.main.filament_list.Add(f);
            listChanged = true;
            // Rebuilding the list selects the new profile by its name.
            FillList(name);
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            Filament f = Selected;
            if (f == null || !f.IsUser)
            {
                return;
            }
            // The old index picks the neighbour after deletion: deleting index 2 of 4 leaves 3
            // items and selects index 2, the profile that followed; deleting the last one selects
            // the new last.
            int index = profilesList.SelectedIndex;
            Main.main.filament_list.Remove(f);
            listChanged = true;
            // FillList selects the first item, and the lines below replace that selection.
            FillList(null);
            if (profilesList.Items.Count > 0)
            {
                profilesList.SelectedIndex = Math.Min(index, profilesList.Items.Count - 1);
            }
        }

        private void FilamentProfileSelector_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saved on any close, including Cancel, once something has changed.
            if (listChanged)
            {
                Main.main.filament_list.SaveUserList();
            }
        }

        /// <summary>
        /// Double-clicking a profile closes with OK like the OK button, and any property edit in a
        /// grid sets listChanged.
        /// </summary>
        private void InitializeComponent()
        {
            profilesList = new ListBox();
            nameBox = new TextBox();
            addButton = new Button();
            deleteButton = new Button();
            okButton = new Button();
            cancelButton = new Button();
            paramsTabs = new TabControl();
            paramsGrids = new PropertyGrid[4];
            string[] pages = { "TemperatureParams", "MechanicParams", "CoolingParams", "CommonParams" };
            SuspendLayout();
            profilesList.Location = new Point(12, 40);
            profilesList.Size = new Size(260, 290);
            profilesList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
            profilesList.SelectedIndexChanged += profilesList_SelectedIndexChanged;
            profilesList.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
            nameBox.Location = new Point(12, 12);
            nameBox.Size = new Size(260, 22);
            nameBox.Text = Trans.T("S_PROFILE_NEW");
            addButton.Location = new Point(280, 10);
            addButton.Size = new Size(110, 26);
            addButton.Text = Trans.T("B_PROFILE_ADD");
            addButton.Click += addButton_Click;
            deleteButton.Location = new Point(396, 10);
            deleteButton.Size = new Size(110, 26);
            deleteButton.Text = Trans.T("B_PROFILE_DELETE");
            deleteButton.Click += deleteButton_Click;
            paramsTabs.Location = new Point(280, 40);
            paramsTabs.Size = new Size(400, 290);
            paramsTabs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            for (int i = 0; i < 4; i++)
            {
                TabPage page = new TabPage(pages[i]);
                paramsGrids[i] = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
                paramsGrids[i].PropertyValueChanged += (s, e) => { listChanged = true; };
                page.Controls.Add(paramsGrids[i]);
                paramsTabs.TabPages.Add(page);
            }
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(454, 340);
            okButton.Size = new Size(110, 30);
            okButton.Text = Trans.T("B_ACCEPT");
            okButton.DialogResult = DialogResult.OK;
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.Location = new Point(570, 340);
            cancelButton.Size = new Size(110, 30);
            cancelButton.Text = Trans.T("B_CLOSE");
            cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = okButton;
            CancelButton = cancelButton;
            BackColor = Color.White;
            ClientSize = new Size(692, 380);
            Controls.Add(profilesList);
            Controls.Add(nameBox);
            Controls.Add(addButton);
            Controls.Add(deleteButton);
            Controls.Add(paramsTabs);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = Trans.T("M_PROFILES_MANAGER");
            FormClosed += FilamentProfileSelector_FormClosed;
            ResumeLayout(false);
        }
    }
}
