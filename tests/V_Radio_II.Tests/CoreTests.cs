/*
 * Drives the main window the way a user would and checks its state, the media player's state and
 * the files it writes under Settings and Stations. Each test first sets up a working folder
 * through TestEnv and writes station lists in the same [stations] … [end] layout the program uses.
 * It then starts a Form1 and works it by calling its handlers, some by name through TestEnv.Call,
 * or by clicking menu items. Every form is closed in a finally block, so a failed assertion never
 * leaves a window open for the next test. Several tests start a second form over the same folder
 * to check what the first one saved.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WMPLib;
using Xunit;

namespace V_Radio_II.Tests
{
    /// <summary>The main window's own jobs, through Form1 as Program.Main creates it.</summary>
    public class CoreTests
    {
        /// <summary>
        /// The name contains a comma and a space, so the tests also show that such a name works as
        /// a file name, as the content of LRL.txt and as part of the .lps path.
        /// </summary>
        private const string ListName = "Test Hits, Greece";

        // A station list file as the program writes it: [stations], a line a station, [end]
        private static void Write_Stations(string file, params string[] stations)
        {
            // CreateDirectory does nothing when the folder already exists, so several lists can be
            // written into one folder in a row.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // With no stations the file holds only the two markers, which is what
            // An_Empty_Radiolist_Is_Refused relies on.
            File.WriteAllLines(file, new[] { "[stations]" }.Concat(stations).Concat(new[] { "[end]" }));
        }

        private static void Write_Radiolist(string name, params string[] stations)
        {
            // The path is relative, so it resolves against the current directory; callers invoke
            // TestEnv.Work_Folder before writing.
            Write_Stations("Stations/Radiolists/" + name + ".rls", stations);
        }

        /// <summary>A working folder with one radiolist of three stations the web stand-in serves.</summary>
        private static Form1 Start_With_Radiolist(params string[] otherList)
        {
            TestEnv.Work_Folder();
            TestEnv.Start_Web();
            // Only the first two arguments are read, as a list name followed by that list's single
            // station line, so callers pass either none or both.
            if (otherList.Length > 0)
                Write_Radiolist(otherList[0], otherList[1]);
            // The first station has a web site and the second has an empty site field. The third
            // station's stream is expected not to play, which
            // Playing_A_Station_Shows_It_And_Follows_The_Player checks.
            Write_Radiolist(ListName,
                "Seine Pop,http://streams.stationdirectory.example/seinepop,http://www.seinepop.example",
                "Olive Radio,http://streams.stationdirectory.example/oliveradio,",
                "Dead Air,http://streams.stationdirectory.example/nosuchstream,");
            // The lists are written before the form starts, so it finds them at start-up.
            Form1 form = TestEnv.Start_Form();
            // The list is chosen by the index its name maps to, so an extra list written
            // beforehand does not change which list becomes active.
            form.RlistMenu.Choose_Radiolist(form.RlistMenu.Get_Rlist_Index(ListName), true);
            return form;
        }

        private static void Play(Form1 form, int box)
        {
            // Simulates a left click at (5, 5) on one of the five slide-bar boxes; box must be 0
            // to 4.
            form.Slidebar.StationImage_MouseClick(form.Slidebar.StationImage[box], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        private static bool Wait_State(Form1 form, WMPPlayState state)
        {
            // Returns whether the state was reached, and callers assert on that result.
            return TestEnv.Pump_Until(() => form.axWindowsMediaPlayer1.playState == state);
        }

        [Fact]
        public void Start_Creates_The_Panes_And_Menus()
        {
            TestEnv.Work_Folder();
            Form1 form = TestEnv.Start_Form();
            try
            {
                Assert.True(form.Visible);
                Assert.NotNull(form.Manager);
                // A fresh folder with no lists still gets five display panels, five station boxes
                // and five rating stars.
                Assert.Equal(5, form.CalleNix.DisplayPanel.Length);
                Assert.Equal(5, form.Slidebar.StationImage.Length);
                Assert.Equal(5, form.StationStar.Length);
                Assert.NotNull(form.Banner.Box.Image);
                Assert.Equal(12, form.TrayMenu.Items.Count);
                // Both folders exist after start-up even though the test never created them.
                Assert.True(Directory.Exists("Settings") && Directory.Exists("Stations/Favorites"));
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void Choosing_A_Radiolist_Fills_The_Slide_Bar_And_Is_Restored()
        {
            Form1 form = Start_With_Radiolist();
            try
            {
                Assert.Equal(ListName, form.ActiveRlist.Name);
                Assert.Equal(3, form.TrayStationListMenu.DropDownItems.Count);
                Assert.True(form.Slidebar.StationImage[0].Visible);
                // The file holds exactly the list name, with no line break, because ReadAllText is
                // compared for equality.
                Assert.Equal(ListName, File.ReadAllText("Settings/LRL.txt"));
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
            // A second form over the same folder has to restore the last list it finds saved.
            form = TestEnv.Start_Form();
            try
            {
                Assert.Equal(ListName, form.ActiveRlist.Name);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void An_Empty_Radiolist_Is_Refused()
        {
            TestEnv.Work_Folder();
            Write_Radiolist("Empty, Greece");
            Form1 form = TestEnv.Start_Form();
            try
            {
                // The answer is set before the click, so the error box does not block the test.
                TestEnv.Answer_MessageBoxes(DialogResult.OK);
                // Item 0 is the only list in the folder.
                form.TrayRadiolistMenu.DropDownItems[0].PerformClick();
                Assert.Contains("Empty, Greece is empty or invalid!", TestEnv.Shown_Messages());
                Assert.Null(form.ActiveRlist);
                // A refused list must not be saved as the last one.
                Assert.False(File.Exists("Settings/LRL.txt"));
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void A_Radiolist_Holding_Fewer_Than_Fifty_Loads_As_Many_As_It_Holds()
        {
            TestEnv.Work_Folder();
            Write_Radiolist("Small", "Seine Pop,http://s.example/1,", "Olive Radio,http://s.example/2,", "Dead Air,http://s.example/3,");
            // With the third constructor argument set to 2, only the first two of the three
            // station lines are loaded, so Dead Air is not found and Locate_Station returns -1.
            Radiolist list = new Radiolist("Small", "", 2);
            list.Load_Stations("Stations/Radiolists/Small.rls");
            Assert.Equal(2, list.StationsCount);
            Assert.Equal(-1, list.Locate_Station("Dead Air"));
        }

        [Fact]
        public void The_Slide_Bar_Moves_With_The_Buttons_The_Arrow_Keys_And_The_Wheel()
        {
            Form1 form = Start_With_Radiolist();
            try
            {
                // Box 2 is followed through three kinds of movement. Hovering over the next button
                // slides it left until the pointer leaves, and holding the Left key slides it
                // right until the key is released.
                PictureBox first = form.Slidebar.StationImage[2];
                int left = first.Left;
                TestEnv.Call(form, "SlideNext_MouseMove", form.SlideNext, new MouseEventArgs(MouseButtons.None, 0, 20, 20, 0));
                TestEnv.Pump(200);
                TestEnv.Call(form, "SlideNext_MouseLeave", form.SlideNext, EventArgs.Empty);
                Assert.True(first.Left < left);

                left = first.Left;
                TestEnv.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.Left));
                TestEnv.Pump(200);
                TestEnv.Call(form, "Form1_KeyUp", form, new KeyEventArgs(Keys.Left));
                Assert.True(first.Left > left);

                left = first.Left;
                // A 100 ms pause with no input must leave the box where it is, which shows that
                // both movements stopped.
                TestEnv.Pump(100);
                Assert.Equal(left, first.Left);
                // The real pointer is placed over the box first. One wheel notch of -120 then
                // moves the box exactly 20 pixels left.
                Cursor.Position = first.PointToScreen(new Point(5, 5));
                TestEnv.Call(form, "Form_MouseWheel", form, new MouseEventArgs(MouseButtons.None, 0, 5, 5, -120));
                Assert.Equal(left - 20, first.Left);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void Playing_A_Station_Shows_It_And_Follows_The_Player()
        {
            Form1 form = Start_With_Radiolist();
            try
            {
                Play(form, 0);
                // The active station is set at once by the click; the playing state is reached
                // later, so it is waited for.
                Assert.Equal("Seine Pop", form.ActiveStation.Name);
                Assert.True(Wait_State(form, WMPPlayState.wmppsPlaying));
                TestEnv.Pump(100);
                Assert.Equal("Now Listening to:", form.Status.Text);
                Assert.Equal("Seine Pop", form.ActiveStationName.Text);
                Assert.True(form.ActiveStationImage.Visible);
                // The last played station is saved per list, in a file named after the list, and
                // holds only the station name.
                Assert.Equal("Seine Pop", File.ReadAllText("Stations/Radiolists/LastPlayedStation/" + ListName + ".lps"));

                // Clicking the active station's image stops the player and resets the status text.
                TestEnv.Call(form, "ActiveStationImage_MouseClick", form.ActiveStationImage, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                TestEnv.Pump(100);
                Assert.Equal(WMPPlayState.wmppsStopped, form.axWindowsMediaPlayer1.playState);
                Assert.Equal("Not Connected!", form.Status.Text);

                // Tray item 2 is the third station, Dead Air. Its player reaches Ready instead of
                // Playing, and the status stays Not Connected!.
                form.TrayStationListMenu.DropDownItems[2].PerformClick();
                Assert.Equal("Dead Air", form.ActiveStation.Name);
                Assert.True(Wait_State(form, WMPPlayState.wmppsReady));
                TestEnv.Pump(100);
                Assert.Equal("Not Connected!", form.Status.Text);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void Play_Time_Hits_And_Rating_Are_Kept_Per_Station()
        {
            Form1 form = Start_With_Radiolist();
            try
            {
                form.PTimer.Stop(); // only the test's own ticks count
                Play(form, 0);
                Assert.True(Wait_State(form, WMPPlayState.wmppsPlaying));
                // Two manual ticks while playing must show in PlayedTime exactly what Get_PTime(2,
                // 1) formats.
                TestEnv.Call(form, "PTimer_Tick", form, EventArgs.Empty);
                TestEnv.Call(form, "PTimer_Tick", form, EventArgs.Empty);
                Assert.Equal(form.Get_PTime(2, 1), form.PlayedTime.Text);

                // Star index i stands for rating i + 1. Hovering star 3 offers 4/5, and clicking
                // star 2 stores rating 3.
                TestEnv.Call(form, "StationStar_MouseEnter", form.StationStar[3], EventArgs.Empty);
                Assert.StartsWith("Rate Seine Pop: 4/5", form.PlayedTime.Text);
                TestEnv.Call(form, "StationStar_MouseClick", form.StationStar[2], new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Assert.Contains("[rating] 3", File.ReadAllLines("Stations/Statistics/Seine Pop.txt"));

                // Switching to another station writes Seine Pop's two seconds of play time to its
                // statistics file.
                Play(form, 1);
                Assert.Contains("[playtime] 2", File.ReadAllLines("Stations/Statistics/Seine Pop.txt"));
                // Playing Seine Pop again loads its kept values: 2 seconds of play time, 2 hits
                // (it was started twice) and rating 3.
                Play(form, 0);
                Assert.Equal(2, form.ActiveStation.PlayTime);
                Assert.Equal(2, form.ActiveStation.Hits);
                Assert.Equal(3, form.ActiveStation.Rating);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void Favourites_Are_Added_Played_Refused_Twice_And_Removed()
        {
            Form1 form = Start_With_Radiolist();
            try
            {
                // OK answers the "already on Favorites" box shown later in this test.
                TestEnv.Answer_MessageBoxes(DialogResult.OK);
                Play(form, 0);
                // Clicking the empty first favourite box while Seine Pop plays adds the active
                // station. The station's line is stored exactly as in the radiolist, and its image
                // is saved as a PNG named after it.
                form.FavoriteMenu.FavoritesBox_MouseClick(form.FavoriteMenu.FavoriteBox[0], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Contains("Seine Pop,http://streams.stationdirectory.example/seinepop,http://www.seinepop.example", File.ReadAllLines("Stations/Favorites/Favorites.rls"));
                Assert.True(File.Exists("Stations/Favorites/Images/Seine Pop.png"));
                Assert.Equal("Seine Pop", form.TrayFavoritesMenu.DropDownItems[0].Text);

                // Adding the same station a second time returns false and shows a message.
                Assert.False(form.FavoriteMenu.Add_Favorite(form.ActiveStation, form.ActiveStationImageList.Images[0]));
                Assert.Contains("Seine Pop is already on Favorites!", TestEnv.Shown_Messages());

                // Another station is played first, so the tray favourite click has something to
                // change.
                Play(form, 1);
                form.TrayFavoritesMenu.DropDownItems[0].PerformClick();
                Assert.Equal("Seine Pop", form.ActiveStation.Name);

                // Once the only favourite is removed, its line is gone from the file and the tray
                // favourites menu is no longer available.
                form.FavoriteMenu.Remove_Favorite(0);
                Assert.DoesNotContain(File.ReadAllLines("Stations/Favorites/Favorites.rls"), line => line.StartsWith("Seine Pop"));
                Assert.False(form.TrayFavoritesMenu.Available);
                // A right-click (WM_RBUTTONUP) on the emptied box, which keeps its menu: the items would act on a station that is gone.
                PictureBox box = form.FavoriteMenu.FavoriteBox[0];
                // In lParam 0x50005, the low word is x = 5 and the high word is y = 5, following
                // the Windows mouse-message packing.
                TestEnv.Call(box, "WndProc", Message.Create(box.Handle, 0x205, IntPtr.Zero, (IntPtr)0x50005));
                Assert.False(form.FavoriteBoxMenu.Visible);

                // A network station whose image did not arrive comes with none: it gets the made picture.
                Assert.True(form.FavoriteMenu.Add_Favorite(new Station("Plaka Riffs", "http://streams.stationdirectory.example/plakariffs", ""), null));
                Assert.Contains("Plaka Riffs,http://streams.stationdirectory.example/plakariffs,", File.ReadAllLines("Stations/Favorites/Favorites.rls"));
                Assert.True(File.Exists("Stations/Favorites/Images/Plaka Riffs.png"));
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        private static Bitmap Solid(Color color)
        {
            // The bitmap is only 8 × 8, so reading pixel (30, 30) later works only on a larger
            // copy the favourite box made from it.
            Bitmap image = new Bitmap(8, 8);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(color);
            return image;
        }

        private static void Write_Favourites(params string[] stations)
        {
            // Creates the Images folder even when the test saves no image into it.
            Directory.CreateDirectory("Stations/Favorites/Images");
            Write_Stations("Stations/Favorites/Favorites.rls", stations);
        }

        [Fact]
        public void A_Favourite_Without_An_Image_File_Is_Shown()
        {
            TestEnv.Work_Folder();
            // No PNG is written for this favourite, yet its box must still get an image.
            Write_Favourites("Seine Pop,http://streams.stationdirectory.example/seinepop,");
            Form1 form = TestEnv.Start_Form();
            try
            {
                Assert.NotNull(form.FavoriteMenu.FavoriteBox[0].Image);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void An_Updated_Favourite_Shows_Its_New_Image()
        {
            TestEnv.Work_Folder();
            // Seine Pop is stored with an old stream URL, and the re-add below carries a new one.
            Write_Favourites("Seine Pop,http://old.example/seinepop,", "Olive Radio,http://streams.stationdirectory.example/oliveradio,");
            Solid(Color.Green).Save("Stations/Favorites/Images/Seine Pop.png");
            Solid(Color.Blue).Save("Stations/Favorites/Images/Olive Radio.png");
            Form1 form = TestEnv.Start_Form();
            try
            {
                // Every message box is answered Yes, so re-adding a known name with a new stream
                // goes ahead and returns true.
                TestEnv.Answer_MessageBoxes(DialogResult.Yes);
                Assert.True(form.FavoriteMenu.Add_Favorite(new Station("Seine Pop", "http://streams.stationdirectory.example/seinepop", ""), Solid(Color.Red)));
                // Both the box and the info image must show the new red picture, not the green one
                // saved on disk.
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)form.FavoriteMenu.FavoriteBox[0].Image).GetPixel(30, 30).ToArgb());
                form.FavoriteMenu.FavoritesBox_MouseEnter(form.FavoriteMenu.FavoriteBox[0], EventArgs.Empty);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)form.InfoImage).GetPixel(30, 30).ToArgb());
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void History_Keeps_The_Last_Three_Stations_And_Plays_One_Again()
        {
            Form1 form = Start_With_Radiolist();
            try
            {
                // Plays the stations in the order 0, 1, 1, 2. Olive Radio is played twice in a row
                // but appears once, and the newest station comes first.
                Play(form, 0);
                Play(form, 1);
                Play(form, 1);
                Play(form, 2);
                Assert.Equal(new[] { "Dead Air", "Olive Radio", "Seine Pop" }, Array.ConvertAll(form.History.Stat, s => s.Name));
                // History box 2 holds Seine Pop. Playing it from there moves it to the front.
                form.History.HistoryBox_MouseClick(form.History.HistoryBox[2], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal("Seine Pop", form.ActiveStation.Name);
                Assert.Equal("Seine Pop", form.History.Stat[0].Name);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void Local_Search_Finds_Stations_Of_All_Radiolists_And_Plays_One()
        {
            // A second list, Other, France, holds the only station whose name contains montmartre,
            // so a hit proves that all lists are searched.
            Form1 form = Start_With_Radiolist("Other, France", "Radio Montmartre,http://streams.stationdirectory.example/montmartre,");
            try
            {
                // Pane 3 is the one that shows the search box.
                form.Manager.Set_Pane(3);
                Assert.True(form.SearchBox.Visible);
                TestEnv.Call(form, "SearchBox_GotFocus", form.SearchBox, EventArgs.Empty);
                form.SearchBox.Text = "montmartre";
                // The worker and the Result and ResultBox fields are private, so they are read by
                // name through TestEnv.Field.
                System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)TestEnv.Field(form.Search, "Bw");
                Station[] results = null;
                // Messages are pumped until the worker is idle and the first result slot is
                // filled.
                Assert.True(TestEnv.Pump_Until(() => !worker.IsBusy && (results = (Station[])TestEnv.Field(form.Search, "Result"))[0] != null));
                Assert.Equal("Radio Montmartre", results[0].Name);
                PictureBox[] boxes = (PictureBox[])TestEnv.Field(form.Search, "ResultBox");
                form.Search.ResultBox_MouseClick(boxes[0], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal("Radio Montmartre", form.ActiveStation.Name);

                // While the next search runs (its results not yet handed to the window), the boxes still show these.
                form.SearchBox.Text = "seine pop";
                // SpinUntil waits up to 10000 ms without pumping messages. The worker's Result
                // array already holds Seine Pop first, but the window has not yet taken that
                // result, so box 0 must still play Radio Montmartre.
                Assert.True(System.Threading.SpinWait.SpinUntil(() => Array.FindIndex((Station[])TestEnv.Field(form.Search, "Result"), s => s != null && s.Name == "Seine Pop") == 0, 10000));
                form.Search.ResultBox_MouseClick(boxes[0], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal("Radio Montmartre", form.ActiveStation.Name);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void Volume_Follows_The_Bar_The_Wheel_And_Mute_And_Is_Restored()
        {
            TestEnv.Work_Folder();
            Form1 form = TestEnv.Start_Form();
            try
            {
                // A fresh folder starts at volume 50.
                Assert.Equal(50, form.axWindowsMediaPlayer1.settings.volume);
                // Clicking at the bar's full width sets the volume to 100.
                TestEnv.Call(form, "VolumeBar_MouseClick", form.VolumeBar, new MouseEventArgs(MouseButtons.Left, 1, form.VolumeBar.Width, 2, 0));
                Assert.Equal(100, form.axWindowsMediaPlayer1.settings.volume);
                // As Mono delivers it: the pointer over the volume control, the position relative to that control.
                Cursor.Position = form.VolumeButton.PointToScreen(new Point(2, 2));
                // One wheel notch down (-120) lowers the volume by 5, from 100 to 95.
                TestEnv.Call(form, "Form_MouseWheel", form, new MouseEventArgs(MouseButtons.None, 0, 2, 2, -120));
                Assert.Equal(95, form.axWindowsMediaPlayer1.settings.volume);

                form.TrayMuteButton.PerformClick();
                Assert.True(form.axWindowsMediaPlayer1.settings.mute && form.TrayMuteButton.Checked);
                // Clicking the volume button while muted turns mute off.
                TestEnv.Call(form, "VolumeButton_MouseClick", form.VolumeButton, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Assert.False(form.axWindowsMediaPlayer1.settings.mute);
                // Closing saves the volume; the second form must start at 95. Close_Form in the
                // finally block then runs on a form that is already closed.
                form.Close();
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
            form = TestEnv.Start_Form();
            try
            {
                Assert.Equal(95, form.axWindowsMediaPlayer1.settings.volume);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void The_Window_Keeps_Its_Place_And_Quits_From_The_Tray()
        {
            TestEnv.Work_Folder();
            Form1 form = TestEnv.Start_Form();
            try
            {
                form.Location = new Point(40, 30);
                form.Close();
                // The position is saved as "x,y".
                Assert.Equal("40,30", File.ReadAllText("Settings/WP.txt").Trim());
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
            form = TestEnv.Start_Form();
            try
            {
                Assert.Equal(new Point(40, 30), form.Location);
                // Exiting from the tray must dispose the form, not just hide it.
                form.TrayExitButton.PerformClick();
                Assert.True(form.IsDisposed);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void The_Banner_Turns_Every_Fifteen_Seconds()
        {
            TestEnv.Work_Folder();
            Form1 form = TestEnv.Start_Form();
            try
            {
                // The timer is stopped so that only the 15 manual ticks below count. The banner
                // starts on hot, and after 15 ticks it has turned and Time reads 15.
                form.PTimer.Stop();
                Assert.True(form.Banner.is_Hot);
                for (int i = 0; i < 15; i++)
                    TestEnv.Call(form, "PTimer_Tick", form, EventArgs.Empty);
                Assert.False(form.Banner.is_Hot);
                Assert.Equal(15, form.Banner.Time);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }
    }
}
