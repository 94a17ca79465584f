/*
 * Tests the Settings window, Form3, which can be opened from a slide bar station, from a favourite
 * or from the options button, and also tests the About window and the update check. After
 * TestEnv.Work_Folder() each test writes the radiolist, favourites or settings files it needs
 * under relative paths, starts Form1, drives its handlers by name through TestEnv.Call and closes
 * the form in finally. A station edit is checked in three places: the .rls file on disk, the
 * form's station lists, and the tray menus together with the settings window. The update tests
 * change version.txt in TestEnv.DataDir's web data, or make the request fail, and then compare the
 * message boxes that were shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace V_Radio_II.Tests
{
    /// <summary>The Settings window, the About window and the update check.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// This is both the .rls file name and the text the settings window shows in RadioListBox,
        /// and the comma is part of the name.
        /// </summary>
        private const string ListName = "Test Hits, Greece";

        // Mono's ContextMenuStrip learns its SourceControl from the right click on that control
        private static void Right_Click(ContextMenuStrip menu, Control source)
        {
            // The edit handlers find which station or favourite was clicked from this source
            // control, so it must be set before they run.
            TestEnv.Call(menu, "SetSourceControl", source);
        }

        /// <summary>
        /// Set_Box and Save reach Form3's private controls by field name, as a user typing and
        /// pressing Save would.
        /// </summary>
        private static void Set_Box(Form3 settings, string box, string text)
        {
            ((TextBox)TestEnv.Field(settings, box)).Text = text;
        }

        private static void Save(Form3 settings)
        {
            ((Button)TestEnv.Field(settings, "SaveButton")).PerformClick();
        }

        [Fact]
        public void Edit_Station_From_The_Slide_Bar_Saves_The_Radiolist_And_The_Slide_Bar_Shows_It()
        {
            TestEnv.Work_Folder();
            Directory.CreateDirectory("Stations/Radiolists");
            // A radiolist is a "[stations]" line, then one name,stream,website line per station
            // (the website may be empty), then "[end]"; Olive Radio is station index 1 and file
            // line index 2.
            string[] lines = {
                "[stations]",
                "Seine Pop,http://streams.stationdirectory.example/seinepop,http://www.seinepop.example",
                "Olive Radio,http://streams.stationdirectory.example/oliveradio,",
                "[end]" };
            File.WriteAllLines("Stations/Radiolists/" + ListName + ".rls", lines);
            Form1 form = TestEnv.Start_Form();
            try
            {
                form.RlistMenu.Choose_Radiolist(form.RlistMenu.Get_Rlist_Index(ListName), true);
                // Slide bar image 1 is the second station, Olive Radio, which the settings window
                // must then show on its Stations tab.
                Right_Click(form.StationImageMenu, form.Slidebar.StationImage[1]);
                TestEnv.Call(form, "EditStationButton_Click", null, EventArgs.Empty);
                Form3 settings = form.SettingsForm;
                Assert.Equal("StationsTab", settings.Tabs.SelectedTab.Name);
                Assert.Equal(ListName, settings.RadioListBox.Text);
                Assert.Equal("Olive Radio", settings.ActiveStationList.Text);
                Assert.Equal("http://streams.stationdirectory.example/oliveradio", ((TextBox)TestEnv.Field(settings, "StreamBox")).Text);

                TestEnv.Answer_MessageBoxes(DialogResult.OK);
                // A name of a single space is refused: the warning is shown and the file still
                // matches, line by line, what was written.
                Set_Box(settings, "StationNameBox", " ");
                Save(settings);
                Assert.Contains("The station's name or stream is empty or invalid!", TestEnv.Shown_Messages());
                Assert.Equal(lines, File.ReadAllLines("Stations/Radiolists/" + ListName + ".rls"));

                Set_Box(settings, "StationNameBox", "Olive Jazz");
                Set_Box(settings, "WebsiteBox", "http://www.olivejazz.example");
                Save(settings);
                // Saving rewrites the edited station's line with the new name, the unchanged
                // stream and the new website.
                Assert.Equal("Olive Jazz,http://streams.stationdirectory.example/oliveradio,http://www.olivejazz.example",
                             File.ReadAllLines("Stations/Radiolists/" + ListName + ".rls")[2]);
                // The rename also reaches the active radiolist's station 1, tray menu item 1 and
                // the settings window's station list.
                Assert.Equal("Olive Jazz", form.ActiveRlist.Station_List[1].Name);
                Assert.Equal("Olive Jazz", form.TrayStationListMenu.DropDownItems[1].Text);
                Assert.Equal("Olive Jazz", settings.ActiveStationList.Text);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void Edit_Station_From_A_Favourite_Saves_The_Favourites_And_Keeps_Its_Image()
        {
            TestEnv.Work_Folder();
            Directory.CreateDirectory("Stations/Favorites/Images");
            File.WriteAllLines("Stations/Favorites/Favorites.rls", new[] {
                "[stations]", "Seine Pop,http://streams.stationdirectory.example/seinepop,", "[end]" });
            // The favourite gets a blank 125 by 125 image named after it, so the rename can be
            // checked to carry the image along.
            new Bitmap(125, 125).Save("Stations/Favorites/Images/Seine Pop.png");
            Form1 form = TestEnv.Start_Form();
            try
            {
                Right_Click(form.FavoriteBoxMenu, form.FavoriteMenu.FavoriteBox[0]);
                TestEnv.Call(form, "EditFavButton_Click", null, EventArgs.Empty);
                Form3 settings = form.SettingsForm;
                Assert.Equal("Favorites", settings.RadioListBox.Text);
                Assert.Equal("Seine Pop", settings.ActiveStationList.Text);

                Set_Box(settings, "StationNameBox", "Seine Rock");
                Set_Box(settings, "StreamBox", "http://streams.stationdirectory.example/seinerock");
                Save(settings);
                Assert.Contains("Seine Rock,http://streams.stationdirectory.example/seinerock,", File.ReadAllLines("Stations/Favorites/Favorites.rls"));
                Assert.Equal("Seine Rock", form.TrayFavoritesMenu.DropDownItems[0].Text);
                // Renaming the favourite renames its image file, and the image key in
                // FavoriteMenu.Images changes from "Seine Pop" to "Seine Rock".
                Assert.True(File.Exists("Stations/Favorites/Images/Seine Rock.png"));
                Assert.True(form.FavoriteMenu.Images.Images.ContainsKey("Seine Rock"));
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void General_Settings_Are_Kept_And_Change_The_Main_Window_After_A_Restart()
        {
            TestEnv.Work_Folder();
            Form1 form = TestEnv.Start_Form();
            try
            {
                // Ticking the boxes changes the main form's properties at once and writes
                // Settings/GS.txt without pressing Save.
                TestEnv.Call(form, "OptionsButton_MouseClick", form.OptionsButton, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                ((CheckBox)TestEnv.Field(form.SettingsForm, "RememberPositionBox")).Checked = false;
                ((CheckBox)TestEnv.Field(form.SettingsForm, "ShowInTaskbarBox")).Checked = true;
                Assert.False(form.RememberPosition);
                Assert.True(form.ShowInTaskbarWhenMinimized);
                // GS.txt holds three True/False lines; with RememberPosition off and ShowInTaskbar
                // on they read False, True, True.
                Assert.Equal(new[] { "False", "True", "True" }, File.ReadAllLines("Settings/GS.txt"));
                form.Close();
                // With RememberPosition off, closing the form writes no Settings/WP.txt.
                Assert.False(File.Exists("Settings/WP.txt"));
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
            // A second Form1 in the same work folder reads back the GS.txt written above.
            form = TestEnv.Start_Form();
            try
            {
                Assert.False(form.RememberPosition);
                Assert.True(form.NowPlaying);
                // The kept ShowInTaskbar setting is in effect: after minimizing and pumping for
                // 100 ms the form is still Visible.
                form.minimizeWindowButton.PerformClick();
                TestEnv.Pump(100);
                Assert.True(form.Visible);

                // Reloading a file whose middle line is neither True nor False leaves
                // RememberPosition false and NowPlaying true.
                File.WriteAllLines("Settings/GS.txt", new[] { "True", "maybe", "False" });
                TestEnv.Call(form, "Load_General_Settings");
                Assert.False(form.RememberPosition);
                Assert.True(form.NowPlaying);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void The_About_Window_Opens_With_The_Logo_Name_And_Version()
        {
            TestEnv.Work_Folder();
            Form1 form = TestEnv.Start_Form();
            try
            {
                TestEnv.Call(form, "InfoButton_MouseClick", form.InfoButton, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Assert.True(form.AboutForm.Visible);
                Assert.NotNull(form.AboutForm.Logo.Image);
                // The text of each direct child control is collected, so the name and the version
                // must each be the whole text of one control.
                string[] texts = form.AboutForm.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                Assert.Contains("V-Radio", texts);
                Assert.Contains("Version 2.0.0", texts);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void A_Newer_Version_On_The_Website_Is_Offered_Once()
        {
            // version.txt is shared web data, so its text is saved first and written back in
            // finally.
            string versionFile = Path.Combine(TestEnv.DataDir, "web", "www.stationplayer.example", "version.txt");
            string current = File.ReadAllText(versionFile);
            TestEnv.Work_Folder();
            TestEnv.Start_Web();
            TestEnv.Answer_MessageBoxes(DialogResult.Yes);
            Form1 form = null;
            try
            {
                // 2.1.0 is newer than the 2.0.0 shown in the About window, so one offer is
                // expected.
                File.WriteAllText(versionFile, "2.1.0\n");
                form = TestEnv.Start_Form();
                // Form1_Activated is called twice, but after the first message appears, another
                // 1000 ms of pumping must add no second one.
                TestEnv.Call(form, "Form1_Activated", form, EventArgs.Empty);
                TestEnv.Call(form, "Form1_Activated", form, EventArgs.Empty);
                Assert.True(TestEnv.Pump_Until(() => TestEnv.Shown_Messages().Count > 0));
                TestEnv.Pump(1000);
                Assert.Equal(new[] { "V-Radio 2.1.0 is available! Do you wish to visit the website?" }, TestEnv.Shown_Messages());
            }
            finally
            {
                File.WriteAllText(versionFile, current);
                if (form != null)
                    TestEnv.Close_Form(form);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void The_Same_Version_Or_No_Answer_Says_Nothing(bool answered)
        {
            TestEnv.Work_Folder();
            TestEnv.Start_Web();
            Form1 form = TestEnv.Start_Form();
            try
            {
                // The form runs for 500 ms before message boxes start being answered and recorded.
                TestEnv.Pump(500);
                TestEnv.Answer_MessageBoxes(DialogResult.No);
                if (!answered)
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1/");
                TestEnv.Call(form, "Check_for_Updates");
                Assert.Empty(TestEnv.Shown_Messages());
            }
            finally
            {
                // Start_Web runs again so that later tests get the web set up again after the
                // proxy change.
                TestEnv.Start_Web();
                TestEnv.Close_Form(form);
            }
        }
    }
}
