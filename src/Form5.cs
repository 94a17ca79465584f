/*
 * Shows the About dialog with the program version, and adds to the main form a check for a newer
 * release, whose version is published as a text file on the website.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace V_Radio_II
{
    public partial class Form5
    {
        public Form5()
        {
            InitializeComponent();
            VersionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }
    }

    public partial class Form1 : Form
    {
        private void Check_for_Updates()
        {
            try
            {
                // Any failure, whether the network fails or the text does not parse as a version,
                // is swallowed by the empty catch and nothing is shown.
                Version Newest = new Version(new WebClient().DownloadString("http://www.stationplayer.example/version.txt").Trim());
                // The user is prompted only when the published version is strictly greater than
                // the running one.
                if (Newest <= Assembly.GetExecutingAssembly().GetName().Version)
                    return;
                if (DialogResult.Yes == MessageBox.Show("V-Radio " + Newest + " is available! Do you wish to visit the website?",
                                                        "V-Radio",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question))
                    Process.Start("http://www.stationplayer.example/");
            }
            catch { }
        }
    }
}
