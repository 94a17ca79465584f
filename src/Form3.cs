/*
 * Edits the main form's options and the stations of its lists in a settings dialog. On the General
 * tab, each of the three checkboxes writes straight through to Form1 and to Settings/GS.txt as
 * three lines in a fixed order, and Form1.Load_General_Settings reads those lines back in that
 * order. The Stations tab lists the favourites first, then every radiolist of RlistMenu. Choosing
 * a list fills the station box, and choosing a station fills the edit boxes. Save writes the edits
 * into that Station object and persists the list it belongs to.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace V_Radio_II
{
    public partial class Form3
    {
        public Form3(Form1 mainform)
        {
            InitializeComponent();
            MainForm = mainform;

            // The boxes are set before their handlers are attached, so loading the current values
            // does not rewrite the settings file.
            RememberPositionBox.Checked = MainForm.RememberPosition;
            ShowInTaskbarBox.Checked = MainForm.ShowInTaskbarWhenMinimized;
            NowPlayingBox.Checked = MainForm.NowPlaying;
            RememberPositionBox.CheckedChanged += new EventHandler(GeneralSettings_CheckedChanged);
            ShowInTaskbarBox.CheckedChanged += new EventHandler(GeneralSettings_CheckedChanged);
            NowPlayingBox.CheckedChanged += new EventHandler(GeneralSettings_CheckedChanged);

            // Chosen_List treats index 0 as the favourites and looks up every later entry by its
            // name in RlistMenu.
            RadioListBox.Items.Add(MainForm.FavoriteMenu.Favorite.Name);
            for (int i = 0; i < MainForm.RlistMenu.Rlist.Length; i++)
                RadioListBox.Items.Add(MainForm.RlistMenu.Rlist[i].Name);
        }

        /// <summary>
        /// One handler serves all three boxes: it copies every value and rewrites the whole file,
        /// and a failed write leaves the new values set in memory but not on disk.
        /// </summary>
        private void GeneralSettings_CheckedChanged(object sender, EventArgs e)
        {
            MainForm.RememberPosition = RememberPositionBox.Checked;
            MainForm.ShowInTaskbarWhenMinimized = ShowInTaskbarBox.Checked;
            MainForm.NowPlaying = NowPlayingBox.Checked;
            try
            {
                // Convert.ToString yields "True" or "False", which bool.TryParse in
                // Load_General_Settings accepts.
                string[] SaveSettings = {
                    Convert.ToString(MainForm.RememberPosition),
                    Convert.ToString(MainForm.ShowInTaskbarWhenMinimized),
                    Convert.ToString(MainForm.NowPlaying)
                                        };
                File.WriteAllLines("Settings/GS.txt", SaveSettings);
            }
            catch { /*could not save*/ }
        }

        // The favourites at index 0 of RadioListBox, else the radiolist of that name
        private Radiolist Chosen_List()
        {
            if (RadioListBox.SelectedIndex == 0)
                return MainForm.FavoriteMenu.Favorite;
            return MainForm.RlistMenu.Rlist[MainForm.RlistMenu.Get_Rlist_Index(RadioListBox.Text)];
        }

        private void RadioListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Save also calls this with null arguments to refill the list after an edit; clearing
            // the items leaves no station selected, so the edit boxes are emptied as well.
            ActiveStationList.Items.Clear();
            StationNameBox.Text = "";
            StreamBox.Text = "";
            WebsiteBox.Text = "";
            Radiolist List = Chosen_List();
            for (int i = 0; i < List.StationsCount; i++)
                ActiveStationList.Items.Add(List.Station_List[i].Name);
        }

        private void ActiveStationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 right after the items are cleared.
            if (ActiveStationList.SelectedIndex < 0)
                return;
            // Item positions match Station_List because the box was filled in that order.
            Station Chosen = Chosen_List().Station_List[ActiveStationList.SelectedIndex];
            StationNameBox.Text = Chosen.Name;
            StreamBox.Text = Chosen.Stream;
            WebsiteBox.Text = Chosen.Website;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            int Index = ActiveStationList.SelectedIndex;
            if (Index < 0)
                return;
            // Name and stream are required, while the website may stay empty.
            if (string.IsNullOrWhiteSpace(StationNameBox.Text) || string.IsNullOrWhiteSpace(StreamBox.Text))
            {
                MessageBox.Show("The station's name or stream is empty or invalid!", "V-Radio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Radiolist List = Chosen_List();
            Station Edited = List.Station_List[Index];
            // The rename has to come before Edited.Name is overwritten, since the old name finds
            // both the image key and the file; a failed move, such as for a missing file, is
            // ignored.
            if (List == MainForm.FavoriteMenu.Favorite && Edited.Name != StationNameBox.Text)
            {
                // The favourites' images are kept by station name
                int ImageIndex = MainForm.FavoriteMenu.Images.Images.IndexOfKey(Edited.Name);
                if (ImageIndex >= 0)
                    MainForm.FavoriteMenu.Images.Images.SetKeyName(ImageIndex, StationNameBox.Text);
                try
                {
                    File.Move("Stations/Favorites/Images/" + Edited.Name + ".png", "Stations/Favorites/Images/" + StationNameBox.Text + ".png");
                }
                catch { }
            }
            Edited.Name = StationNameBox.Text;
            Edited.Stream = StreamBox.Text;
            Edited.Website = WebsiteBox.Text;

            // Favourites are saved through FavoriteMenu; a radiolist saves itself and, if it is
            // the one selected in RlistMenu, is chosen again so the main window shows the edit.
            if (List == MainForm.FavoriteMenu.Favorite)
                MainForm.FavoriteMenu.Save_Favorites();
            else
            {
                List.Save();
                int RlistIndex = MainForm.RlistMenu.Get_Rlist_Index(List.Name);
                if (RlistIndex == MainForm.RlistMenu.SelectedIndex)
                    MainForm.RlistMenu.Choose_Radiolist(RlistIndex, false);
            }

            // Refill the list, then reselect the edited station, whose handler reloads the boxes
            // from the saved values.
            RadioListBox_SelectedIndexChanged(null, null);
            ActiveStationList.SelectedIndex = Index;
        }
    }

    public partial class Form1 : Form
    {
        /// <summary>
        /// The update is all-or-nothing: unless the first three lines all parse as booleans, the
        /// current values stay, so "True", "False", "yes" changes nothing.
        /// </summary>
        private void Load_General_Settings()
        {
            string[] Setting = Read_Setting("GS.txt");
            bool Remember, ShowInTaskbar, ShowNowPlaying;
            if (Setting.Length < 3 || !bool.TryParse(Setting[0], out Remember) ||
                !bool.TryParse(Setting[1], out ShowInTaskbar) || !bool.TryParse(Setting[2], out ShowNowPlaying))
                return;
            RememberPosition = Remember;
            ShowInTaskbarWhenMinimized = ShowInTaskbar;
            NowPlaying = ShowNowPlaying;
        }
    }
}
