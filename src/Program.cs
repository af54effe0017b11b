/*
 * Runs the updater. On start it moves files from an Updater folder into Persistent, loads or
 * creates settings.json, sets the active profile, and may hand off to BuiltinUpdater.exe. With
 * -auto it installs the pack without a window when the remote package.json is newer than the local
 * <repo>_info.json, or when that file is absent, and exits with 1 when the staging folder
 * survives; otherwise it opens Form1. downloadFiles does the install: it stages the package and
 * subpackage files under temp/<repo>, checks every path with requireInside, then moves each target
 * folder into the install folder and records the pack as <repo>_info.json. Feature choices are
 * lists of bools parallel to the feature list, saved per profile as name:true/false lines.
 */
using DownloadLib;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FPUpdater
{
    static class Program
    {
        /// <summary>
        /// Set once in Main from Persistent/settings.json or defaults; Profile.getInstallDir and
        /// isLatestInstaller read it, so they must not run before Main has filled it.
        /// </summary>
        public static Settings settings;

        /// <summary>
        /// Win32 codes for a non-client left-button press on the caption; sending them with
        /// SendMessage after ReleaseCapture lets a window be dragged from any area.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HTCAPTION = 0x2;
        /// <summary>
        /// Passed to AttachConsole, -1 selects the console of the parent process, so -auto output
        /// reaches the shell that started it.
        /// </summary>
        private const int ATTACH_PARENT_PROCESS = -1;

        [DllImportAttribute("User32.dll")]
        public static extern bool ReleaseCapture();
        [DllImportAttribute("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Program version, compared as a float with version_ in the installer package JSON and
        /// written into settings.json; Settings.FromString also requires its first line to equal
        /// it.
        /// </summary>
        private static float current = 1.7f;
        public static float getVersion() { return current; }

        [DllImportAttribute("user32.dll")]
        private static extern bool SetProcessDPIAware();

        [DllImport("Kernel32.dll")]
        private static extern bool AttachConsole(int dwProcessId);

        [DllImport("Kernel32.DLL", CallingConvention = CallingConvention.StdCall, SetLastError = true, ExactSpelling = true)]
        private static extern bool FreeConsole();

        public static List<Feature> featureList = new List<Feature>();
        /// <summary>
        /// True only for lists of equal length with the same value at every index: [true,false]
        /// against [true,false] is true, [true] against [true,false] is false, and two empty lists
        /// compare equal.
        /// </summary>
        public static bool compareOptions(List<bool> oldOpt, List<bool> newOpt)
        {
            if (oldOpt.Count != newOpt.Count) { return false; }
            for(int i = 0; i < newOpt.Count; i++)
            {
                if(newOpt[i] != oldOpt[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Cached results of the remote version checks: "unchecked" until a check runs, then
        /// "latest" or "outdated"; refreshVersion resets only versionStat.
        /// </summary>
        private static string versionStat = "unchecked";
        private static string installerVersionStat = "unchecked";
        [STAThread]
        static int Main(string[] args)
        {

            // Clears any temp staging folder left by an earlier run before anything else touches
            // the file system, so each download starts from an empty staging area.
            cleanup();
            // Files delivered in an Updater folder are moved into Persistent, and the Updater
            // folder is then removed, before settings are read from Persistent.
            if (Directory.Exists(getPath() + "Updater"))
            {
                if (!Directory.Exists(getPath() + "Persistent"))
                {
                    Directory.CreateDirectory(getPath() + "Persistent");
                }
                string[] fs = Directory.GetFiles(getPath() + "Updater");
                foreach(string f in fs)
                {
                    // A file of the same name already in Persistent is replaced.
                    File.Copy(f, getPath() + "Persistent/" + Path.GetFileName(f), true);
                    File.Delete(f);
                }
                Directory.Delete(getPath() + "Updater", true);
            }
            if (!Directory.Exists(getPath() + "Persistent"))
            {
                Directory.CreateDirectory(getPath() + "Persistent");
            }
            // The saved profile is applied only when experimental features are on; otherwise the
            // profile is forced to 0 below. Either way every path through here calls Profile.Set,
            // which fills the install folder list.
            if (File.Exists(getPath() + "Persistent/settings.json"))
            {
                SettingsJSON sjson = JsonConvert.DeserializeObject<SettingsJSON>(File.ReadAllText(getPath() + "Persistent/settings.json"));

                settings = sjson.settings;
                if (settings.enableExperimentalFeatures)
                {
                    Profile.Set(sjson.profileID);
                }
            }
            else
            {
                settings = new Settings();
                // First run writes the defaults with profile 0, so the file exists on the next
                // start.
                File.WriteAllText(getPath() + "Persistent/settings.json", JsonConvert.SerializeObject(new SettingsJSON(getVersion(), 0, settings)));
            }
            if (!settings.enableExperimentalFeatures)
            {
                Profile.Set(0);
            }
            // When update checks are on and the installer check finds a newer installer, the
            // bundled BuiltinUpdater.exe is started and this process exits at once with 0. Without
            // that executable the program carries on.
            if (settings.checkForUpdates && !isLatestInstaller() && File.Exists(getPath() + "Persistent/BuiltinUpdater.exe"))
            {
                System.Diagnostics.Process.Start(getPath() + "Persistent/BuiltinUpdater.exe");
                return 0;
            }
            // SetProcessDPIAware exists only from Windows Vista (major version 6) on, so older
            // systems skip the call.
            if(System.Environment.OSVersion.Version.Major >= 6)
            {
                SetProcessDPIAware();
            }

            //if theres arguments
            if (args.Contains("-auto")){
                // Headless mode exits 0 with nothing done when the local pack is already at least
                // the remote version; isLatest downloads package.json to decide.
                if (isLatest()){
                    return 0;
                }
                //Attach to existing console so we can print out stuff
                AttachConsole(ATTACH_PARENT_PROCESS);
                // Null features installs only the base package files. auto=true sends them to the
                // process's current directory instead of the profile's install folder.
                downloadFiles(null, new List<bool>(), ".", null, null, true);
                // downloadFiles reports its own failure and then leaves its temp folder behind.
                if (Directory.Exists(getPath() + "temp/" + Profile.getRepoName()))
                {
                    return 1;
                }
                Console.WriteLine("Finished!");
                return 0;
            }
            //if no arguments, run as a GUI
            FreeConsole();
            // GUI path: the console was detached just above, Form1 runs until it closes, and the
            // exit code is then always 0.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
            return 0;
        }

        /// <summary>
        /// Makes the next isLatest call download package.json again instead of returning the cached
        /// answer.
        /// </summary>
        public static void refreshVersion()
        {
            versionStat = "unchecked";
        }

        /// <summary>
        /// Downloads installer_package.json next to the executable and compares its version_ with
        /// getVersion(); an equal version counts as latest, e.g. 1.7 against 1.7. The download and
        /// comparison run only while the status is unchecked and update checks are enabled.
        /// </summary>
        public static bool isLatestInstaller()
        {
            if (installerVersionStat == "unchecked" && settings.checkForUpdates)
            {
                Downloader.Download(Downloader.getBaseURL("installer_package.json"), Path.GetDirectoryName(Application.ExecutablePath) + "/laucher_version_check.json");
                Package package = JsonConvert.DeserializeObject<Package>(File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/laucher_version_check.json"));
                installerVersionStat = getVersion() >= package.version_ ? "latest" : "outdated";
                return installerVersionStat == "latest";
            }
            return false;
        }

        /// <summary>
        /// Compares the remote package.json version with version_ in &lt;repo&gt;_info.json beside
        /// the executable, a file that downloadFiles writes only after a complete install. Local
        /// &gt;= remote is latest; e.g. 1.2 against 1.3 is outdated. With no info file it returns
        /// false without caching, so each call downloads again until an install finishes.
        /// </summary>
        public static bool isLatest()
        {
            if (versionStat == "unchecked")
            {
                Downloader.Download(Downloader.getURL("package.json"), Path.GetDirectoryName(Application.ExecutablePath) + "/version_check.json");
                Package package = JsonConvert.DeserializeObject<Package>(File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/version_check.json"));
                File.Delete(Path.GetDirectoryName(Application.ExecutablePath) + "/version_check.json");
                if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "/" + Profile.getRepoName() + "_info.json"))
                {
                    Package localpack = JsonConvert.DeserializeObject<Package>(File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/" + Profile.getRepoName() + "_info.json"));
                    versionStat = localpack.version_ >= package.version_ ? "latest" : "outdated";
                    return localpack.version_ >= package.version_;
                } else
                {
                    return false;
                }
            } else
            {
                return versionStat == "latest";
            }
        }

        /// <summary>
        /// The executable's folder with a trailing slash; the Persistent, Updater and temp paths
        /// used in Main all start from it.
        /// </summary>
        public static string getPath()
        {
            return Path.GetDirectoryName(Application.ExecutablePath) + "/";
        }
        /// <summary>
        /// Downloads the active profile's feature_list.json into Persistent, parses it and deletes
        /// the copy. Features come back in file order, which is the order option lists are indexed
        /// by.
        /// </summary>
        public static List<Feature> genFeatureList()
        {
            List<Feature> features = new List<Feature>();
            Downloader.Download(Downloader.getURL() + "feature_list.json", Path.GetDirectoryName(Application.ExecutablePath) + "/Persistent/" + Profile.getRepoName() + "_features.json");
            Features data = JsonConvert.DeserializeObject<Features>(File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/Persistent/" + Profile.getRepoName() + "_features.json"));
            File.Delete(Path.GetDirectoryName(Application.ExecutablePath) + "/Persistent/" + Profile.getRepoName() + "_features.json");
            for (int i = 0; i < data.features.Length; i++)
            {
                features.Add(data.features[i]);
            }
            return features;
        }

        /// <summary>
        /// Returns one bool per feature in the same order: saved choices when
        /// &lt;repo&gt;_features.txt exists, otherwise each feature's default_.
        /// </summary>
        public static List<bool> getDefaultOptions(List<Feature> options)
        {
            if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "/Persistent/" + Profile.getRepoName() + "_features.txt"))
            {
                return loadOptions(options);
            } else
            {
                List<bool> def = new List<bool>();
                for(int i = 0; i < options.Count; i++)
                {
                    def.Add(options[i].default_);
                }
                return def;
            }
        }
        /// <summary>
        /// Reads name:value lines from &lt;repo&gt;_features.txt; only the exact value "true"
        /// counts as on. Each current feature takes its saved value by name, or its default_ if its
        /// name is absent, so saved names no longer in the list are ignored and a change in feature
        /// order does not matter.
        /// </summary>
        public static List<bool> loadOptions(List<Feature> options)
        {
            List<bool> parsed = new List<bool>();
            string str = File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/Persistent/" + Profile.getRepoName() + "_features.txt");
            Dictionary<string, bool> saved = new Dictionary<string, bool>();
            using (StringReader reader = new StringReader(str))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parse = line.Split(':');
                    // Dictionary.Add throws ArgumentException on a repeated name, and a line
                    // without a colon leaves parse[1] out of range; text after a second colon is
                    // dropped.
                    saved.Add(parse[0], parse[1] == "true");
                    Console.WriteLine(parse[0] + "," + parse[1]);
                }
            }
            for(int i = 0; i < options.Count; i++)
            {
                if (saved.ContainsKey(options[i].name))
                {
                    parsed.Add(saved[options[i].name]);
                } else
                {
                    parsed.Add(options[i].default_);
                }
            }
            return parsed;
        }

        /// <summary>
        /// Writes one name:true/false line per entry of the static featureList, pairing entries
        /// with options by index, and writes any missing option as false. For example, features a,
        /// b, c with [true] give a:true, b:false, c:false. featureList must therefore hold the
        /// features the options came from.
        /// </summary>
        public static void saveOptions(List<bool> options)
        {
            string data = "";
            for (int i = 0; i < featureList.Count; i++)
            {
                if (i < options.Count)
                {
                    data += featureList[i].name + ":" + (options[i] ? "true" : "false") + "\n";
                } else
                {
                    data += featureList[i].name + ":false\n";
                }
            }
            File.WriteAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/Persistent/" + Profile.getRepoName() + "_features.txt", data);
        }

        /// <summary>
        /// Downloads the active profile's changelog.txt beside the executable and returns its text,
        /// or a fixed message when no file is present after the download.
        /// </summary>
        public static string getChangelog()
        {
            Downloader.Download(Downloader.getURL("changelog.txt"), Path.GetDirectoryName(Application.ExecutablePath) + "/changelog.txt");
            if (!File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "/changelog.txt"))
            {
                return "Unable to fetch changelog";
            }
            return File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/changelog.txt");
        }

        /// <summary>
        /// Profile 0 looks in the user's Roaming folder for .finalpack, then finalpack, and falls
        /// back to .minecraft without checking that it exists; any other profile gets
        /// .finalpacklite, also unchecked. Profile.Set switches the active profile before calling
        /// this so it picks each profile's folder.
        /// </summary>
        public static string getInstallDir()
        {
            if (Profile.Get() == 0)
            {
                string usr = @"C:\Users\" + System.Environment.UserName + @"\Appdata\Roaming\";
                if (System.IO.Directory.Exists(usr + ".finalpack"))
                {
                    return usr + ".finalpack";
                } else if (System.IO.Directory.Exists(usr + "finalpack"))
                {
                    return usr + "finalpack";
                } else
                {
                    return usr + ".minecraft";
                }
            } else
            {
                return @"C:\Users\" + System.Environment.UserName + @"\Appdata\Roaming\.finalpacklite";
            }
        }
        /// <summary>
        /// Installs a pack in stages: everything is downloaded under temp/&lt;repo&gt; first and
        /// moved into the install folder only after all downloads succeed. Any exception is caught
        /// here and reported through error.txt, so callers never see it. An exception raised after
        /// temp/&lt;repo&gt; is created and before it is deleted leaves that folder in place, which
        /// the -auto path in Main reads as failure.
        /// </summary>
        public static void downloadFiles(List<Feature> features, List<bool> options, string outPath, ProgressBar bar = null, Form1 form = null, bool auto = false)
        {
            try
            {
                // temp and temp/<repo> are created separately so each profile stages into its own
                // subfolder.
                if (!Directory.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "/temp"))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Application.ExecutablePath) + "/temp");
                }
                if (!Directory.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName()))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName());
                }
                
                string url = Downloader.getURL();
                // The pack's package.json is saved as fp_pack.json and later moved to
                // <repo>_info.json, so the recorded version is the one downloaded at the start of
                // this install.
                Downloader.Download(url + "package.json", Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/fp_pack.json");

                Package package = JsonConvert.DeserializeObject<Package>(File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/fp_pack.json"));
                List<string> subpacks = new List<string>();

                // Packages of each selected feature are appended to the base file list; options
                // shorter than features leaves the extra features off.
                for(int i = 0; features != null && i < features.Count; i++)
                {
                    Console.WriteLine(features[i].name);
                    if(i < options.Count && options[i])
                    {
                        // Each append builds a fresh array; a package named by two selected
                        // features is kept twice and downloaded twice.
                        List<string> files = package.files.ToList();
                        for(int x = 0; x < features[i].packages.Length; x++)
                        {
                            files.Add(features[i].packages[x]);
                        }
                        package.files = files.ToArray();
                    }
                }
                for (int i = 0; i < package.files.Length; i++)
                {
                    Console.WriteLine(package.files[i]);
                }
                // Each entry of package.files is itself a subpackage JSON, saved by index as
                // fp_subpack_<i>.json, which names a target folder and the files to fetch into it.
                for (int i = 0; i < package.files.Length; i++)
                {
                    Downloader.Download(url + package.files[i], Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/fp_subpack_" + i + ".json");

                    
                    Package subpack = JsonConvert.DeserializeObject<Package>(File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/fp_subpack_" + i + ".json"));
                    // The target comes from downloaded JSON, so it must resolve to a folder
                    // strictly inside temp/<repo> before anything is created or written there.
                    requireInside(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName(), subpack.target);

                    if (!Directory.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/" + subpack.target))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/" + subpack.target);
                    }

                    // Several subpackages may share a target; it is recorded once, so the move
                    // below handles that folder once with all of its merged files.
                    if (!subpacks.Contains(subpack.target))
                    {
                        subpacks.Add(subpack.target);
                    }

                    for (int s = 0; s < subpack.files.Length; s++)
                    {
                        if (form != null)
                        {
                            // Control.Invoke blocks until the UI thread has run the delegate, so
                            // the captured s still names this file while label1 shows it during
                            // the download.
                            form.Invoke((MethodInvoker)delegate
                            {
                                form.label1.Text = subpack.files[s];
                            });
                        }
                        string dir = Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/" + subpack.target + "/";
                        // Each file path is checked against its target folder; only the file's
                        // parent folders are created here, because the download writes the file
                        // itself.
                        requireInside(dir, subpack.files[s]);
                        dir += subpack.files[s];
                        dir = Path.GetDirectoryName(dir);

                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        // The remote path inserts overrides/ when override_ is set, but the local
                        // path does not: target mods with file a.jar fetches url +
                        // mods/overrides/a.jar and saves it as temp/<repo>/mods/a.jar.
                        Downloader.Download(url + subpack.target + "/" + (subpack.override_ ? "overrides/" : "") + subpack.files[s], Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/" + subpack.target + "/" + subpack.files[s]);

                        if (bar != null)
                        {
                            bar.Invoke((MethodInvoker)delegate
                            {
                                // Progress within the current subpackage after file s: with 4
                                // files it shows 0, 25, 50 and 75. It restarts for each subpackage
                                // and is reset to 0 when the install ends.
                                bar.Value = (int)((float)s / subpack.files.Length * 100);
                                Console.WriteLine((float)s / subpack.files.Length * 100);
                                bar.Update();
                            });
                        }
                        if (form != null)
                        {
                            form.Invoke((MethodInvoker)delegate
                            {
                                form.label1.Text = "";
                            });
                        }

                    }

                }
                // -auto installs into the process's current directory; the GUI uses the profile's
                // install folder.
                string outDir = !auto ? Profile.getInstallDir() : ".";
                // MoveDirectory below would create a missing install folder; it must exist already.
                if (!Directory.Exists(outDir))
                {
                    throw new DirectoryNotFoundException("Install folder not found: " + outDir);
                }
                for (int s = 0; s < subpacks.Count; s++)
                {
                    // A target must resolve strictly inside the install folder, because the folder
                    // of that name is deleted recursively before the staged copy replaces it.
                    requireInside(outDir, subpacks[s]);
                    if (Directory.Exists(outDir + "/" + subpacks[s]))
                    {
                        Directory.Delete(outDir + "/" + subpacks[s], true);
                    }
                    // Unlike Directory.Move, this also moves across volumes, by copying.
                    Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/" + subpacks[s], outDir + "/" + subpacks[s]);
                }
                if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "/" + Profile.getRepoName() + "_info.json"))
                {
                    File.Delete(Path.GetDirectoryName(Application.ExecutablePath) + "/" + Profile.getRepoName() + "_info.json");
                }
                // The info file is replaced only after all downloads and moves, so isLatest reports
                // latest only for a completed pack.
                File.Move(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName() + "/fp_pack.json", Path.GetDirectoryName(Application.ExecutablePath) + "/" + Profile.getRepoName() + "_info.json");
                // Only this profile's staging folder is removed; temp itself goes only when no
                // other profile's folder remains in it.
                Directory.Delete(Path.GetDirectoryName(Application.ExecutablePath) + "/temp/" + Profile.getRepoName(), true);

                if(Directory.GetDirectories(Path.GetDirectoryName(Application.ExecutablePath) + "/temp").Length == 0)
                {
                    Directory.Delete(Path.GetDirectoryName(Application.ExecutablePath) + "/temp", true);
                }

                if (bar != null)
                {
                    bar.Invoke((MethodInvoker)delegate
                    {
                        bar.Value = 0;
                    });
                }
            } 
            catch (Exception e)
            {
                // With a progress bar, the report is written and shown inside Invoke so the
                // MessageBox runs on the UI thread; without one, as in -auto, the message goes to
                // the console. error.txt is overwritten each time.
                if (bar != null)
                {
                    bar.Invoke((MethodInvoker)delegate
                    {
                        File.WriteAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/error.txt", e.Message + "\n\n" + e.StackTrace);
                        MessageBox.Show("Something has gone wrong! \nA report of the error has been saved to\n" + Path.GetDirectoryName(Application.ExecutablePath) + "/error.txt");
                    });
                }
                else
                {
                    File.WriteAllText(Path.GetDirectoryName(Application.ExecutablePath) + "/error.txt", e.Message + "\n\n" + e.StackTrace);
                    Console.WriteLine("Something has gone wrong! \nA report of the error has been saved to\n" + Path.GetDirectoryName(Application.ExecutablePath) + "/error.txt");
                }
            }
        }
        /// <summary>
        /// Throws unless relative resolves strictly below baseDir. GetFullPath folds .. segments,
        /// so base C:\a\temp with ..\x gives C:\a\x and fails. The trailing separator stops
        /// C:\a\temp2 from counting as inside C:\a\temp. The length check rejects the root itself,
        /// so a null, empty or "." path fails. A rooted relative replaces the root in Path.Combine
        /// and so fails the prefix test; case is ignored.
        /// </summary>
        private static void requireInside(string baseDir, string relative)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, relative ?? ""));
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase) || full.Length <= root.Length)
            {
                throw new InvalidDataException("Package path is outside of its folder: " + relative);
            }
        }
        /// <summary>
        /// Deletes the whole temp staging folder if present and ignores any error, so a locked file
        /// cannot stop startup.
        /// </summary>
        public static void cleanup()
        {
            try
            {
                if (Directory.Exists(getPath() + "temp"))
                {
                    Directory.Delete(getPath() + "temp", true);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
