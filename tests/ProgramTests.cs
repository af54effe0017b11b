/*
 * Runs the program's entry point through main, mostly with -auto, and checks start-up cleanup,
 * written defaults, which saved profile survives, unattended installs, rejection of pack paths
 * that leave their folder, handover to the installer, and how saved feature choices map onto a
 * feature list. Each test begins from UpdaterTest's fresh state, and most results are read back
 * from files beside the exe or in the working folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

namespace FPUpdater.Tests
{
    public class ProgramTests : UpdaterTest
    {
        [Fact]
        public void StartCleansUpMovesOldFilesAndWritesDefaults()
        {
            // A temp folder, an Updater folder and a Persistent folder from an earlier run, plus
            // an info file marking profile 0 as installed.
            Directory.CreateDirectory(exe + "temp/finalpack");
            Directory.CreateDirectory(exe + "Updater");
            File.WriteAllText(exe + "Updater/old.txt", "kept");
            Directory.CreateDirectory(exe + "Persistent");
            File.WriteAllText(exe + "Persistent/old.txt", "replaced");
            File.WriteAllText(exe + "finalpack_info.json", "{\"version_\": 1.0}");

            // The unattended run returns 0 when it finishes.
            Assert.Equal(0, main("-auto"));

            Assert.False(Directory.Exists(exe + "temp"));
            Assert.False(Directory.Exists(exe + "Updater"));
            // The file from Updater replaces the one of the same name in Persistent before Updater
            // is removed.
            Assert.Equal("kept", File.ReadAllText(exe + "Persistent/old.txt"));
            // With no saved settings, the defaults are written, with the program version first.
            Assert.Equal("{\"programVersion\":1.7,\"profileID\":0,\"settings\":{\"checkForUpdates\":true,\"enableExperimentalFeatures\":false}}", File.ReadAllText(exe + "Persistent/settings.json"));
            Assert.Equal(Program.getInstallDir(), File.ReadAllText(exe + "Persistent/finalpack_path.txt"));
            // An install path file is written for each profile, not only the active one.
            Assert.True(File.Exists(exe + "Persistent/finalpacklite_path.txt"));
            // Already latest: the unattended run fetched nothing.
            Assert.Empty(Directory.GetFileSystemEntries(work));
        }

        [Fact]
        public void StartKeepsSavedProfileOnlyWithExperimentalFeatures()
        {
            // Both profiles count as installed, so neither run fetches anything.
            File.WriteAllText(exe + "finalpack_info.json", "{\"version_\": 1.0}");
            File.WriteAllText(exe + "finalpacklite_info.json", "{\"version_\": 1.0}");
            foreach (bool experimental in new[] { false, true })
            {
                // Both runs save profile 1; only the experimental flag differs.
                writeSettings("{\"profileID\":1,\"settings\":{\"checkForUpdates\":false,\"enableExperimentalFeatures\":" + (experimental ? "true" : "false") + "}}");
                main("-auto");
                // Without experimental features the saved profile falls back to 0.
                Assert.Equal(experimental ? 1 : 0, Profile.Get());
            }
        }

        [Fact]
        public void AutoInstallsBasePackageOnceIntoWorkingFolder()
        {
            // A target that can't be placed fails the run, and the next run fetches the pack again.
            File.WriteAllText(work + "/config", "");
            // A file named config blocks the config target.
            main("-auto");
            File.Delete(work + "/config");

            // Console output is captured and restored in finally, so a failed assert does not
            // leave it redirected.
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, main("-auto"));
            }
            finally
            {
                Console.SetOut(console);
            }

            // The run prints each descriptor it handles and a closing line.
            Assert.Contains("mods.json", output.ToString());
            Assert.Contains("Finished!", output.ToString());
            Assert.Equal("Stand-in pack file: finalpack/mods/core.txt\n", File.ReadAllText(work + "/mods/core.txt"));
            Assert.True(File.Exists(work + "/mods/extra/helper.txt"));
            // The config target is filled from an overrides subfolder on the host.
            Assert.Equal("Stand-in pack file: finalpack/config/overrides/options.txt\n", File.ReadAllText(work + "/config/options.txt"));
            // The unattended run installs the base pack only, without the Shaders feature.
            Assert.False(Directory.Exists(work + "/shaderpacks"));
            Assert.True(File.Exists(exe + "finalpack_info.json"));
            // A successful run removes its temp folder.
            Assert.False(Directory.Exists(exe + "temp"));

            // With the info file present the pack counts as latest, so a removed file is not
            // fetched again.
            File.Delete(work + "/mods/core.txt");
            Assert.Equal(0, main("-auto"));
            Assert.False(File.Exists(work + "/mods/core.txt"));
        }

        [Fact]
        public void AutoRejectsPathLeavingItsFolder()
        {
            Directory.CreateDirectory(work + "/mods");
            File.WriteAllText(work + "/mods/old.txt", "old");
            // One descriptor sends its target out of the install folder, the other sends a file
            // name out of its target.
            string[] descriptors =
            {
                "{\"target\": \"../../outside\", \"files\": [\"core.txt\"]}",
                "{\"target\": \"mods\", \"files\": [\"../../../escape.txt\"]}"
            };
            foreach (string descriptor in descriptors)
            {
                File.WriteAllText(host + "finalpack/mods.json", descriptor);
                // Clears the previous pass's report; File.Delete does not throw for a missing
                // file.
                File.Delete(exe + "error.txt");

                main("-auto");

                Assert.Contains("outside of its folder", File.ReadAllText(exe + "error.txt"));
                // Rejection happens before anything is placed, so the old file is the only one
                // left.
                Assert.Equal(new[] { work + "/mods/old.txt" }, Directory.GetFiles(work, "*", SearchOption.AllDirectories));
                Assert.False(File.Exists(exe + "finalpack_info.json"));
                Assert.False(Directory.Exists(exe + "outside"));
                Assert.False(File.Exists(exe + "escape.txt"));
            }
        }

        [Fact]
        public void StartHandsOverOnlyToNewerInstaller()
        {
            writeSettings("{\"profileID\":0,\"settings\":{\"checkForUpdates\":true,\"enableExperimentalFeatures\":false}}");
            // A shell script standing in the installer's place, which marks its run by touching a
            // file beside itself.
            File.WriteAllText(exe + "Persistent/BuiltinUpdater.exe", "#!/bin/sh\ntouch \"$(dirname \"$0\")/ran\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + exe + "Persistent/BuiltinUpdater.exe").WaitForExit();

            // With update checks on and the host offering a newer installer, the program hands
            // over and never opens its window.
            Assert.False(window(form => { }));
            // The script runs in another process, so this polls up to 100 times 50 ms.
            for (int i = 0; i < 100 && !File.Exists(exe + "Persistent/ran"); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(File.Exists(exe + "Persistent/ran"));

            File.Delete(exe + "Persistent/ran");
            // An installer version equal to the program's 1.7 is not newer, and newProcess drops
            // the cached check.
            File.WriteAllText(host + "installer_package.json", "{\"version_\": 1.7}");
            newProcess();
            Assert.True(window(form => { }));
            Assert.False(File.Exists(exe + "Persistent/ran"));
        }

        [Fact]
        public void SavedChoicesMatchFeaturesByNameElseDefault()
        {
            // The saved file lists these in another order, names one that no longer exists and
            // leaves Maps out.
            List<Feature> features = new List<Feature>
            {
                new Feature { name = "Shaders", default_ = true },
                new Feature { name = "Music", default_ = false },
                new Feature { name = "Maps", default_ = true }
            };
            Directory.CreateDirectory(exe + "Persistent");
            File.WriteAllText(exe + "Persistent/" + Profile.getRepoName() + "_features.txt", "Music:true\nShaders:false\nGone:true\n");

            // Shaders and Music take their saved values by name, Gone is ignored and Maps falls
            // back to its default.
            Assert.Equal(new List<bool> { false, true, true }, Program.getDefaultOptions(features));
        }
    }
}
