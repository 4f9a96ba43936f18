/*
 * Shows a tabbed settings window that edits the persisted application settings and passes most
 * changes straight to the main form through MainForm.TheMainForm. Most controls write into
 * Properties.Settings.Default as soon as they change. The hot key is the exception: it waits until
 * Apply is pressed. When the user closes the window it is only hidden, so the same instance is
 * shown again later. Load fills the controls from the settings once, and VisibleChanged refreshes
 * the autorun state and the display list on every showing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ColorVeil
{
  public class SettingsForm : Form
  {
    /// <summary>
    /// Set while UpdateColorTextAndSample writes the color text box, so ColorTextBox_TextChanged
    /// ignores that write instead of parsing it and saving it back.
    /// </summary>
    private bool changeByProgram;
    private IContainer components;
    private Button quitButton;
    private Button pickColorButton;
    private Button randomColorButton;
    private Label opacityLabel;
    private TrackBar opacityTrackBar;
    private ColorDialog colorDialog;
    private TabControl settingsTabControl;
    private TabPage appearanceTabPage;
    private TabPage aboutTabPage;
    private Label colorLabel;
    private TextBox colorTextBox;
    private Label aboutLabel;
    private FlowLayoutPanel mainButtonsFlowLayoutPanel;
    private Button turnVeilOnOffButton;
    private FlowLayoutPanel appearanceFlowLayoutPanel;
    private TabPage generalTabPage;
    private FlowLayoutPanel generalTabFlowLayoutPanel;
    private Label hotKeyLabel;
    private Button hotKeyApplyButton;
    private HotKeyTextBox hotKeyTextBox;
    private Label failedHotKeyLabel;
    private Label label1;
    private CheckBox startOnStartupCheckBox;
    private CheckBox turnVeilOnStartupCheckBox;
    private FlowLayoutPanel aboutFlowLayoutPanel;
    private LinkLabel appPageLinkLabel;
    private PictureBox appIconPictureBox;
    private FlowLayoutPanel colorButtonsFlowLayoutPanel;
    private Button viewHelpButton;
    private PictureBox colorSamplePictureBox;
    private CheckBox showNotificationIconCheckBox;
    private FlowLayoutPanel hotKeyButtonsFlowLayoutPanel;
    private Button checkForUpdatesButton;
    private CheckBox showWelcomeScreenCheckBox;
    private TabPage multiDisplayPage;
    private FlowLayoutPanel multiDisplayFlowLayoutPanel;
    private Label displaysLabel;
    private ComboBox displaysComboBox;
    private Label builtInMultiMonitorLabel;

    public SettingsForm()
    {
      this.Font = SystemFonts.MessageBoxFont;
      this.InitializeComponent();
    }

    /// <summary>
    /// A successful registration clears the red failure label by setting it to empty text.
    /// </summary>
    internal void ShowHotKeyRegisterResult(bool result)
    {
      this.failedHotKeyLabel.Text = result ? string.Empty : Properties.Resources.HotKeyFailedMessage;
    }

    internal void UpdateTurnOnOffButton(bool isOn)
    {
      this.turnVeilOnOffButton.Text = isOn ? Properties.Resources.TurnOffVeilButton : Properties.Resources.TurnOnVeilButton;
    }

    private void SettingsForm_Load(object sender, EventArgs e)
    {
      this.UpdateColorTextAndSample();
      this.colorTextBox.AutoCompleteCustomSource.AddRange(Enum.GetNames(typeof (KnownColor)));
      // The setting holds a fraction and the track bar holds whole percents (1 to 99), so 0.7
      // becomes 70.
      this.opacityTrackBar.Value = (int) Math.Round(Properties.Settings.Default.VeilOpacity * 100.0);
      this.UpdateOpacityText();
      this.hotKeyTextBox.HotKey = Properties.Settings.Default.VeilTurnOnOffHotKey;
      // Disabled after the HotKey assignment, so Apply starts off even if that assignment raised
      // TextChanged.
      this.hotKeyApplyButton.Enabled = false;
      this.showNotificationIconCheckBox.Checked = Properties.Settings.Default.ShowNotificationIcon;
      this.turnVeilOnStartupCheckBox.Checked = Properties.Settings.Default.VeilTurnOnStartup;
      // The label text is a template with the version in {0} and the year in {1}. Once formatted,
      // the placeholders are gone, so this works only on the first load.
      this.aboutLabel.Text = string.Format(CultureInfo.CurrentCulture, this.aboutLabel.Text, Application.ProductVersion, DateTime.Now.Year);
      // Makes both picture boxes square at their laid-out width.
      this.colorSamplePictureBox.Height = this.colorSamplePictureBox.Width;
      this.appIconPictureBox.Height = this.appIconPictureBox.Width;
    }

    /// <summary>
    /// Runs on every show or hide. Only a show refreshes the controls.
    /// </summary>
    private void SettingsForm_VisibleChanged(object sender, EventArgs e)
    {
      if (!this.Visible)
        return;
      try
      {
        // If the autorun state cannot be read, the box is shown unchecked.
        this.startOnStartupCheckBox.Checked = AutoRun.IsEnabled;
      }
      catch
      {
        this.startOnStartupCheckBox.Checked = false;
      }
      // Combo indices are 0 for the primary display, 1 for all displays, and 2 onward for each
      // screen in AllScreens order. With two screens there are four items. A saved index at or
      // above the item count leaves nothing selected.
      if (Screen.AllScreens.Length > 1)
      {
        this.displaysComboBox.Items.Clear();
        this.displaysComboBox.Items.Add("Primary display");
        this.displaysComboBox.Items.Add("All displays");
        foreach (Screen screen in Screen.AllScreens)
          this.displaysComboBox.Items.Add(screen.DeviceName);
        if (Properties.Settings.Default.MultiDisplayShowOn < this.displaysComboBox.Items.Count)
          this.displaysComboBox.SelectedIndex = Properties.Settings.Default.MultiDisplayShowOn;
      }
      // With a single screen the selector and its label are hidden.
      this.displaysComboBox.Visible = this.displaysLabel.Visible = Screen.AllScreens.Length > 1;
    }

    /// <summary>
    /// Only a user close is turned into a hide; other close reasons let the form close.
    /// </summary>
    private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (e.CloseReason != CloseReason.UserClosing)
        return;
      this.Visible = false;
      e.Cancel = true;
    }

    private void UpdateColorTextAndSample()
    {
      this.changeByProgram = true;
      // ToHtml yields a known color's name, or a #RRGGBB code.
      this.colorTextBox.Text = ColorTranslator.ToHtml(Properties.Settings.Default.VeilColor);
      this.changeByProgram = false;
      this.colorTextBox.ForeColor = Color.Black;
      this.colorSamplePictureBox.BackColor = Properties.Settings.Default.VeilColor;
    }

    private void ColorTextBox_TextChanged(object sender, EventArgs e)
    {
      if (this.changeByProgram)
        return;
      try
      {
        // FromHtml accepts hex codes and color names. Unparseable text throws, which turns the
        // text red and leaves the saved color as it was. Empty text gives Color.Empty, and that is
        // rejected along with Transparent and any color that is not fully opaque.
        Color color = ColorTranslator.FromHtml(this.colorTextBox.Text);
        if (color.IsEmpty || color == Color.Transparent || color.A != byte.MaxValue)
          throw new Exception();
        Properties.Settings.Default.VeilColor = color;
        this.colorSamplePictureBox.BackColor = Properties.Settings.Default.VeilColor;
        this.colorTextBox.ForeColor = Color.Black;
      }
      catch
      {
        this.colorTextBox.ForeColor = Color.Red;
      }
    }

    /// <summary>
    /// The dialog starts on the current color, and Cancel changes nothing.
    /// </summary>
    private void PickColorButton_Click(object sender, EventArgs e)
    {
      this.colorDialog.Color = Properties.Settings.Default.VeilColor;
      if (this.colorDialog.ShowDialog() != DialogResult.OK)
        return;
      Properties.Settings.Default.VeilColor = this.colorDialog.Color;
      this.UpdateColorTextAndSample();
    }

    private void RandomColorButton_Click(object sender, EventArgs e)
    {
      Properties.Settings.Default.VeilColor = Utils.GetRandomColor();
      this.UpdateColorTextAndSample();
    }

    private void UpdateOpacityText()
    {
      this.opacityLabel.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.OpacityLabelText, this.opacityTrackBar.Value);
    }

    private void OpacityTrackBar_Scroll(object sender, EventArgs e)
    {
      // For example, a track bar value of 45 is stored as 0.45.
      Properties.Settings.Default.VeilOpacity = this.opacityTrackBar.Value / 100.0;
      this.UpdateOpacityText();
    }

    /// <summary>
    /// Any text change enables Apply, including changes made in code.
    /// </summary>
    private void HotKeyTextBox_TextChanged(object sender, EventArgs e)
    {
      this.hotKeyApplyButton.Enabled = true;
    }

    private void HotKeyApplyButton_Click(object sender, EventArgs e)
    {
      // Apply is disabled again after the attempt, whatever the result, until the next edit.
      MainForm.TheMainForm.RegisterHotKey(this.hotKeyTextBox.HotKey);
      this.hotKeyApplyButton.Enabled = false;
    }

    /// <summary>
    /// Click arrives after the box has toggled, so Checked already holds the new state.
    /// </summary>
    private void ShowNotificationIconCheckBox_Click(object sender, EventArgs e)
    {
      Properties.Settings.Default.ShowNotificationIcon = this.showNotificationIconCheckBox.Checked;
      MainForm.TheMainForm.ToggleNotificationIcon(this.showNotificationIconCheckBox.Checked);
    }

    private void TurnVeilOnStartupCheckBox_Click(object sender, EventArgs e)
    {
      Properties.Settings.Default.VeilTurnOnStartup = this.turnVeilOnStartupCheckBox.Checked;
    }

    private void StartOnStartupCheckBox_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.startOnStartupCheckBox.Checked)
          AutoRun.Enable();
        else
          AutoRun.Disable();
      }
      catch (Exception ex)
      {
        // Reverts the toggle so the box matches the autorun state that actually applies, then
        // reports the error.
        this.startOnStartupCheckBox.Checked = !this.startOnStartupCheckBox.Checked;
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void DisplaysComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Uses the same index mapping built in SettingsForm_VisibleChanged, and immediately resizes
      // the main form to the chosen bounds.
      Properties.Settings.Default.MultiDisplayShowOn = this.displaysComboBox.SelectedIndex;
      MainForm.TheMainForm.Bounds = Utils.BoundsFromDisplayId(this.displaysComboBox.SelectedIndex);
    }

    private void AppPageLinkLabel_LinkClicked(
      object sender,
      LinkLabelLinkClickedEventArgs e)
    {
      Utils.OpenUrl(this.appPageLinkLabel.Text);
    }

    private void ViewHelpButton_Click(object sender, EventArgs e)
    {
      Utils.OpenUrl(Properties.Resources.AppHelpUrl);
    }

    private void CheckForUpdatesButton_Click(object sender, EventArgs e)
    {
      Utils.OpenUrl(Properties.Resources.CheckForUpdatesUrl);
    }

    private void TurnVeilOnOffButton_Click(object sender, EventArgs e)
    {
      MainForm.TheMainForm.ToggleVeil();
    }

    private void EventQuitButtonClick(object sender, EventArgs e)
    {
      MainForm.TheMainForm.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout with layout suspended, so controls are positioned in one pass. The
    /// welcome-screen box is data-bound both ways to its setting with OnPropertyChanged, so it
    /// needs no Click handler. The opacity track bar is limited to 1 to 99.
    /// </summary>
    private void InitializeComponent()
    {
      this.quitButton = new Button();
      this.pickColorButton = new Button();
      this.randomColorButton = new Button();
      this.opacityLabel = new Label();
      this.colorDialog = new ColorDialog();
      this.settingsTabControl = new TabControl();
      this.appearanceTabPage = new TabPage();
      this.colorSamplePictureBox = new PictureBox();
      this.appearanceFlowLayoutPanel = new FlowLayoutPanel();
      this.colorLabel = new Label();
      this.colorTextBox = new TextBox();
      this.colorButtonsFlowLayoutPanel = new FlowLayoutPanel();
      this.opacityTrackBar = new TrackBar();
      this.generalTabPage = new TabPage();
      this.generalTabFlowLayoutPanel = new FlowLayoutPanel();
      this.hotKeyLabel = new Label();
      this.hotKeyTextBox = new HotKeyTextBox();
      this.hotKeyButtonsFlowLayoutPanel = new FlowLayoutPanel();
      this.hotKeyApplyButton = new Button();
      this.failedHotKeyLabel = new Label();
      this.showNotificationIconCheckBox = new CheckBox();
      this.turnVeilOnStartupCheckBox = new CheckBox();
      this.showWelcomeScreenCheckBox = new CheckBox();
      this.startOnStartupCheckBox = new CheckBox();
      this.multiDisplayPage = new TabPage();
      this.multiDisplayFlowLayoutPanel = new FlowLayoutPanel();
      this.displaysLabel = new Label();
      this.displaysComboBox = new ComboBox();
      this.builtInMultiMonitorLabel = new Label();
      this.aboutTabPage = new TabPage();
      this.appIconPictureBox = new PictureBox();
      this.aboutFlowLayoutPanel = new FlowLayoutPanel();
      this.aboutLabel = new Label();
      this.appPageLinkLabel = new LinkLabel();
      this.viewHelpButton = new Button();
      this.checkForUpdatesButton = new Button();
      this.mainButtonsFlowLayoutPanel = new FlowLayoutPanel();
      this.turnVeilOnOffButton = new Button();
      this.label1 = new Label();
      this.settingsTabControl.SuspendLayout();
      this.appearanceTabPage.SuspendLayout();
      ((ISupportInitialize) this.colorSamplePictureBox).BeginInit();
      this.appearanceFlowLayoutPanel.SuspendLayout();
      this.colorButtonsFlowLayoutPanel.SuspendLayout();
      ((ISupportInitialize) this.opacityTrackBar).BeginInit();
      this.generalTabPage.SuspendLayout();
      this.generalTabFlowLayoutPanel.SuspendLayout();
      this.hotKeyButtonsFlowLayoutPanel.SuspendLayout();
      this.multiDisplayPage.SuspendLayout();
      this.multiDisplayFlowLayoutPanel.SuspendLayout();
      this.aboutTabPage.SuspendLayout();
      ((ISupportInitialize) this.appIconPictureBox).BeginInit();
      this.aboutFlowLayoutPanel.SuspendLayout();
      this.mainButtonsFlowLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      this.quitButton.Anchor = AnchorStyles.None;
      this.quitButton.BackColor = Color.Transparent;
      this.quitButton.Location = new Point(17, 44);
      this.quitButton.Margin = new Padding(2, 0, 2, 2);
      this.quitButton.Name = "quitButton";
      this.quitButton.Size = new Size(96, 29);
      this.quitButton.TabIndex = 2;
      this.quitButton.Text = "&Quit ColorVeil";
      this.quitButton.UseVisualStyleBackColor = false;
      this.quitButton.Click += new EventHandler(this.EventQuitButtonClick);
      this.pickColorButton.Location = new Point(0, 0);
      this.pickColorButton.Margin = new Padding(0, 0, 10, 0);
      this.pickColorButton.Name = "pickColorButton";
      this.pickColorButton.Size = new Size(80, 29);
      this.pickColorButton.TabIndex = 0;
      this.pickColorButton.Text = "&Pick...";
      this.pickColorButton.UseVisualStyleBackColor = true;
      this.pickColorButton.Click += new EventHandler(this.PickColorButton_Click);
      this.randomColorButton.Location = new Point(90, 0);
      this.randomColorButton.Margin = new Padding(0);
      this.randomColorButton.Name = "randomColorButton";
      this.randomColorButton.Size = new Size(80, 29);
      this.randomColorButton.TabIndex = 1;
      this.randomColorButton.Text = "&Random";
      this.randomColorButton.UseVisualStyleBackColor = true;
      this.randomColorButton.Click += new EventHandler(this.RandomColorButton_Click);
      this.opacityLabel.AutoSize = true;
      this.opacityLabel.Location = new Point(0, 112);
      this.opacityLabel.Margin = new Padding(0, 0, 0, 10);
      this.opacityLabel.Name = "opacityLabel";
      this.opacityLabel.Size = new Size(69, 13);
      this.opacityLabel.TabIndex = 3;
      this.opacityLabel.Text = "&Opacity: 70%";
      this.colorDialog.AnyColor = true;
      this.colorDialog.FullOpen = true;
      this.settingsTabControl.Controls.Add(this.appearanceTabPage);
      this.settingsTabControl.Controls.Add(this.generalTabPage);
      this.settingsTabControl.Controls.Add(this.multiDisplayPage);
      this.settingsTabControl.Controls.Add(this.aboutTabPage);
      this.settingsTabControl.Dock = DockStyle.Fill;
      this.settingsTabControl.Location = new Point(15, 15);
      this.settingsTabControl.Name = "settingsTabControl";
      this.settingsTabControl.SelectedIndex = 0;
      this.settingsTabControl.Size = new Size(389, 254);
      this.settingsTabControl.TabIndex = 0;
      this.appearanceTabPage.Controls.Add(this.colorSamplePictureBox);
      this.appearanceTabPage.Controls.Add(this.appearanceFlowLayoutPanel);
      this.appearanceTabPage.Location = new Point(4, 22);
      this.appearanceTabPage.Name = "appearanceTabPage";
      this.appearanceTabPage.Padding = new Padding(15, 30, 15, 15);
      this.appearanceTabPage.Size = new Size(381, 228);
      this.appearanceTabPage.TabIndex = 1;
      this.appearanceTabPage.Text = "Appearance";
      this.appearanceTabPage.UseVisualStyleBackColor = true;
      this.colorSamplePictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.colorSamplePictureBox.BackColor = Color.Black;
      this.colorSamplePictureBox.Location = new Point(266, 30);
      this.colorSamplePictureBox.MaximumSize = new Size(100, 100);
      this.colorSamplePictureBox.Name = "colorSamplePictureBox";
      this.colorSamplePictureBox.Size = new Size(100, 100);
      this.colorSamplePictureBox.TabIndex = 2;
      this.colorSamplePictureBox.TabStop = false;
      this.appearanceFlowLayoutPanel.Controls.Add(this.colorLabel);
      this.appearanceFlowLayoutPanel.Controls.Add(this.colorTextBox);
      this.appearanceFlowLayoutPanel.Controls.Add(this.colorButtonsFlowLayoutPanel);
      this.appearanceFlowLayoutPanel.Controls.Add(this.opacityLabel);
      this.appearanceFlowLayoutPanel.Controls.Add(this.opacityTrackBar);
      this.appearanceFlowLayoutPanel.Dock = DockStyle.Fill;
      this.appearanceFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
      this.appearanceFlowLayoutPanel.Location = new Point(15, 30);
      this.appearanceFlowLayoutPanel.Name = "appearanceFlowLayoutPanel";
      this.appearanceFlowLayoutPanel.Size = new Size(351, 183);
      this.appearanceFlowLayoutPanel.TabIndex = 0;
      this.appearanceFlowLayoutPanel.WrapContents = false;
      this.colorLabel.AutoSize = true;
      this.colorLabel.Location = new Point(0, 0);
      this.colorLabel.Margin = new Padding(0, 0, 0, 10);
      this.colorLabel.Name = "colorLabel";
      this.colorLabel.Size = new Size(207, 13);
      this.colorLabel.TabIndex = 0;
      this.colorLabel.Text = "Pick a &color, or type a color code or name:";
      this.colorTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
      this.colorTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
      this.colorTextBox.Location = new Point(0, 23);
      this.colorTextBox.Margin = new Padding(0, 0, 0, 10);
      this.colorTextBox.Name = "colorTextBox";
      this.colorTextBox.Size = new Size(225, 20);
      this.colorTextBox.TabIndex = 1;
      this.colorTextBox.TextChanged += new EventHandler(this.ColorTextBox_TextChanged);
      this.colorButtonsFlowLayoutPanel.AutoSize = true;
      this.colorButtonsFlowLayoutPanel.Controls.Add(this.pickColorButton);
      this.colorButtonsFlowLayoutPanel.Controls.Add(this.randomColorButton);
      this.colorButtonsFlowLayoutPanel.Location = new Point(0, 53);
      this.colorButtonsFlowLayoutPanel.Margin = new Padding(0, 0, 0, 30);
      this.colorButtonsFlowLayoutPanel.Name = "colorButtonsFlowLayoutPanel";
      this.colorButtonsFlowLayoutPanel.Size = new Size(170, 29);
      this.colorButtonsFlowLayoutPanel.TabIndex = 2;
      this.opacityTrackBar.BackColor = SystemColors.Window;
      this.appearanceFlowLayoutPanel.SetFlowBreak(this.opacityTrackBar, true);
      this.opacityTrackBar.Location = new Point(0, 135);
      this.opacityTrackBar.Margin = new Padding(0);
      this.opacityTrackBar.Maximum = 99;
      this.opacityTrackBar.Minimum = 1;
      this.opacityTrackBar.Name = "opacityTrackBar";
      this.opacityTrackBar.Size = new Size(225, 45);
      this.opacityTrackBar.TabIndex = 4;
      this.opacityTrackBar.TickStyle = TickStyle.None;
      this.opacityTrackBar.Value = 70;
      this.opacityTrackBar.Scroll += new EventHandler(this.OpacityTrackBar_Scroll);
      this.generalTabPage.Controls.Add(this.generalTabFlowLayoutPanel);
      this.generalTabPage.Location = new Point(4, 22);
      this.generalTabPage.Name = "generalTabPage";
      this.generalTabPage.Padding = new Padding(15, 30, 15, 15);
      this.generalTabPage.Size = new Size(381, 228);
      this.generalTabPage.TabIndex = 3;
      this.generalTabPage.Text = "General";
      this.generalTabPage.UseVisualStyleBackColor = true;
      this.generalTabFlowLayoutPanel.Controls.Add(this.hotKeyLabel);
      this.generalTabFlowLayoutPanel.Controls.Add(this.hotKeyTextBox);
      this.generalTabFlowLayoutPanel.Controls.Add(this.hotKeyButtonsFlowLayoutPanel);
      this.generalTabFlowLayoutPanel.Controls.Add(this.showNotificationIconCheckBox);
      this.generalTabFlowLayoutPanel.Controls.Add(this.turnVeilOnStartupCheckBox);
      this.generalTabFlowLayoutPanel.Controls.Add(this.showWelcomeScreenCheckBox);
      this.generalTabFlowLayoutPanel.Controls.Add(this.startOnStartupCheckBox);
      this.generalTabFlowLayoutPanel.Dock = DockStyle.Fill;
      this.generalTabFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
      this.generalTabFlowLayoutPanel.Location = new Point(15, 30);
      this.generalTabFlowLayoutPanel.Name = "generalTabFlowLayoutPanel";
      this.generalTabFlowLayoutPanel.Size = new Size(351, 183);
      this.generalTabFlowLayoutPanel.TabIndex = 1;
      this.generalTabFlowLayoutPanel.WrapContents = false;
      this.hotKeyLabel.AutoSize = true;
      this.hotKeyLabel.Location = new Point(0, 0);
      this.hotKeyLabel.Margin = new Padding(0, 0, 0, 10);
      this.hotKeyLabel.Name = "hotKeyLabel";
      this.hotKeyLabel.Size = new Size(191, 13);
      this.hotKeyLabel.TabIndex = 0;
      this.hotKeyLabel.Text = "Shortcut &key to turn the veil on and off:";
      this.hotKeyTextBox.HotKey = Keys.None;
      this.hotKeyTextBox.Location = new Point(0, 23);
      this.hotKeyTextBox.Margin = new Padding(0, 0, 0, 10);
      this.hotKeyTextBox.Name = "hotKeyTextBox";
      this.hotKeyTextBox.Size = new Size(225, 20);
      this.hotKeyTextBox.TabIndex = 1;
      this.hotKeyTextBox.Text = "None";
      this.hotKeyTextBox.TextChanged += new EventHandler(this.HotKeyTextBox_TextChanged);
      this.hotKeyButtonsFlowLayoutPanel.AutoSize = true;
      this.hotKeyButtonsFlowLayoutPanel.Controls.Add(this.hotKeyApplyButton);
      this.hotKeyButtonsFlowLayoutPanel.Controls.Add(this.failedHotKeyLabel);
      this.hotKeyButtonsFlowLayoutPanel.Location = new Point(0, 53);
      this.hotKeyButtonsFlowLayoutPanel.Margin = new Padding(0, 0, 0, 20);
      this.hotKeyButtonsFlowLayoutPanel.Name = "hotKeyButtonsFlowLayoutPanel";
      this.hotKeyButtonsFlowLayoutPanel.Size = new Size(90, 29);
      this.hotKeyButtonsFlowLayoutPanel.TabIndex = 2;
      this.hotKeyApplyButton.Enabled = false;
      this.hotKeyApplyButton.Location = new Point(0, 0);
      this.hotKeyApplyButton.Margin = new Padding(0, 0, 10, 0);
      this.hotKeyApplyButton.Name = "hotKeyApplyButton";
      this.hotKeyApplyButton.Size = new Size(80, 29);
      this.hotKeyApplyButton.TabIndex = 0;
      this.hotKeyApplyButton.Text = "&Apply";
      this.hotKeyApplyButton.UseVisualStyleBackColor = true;
      this.hotKeyApplyButton.Click += new EventHandler(this.HotKeyApplyButton_Click);
      this.failedHotKeyLabel.AutoSize = true;
      this.failedHotKeyLabel.ForeColor = Color.Red;
      this.failedHotKeyLabel.Location = new Point(90, 5);
      this.failedHotKeyLabel.Margin = new Padding(0, 5, 0, 10);
      this.failedHotKeyLabel.Name = "failedHotKeyLabel";
      this.failedHotKeyLabel.Size = new Size(0, 13);
      this.failedHotKeyLabel.TabIndex = 1;
      this.showNotificationIconCheckBox.AutoSize = true;
      this.showNotificationIconCheckBox.Checked = true;
      this.showNotificationIconCheckBox.CheckState = CheckState.Checked;
      this.showNotificationIconCheckBox.Location = new Point(0, 102);
      this.showNotificationIconCheckBox.Margin = new Padding(0, 0, 0, 5);
      this.showNotificationIconCheckBox.Name = "showNotificationIconCheckBox";
      this.showNotificationIconCheckBox.Size = new Size(245, 17);
      this.showNotificationIconCheckBox.TabIndex = 3;
      this.showNotificationIconCheckBox.Text = "Show the ColorVeil &icon in the notification area";
      this.showNotificationIconCheckBox.UseVisualStyleBackColor = true;
      this.showNotificationIconCheckBox.Click += new EventHandler(this.ShowNotificationIconCheckBox_Click);
      this.turnVeilOnStartupCheckBox.AutoSize = true;
      this.turnVeilOnStartupCheckBox.Checked = true;
      this.turnVeilOnStartupCheckBox.CheckState = CheckState.Checked;
      this.turnVeilOnStartupCheckBox.Location = new Point(0, 124);
      this.turnVeilOnStartupCheckBox.Margin = new Padding(0, 0, 0, 5);
      this.turnVeilOnStartupCheckBox.Name = "turnVeilOnStartupCheckBox";
      this.turnVeilOnStartupCheckBox.Size = new Size(201, 17);
      this.turnVeilOnStartupCheckBox.TabIndex = 4;
      this.turnVeilOnStartupCheckBox.Text = "Turn o&n the veil when ColorVeil starts";
      this.turnVeilOnStartupCheckBox.UseVisualStyleBackColor = true;
      this.turnVeilOnStartupCheckBox.Click += new EventHandler(this.TurnVeilOnStartupCheckBox_Click);
      this.showWelcomeScreenCheckBox.AutoSize = true;
      this.showWelcomeScreenCheckBox.Checked = Properties.Settings.Default.ShowWelcomeScreen;
      this.showWelcomeScreenCheckBox.CheckState = CheckState.Checked;
      this.showWelcomeScreenCheckBox.DataBindings.Add(new Binding("Checked", Properties.Settings.Default, "ShowWelcomeScreen", true, DataSourceUpdateMode.OnPropertyChanged));
      this.showWelcomeScreenCheckBox.Location = new Point(0, 146);
      this.showWelcomeScreenCheckBox.Margin = new Padding(0, 0, 0, 5);
      this.showWelcomeScreenCheckBox.Name = "showWelcomeScreenCheckBox";
      this.showWelcomeScreenCheckBox.Size = new Size(257, 17);
      this.showWelcomeScreenCheckBox.TabIndex = 5;
      this.showWelcomeScreenCheckBox.Text = "Show the &Welcome Screen when ColorVeil starts";
      this.showWelcomeScreenCheckBox.UseVisualStyleBackColor = true;
      this.startOnStartupCheckBox.AutoSize = true;
      this.startOnStartupCheckBox.Location = new Point(0, 168);
      this.startOnStartupCheckBox.Margin = new Padding(0, 0, 0, 5);
      this.startOnStartupCheckBox.Name = "startOnStartupCheckBox";
      this.startOnStartupCheckBox.Size = new Size(177, 17);
      this.startOnStartupCheckBox.TabIndex = 6;
      this.startOnStartupCheckBox.Text = "&Start ColorVeil on system startup";
      this.startOnStartupCheckBox.UseVisualStyleBackColor = true;
      this.startOnStartupCheckBox.Click += new EventHandler(this.StartOnStartupCheckBox_Click);
      this.multiDisplayPage.Controls.Add(this.multiDisplayFlowLayoutPanel);
      this.multiDisplayPage.Location = new Point(4, 22);
      this.multiDisplayPage.Name = "multiDisplayPage";
      this.multiDisplayPage.Padding = new Padding(15, 30, 15, 15);
      this.multiDisplayPage.Size = new Size(381, 228);
      this.multiDisplayPage.TabIndex = 4;
      this.multiDisplayPage.Text = "Multi-Display";
      this.multiDisplayPage.UseVisualStyleBackColor = true;
      this.multiDisplayFlowLayoutPanel.Controls.Add(this.displaysLabel);
      this.multiDisplayFlowLayoutPanel.Controls.Add(this.displaysComboBox);
      this.multiDisplayFlowLayoutPanel.Controls.Add(this.builtInMultiMonitorLabel);
      this.multiDisplayFlowLayoutPanel.Dock = DockStyle.Fill;
      this.multiDisplayFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
      this.multiDisplayFlowLayoutPanel.Location = new Point(15, 30);
      this.multiDisplayFlowLayoutPanel.Name = "multiDisplayFlowLayoutPanel";
      this.multiDisplayFlowLayoutPanel.Size = new Size(351, 183);
      this.multiDisplayFlowLayoutPanel.TabIndex = 0;
      this.multiDisplayFlowLayoutPanel.WrapContents = false;
      this.displaysLabel.AutoSize = true;
      this.displaysLabel.Location = new Point(0, 0);
      this.displaysLabel.Margin = new Padding(0, 0, 0, 10);
      this.displaysLabel.Name = "displaysLabel";
      this.displaysLabel.Size = new Size(86, 13);
      this.displaysLabel.TabIndex = 0;
      this.displaysLabel.Text = "Show the veil on";
      this.displaysComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.displaysComboBox.FormattingEnabled = true;
      this.displaysComboBox.Location = new Point(3, 26);
      this.displaysComboBox.Margin = new Padding(3, 3, 3, 10);
      this.displaysComboBox.Name = "displaysComboBox";
      this.displaysComboBox.Size = new Size(210, 21);
      this.displaysComboBox.TabIndex = 1;
      this.displaysComboBox.SelectedIndexChanged += new EventHandler(this.DisplaysComboBox_SelectedIndexChanged);
      this.builtInMultiMonitorLabel.AutoSize = true;
      this.builtInMultiMonitorLabel.Location = new Point(3, 57);
      this.builtInMultiMonitorLabel.Margin = new Padding(3, 0, 3, 10);
      this.builtInMultiMonitorLabel.Name = "builtInMultiMonitorLabel";
      this.builtInMultiMonitorLabel.Size = new Size(203, 13);
      this.builtInMultiMonitorLabel.TabIndex = 2;
      this.builtInMultiMonitorLabel.Text = "ColorVeil has built-in multi-monitor support.";
      this.aboutTabPage.Controls.Add(this.appIconPictureBox);
      this.aboutTabPage.Controls.Add(this.aboutFlowLayoutPanel);
      this.aboutTabPage.Location = new Point(4, 22);
      this.aboutTabPage.Name = "aboutTabPage";
      this.aboutTabPage.Padding = new Padding(15, 30, 15, 15);
      this.aboutTabPage.Size = new Size(381, 228);
      this.aboutTabPage.TabIndex = 2;
      this.aboutTabPage.Text = "About";
      this.aboutTabPage.UseVisualStyleBackColor = true;
      this.appIconPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.appIconPictureBox.Image = Properties.Resources.colorveil_icon_v5b;
      this.appIconPictureBox.Location = new Point(266, 30);
      this.appIconPictureBox.Margin = new Padding(30, 0, 0, 0);
      this.appIconPictureBox.MaximumSize = new Size(100, 100);
      this.appIconPictureBox.Name = "appIconPictureBox";
      this.appIconPictureBox.Size = new Size(100, 100);
      this.appIconPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
      this.appIconPictureBox.TabIndex = 4;
      this.appIconPictureBox.TabStop = false;
      this.aboutFlowLayoutPanel.Controls.Add(this.aboutLabel);
      this.aboutFlowLayoutPanel.Controls.Add(this.appPageLinkLabel);
      this.aboutFlowLayoutPanel.Controls.Add(this.viewHelpButton);
      this.aboutFlowLayoutPanel.Controls.Add(this.checkForUpdatesButton);
      this.aboutFlowLayoutPanel.Dock = DockStyle.Fill;
      this.aboutFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
      this.aboutFlowLayoutPanel.Location = new Point(15, 30);
      this.aboutFlowLayoutPanel.Name = "aboutFlowLayoutPanel";
      this.aboutFlowLayoutPanel.Size = new Size(351, 183);
      this.aboutFlowLayoutPanel.TabIndex = 1;
      this.aboutFlowLayoutPanel.WrapContents = false;
      this.aboutLabel.AutoSize = true;
      this.aboutLabel.Location = new Point(0, 0);
      this.aboutLabel.Margin = new Padding(0, 0, 0, 3);
      this.aboutLabel.Name = "aboutLabel";
      this.aboutLabel.Size = new Size(205, 39);
      this.aboutLabel.TabIndex = 0;
      this.aboutLabel.Text = "ColorVeil\r\nVersion {0}\r\nCopyright © 2013-{1} Selratra / VelleVo";
      this.appPageLinkLabel.AutoSize = true;
      this.appPageLinkLabel.Location = new Point(0, 42);
      this.appPageLinkLabel.Margin = new Padding(0, 0, 0, 30);
      this.appPageLinkLabel.Name = "appPageLinkLabel";
      this.appPageLinkLabel.Size = new Size(180, 13);
      this.appPageLinkLabel.TabIndex = 1;
      this.appPageLinkLabel.TabStop = true;
      this.appPageLinkLabel.Text = "https://www.vellevo.example/colorveil/";
      this.appPageLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.AppPageLinkLabel_LinkClicked);
      this.viewHelpButton.Location = new Point(0, 85);
      this.viewHelpButton.Margin = new Padding(0, 0, 0, 15);
      this.viewHelpButton.Name = "viewHelpButton";
      this.viewHelpButton.Size = new Size(112, 29);
      this.viewHelpButton.TabIndex = 4;
      this.viewHelpButton.Text = "View &Help";
      this.viewHelpButton.UseVisualStyleBackColor = true;
      this.viewHelpButton.Click += new EventHandler(this.ViewHelpButton_Click);
      this.checkForUpdatesButton.Location = new Point(0, 129);
      this.checkForUpdatesButton.Margin = new Padding(0, 0, 0, 20);
      this.checkForUpdatesButton.Name = "checkForUpdatesButton";
      this.checkForUpdatesButton.Size = new Size(112, 29);
      this.checkForUpdatesButton.TabIndex = 5;
      this.checkForUpdatesButton.Text = "Check for &Updates";
      this.checkForUpdatesButton.UseVisualStyleBackColor = true;
      this.checkForUpdatesButton.Click += new EventHandler(this.CheckForUpdatesButton_Click);
      this.mainButtonsFlowLayoutPanel.AutoSize = true;
      this.mainButtonsFlowLayoutPanel.Controls.Add(this.turnVeilOnOffButton);
      this.mainButtonsFlowLayoutPanel.Controls.Add(this.quitButton);
      this.mainButtonsFlowLayoutPanel.Dock = DockStyle.Right;
      this.mainButtonsFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
      this.mainButtonsFlowLayoutPanel.Location = new Point(404, 15);
      this.mainButtonsFlowLayoutPanel.Name = "mainButtonsFlowLayoutPanel";
      this.mainButtonsFlowLayoutPanel.Padding = new Padding(15, 0, 0, 0);
      this.mainButtonsFlowLayoutPanel.Size = new Size(115, 254);
      this.mainButtonsFlowLayoutPanel.TabIndex = 1;
      this.turnVeilOnOffButton.Anchor = AnchorStyles.None;
      this.turnVeilOnOffButton.BackColor = Color.Transparent;
      this.turnVeilOnOffButton.Location = new Point(17, 0);
      this.turnVeilOnOffButton.Margin = new Padding(2, 0, 2, 15);
      this.turnVeilOnOffButton.Name = "turnVeilOnOffButton";
      this.turnVeilOnOffButton.Size = new Size(96, 29);
      this.turnVeilOnOffButton.TabIndex = 0;
      this.turnVeilOnOffButton.Text = "&Turn off veil";
      this.turnVeilOnOffButton.UseVisualStyleBackColor = false;
      this.turnVeilOnOffButton.Click += new EventHandler(this.TurnVeilOnOffButton_Click);
      this.label1.AutoSize = true;
      this.label1.ForeColor = Color.Red;
      this.label1.Location = new Point(0, 53);
      this.label1.Margin = new Padding(0, 0, 0, 10);
      this.label1.Name = "label1";
      this.label1.Size = new Size(102, 13);
      this.label1.TabIndex = 7;
      this.label1.Text = "Failed to set hotkey.";
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.FromArgb(242, 242, 242);
      this.ClientSize = new Size(534, 284);
      this.Controls.Add(this.settingsTabControl);
      this.Controls.Add(this.mainButtonsFlowLayoutPanel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Margin = new Padding(2);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SettingsForm";
      this.Padding = new Padding(15);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "ColorVeil Settings";
      this.TopMost = true;
      this.FormClosing += new FormClosingEventHandler(this.SettingsForm_FormClosing);
      this.Load += new EventHandler(this.SettingsForm_Load);
      this.VisibleChanged += new EventHandler(this.SettingsForm_VisibleChanged);
      this.settingsTabControl.ResumeLayout(false);
      this.appearanceTabPage.ResumeLayout(false);
      ((ISupportInitialize) this.colorSamplePictureBox).EndInit();
      this.appearanceFlowLayoutPanel.ResumeLayout(false);
      this.appearanceFlowLayoutPanel.PerformLayout();
      this.colorButtonsFlowLayoutPanel.ResumeLayout(false);
      ((ISupportInitialize) this.opacityTrackBar).EndInit();
      this.generalTabPage.ResumeLayout(false);
      this.generalTabFlowLayoutPanel.ResumeLayout(false);
      this.generalTabFlowLayoutPanel.PerformLayout();
      this.hotKeyButtonsFlowLayoutPanel.ResumeLayout(false);
      this.hotKeyButtonsFlowLayoutPanel.PerformLayout();
      this.multiDisplayPage.ResumeLayout(false);
      this.multiDisplayFlowLayoutPanel.ResumeLayout(false);
      this.multiDisplayFlowLayoutPanel.PerformLayout();
      this.aboutTabPage.ResumeLayout(false);
      ((ISupportInitialize) this.appIconPictureBox).EndInit();
      this.aboutFlowLayoutPanel.ResumeLayout(false);
      this.aboutFlowLayoutPanel.PerformLayout();
      this.mainButtonsFlowLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
