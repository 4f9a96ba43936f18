/*
 * Tests what a user sees of the veil through the settings window and the tray icon. Each test
 * starts MainForm from reset settings through the Veil base class. The tests check that saved
 * colour, opacity and display are applied at start. They check that the controls update the
 * setting, the veil and their own labels at once, and that the choices survive Quit and the next
 * Start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ColorVeil.Properties;
using Xunit;

namespace ColorVeil.Tests
{
    public class JobTests : Veil
    {
        [Fact]
        public void StartCoversTheChosenDisplayInTheSavedColourAndOpacity()
        {
            Settings.Default.VeilColor = Color.Teal;
            Settings.Default.VeilOpacity = 0.4;
            // Display ids from 2 up index Screen.AllScreens from 0, so id 3 gives AllScreens[1].
            Settings.Default.MultiDisplayShowOn = 3;

            Start();

            Assert.True(veil.Visible);
            Assert.True(veil.TopMost);
            Assert.Equal(Screen.AllScreens[1].Bounds, veil.Bounds);
            Assert.Equal(Color.Teal, veil.BackColor);
            Assert.Equal(0.4, veil.Opacity, 2);
            Assert.True(TrayIcon().Visible);
        }

        [Fact]
        public void OnOffButtonAndTrayLeftClickToggleTheVeil()
        {
            Start();
            var button = Get<Button>(OpenSettingsWindow(), "turnVeilOnOffButton");
            // The button's text follows the veil's state; the & marks T as its access key.
            Assert.Equal("&Turn off veil", button.Text);

            button.PerformClick();
            Assert.False(veil.Visible);
            Assert.Equal("&Turn on veil", button.Text);

            ClickTrayIcon(MouseButtons.Left);
            Assert.True(veil.Visible);
            Assert.Equal("&Turn off veil", button.Text);
        }

        [Fact]
        public void TrayRightClickTogglesTheSettingsWindowAndClosingOnlyHidesIt()
        {
            Start();
            var settings = OpenSettingsWindow();

            // A right click while the window is open hides it, so a second right click is needed
            // to show it again before closing.
            ClickTrayIcon(MouseButtons.Right);
            Assert.False(settings.Visible);

            ClickTrayIcon(MouseButtons.Right);
            // Closing only hides the window; it stays undisposed and can be opened again.
            settings.Close();
            Pump();
            Assert.False(settings.Visible);
            Assert.False(settings.IsDisposed);
            Assert.True(OpenSettingsWindow().Visible);
        }

        [Fact]
        public void ColourTextKeepsTheLastGoodColourAndRandomGivesAnOpaqueOne()
        {
            Start();
            var settings = OpenSettingsWindow();
            var text = Get<TextBox>(settings, "colorTextBox");
            var sample = Get<PictureBox>(settings, "colorSamplePictureBox");

            // A valid hex colour reaches the setting, the veil and the sample box at once, and the
            // text turns black.
            text.Text = "#336699";
            Assert.Equal(Color.FromArgb(0x33, 0x66, 0x99), Settings.Default.VeilColor);
            Assert.Equal(Settings.Default.VeilColor, veil.BackColor);
            Assert.Equal(Settings.Default.VeilColor, sample.BackColor);
            Assert.Equal(Color.Black, text.ForeColor);

            // An unknown name and Transparent are both rejected. The text turns red and the veil
            // keeps #336699, the last good colour.
            foreach (var bad in new[] { "no such colour", "Transparent" })
            {
                text.Text = bad;
                Assert.Equal(Color.Red, text.ForeColor);
                Assert.Equal(Color.FromArgb(0x33, 0x66, 0x99), veil.BackColor);
            }

            text.Text = "Orange";
            Assert.Equal(Color.Orange, veil.BackColor);

            Get<Button>(settings, "randomColorButton").PerformClick();
            Assert.Equal(255, Settings.Default.VeilColor.A);
            // The random colour has full alpha, and the text box shows it in HTML form.
            Assert.Equal(ColorTranslator.ToHtml(Settings.Default.VeilColor), text.Text);
            Assert.Equal(Settings.Default.VeilColor, veil.BackColor);
            Assert.Equal(Color.Black, text.ForeColor);
        }

        [Fact]
        public void OpacitySliderSetsTheFractionTheLabelAndTheVeil()
        {
            Start();
            var settings = OpenSettingsWindow();
            Assert.Equal("&Opacity: 70%", Get<Label>(settings, "opacityLabel").Text);
            var slider = Get<TrackBar>(settings, "opacityTrackBar");

            // The default slider position reads 70%. The slider is in whole percent, so Value 35
            // becomes 0.35 in the setting, the label and the veil.
            slider.Value = 35;
            // Setting Value does not raise Scroll, so OnScroll is invoked to run the form's
            // handler as a drag would.
            Raise(slider, "OnScroll");

            Assert.Equal(0.35, Settings.Default.VeilOpacity, 2);
            Assert.Equal("&Opacity: 35%", Get<Label>(settings, "opacityLabel").Text);
            Assert.Equal(0.35, veil.Opacity, 2);
        }

        [Fact]
        public void GeneralCheckBoxesAreSavedAndObeyedAtTheNextStart()
        {
            Settings.Default.ShowWelcomeScreen = true;
            var welcomed = new HashSet<WelcomeForm>();
            // When the message loop goes idle, this handler clicks OK on each welcome form.
            // Because HashSet.Add returns false for a form already seen, each form is clicked
            // once, and the set counts how many were shown.
            EventHandler answerWelcome = (sender, e) =>
            {
                foreach (var welcome in Application.OpenForms.OfType<WelcomeForm>().Where(welcomed.Add).ToList())
                {
                    Get<Button>(welcome, "okButton").PerformClick();
                }
            };
            Application.Idle += answerWelcome;
            try
            {
                Start();
                Assert.Single(welcomed);
                var settings = OpenSettingsWindow();
                Get<TabControl>(settings, "settingsTabControl").SelectedIndex = 1;
                // Hiding the tray icon takes effect at once, before any save.
                Click(Get<CheckBox>(settings, "showNotificationIconCheckBox"));
                Assert.False(TrayIcon().Visible);
                Click(Get<CheckBox>(settings, "turnVeilOnStartupCheckBox"));
                Click(Get<CheckBox>(settings, "showWelcomeScreenCheckBox"));
                Quit();

                Start();
                // The count is still one, because with the welcome option cleared no welcome form
                // appears at the second start.
                Assert.Single(welcomed);
                Assert.False(veil.Visible);
                Assert.False(TrayIcon().Visible);
                var next = OpenSettingsWindow();
                Assert.Equal("&Turn on veil", Get<Button>(next, "turnVeilOnOffButton").Text);
                Assert.False(Get<CheckBox>(next, "showNotificationIconCheckBox").Checked);
                Assert.False(Get<CheckBox>(next, "turnVeilOnStartupCheckBox").Checked);
                Assert.False(Get<CheckBox>(next, "showWelcomeScreenCheckBox").Checked);
            }
            finally
            {
                Application.Idle -= answerWelcome;
            }
        }

        [Fact]
        public void StartOnSystemStartupWritesTheRunValueAndShowsTheRealState()
        {
            // AutoRun's state is not part of the reset settings, so the test turns it off first
            // and again at the end.
            AutoRun.Disable();
            Start();
            var settings = OpenSettingsWindow();
            var box = Get<CheckBox>(settings, "startOnStartupCheckBox");
            Assert.False(box.Checked);

            Click(box);
            Assert.True(AutoRun.IsEnabled);

            Click(box);
            Assert.False(AutoRun.IsEnabled);

            settings.Hide();
            // A change made while the window is hidden shows up when the window next opens, so the
            // box reflects AutoRun's current state.
            AutoRun.Enable();
            Assert.True(OpenSettingsWindow().Visible);
            Assert.True(box.Checked);
            AutoRun.Disable();
        }

        [Fact]
        public void MultiDisplayChoiceMovesTheVeilAtOnceAndIsSaved()
        {
            // The test needs exactly two displays. The list then holds four entries: index 1
            // covers the whole virtual screen and index 3 the second display.
            Assert.Equal(2, Screen.AllScreens.Length);
            Start();
            Assert.Equal(Screen.PrimaryScreen.Bounds, veil.Bounds);
            var settings = OpenSettingsWindow();
            Get<TabControl>(settings, "settingsTabControl").SelectedIndex = 2;
            var displays = Get<ComboBox>(settings, "displaysComboBox");
            Assert.True(displays.Visible);
            Assert.Equal(4, displays.Items.Count);

            displays.SelectedIndex = 1;
            Assert.Equal(SystemInformation.VirtualScreen, veil.Bounds);
            displays.SelectedIndex = 3;
            Assert.Equal(Screen.AllScreens[1].Bounds, veil.Bounds);
            Assert.Equal(3, Settings.Default.MultiDisplayShowOn);
        }

        [Fact]
        public void DisplayIdsBeyondTheDisplaysGiveThePrimaryDisplay()
        {
            // With two displays, id 2 is the first screen. Id 4, past the last, and id -1 both
            // fall back to the primary screen.
            Assert.Equal(Screen.AllScreens[0].Bounds, Utils.BoundsFromDisplayId(2));
            Assert.Equal(Screen.PrimaryScreen.Bounds, Utils.BoundsFromDisplayId(4));
            Assert.Equal(Screen.PrimaryScreen.Bounds, Utils.BoundsFromDisplayId(-1));
        }

        [Fact]
        public void AboutLabelShowsTheVersionAndYear()
        {
            Start();
            var about = Get<Label>(OpenSettingsWindow(), "aboutLabel").Text;

            Assert.Matches(@"^ColorVeil\r\nVersion \d+\.\d+\.\d+\r\nCopyright © 2013-" + DateTime.Now.Year + " ", about);
        }

        [Fact]
        public void QuitSavesTheChoicesForTheNextStart()
        {
            Start();
            var slider = Get<TrackBar>(OpenSettingsWindow(), "opacityTrackBar");
            // Opacity 29% comes back after Quit and Start as 0.29, while the colour keeps its
            // default, black.
            slider.Value = 29;
            Raise(slider, "OnScroll");
            Quit();
            Start();
            Assert.Equal(0.29, veil.Opacity, 2);
            Assert.Equal(Color.Black, veil.BackColor);

            var next = OpenSettingsWindow();
            Assert.Equal(29, Get<TrackBar>(next, "opacityTrackBar").Value);
            Assert.Equal("&Opacity: 29%", Get<Label>(next, "opacityLabel").Text);
            // Quit saves colour text too.
            Get<TextBox>(next, "colorTextBox").Text = "Crimson";
            Quit();
            Start();
            Assert.Equal(Color.Crimson, veil.BackColor);
            Assert.Equal(0.29, veil.Opacity, 2);
        }

        [Fact]
        public void DisplayChangeRefitsTheVeilOneSecondLater()
        {
            Start();
            veil.Bounds = new Rectangle(10, 10, 50, 50);

            // The static display-change handler is invoked as a display change would call it. The
            // veil keeps its moved bounds at 500 ms and is refitted to the primary screen by 1300
            // ms.
            typeof(MainForm).GetMethod("OnDisplaySettingsChanged", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { null, EventArgs.Empty });
            Pump(500);
            Assert.Equal(new Rectangle(10, 10, 50, 50), veil.Bounds);
            Pump(800);
            Assert.Equal(Screen.PrimaryScreen.Bounds, veil.Bounds);
        }
    }
}
