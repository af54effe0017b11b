/*
 * Drives the updater window through UpdaterTest's window and update helpers, checking what it
 * shows and what pressing its buttons writes to disk. Each test starts from an empty exe folder, a
 * fresh copy of the pack host and an empty working folder, and writeSettings placed before window
 * sets the saved settings the program reads at start. Controls are looked up by their designer
 * names, so renaming a control breaks these lookups. newProcess between two windows makes the
 * second one read only what the first one saved.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FPUpdater.Tests
{
    public class Form1Tests : UpdaterTest
    {
        /// <summary>
        /// Saved settings with profile 0, update checks off and experimental features on;
        /// Form1_Load reads the experimental flag once, which is what enables the profile list and
        /// the folder button.
        /// </summary>
        private const string experimental = "{\"profileID\":0,\"settings\":{\"checkForUpdates\":false,\"enableExperimentalFeatures\":true}}";

        [Fact]
        public void WindowShowsFeaturesChangelogAndStatus()
        {
            // window returns false if the program never opened its form, so this also asserts that
            // a default first run reaches the window.
            Assert.True(window(form =>
            {
                CheckedListBox features = control<CheckedListBox>(form, "checkedListBox1");
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                // Names and default ticks come from the host's pack for profile 0, in its order.
                Assert.Equal(new object[] { "Shaders", "Music" }, features.Items.Cast<object>());
                Assert.Equal(new List<bool> { true, false }, Util.CheckedListBoxToList(features));
                Assert.Contains("finalpack changelog", control<TextBox>(form, "textBox1").Text);
                // Nothing is installed yet beside the exe, so isLatest is false and the status
                // offers an update.
                Assert.Equal("Version 1.7 - Update available", control<Label>(form, "label2").Text);
                // With no saved settings, experimental features default to off and the profile
                // list stays disabled.
                Assert.False(control<ComboBox>(form, "comboBox1").Enabled);
                // The close button disposes the form, so window's own Close is skipped.
                control<Button>(form, "button2").PerformClick();
                Assert.True(form.IsDisposed);
            }));
        }

        [Fact]
        public void UpdateInstallsTickedFeaturesIntoChosenFolderOnce()
        {
            writeSettings(experimental);
            // An install folder on another volume than the exe's (tmpfs), with a target to replace.
            string install = "/dev/shm/FPUpdater.Tests";
            // The folder lies outside the exe folder, so UpdaterTest's cleanup misses it and
            // leftovers from an earlier run are removed here.
            if (Directory.Exists(install))
            {
                Directory.Delete(install, true);
            }
            Directory.CreateDirectory(install + "/mods");
            File.WriteAllText(install + "/mods/old.txt", "old");
            window(form =>
            {
                // What the folder button does with the folder picked in its dialog.
                Profile.SetInstallDir(install);
                // Ticking Music, which is off by default, makes the choices differ from the
                // defaults.
                control<CheckedListBox>(form, "checkedListBox1").SetItemChecked(1, true);
                update(form);

                // The old file disappearing shows that the mods target is replaced, not merged.
                Assert.True(File.Exists(install + "/mods/extra/helper.txt"));
                Assert.False(File.Exists(install + "/mods/old.txt"));
                Assert.True(File.Exists(install + "/config/options.txt"));
                Assert.True(File.Exists(install + "/shaderpacks/shader.txt"));
                Assert.True(File.Exists(install + "/resourcepacks/music.txt"));
                // The info file beside the exe is what makes isLatest true afterwards.
                Assert.True(File.Exists(exe + "finalpack_info.json"));
                // Choices are saved by feature name, one per line, only after a finished install.
                Assert.Equal("Shaders:true\nMusic:true\n", File.ReadAllText(exe + "Persistent/finalpack_features.txt"));
                Assert.Equal("Version 1.7 - Up to date", control<Label>(form, "label2").Text);

                // Nothing is fetched again: with the host gone the press still succeeds.
                Directory.Delete(host, true);
                // Now latest and with the ticks equal to the saved choices, button1_Click returns
                // before starting a download.
                update(form);
                Assert.False(File.Exists(exe + "error.txt"));
            });
            // Checked after the window closes: the chosen folder is saved per profile.
            Assert.Equal(install, File.ReadAllText(exe + "Persistent/finalpack_path.txt"));
        }

        [Fact]
        public void FailedUpdateLeavesInstallAndShowsMessage()
        {
            writeSettings(experimental);
            // Saves the working folder as profile 0's install folder before start, with a file
            // that must survive.
            File.WriteAllText(exe + "Persistent/finalpack_path.txt", work);
            Directory.CreateDirectory(work + "/mods");
            File.WriteAllText(work + "/mods/old.txt", "old");
            window(form =>
            {
                // The host goes away in the middle of the update.
                File.Delete(host + "finalpack/shaderpacks/shader.txt");
                // update returns true when a message box was shown and closed, here the failure
                // report.
                Assert.True(update(form));
                // The temp folder left by the failure keeps the choices and status unchanged.
                Assert.Equal("Version 1.7 - Update available", control<Label>(form, "label2").Text);
            });

            Assert.True(File.Exists(exe + "error.txt"));
            // The install folder still holds only its old file, so nothing was half placed.
            Assert.Equal(new[] { work + "/mods/old.txt" }, Directory.GetFiles(work, "*", SearchOption.AllDirectories));
            Assert.False(File.Exists(exe + "finalpack_info.json"));
            Assert.False(File.Exists(exe + "Persistent/finalpack_features.txt"));
        }

        [Fact]
        public void RestartKeepsTicksSettingsAndProfile()
        {
            writeSettings(experimental);
            window(form =>
            {
                // Ticking a setting saves settings.json at once through the ItemCheck handler.
                control<CheckedListBox>(form, "checkedListBox2").SetItemChecked(0, true);
                Assert.Contains("\"checkForUpdates\":true", File.ReadAllText(exe + "Persistent/settings.json"));
                // Switching profile saves the profile id and reloads features and changelog for
                // profile 1.
                control<ComboBox>(form, "comboBox1").SelectedIndex = 1;
                Profile.SetInstallDir(work);
                CheckedListBox features = control<CheckedListBox>(form, "checkedListBox1");
                features.SetItemChecked(0, false);
                features.SetItemChecked(1, true);
                update(form);
            });
            // Clears cached checks and install folders so the second window starts like a new
            // process.
            newProcess();
            window(form =>
            {
                // The saved profile is kept because experimental features are on.
                Assert.Equal(1, control<ComboBox>(form, "comboBox1").SelectedIndex);
                Assert.Equal(new List<bool> { true, true }, Util.CheckedListBoxToList(control<CheckedListBox>(form, "checkedListBox2")));
                CheckedListBox features = control<CheckedListBox>(form, "checkedListBox1");
                Assert.Equal("Lite Shaders", features.Items[0]);
                Assert.Equal(new List<bool> { false, true }, Util.CheckedListBoxToList(features));
                Assert.Contains("finalpacklite changelog", control<TextBox>(form, "textBox1").Text);
                Assert.Equal("Version 1.7 - Up to date", control<Label>(form, "label2").Text);
            });
            // The files come from profile 1's pack, in the folder set for that profile.
            Assert.Equal("Stand-in pack file: finalpacklite/mods/core.txt\n", File.ReadAllText(work + "/mods/core.txt"));
            Assert.True(File.Exists(work + "/resourcepacks/music.txt"));
            // Shaders was unticked, so its target was never placed.
            Assert.False(Directory.Exists(work + "/shaderpacks"));
            // Only profile 1 was installed, so profile 0 has no info file.
            Assert.False(File.Exists(exe + "finalpack_info.json"));
        }
    }
}
