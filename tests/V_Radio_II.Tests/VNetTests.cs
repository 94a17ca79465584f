using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace V_Radio_II.Tests
{
    /// <summary>The station network's client against the server stand-in, through Form1 as Program.Main creates it.</summary>
    public class VNetTests
    {
        /// <summary>
        /// Set by Start_Connected to the folder Start_VNet returns. Lines_When_Written and the file
        /// assertions read it, so it holds the data of the last test that connected.
        /// </summary>
        private static string Catalogue;

        /// <summary>A working folder, the stand-ins, and the form connected with the radiolist names received.</summary>
        private static Form1 Start_Connected(Action prepare = null)
        {
            // The working folder comes first so that the relative paths written by prepare land in
            // it.
            TestEnv.Work_Folder();
            // Runs before the form is created, so files written here are already in place when the
            // form starts.
            if (prepare != null)
                prepare();
            TestEnv.Start_Web();
            // Start_VNet stops any earlier server and copies the catalogue afresh, so earlier
            // writes never carry over.
            Catalogue = TestEnv.Start_VNet();
            // Set before the form exists, so a box shown at start-up is answered at once; this
            // also clears the texts recorded by earlier tests.
            TestEnv.Answer_MessageBoxes(DialogResult.OK);
            Form1 form = TestEnv.Start_Form();
            // Waits up to the default 10 seconds; the count of three matches the catalogue's
            // radiolists, whose names the first test lists. A timeout returns false and fails the
            // test here.
            Assert.True(TestEnv.Pump_Until(() => form.CalleNixState == Form1.ConnectionState.Connected && form.CalleNixData.RlistName.Length == 3));
            return form;
        }

        private static void Finish(Form1 form)
        {
            form.DisconnectButton_Click(null, null);
            TestEnv.Close_Form(form);
            TestEnv.Stop_VNet();
        }

        private static void Click(BrowsePane pane, int box, int x)
        {
            // Left click at height 5 in box number box of a pane. The tests pass x = 10 to hit a
            // row itself and Width - 3 to hit the control at its right end.
            pane.ShowingBox_MouseClick(pane.ShowingBox[box], new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
        }

        private static bool Wait_Message(string text)
        {
            // 15 seconds, since installs and updates download files first. Contains compares whole
            // texts, so the text must match exactly.
            return TestEnv.Pump_Until(() => TestEnv.Shown_Messages().Contains(text), 15000);
        }

        [Fact]
        public void Connecting_Receives_News_Hot_Featured_Top_Lists_And_Radiolist_Names()
        {
            Form1 form = Start_Connected();
            try
            {
                VNetworkData data = form.CalleNixData;
                // The news file is compared trimmed, so surrounding blank lines in it do not
                // matter.
                Assert.Equal(File.ReadAllText(Path.Combine(Catalogue, "news.txt")).Trim(), data.News);
                Assert.Equal("Acropolis Rock", data.HotStation.Name);
                Assert.Equal("http://streams.stationdirectory.example/acropolisrock", data.HotStation.Stream);
                Assert.Equal("Lycabettus Live", data.FeaturedStation[5].Name);
                // Three top lists with ten stations each.
                Assert.Equal(new[] { 10, 10, 10 }, data.TopListenedStation.Select(l => l.Length));
                Assert.Equal("31.5", data.TopListenedPercentage[0][0]);
                Assert.Equal(new[] { "Athens Rock, Greece", "Greece Top, Greece", "Paris Hits, France" }, data.RlistName);
                // The images arrive after the lists, so the test waits for them rather than
                // checking at once.
                Assert.True(TestEnv.Pump_Until(() => data.HotStationImage != null && data.FeaturedStationImage.All(i => i != null)));
            }
            finally
            {
                Finish(form);
            }
        }

        [Fact]
        public void Disconnect_Holds_Until_Connect_And_A_Dropped_Connection_Is_Reconnected()
        {
            Form1 form = Start_Connected();
            try
            {
                form.DisconnectButton_Click(null, null);
                Assert.True(TestEnv.Pump_Until(() => form.CalleNixState == Form1.ConnectionState.Disconnected));
                // After a user's disconnect the timer tick leaves the state alone; it is still
                // Disconnected after 500 ms.
                TestEnv.Call(form, "ReconnectTimer_Tick", null, EventArgs.Empty);
                TestEnv.Pump(500);
                Assert.Equal(Form1.ConnectionState.Disconnected, form.CalleNixState);

                form.ConnectButton_Click(null, null);
                Assert.True(TestEnv.Pump_Until(() => form.CalleNixState == Form1.ConnectionState.Connected));

                ((TcpClient)TestEnv.Field(form, "client")).Client.Shutdown(SocketShutdown.Both);
                // Closing the socket in both directions looks to the client like a dropped server.
                // Unlike a user's disconnect, the next tick reconnects.
                Assert.True(TestEnv.Pump_Until(() => form.CalleNixState == Form1.ConnectionState.Disconnected));
                TestEnv.Call(form, "ReconnectTimer_Tick", null, EventArgs.Empty);
                Assert.True(TestEnv.Pump_Until(() => form.CalleNixState == Form1.ConnectionState.Connected));
            }
            finally
            {
                Finish(form);
            }
        }

        [Fact]
        public void A_Failed_Alive_Test_Closes_The_Connection()
        {
            TestEnv.Work_Folder();
            TestEnv.Stop_VNet();
            // a server that takes the connection and stays silent, so the client's read waits
            TcpListener server = new TcpListener(IPAddress.Loopback, TestEnv.VNetPort);
            server.Start();
            Form1 form = TestEnv.Start_Form();
            try
            {
                // The listener never accepts, yet the connection completes in its backlog, so the
                // client connects and then waits for data that never comes.
                Assert.True(TestEnv.Pump_Until(() => form.is_Connected_to_Callenix()));
                // Kept before the tick, so that Join waits on the thread that was reading.
                Thread reader = (Thread)TestEnv.Field(form, "ConnectionThread");
                ((TcpClient)TestEnv.Field(form, "client")).Client.Shutdown(SocketShutdown.Send);
                // With sending shut down, the tick's alive test cannot write. The connection is
                // then closed, and the reader thread must end within 5 seconds, or Join returns
                // false.
                TestEnv.Call(form, "ReconnectTimer_Tick", null, EventArgs.Empty);
                Assert.True(reader.Join(5000));
            }
            finally
            {
                form.DisconnectButton_Click(null, null);
                TestEnv.Close_Form(form);
                server.Stop();
            }
        }

        [Fact]
        public void The_Top_Listened_Pane_Ignores_Clicks_Before_Its_Lists_Arrive()
        {
            TestEnv.Work_Folder();
            // No connection is awaited, so the top-listened pane has no lists yet.
            Form1 form = TestEnv.Start_Form();
            try
            {
                TopListened pane = form.CalleNix.Listened;
                PictureBox box = ((PictureBox[])TestEnv.Field(pane, "ShowingBox"))[0];
                // A point 3 pixels from the right edge of the first box.
                MouseEventArgs onWebsite = new MouseEventArgs(MouseButtons.Left, 1, box.Width - 3, 5, 0);
                TestEnv.Call(pane, "ShowingBox_MouseMove", box, onWebsite);
                TestEnv.Call(pane, "ShowingBox_MouseClick", box, onWebsite);
                TestEnv.Call(pane, "TitleBox_MouseClick", TestEnv.Field(pane, "TitleBox"), new MouseEventArgs(MouseButtons.Left, 1, 100, 5, 0));
                // Moving over the box, clicking it and clicking the title, all with no data, must
                // not throw, and the pane stays in mode 1.
                Assert.Equal(1, pane.curMode);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void Browse_Lists_Radiolists_With_Flags_And_Shows_A_Lists_Stations_To_Play()
        {
            Form1 form = Start_Connected();
            try
            {
                VNetworkData data = form.CalleNixData;
                Assert.Equal(new[] { "Greece", "France" }, data.Country);
                // Indexes into Country: the two Greek lists map to 0 and the French list to 1, in
                // the order of the names.
                Assert.Equal(new[] { 0, 0, 1 }, data.RlistCountry);
                Assert.True(TestEnv.Pump_Until(() => data.FlagLoaded.All(f => f)));
                Assert.True(data.CountryFlag.All(f => f != null));

                Click(form.CalleNix.CatBrowser, 0, 10);
                StationsPane browser = form.CalleNix.StatBrowser;
                // RemainingImages[0] counts the images still loading for the browsed list; index 1
                // is the count for search results.
                Assert.True(TestEnv.Pump_Until(() => data.CurRlist != null && browser.RemainingImages[0] == 0));
                Assert.Equal("Athens Rock, Greece", data.CurRlist.Name);
                // Station_List can hold more entries than StationsCount, so only the counted ones
                // are compared.
                Assert.Equal(new[] { "Acropolis Rock", "Plaka Riffs", "Lycabettus Live" }, data.CurRlist.Station_List.Take(data.CurRlist.StationsCount).Select(s => s.Name));
                Assert.True(data.BrowserStationImage.Take(3).All(i => i != null));

                // x = 10 on row 1 plays that station; Width - 3 on row 2 adds it to the
                // favourites.
                Click(browser, 1, 10);
                Assert.Equal("Plaka Riffs", form.ActiveStation.Name);
                Click(browser, 2, browser.ShowingBox[2].Width - 3);
                Assert.True(form.FavoriteMenu.Favorite.Locate_Station("Lycabettus Live") >= 0);
            }
            finally
            {
                Finish(form);
            }
        }

        [Fact]
        public void Installing_A_Radiolist_Saves_It_With_Its_Images()
        {
            Form1 form = Start_Connected();
            try
            {
                const string name = "Greece Top, Greece";
                CategoryPane categories = form.CalleNix.CatBrowser;
                // The right end of category row 1 installs "Greece Top, Greece".
                Click(categories, 1, categories.ShowingBox[1].Width - 3);
                Assert.True(Wait_Message(name + " has been successfully updated!"));

                Assert.Equal(File.ReadAllLines(Path.Combine(Catalogue, "Radiolists", name + ".rls")), File.ReadAllLines("Stations/Radiolists/" + name + ".rls"));
                // Four images copied into a folder named after the radiolist.
                Assert.Equal(4, Directory.GetFiles("Stations/Images/" + name, "*.png").Length);
                Assert.True(form.RlistMenu.Get_Rlist_Index(name) >= 0);
                // Installed is indexed like the category rows, so index 1 is the list just
                // installed.
                Assert.True(form.CalleNixData.Installed[1]);
            }
            finally
            {
                Finish(form);
            }
        }

        [Fact]
        public void A_Radiolists_Update_Item_Updates_It_From_The_Network()
        {
            const string name = "Paris Hits, France";
            Form1 form = Start_Connected(() =>
            {
                Directory.CreateDirectory("Stations/Radiolists");
                // An outdated local copy, the only radiolist on disk, so it becomes box 0 of the
                // radiolist menu.
                File.WriteAllLines("Stations/Radiolists/" + name + ".rls", new[] { "[stations]", "Old Station,http://old.example/stream,", "[end]" });
            });
            try
            {
                PictureBox box = form.RlistMenu.RlistBox[0];
                // The right end of its box updates the list. Afterwards the local file must equal
                // the catalogue's file.
                TestEnv.Call(form.RlistMenu, "RlistBox_MouseClick", box, new MouseEventArgs(MouseButtons.Left, 1, box.Width - 3, 5, 0));
                Assert.True(Wait_Message(name + " has been successfully updated!"));
                Assert.Equal(File.ReadAllLines(Path.Combine(Catalogue, "Radiolists", name + ".rls")), File.ReadAllLines("Stations/Radiolists/" + name + ".rls"));
            }
            finally
            {
                Finish(form);
            }
        }

        [Fact]
        public void Network_Search_Shows_The_Results_And_Plays_One()
        {
            Form1 form = Start_Connected();
            try
            {
                TextBox input = (TextBox)TestEnv.Field(form.CalleNix, "InputBox");
                // The handlers are called in the order a user triggers them: focus, typing,
                // Return.
                TestEnv.Call(form.CalleNix, "InputBox_GotFocus", input, EventArgs.Empty);
                input.Text = "radio";
                TestEnv.Call(form.CalleNix, "InputBox_KeyDown", input, new KeyEventArgs(Keys.Return));

                StationsPane browser = form.CalleNix.StatBrowser;
                VNetworkData data = form.CalleNixData;
                Assert.True(TestEnv.Pump_Until(() => data.SearchRlist != null && browser.RemainingImages[1] == 0));
                Assert.True(form.CalleNix.CatBrowser.is_Search_Mode);
                // The four results come in the server's order, so row 3 is "Radio Montmartre".
                Assert.Equal(new[] { "Olive Radio", "Blue Harbour Radio", "Meltemi Radio", "Radio Montmartre" }, data.SearchRlist.Station_List.Take(data.SearchRlist.StationsCount).Select(s => s.Name));
                Assert.True(data.SearchBrowserStationImage.Take(4).All(i => i != null));

                Click(browser, 3, 10);
                Assert.Equal("Radio Montmartre", form.ActiveStation.Name);
            }
            finally
            {
                Finish(form);
            }
        }

        [Fact]
        public void A_Broken_Link_Report_And_A_Help_Message_Reach_The_Server()
        {
            Form1 form = Start_Connected();
            try
            {
                Assert.True(form.Set_Active_Station(form.CalleNixData.HotStation, null));
                // what a right click on the active station's image does in Mono before the menu opens
                TestEnv.Call(form.StationImageMenu, "SetSourceControl", form.ActiveStationImage);
                TestEnv.Call(form, "ReportLinkButton_Click", null, EventArgs.Empty);
                // A report is one line of station name and stream address, joined by a comma.
                Assert.Equal(new[] { "Acropolis Rock,http://streams.stationdirectory.example/acropolisrock" }, Lines_When_Written("broken_links.txt"));

                Fill_Help(form, "Anna [B]", "anna@mail.example", "The search finds no [jazz] stations.");
                TestEnv.Call(form.CalleNix, "HelpButtonBox_MouseClick", TestEnv.Field(form.CalleNix, "SendMsgBox"), null);
                // The square brackets are dropped from the name and the message: "Anna [B]"
                // becomes "Anna B" and "[jazz]" becomes "jazz".
                Assert.Equal(new[] { "Anna B,anna@mail.example,The search finds no jazz stations." }, Lines_When_Written("messages.txt"));
                // the report's message box is shown on a thread of its own and may come after this one
                Assert.Contains(TestEnv.Shown_Messages(), text => text.StartsWith("Your message has been sent successfully!"));
            }
            finally
            {
                Finish(form);
            }
        }

        /// <summary>The lines of a file of the catalogue once the server has written a whole line to it; none if it never does.</summary>
        private static string[] Lines_When_Written(string fileName)
        {
            string path = Path.Combine(Catalogue, fileName);
            string text = "";
            // Reads the file again every 10 ms until it ends in a newline, that is, until a whole
            // line has been written.
            TestEnv.Pump_Until(() =>
            {
                try
                {
                    text = File.Exists(path) ? File.ReadAllText(path) : "";
                }
                catch (IOException) { }
                return text.EndsWith("\n");
            });
            // After the 10-second timeout the text read so far is split anyway; an empty text
            // gives an empty array, which fails the caller's assertion.
            return text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static void Fill_Help(Form1 form, string name, string email, string message)
        {
            string[] boxes = { "NameBox", "EmailBox", "MsgBox" };
            string[] texts = { name, email, message };
            for (int i = 0; i < 3; i++)
            {
                TextBox box = (TextBox)TestEnv.Field(form.CalleNix, boxes[i]);
                // Focus is given to each box before its text is set, as a user would do it.
                TestEnv.Call(form.CalleNix, "HelpBox_GotFocus", box, EventArgs.Empty);
                box.Text = texts[i];
            }
        }

        [Theory]
        [InlineData("A", "anna@mail.example", "A message long enough to go.", "Please enter a valid name!")]
        [InlineData("Anna", "anna..b@mail.example", "A message long enough to go.", "The email address seems to be invalid!")]
        [InlineData("Anna", "anna@mail.example", "Too short.", "The message you are trying to send is too short!")]
        public void The_Help_Pane_Refuses_A_Bad_Name_Email_Or_Message(string name, string email, string message, string shown)
        {
            TestEnv.Work_Folder();
            TestEnv.Answer_MessageBoxes(DialogResult.OK);
            Form1 form = TestEnv.Start_Form();
            try
            {
                Fill_Help(form, name, email, message);
                TestEnv.Call(form.CalleNix, "HelpButtonBox_MouseClick", TestEnv.Field(form.CalleNix, "SendMsgBox"), null);
                Assert.Equal(new[] { shown }, TestEnv.Shown_Messages());
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void The_Help_Pane_Takes_An_Address_With_Dots_Hyphens_And_Underscores()
        {
            TestEnv.Work_Folder();
            Form1 form = TestEnv.Start_Form();
            try
            {
                ((TextBox)TestEnv.Field(form.CalleNix, "EmailBox")).Text = "anna.b-c_d@mail.co.example";
                // Email_Is_Valid takes no arguments and checks EmailBox as it stands.
                Assert.True((bool)TestEnv.Call(form.CalleNix, "Email_Is_Valid"));
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        [Theory]
        [InlineData("[top_listened 0\nSeine Pop,http://streams.stationdirectory.example/seinepop,,22.0]", true)]
        [InlineData("[news half of the ne", true)]
        [InlineData("[no_such_message here]", false)]
        [InlineData("", false)]
        public void Check_Message_Keeps_An_Incomplete_Message_And_Drops_Unknown_Ones(string message, bool kept)
        {
            TestEnv.Work_Folder();
            Form1 form = TestEnv.Start_Form();
            try
            {
                // A top_listened message with a single station and a news message cut off before
                // its closing bracket both come back unchanged. An unknown tag and an empty string
                // give "".
                Assert.Equal(kept ? message : "", TestEnv.Call(form, "Check_Message", message));
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }
    }
}
