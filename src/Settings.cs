/*
 * Holds the persisted state. SettingsJSON is the object Main reads and writes as
 * Persistent/settings.json; it wraps the two bool options together with the program version and
 * the saved profile. Settings converts its options to and from parallel bool and label arrays and
 * a line-based text form. Profile keeps the active profile as a static index, derives the repo
 * name used in every per-profile file name, and keeps one install folder per profile, persisted as
 * Persistent/<repo>_path.txt. Profile.Set must run before SetInstallDir, or before getInstallDir
 * with experimental features on, because its first call creates that list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FPUpdater
{
    class SettingsJSON
    {
        public float programVersion;
        public int profileID = 0;
        public Settings settings;

        public SettingsJSON(float version, int profile, Settings settings)
        {
            programVersion = version;
            profileID = profile;
            this.settings = settings;
        }
    }
    class Settings
    {
        public bool checkForUpdates = true;
        public bool enableExperimentalFeatures = false;

        /// <summary>
        /// The order is fixed as checkForUpdates, enableExperimentalFeatures; getSettingNames
        /// labels the same positions and fromArray reads them back, so all three must change
        /// together. fromArray needs at least two entries and ignores any extra ones.
        /// </summary>
        public bool[] toArray()
        {
            return new bool[]{
                checkForUpdates,
                enableExperimentalFeatures
            };
        }

        public string[] getSettingNames()
        {
            return new string[]{
                "Check for installer updates?",
                "Enable experimental features? (Requires restart)"
            };
        }

        public void fromArray(bool[] array)
        {
            checkForUpdates = array[0];
            enableExperimentalFeatures = array[1];
        }

        /// <summary>
        /// Writes one line per option as bool.ToString gives it, so the defaults produce True and
        /// False on two lines.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            for(int i = 0; i < toArray().Length; i++)
            {
                str += toArray()[i] + "\n";
            }
            return str;
        }

        public void FromString(string str)
        {
            using(StringReader reader = new StringReader(str))
            {
                bool[] options = this.toArray();
                string line;
                int index = 0;
                while((line = reader.ReadLine()) != null) {
                    if(index == 0)
                    {
                        float f = 0;
                        if (!float.TryParse(line, out f)) { break; }
                        if (Program.getVersion() != f) { break; }
                    } 
                    else if (line.Contains("PROFILE"))
                    {
                        // Undoes the index++ below, so the next option line still fills the next
                        // slot.
                        index--;
                        Profile.Set(int.Parse(line.Split(':')[1]));
                    } 
                    else if(index - 1 < options.Length)
                    {
                        options[index - 1] = line == "True";
                    }
                    index++;
                }
                // Re-applies the current profile so that Set's first-call setup of the install
                // folder list has run even without a PROFILE line.
                Profile.Set(Profile.Get());
                this.fromArray(options);
            }
        }
    }
    class Profile
    {
        public const int FINALPACK = 0;
        public const int FINALPACK_LITE = 1;
        /// <summary>
        /// Any value other than FINALPACK maps to the finalpacklite repo name.
        /// </summary>
        private static int active = FINALPACK;

        /// <summary>
        /// One install folder per profile index; null until Set first runs.
        /// </summary>
        private static List<string> installDirs = null;
        public static string getRepoName()
        {
            return active == FINALPACK ? "finalpack" : "finalpacklite";
        }
        /// <summary>
        /// Switches active for a moment to name another profile's repo, then restores it.
        /// </summary>
        public static string getRepoName(int profile)
        {
            int backup = active;
            active = profile;
            string ret = getRepoName();
            active = backup;
            return ret;
        }

        /// <summary>
        /// With experimental features off, the folder is recomputed on each call by
        /// Program.getInstallDir; otherwise the cached per-profile folder is used, and a computed
        /// one is appended when the list has no entry yet.
        /// </summary>
        public static string getInstallDir()
        {
            if (!Program.settings.enableExperimentalFeatures) { return Program.getInstallDir(); }
            if (Profile.Get() < installDirs.Count)
            {
                return installDirs[Profile.Get()];
            }
            installDirs.Add(Program.getInstallDir());
            return installDirs[Profile.Get()];
        }
        /// <summary>
        /// The first call reads each profile's &lt;repo&gt;_path.txt. When the file is missing, it
        /// computes a default with active switched to that profile, so Program.getInstallDir picks
        /// that profile's folder, and then writes every entry back. Later calls only change active.
        /// The number of profiles loaded is the length of ToStringArr.
        /// </summary>
        public static void Set(int profileID)
        {
            active = profileID;
            if (installDirs == null)
            {
                installDirs = new List<string>();
            }
            if (installDirs.Count == 0) {
                for(int i = 0; i < ToStringArr().Length; i++)
                {
                    if (File.Exists(Program.getPath() + "Persistent/" + Profile.getRepoName(i) + "_path.txt"))
                    {
                        installDirs.Add(File.ReadAllText(Program.getPath() + "Persistent/" + Profile.getRepoName(i) + "_path.txt"));
                    } else
                    {
                        int backup = active;
                        active = i;
                        installDirs.Add(Program.getInstallDir());
                        File.WriteAllText(Program.getPath() + "Persistent/" + Profile.getRepoName(i) + "_path.txt", Program.getInstallDir());
                        active = backup;
                    }
                }
                SaveInstallDirs();
            }
        }
        public static void SetInstallDir(string dir)
        {
            // Replaces the active profile's folder and rewrites every <repo>_path.txt.
            installDirs[Profile.Get()] = dir;
            SaveInstallDirs();
        }
        public static void SaveInstallDirs()
        {
            for(int i = 0; i < installDirs.Count; i++)
            {
                File.WriteAllText(Program.getPath() + "Persistent/" + Profile.getRepoName(i) + "_path.txt", installDirs[i]);
            }
        }
        public static int Get()
        {
            return active;
        }
        public static string[] ToStringArr()
        {
            return new string[]
            {
                "Finalpack",
                "Finalpack Lite"
            };
        }
    }
}
