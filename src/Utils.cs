/*
 * Helpers for the veil: mapping a display id to screen bounds, picking a random opaque colour and
 * opening a URL through the shell. AutoRun reads and writes a per-user Run registry value, named
 * after the product, that holds the executable path. HotKeyTextBox turns a key press with its
 * modifiers into converter text, and its HotKey property parses that text back.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ColorVeil
{
    public static class Utils
    {
        private static readonly Random random = new Random();

        public static Rectangle BoundsFromDisplayId(int displayId)
        {
            // 0 is the primary display, 1 all displays, and 2 onward the screens in
            // Screen.AllScreens order. A saved id whose display is gone gives the primary display.
            if (displayId == 1)
            {
                return SystemInformation.VirtualScreen;
            }
            if (displayId >= 2 && displayId - 2 < Screen.AllScreens.Length)
            {
                return Screen.AllScreens[displayId - 2].Bounds;
            }
            return Screen.PrimaryScreen.Bounds;
        }

        public static Color GetRandomColor()
        {
            // Fully opaque, as the colour box accepts no other.
            return Color.FromArgb(random.Next(256), random.Next(256), random.Next(256));
        }

        public static void OpenUrl(string url)
        {
            Process.Start(url);
        }
    }

    public static class AutoRun
    {
        private const string RunRegistryLocation = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// True only when the stored value equals the current executable path, ignoring case, so a
        /// stored path that points elsewhere reads as disabled.
        /// </summary>
        public static bool IsEnabled
        {
            get
            {
                using (var rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RunRegistryLocation))
                {
                    string val = (string)rk?.GetValue(Application.ProductName);
                    return val != null && val.Equals(Application.ExecutablePath, StringComparison.OrdinalIgnoreCase);
                }
            }
        }

        public static void Enable()
        {
            // CreateSubKey opens the key if it exists or creates it.
            using (var rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RunRegistryLocation))
            {
                rk?.SetValue(Application.ProductName, Application.ExecutablePath);
            }
        }

        public static void Disable()
        {
            using (var rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RunRegistryLocation))
            {
                // Checked first because DeleteValue throws when the value is absent.
                if (rk?.GetValue(Application.ProductName) != null)
                {
                    rk.DeleteValue(Application.ProductName);
                }
            }
        }
    }

    public class HotKeyTextBox : TextBox
    {
        public Keys HotKey
        {
            set
            {
                Text = new KeysConverter().ConvertToString(value);
                // Moves the caret to the end of the new text.
                SelectionStart = Text.Length;
            }
            get
            {
                try
                {
                    // Any text the converter cannot parse, including text typed by hand, yields
                    // Keys.None.
                    return (Keys)new KeysConverter().ConvertFromString(Text);
                }
                catch
                {
                    return Keys.None;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                // Back or Delete clears the hotkey, leaving the text "None", which parses back to
                // Keys.None.
                Text = Keys.None.ToString();
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode != Keys.None && 
                     e.KeyCode != Keys.ShiftKey &&
                     e.KeyCode != Keys.Menu &&
                     e.KeyCode != Keys.ControlKey)
            {
                HotKey = e.KeyData;
                e.Handled = e.SuppressKeyPress = true;
            }
        }
    }
}
