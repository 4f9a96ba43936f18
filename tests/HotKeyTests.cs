/*
 * Tests the veil's on/off hot key on an X11 display. Keys are typed with xdotool, then the
 * settings window's hot-key box and Apply button are driven, and the saved setting and the veil's
 * visibility are checked. A key that Quit or Apply has let go is shown by registering it again
 * through SystemWideHotKey. One test has a second X connection grab a key, so the program's own
 * registration of that key fails.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ColorVeil.Properties;
using Xunit;

namespace ColorVeil.Tests
{
    public class HotKeyTests : Veil
    {
        /// <summary>
        /// X11 modifier masks: ControlMask is bit 2 and Mod1Mask is bit 3.
        /// </summary>
        private const uint ControlMask = 1 << 2;
        private const uint Mod1Mask = 1 << 3;

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

        [DllImport("libX11.so.6")]
        private static extern int XGrabKey(IntPtr display, int keycode, uint modifiers, IntPtr window, bool ownerEvents, int pointerMode, int keyboardMode);

        [DllImport("libX11.so.6")]
        private static extern int XSync(IntPtr display, bool discard);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Waits for xdotool to exit, so the key events have been sent before the test pumps and
        /// checks.
        /// </summary>
        private static void PressKeys(string keys)
        {
            using (var xdotool = Process.Start("xdotool", "key " + keys))
            {
                xdotool.WaitForExit();
            }
        }

        /// <summary>
        /// Pumps messages in 50 ms steps until the condition holds or the time runs out, so 2000
        /// allows at most 40 steps. The last check lets a condition met on the final pump still
        /// count.
        /// </summary>
        private static bool Within(int milliseconds, Func<bool> condition)
        {
            for (var waited = 0; waited < milliseconds && !condition(); waited += 50)
            {
                Pump(50);
            }
            return condition();
        }

        [Fact]
        public void AppliedHotKeyIsSavedTogglesTheVeilAndIsReleasedAtQuit()
        {
            var ctrlAltV = Keys.Control | Keys.Alt | Keys.V;
            Start();
            var settings = OpenSettingsWindow();
            Get<TabControl>(settings, "settingsTabControl").SelectedIndex = 1;
            var box = Get<HotKeyTextBox>(settings, "hotKeyTextBox");
            box.Focus();
            PressKeys("ctrl+alt+v");
            // The box turns the typed keys into a Keys value once their messages are pumped.
            Assert.True(Within(2000, () => box.HotKey == ctrlAltV));

            Get<Button>(settings, "hotKeyApplyButton").PerformClick();
            Assert.Equal(ctrlAltV, Settings.Default.VeilTurnOnOffHotKey);
            Assert.Equal(string.Empty, Get<Label>(settings, "failedHotKeyLabel").Text);

            settings.Hide();
            PressKeys("ctrl+alt+v");
            // With the settings window hidden, the press goes to the global hot key, which hides
            // the veil. A second press shows it again.
            Assert.True(Within(2000, () => !veil.Visible));
            PressKeys("ctrl+alt+v");
            Assert.True(Within(2000, () => veil.Visible));

            OpenSettingsWindow();
            Quit();
            // Registering Ctrl+Alt+V again succeeds only if Quit released the program's hold on
            // it. The second call lets it go again.
            Assert.True(SystemWideHotKey.RegisterHotKey(new IntPtr(1), ctrlAltV, 7));
            Assert.True(SystemWideHotKey.UnregisterHotKey(new IntPtr(1), 7));
        }

        [Fact]
        public void BackspaceAndApplyReleaseTheKeyAndSaveNone()
        {
            var ctrlAltV = Keys.Control | Keys.Alt | Keys.V;
            Settings.Default.VeilTurnOnOffHotKey = ctrlAltV;
            Start();
            var settings = OpenSettingsWindow();
            Get<TabControl>(settings, "settingsTabControl").SelectedIndex = 1;
            var box = Get<HotKeyTextBox>(settings, "hotKeyTextBox");
            Assert.Equal("Ctrl+Alt+V", box.Text);

            box.Focus();
            PressKeys("BackSpace");
            // Backspace clears the box, and the box shows "None".
            Assert.True(Within(2000, () => box.Text == "None"));
            Get<Button>(settings, "hotKeyApplyButton").PerformClick();

            Assert.Equal(Keys.None, Settings.Default.VeilTurnOnOffHotKey);
            Assert.True(SystemWideHotKey.RegisterHotKey(new IntPtr(1), ctrlAltV, 7));
            Assert.True(SystemWideHotKey.UnregisterHotKey(new IntPtr(1), 7));
        }

        [Fact]
        public void HotKeyHeldByAnotherClientFailsAndLeavesNoKeySaved()
        {
            var other = XOpenDisplay(null);
            try
            {
                // The grab goes on the root window through a separate connection. XSync makes the
                // server hold the grab before the program tries the same key.
                XGrabKey(other, XKeysymToKeycode(other, new IntPtr('b')), ControlMask | Mod1Mask, XDefaultRootWindow(other), false, 1, 1);
                XSync(other, false);
                Settings.Default.VeilTurnOnOffHotKey = Keys.Control | Keys.Alt | Keys.V;
                Start();
                var settings = OpenSettingsWindow();
                Get<TabControl>(settings, "settingsTabControl").SelectedIndex = 1;

                Get<HotKeyTextBox>(settings, "hotKeyTextBox").Text = "Ctrl+Alt+B";
                Get<Button>(settings, "hotKeyApplyButton").PerformClick();

                Assert.Equal("Failed to set hotkey.", Get<Label>(settings, "failedHotKeyLabel").Text);
                // The failure saves no key at all, not even the Ctrl+Alt+V that was set before the
                // start.
                Assert.Equal(Keys.None, Settings.Default.VeilTurnOnOffHotKey);
            }
            finally
            {
                XCloseDisplay(other);
            }
        }
    }
}
