using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace FPUpdater
{
    /// <summary>
    /// The updater's window: the active profile's features, changelog and status, the update
    /// button, the settings, and with experimental features the profile and install folder.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            checkedListBox2.Items.AddRange(Program.settings.getSettingNames());
            bool[] values = Program.settings.toArray();
            for (int i = 0; i < values.Length; i++)
            {
                checkedListBox2.SetItemChecked(i, values[i]);
            }
            comboBox1.Items.AddRange(Profile.ToStringArr());
            comboBox1.SelectedIndex = Profile.Get();
            // The profile and folder choices are read at start, so they follow the setting as it
            // was when the program started.
            comboBox1.Enabled = Program.settings.enableExperimentalFeatures;
            button3.Enabled = Program.settings.enableExperimentalFeatures;
            loadProfile();
        }

        /// <summary>
        /// Shows the active profile's features, changelog, install folder and status.
        /// </summary>
        private void loadProfile()
        {
            Program.featureList = Program.genFeatureList();
            List<bool> options = Program.getDefaultOptions(Program.featureList);
            checkedListBox1.Items.Clear();
            for (int i = 0; i < Program.featureList.Count; i++)
            {
                checkedListBox1.Items.Add(Program.featureList[i].name, options[i]);
            }
            textBox1.Text = Program.getChangelog();
            label3.Text = "Install folder: " + Profile.getInstallDir();
            // The cached status belongs to the profile that was active when it was checked.
            Program.refreshVersion();
            showStatus();
        }

        private void showStatus()
        {
            label2.Text = "Version " + Program.getVersion() + " - " + (Program.isLatest() ? "Up to date" : "Update available");
        }

        private void saveSettings()
        {
            File.WriteAllText(Program.getPath() + "Persistent/settings.json", JsonConvert.SerializeObject(new SettingsJSON(Program.getVersion(), Profile.Get(), Program.settings)));
        }

        private void button1_Click(object sender, EventArgs e)
        {
            List<bool> options = Util.CheckedListBoxToList(checkedListBox1);
            if (Program.isLatest() && Program.compareOptions(Program.getDefaultOptions(Program.featureList), options))
            {
                showStatus();
                return;
            }
            button1.Enabled = false;
            string dir = Profile.getInstallDir();
            new Thread(() =>
            {
                Program.downloadFiles(Program.featureList, options, dir, progressBar1, this);
                Invoke((MethodInvoker)delegate
                {
                    // downloadFiles reports its own failure and then leaves its temp folder behind;
                    // the choices and status change only after a finished install.
                    if (!Directory.Exists(Program.getPath() + "temp/" + Profile.getRepoName()))
                    {
                        Program.saveOptions(options);
                        Program.refreshVersion();
                        showStatus();
                    }
                    button1.Enabled = true;
                });
            }).Start();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = Profile.getInstallDir();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Profile.SetInstallDir(dialog.SelectedPath);
                    label3.Text = "Install folder: " + Profile.getInstallDir();
                }
            }
        }

        private void checkedListBox2_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            bool[] values = Program.settings.toArray();
            if (values[e.Index] == (e.NewValue == CheckState.Checked))
            {
                return;
            }
            values[e.Index] = e.NewValue == CheckState.Checked;
            Program.settings.fromArray(values);
            saveSettings();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex == Profile.Get())
            {
                return;
            }
            Profile.Set(comboBox1.SelectedIndex);
            saveSettings();
            loadProfile();
        }

        /// <summary>
        /// Dragging with the left button moves the borderless window.
        /// </summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Program.ReleaseCapture();
                Program.SendMessage(Handle, Program.WM_NCLBUTTONDOWN, Program.HTCAPTION, 0);
            }
        }
    }
}
