/*
 * Shows a borderless, topmost, click-through window tinted with the saved veil colour and opacity
 * over the chosen display. Load sizes the window, subscribes to display changes, shares the
 * executable's icon and registers the saved hotkey. Shown applies the startup settings and starts
 * a 55 ms timer that keeps the veil in front. The WM_HOTKEY message and a left click on the tray
 * icon toggle the veil, and a right click shows or hides the settings form. Closing saves
 * settings, unregisters the hotkey and unsubscribes from display events.
 */
using ColorVeil.Properties;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace ColorVeil
{
    public class MainForm : Form
    {
        /// <summary>
        /// OR'd into the extended style in CreateParams: layered lets Opacity take effect, and
        /// transparent lets mouse input fall through to the windows beneath the veil.
        /// </summary>
        private const int WS_EX_LAYERED = 0x80000;
        private const int WS_EX_TRANSPARENT = 0x20;
        private const int WM_HOTKEY = 0x0312;

        private readonly SettingsForm settingsForm;
        private System.ComponentModel.IContainer components;
        private Timer topmostTimer;
        private NotifyIcon notifyIcon;
        private Timer updateBoundsTimer;

        /// <summary>
        /// Set in the constructor so the static display-change handler can reach the instance.
        /// </summary>
        public static MainForm TheMainForm { get; private set; }

        protected override CreateParams CreateParams
        {
            [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_LAYERED | WS_EX_TRANSPARENT;

                return cp;
            }
        }

        public MainForm()
        {
            Font = System.Drawing.SystemFonts.MessageBoxFont;

            InitializeComponent();
            TheMainForm = this;
            settingsForm = new SettingsForm();
        }

        private void UpdateVeilBounds()
        {
            // With a single screen the saved choice is ignored and id 0, the primary display, is
            // used.
            int displayId = Screen.AllScreens.Length > 1 ? Settings.Default.MultiDisplayShowOn : 0;
            this.Bounds = Utils.BoundsFromDisplayId(displayId);
        }

        internal void ShowSettingsForm(bool activate = true)
        {
            if (!settingsForm.Visible)
            {
                settingsForm.Show(this);
                if (activate)
                {
                    settingsForm.Activate();
                }
            }
        }

        internal void ToggleVeil()
        {
            this.Visible = !this.Visible;
            settingsForm.UpdateTurnOnOffButton(Visible);
            if (settingsForm.Visible)
            {
                settingsForm.Focus();
            }
        }

        internal bool RegisterHotKey(Keys key)
        {
            // Clearing the saved key here means a failed registration below leaves None stored.
            // For example, moving from a saved F9 to a key another program already holds leaves
            // the setting at None, not F9.
            if (UnregisterHotKey())
            {
                Settings.Default.VeilTurnOnOffHotKey = Keys.None;
            }

            if (key == Keys.None)
            {
                return false;
            }

            // Id 0 is used for both registering and unregistering, so only one hotkey is held at a
            // time.
            var registerResult = SystemWideHotKey.RegisterHotKey(Handle, key, 0);
            settingsForm.ShowHotKeyRegisterResult(registerResult);
            if (registerResult)
            {
                Settings.Default.VeilTurnOnOffHotKey = key;
            }
            
            return registerResult;
        }

        internal bool UnregisterHotKey()
        {
            // Short-circuits to false without calling the API when no key is saved, so this
            // depends on the setting matching what is actually registered.
            return 
                Settings.Default.VeilTurnOnOffHotKey != Keys.None && 
                SystemWideHotKey.UnregisterHotKey(Handle, 0);
        }

        internal void ToggleNotificationIcon(bool show)
        {
            notifyIcon.Visible = show;
        }

        [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY)
            {
                ToggleVeil();
            }

            // The hotkey message is still passed on to the base handler after toggling.
            base.WndProc(ref m);
        }

        private void EventMainFormLoad(object sender, EventArgs e)
        {
            UpdateVeilBounds();

            SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged;

            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            notifyIcon.Icon = Icon;
            settingsForm.Icon = Icon;
            
            // Load calls RegisterHotKey with the saved key, and that call first unregisters and
            // clears the setting before registering the key again.
            RegisterHotKey(Settings.Default.VeilTurnOnOffHotKey);
        }

        private void EventMainFormShown(object sender, EventArgs e)
        {
            if (!Settings.Default.VeilTurnOnStartup)
            {
                // The form is visible once shown, so toggling hides it and also syncs the settings
                // form's on/off button.
                ToggleVeil();
            }

            if (!Settings.Default.ShowNotificationIcon)
            {
                notifyIcon.Visible = false;
            }

            topmostTimer.Start();
            
            if (Settings.Default.ShowWelcomeScreen)
            {
                var welcomeForm = new WelcomeForm{ Icon = Icon };
                welcomeForm.ShowDialog(this);
            }
        }

        private static void OnDisplaySettingsChanged(object sender, EventArgs e)
        {
            if (TheMainForm != null)
            {
                // The resize is left to the timer tick about a second later and not done inside
                // the system event.
                TheMainForm.updateBoundsTimer.Start();
            }
        }

        private void UpdateBoundsTimer_Tick(object sender, EventArgs e)
        {
            UpdateVeilBounds();
            // Stopping in the tick makes each start of the timer lead to a single bounds update.
            updateBoundsTimer.Stop();
        }

        private void EventTopmostTimerTick(object sender, EventArgs e)
        {
            // Skipped while settings are open so the veil is not raised over the settings form.
            if (Visible && !settingsForm.Visible)
            {
                BringToFront();
            }
        }

        private void EventNotifyIconMouseClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    ToggleVeil();
                    break;
                case MouseButtons.Right:
                    if (settingsForm.Visible)
                    {
                        settingsForm.Hide();
                    }
                    else
                    {
                        ShowSettingsForm();
                    }
                    break;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.Save();
            // Runs after the save, so the stored hotkey keeps its value for the next start.
            UnregisterHotKey();
            SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.topmostTimer = new System.Windows.Forms.Timer(this.components);
            this.updateBoundsTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.Text = "ColorVeil";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.EventNotifyIconMouseClick);
            // 
            // topmostTimer
            // 
            this.topmostTimer.Interval = 55;
            this.topmostTimer.Tick += new System.EventHandler(this.EventTopmostTimerTick);
            // 
            // updateBoundsTimer
            // 
            this.updateBoundsTimer.Interval = 1000;
            this.updateBoundsTimer.Tick += new System.EventHandler(this.UpdateBoundsTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = global::ColorVeil.Properties.Settings.Default.VeilColor;
            this.ClientSize = new System.Drawing.Size(212, 206);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::ColorVeil.Properties.Settings.Default, "VeilColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::ColorVeil.Properties.Settings.Default, "VeilOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MainForm";
            this.Opacity = global::ColorVeil.Properties.Settings.Default.VeilOpacity;
            this.ShowInTaskbar = false;
            this.Text = "ColorVeil";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.EventMainFormLoad);
            this.Shown += new System.EventHandler(this.EventMainFormShown);
            this.ResumeLayout(false);
        }
    }
}
