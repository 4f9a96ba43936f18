using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ColorVeil.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ColorVeil.Tests
{
    /// <summary>Starts the program's MainForm from reset settings and reaches its parts as a user does.</summary>
    public abstract class Veil : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        protected MainForm veil;

        protected Veil()
        {
            // A first start: the settings that earlier tests saved, kept under this test assembly's
            // name in the local application data folder, are removed.
            var data = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            foreach (var company in Directory.GetDirectories(data))
            {
                foreach (var saved in Directory.GetDirectories(company, typeof(Veil).Assembly.GetName().Name + "*"))
                {
                    Directory.Delete(saved, true);
                }
            }
            Settings.Default.Reload();
            Settings.Default.ShowWelcomeScreen = false;
        }

        public void Dispose()
        {
            if (veil != null && !veil.IsDisposed)
            {
                veil.Close();
            }
        }

        /// <summary>Starts the program as Program.Main does, pumping its messages until it has shown.</summary>
        protected MainForm Start()
        {
            veil = new MainForm();
            veil.Show();
            Pump();
            return veil;
        }

        /// <summary>Quits through the settings window's Quit button and reads the saved settings back, as a next start does.</summary>
        protected void Quit()
        {
            Get<Button>(SettingsWindow(), "quitButton").PerformClick();
            Pump();
            Assert.True(veil.IsDisposed);
            Settings.Default.Reload();
        }

        protected static void Pump(int milliseconds = 100)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DateTime.Now < end);
        }

        protected SettingsForm SettingsWindow()
        {
            return (SettingsForm)typeof(MainForm).GetField("settingsForm", Private).GetValue(veil);
        }

        protected NotifyIcon TrayIcon()
        {
            return (NotifyIcon)typeof(MainForm).GetField("notifyIcon", Private).GetValue(veil);
        }

        /// <summary>A click on the notification-area icon.</summary>
        protected void ClickTrayIcon(MouseButtons button)
        {
            typeof(MainForm).GetMethod("EventNotifyIconMouseClick", Private)
                .Invoke(veil, new object[] { TrayIcon(), new MouseEventArgs(button, 1, 0, 0, 0) });
            Pump();
        }

        protected SettingsForm OpenSettingsWindow()
        {
            ClickTrayIcon(MouseButtons.Right);
            Assert.True(SettingsWindow().Visible);
            return SettingsWindow();
        }

        protected static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>A mouse click on a control that has no PerformClick, such as a check box.</summary>
        protected static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty });
            Pump();
        }

        protected static void Raise(Control control, string onEvent)
        {
            control.GetType().GetMethod(onEvent, Private).Invoke(control, new object[] { EventArgs.Empty });
            Pump();
        }
    }
}
