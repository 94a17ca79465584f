/*
 * Handles the main window's events and the small helpers they share. It scans bracketed messages
 * out of ReceivedBytes between StartPointer and EndPointer, applies downloaded images to the
 * CalleNix views, and routes wheel, key, tray and context-menu input by cursor position or by the
 * control that opened the menu. It also drives the volume slider and mute state of the media
 * player control and shows status text from the player's state. On close it saves statistics and
 * settings. Hover text set with Set_Info raises Info_Mouse_Over, which stops the player status
 * handler from writing to Status until Remove_Info clears the flag and reruns that handler.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using Facebook;
using WMPLib;

namespace V_Radio_II
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Scans ReceivedBytes from StartPointer up to a snapshot of EndPointer for bracketed
        /// tokens and passes each to Check_Message. StartPointer advances past every token that
        /// Check_Message answers with an empty string; anything after the last such token stays in
        /// the buffer for a later call.
        /// </summary>
        private void CheckForMessages()
        {
            // The flag stops a second call from scanning while one is already running; equal
            // pointers mean there are no unread bytes.
            if (CheckforMessagesisOpen || StartPointer == EndPointer) { return; }
            CheckforMessagesisOpen = true;
            // EndPointer is copied so that bytes added during the scan wait for the next call
            // instead of moving the end mid-loop.
            int LastPointer = EndPointer;

            int TKpointer = StartPointer;
            
            int tmpPointer = StartPointer;
            string TKstring = "";
            while (TKpointer != LastPointer)
            {
                while (tmpPointer < LastPointer && encoder.GetString(new byte[1] { ReceivedBytes[tmpPointer] }) != "[") tmpPointer++;

                // Collects bytes from the '[' up to and including the first ']'. If the snapshot
                // end comes first, TKstring holds an unfinished token.
                while (tmpPointer < LastPointer)
                {
                    string thisByte = encoder.GetString(new byte[1] { ReceivedBytes[tmpPointer] });

                    TKstring += thisByte; tmpPointer++;

                    if (thisByte == "]") break;
                }

                TKstring = Check_Message(TKstring);

                // Example: with StartPointer 0, LastPointer 7 and bytes "xx[a][b", the first pass
                // builds "[a]" and leaves tmpPointer at 5; if Check_Message returns "", TKpointer
                // becomes 5. The second pass builds "[b" and reaches 7; if Check_Message returns
                // anything else, TKpointer stays at 5 and the loop stops, so "[b" is read again
                // next time. A non-empty result before the end keeps TKstring, and the next token
                // is appended to it.
                if (TKstring == "") TKpointer = tmpPointer; else if (tmpPointer == LastPointer) break;
            }

            // Only consumed tokens move the start, so TKpointer never passes a token that
            // Check_Message left pending.
            StartPointer = TKpointer;
            CheckforMessagesisOpen = false;
        }
        /// <summary>
        /// Returns true when the 12-byte text "request_ends" appears in a window of Message that
        /// starts after curByte, testing windows from the end of the array backwards. Example: for
        /// a 30-byte Message and curByte 5, r runs from 30 down to 18, testing the windows that
        /// start at 18, 17, … 6.
        /// </summary>
        private bool CheckifMessageisFullySent(byte[] Message,int curByte)
        {
            string check = "request_ends";
            byte[] subMessage = new byte[check.Length];
            for (int r = Message.Length; r>curByte+check.Length;r--)
            {
                for (int t = r - check.Length; t < r; t++)
                        subMessage[check.Length - r + t] = Message[t];
                
                if (encoder.GetString(subMessage) == check) return true;
            }
            return false;
        }

        public DateTime Get_Time()
        {return DateTime.Now;}

        /// <summary>
        /// True only with a client whose underlying socket reports Connected, which reflects the
        /// socket's state as of its last I/O operation.
        /// </summary>
        public bool is_Connected_to_Callenix()
        {
            if (client != null && client.Client.Connected)
                return true;
            return false;
        }

        /// <summary>
        /// Completion handler for an image download whose user state is an int. -1 marks the hot
        /// station image; any other value is a slot in CalleNixData.FeaturedStationImage. A failed
        /// download is shown with the "NoImage" entry of StationImages instead.
        /// </summary>
        private void ImageDownload_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {            
            Image setImage = null;
            if (e.Error != null) setImage = StationImages.Images["NoImage"];
            else setImage = Image.FromStream(new MemoryStream(e.Result));

            // The hot image repaints the hot elements, and also the banner if it currently shows
            // the hot station.
            if ((int)e.UserState == -1)
            {
                CalleNixData.HotStationImage = setImage;
                CalleNix.Paint_WhatsHot_Elements(CalleNix.HotMStatus, false, false);
                if (Banner.is_Hot) Banner.Update_Interface();
                return;
            }

            int i = (int)e.UserState;
            CalleNixData.FeaturedStationImage[i] = setImage;
            // Redraws only featured slot i and keeps that slot's current mouse status.
            CalleNix.Update_Featured_Interface(i, CalleNix.MStatus[i], false);
            return;
        }
        /// <summary>
        /// The arrow flags are only set here and cleared in Form1_KeyUp, so a held key keeps its
        /// flag true until it is released.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
                RightArrowPushed = true;
            else if (e.KeyCode == Keys.Left)
                LeftArrowPushed = true;
        }
        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
                RightArrowPushed = false;
            else if (e.KeyCode == Keys.Left)
                LeftArrowPushed = false;
        }
        /// <summary>
        /// Writes three "[tag] value" lines to Stations/Statistics/&lt;station name&gt;.txt,
        /// relative to the working directory. A null station writes nothing, and a failed write is
        /// ignored.
        /// </summary>
        private void Save_Statistics(Station Station2Save)
        {
            if (Station2Save == null) return;
            string[] Statistics = 
            {
                "[playtime] " + Station2Save.PlayTime,
                "[hits] " + Station2Save.Hits,
                "[rating] " + Station2Save.Rating
            };
            if (!Directory.Exists("Stations/Statistics/"))
                Directory.CreateDirectory("Stations/Statistics/");
            try { File.WriteAllLines("Stations/Statistics/" + Station2Save.Name + ".txt", Statistics); }
            catch (Exception) { /*Unable to save file.*/ }
        }
        /// <summary>
        /// Only a successful OAuth result opens the post window. The access token builds a
        /// FacebookClient, "/me" supplies the user's name for the title, and Form4 is shown
        /// modelessly with text prefilled from ActiveStation, so ActiveStation must be non-null
        /// here.
        /// </summary>
        private void DisplayAppropriateMessage(FacebookOAuthResult facebookOAuthResult)
        {
            if (facebookOAuthResult != null && facebookOAuthResult.IsSuccess == true)
            {
                var fb = new FacebookClient(facebookOAuthResult.AccessToken);
                dynamic result = fb.Get("/me");
                var name = result.name;

                Form4 PostForm = new Form4(fb,this);
                PostForm.Icon = base.Icon;
                PostForm.Show();

                PostForm.Text += " - " + name;
                PostForm.Message.Text = "I am Listening to " + ActiveStation.Name + " on V-Radio!";
                PostForm.Caption.Text = "Click here to visit the official Facebook Page!";
                PostForm.AppName.Text = "V-Radio";
                PostForm.Description.Text = "Download V-Radio and listen to " + ActiveStation.Name + " and hundreds of more radio stations online!";
            }
        }
        private void FB_MouseLeave(object sender, EventArgs e)
        {
            Remove_Info();
            FB.Image = ButtonImages.Images["Facebook"];
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit at the end raises FormClosing again with ApplicationExitCall as the
            // reason; returning here keeps the saving and shutdown from running twice.
            if (e.CloseReason == CloseReason.ApplicationExitCall) return;
            Save_Statistics(ActiveStation);
            try
            {
                // All three settings files share one try, so a failure on LV.txt also skips VC.txt
                // and WP.txt. Each file holds one line: the volume 0–100, the CalleNix expanded
                // flag, or "left,top" such as "120,80".
                string[] SaveSettings = {
                    Convert.ToString(axWindowsMediaPlayer1.settings.volume)
                                                                            };
                File.WriteAllLines("Settings/LV.txt", SaveSettings);
                SaveSettings[0] = Convert.ToString(CalleNix.is_Expanded);
                File.WriteAllLines("Settings/VC.txt", SaveSettings);

                if (RememberPosition)
                {
                    SaveSettings[0] = Convert.ToString(this.Left) + "," + Convert.ToString(this.Top);
                    File.WriteAllLines("Settings/WP.txt", SaveSettings);
                }
            }
            catch { /*could not save*/ }

            if (ConnectionThread != null)
            {
                ConnectionThread.Abort();
                ConnectionThread = null;
            }
            if (client != null && client.Client.Connected)
                client.Client.Disconnect(false);                
            Application.Exit();
        }
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {Application.Exit();}
        /// <summary>
        /// Keeps the tray menu in step with the window. Minimizing shows Restore and hides
        /// Minimize, and, unless ShowInTaskbarWhenMinimized is set, hides the window so only the
        /// tray icon remains. Normal swaps the items back, and Maximized changes nothing.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                restoreWindowButton.Visible = true;
                minimizeWindowButton.Visible = false;
                if (!ShowInTaskbarWhenMinimized)
                {
                    this.Hide();
                    NotifyIcon.ShowBalloonTip(3, "V-Radio", "Double click on this icon to restore V-Radio!", ToolTipIcon.Info);
                }
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                restoreWindowButton.Visible = false;
                minimizeWindowButton.Visible = true;
            }
        }
        /// <summary>
        /// Routes the wheel by cursor position in client coordinates, and the first match wins. The
        /// order is: the CalleNix panes below the first pane button, the favorites list right of
        /// FavoritesMenu.XLoc, the volume strip from VolumeButton to the end of VolumeBar, and
        /// otherwise the station slidebar when a radio list is selected.
        /// </summary>
        private void Form_MouseWheel(object sender, MouseEventArgs e)
        {
            Point p = PointToClient(Cursor.Position);
            if (p.Y >= CalleNix.PaneButton[0].Top)
            {                              
                // Only the sign of Delta counts (1, -1, or 0 for none), so lists move one step per
                // event whatever the wheel's speed.
                int direction = 0;
                if (e.Delta > 0) direction = 1;
                else if (e.Delta < 0) direction = -1;
                if (CalleNix.ActivePane == Pane.Browse)
                {
                    // In the browse pane the left part scrolls the category list and the rest
                    // scrolls the station list. The boundary is PaneButton[0].Right plus the left
                    // edge of the first station box.
                    if (p.X < CalleNix.PaneButton[0].Right + CalleNix.StatBrowser.ShowingBox[0].Left)
                        CalleNix.CatBrowser.Scroll_List(direction);
                    else CalleNix.StatBrowser.Scroll_List(direction);
                }
                else if (CalleNix.ActivePane == Pane.Hot)
                    CalleNix.Listened.Scroll_List(direction);
            }
            else if (p.X > FavoritesMenu.XLoc)
            {
                int direction = 0;
                if (e.Delta > 0) direction = 1;
                else if (e.Delta < 0) direction = -1;
                Manager.Scroll_List(direction);
            }
            else if (p.X > VolumeButton.Left && p.X < VolumeBar.Left + VolumeBar.Width &&
                    p.Y > VolumeButton.Top && p.Y < VolumeButton.Top + VolumeButton.Height)
            {
                // Each event changes the volume by 5; Set_Volume clamps it to 0–100 and moves the
                // ball.
                if (e.Delta > 0) Set_Volume(axWindowsMediaPlayer1.settings.volume + 5, true);
                else Set_Volume(axWindowsMediaPlayer1.settings.volume - 5, true);
            }
            else if (RlistMenu.SelectedIndex >= 0)
            {
                // The slidebar moves 20 per event in the wheel's direction.
                if (e.Delta > 0) Slidebar.StepStationImages(20);
                else Slidebar.StepStationImages(-20);
            }
        }
        /// <summary>
        /// Toggles between normal and minimized. Show comes first because Form1_Resize may have
        /// hidden the window on minimize.
        /// </summary>
        private void NotifyIcon_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
                this.WindowState = FormWindowState.Minimized;
            else
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
        }

        public Station[] Get_Stations()
        {return ActiveRlist.Station_List;}
        private void TrayOptionsButton_Click(object sender, EventArgs e)
        {
            // Reuses the options click handler with a synthesized left click at 0,0.
            MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            OptionsButton_MouseClick(sender, me);
        }
        private void TrayExitButton_Click(object sender, EventArgs e)
        {this.Close();}
        /// <summary>
        /// A real mouse move repaints only on entering. A call with a null sender, as from
        /// ActiveStationImage_MouseClick, forces a repaint for the new play state even when the
        /// pointer was already over the image.
        /// </summary>
        private void ActiveStationImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (ActiveStation == null) return;
            if (is_Active_Station_Mouse_Over && sender != null) return;

            is_Active_Station_Mouse_Over = true;
            Paint_ActiveStation(axWindowsMediaPlayer1.playState);
        }
        private void ActiveStationImage_MouseLeave(object sender, EventArgs e)
        {
            if (ActiveStation == null) return;
            Remove_Info();
            is_Active_Station_Mouse_Over = false;
            Paint_ActiveStation(axWindowsMediaPlayer1.playState);
        }
        private void OptionsButton_MouseLeave(object sender, EventArgs e)
        {
            Remove_Info();
            OptionsButton.Image = ButtonImages.Images["Settings"];
        }
        private void FB_MouseEnter(object sender, EventArgs e)
        {
            Set_Info("Facebook Options", InfoStyle.Open);
            FB.Image = ButtonImages.Images["Facebook2"];
        }
        private void OptionsButton_MouseEnter(object sender, EventArgs e)
        {
            Set_Info("Settings", InfoStyle.Open);
            OptionsButton.Image = ButtonImages.Images["Settings2"];
        }
        private void restoreWindowButton_Click(object sender, EventArgs e)
        {NotifyIcon_DoubleClick(sender, e);}
        private void NotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {if (this.WindowState == FormWindowState.Minimized) this.Focus();}

        /// <summary>
        /// Replaces the status area with hover text in one of four styles and sets Info_Mouse_Over.
        /// While that flag is set, axWindowsMediaPlayer1_StatusChange leaves Status alone until
        /// Remove_Info runs. Any other style sets the flag and returns without changing text.
        /// </summary>
        public void Set_Info(string info, InfoStyle function, Station SelectedStat = null)
        {
            Info_Mouse_Over = true;
            switch (function)
            {
                default: return;
                case InfoStyle.ListenTo:
                    { 
                        Star_Mouse_Over = true;
                        string st = "";
                        // Example: info "3" gives "(3) - Listen to:"; an empty info gives "Listen
                        // to:".
                        if (info != "") st += "(" + info + ") - ";
                        st += "Listen to:";
                        Status.Text = st;
                        Status.ForeColor = Color.AntiqueWhite;
                        
                        // When a station is given, its name, play time and stars are previewed in
                        // place of the active station's.
                        if (SelectedStat != null)
                        {
                            ActiveStationName.Text = SelectedStat.Name;
                            PlayedTime.Text = Get_PTime(SelectedStat.PlayTime, SelectedStat.Hits);
                            Update_Stars(SelectedStat, 0);
                        }
                        break;
                    }
                case InfoStyle.Open:
                        Status.Text = "Open";
                        Status.ForeColor = Color.PeachPuff;
                        ActiveStationName.ForeColor = Color.LightSteelBlue;
                        ActiveStationName.Text = info;
                        break;
                case InfoStyle.Playback:
                        Status.ForeColor = Color.LightYellow;
                        Status.Text = info;
                        ActiveStationName.ForeColor = Color.MediumSeaGreen;
                        break;
                case InfoStyle.Rate:
                        Star_Mouse_Over = true;
                        PlayedTime.Text = info;
                        break;
            }
        }
        /// <summary>
        /// Undoes Set_Info by clearing both hover flags, restoring the active station's name, info
        /// and stars, and rerunning the status handler. The flags must be cleared first, or that
        /// handler would return before rewriting Status.
        /// </summary>
        public void Remove_Info()
        {
            Star_Mouse_Over = false;
            Info_Mouse_Over = false;

            PlayedTime.Visible = true;
            ActiveStationName.ForeColor = Color.White;
            if (ActiveStation != null)
                ActiveStationName.Text = ActiveStation.Name;
            else ActiveStationName.Text = "Select a Station";

            Update_Station_Info(false);
            Update_Stars(ActiveStation, 0);
            Show_Stars();

            axWindowsMediaPlayer1_StatusChange(null, null);
        }
        /// <summary>
        /// StationStar must hold at least five entries for these loops.
        /// </summary>
        public void Hide_Stars() 
        {for (int i = 0; i < 5; i++) StationStar[i].Visible = false;}
        public void Show_Stars()
        {for (int i = 0; i < 5; i++) StationStar[i].Visible = true;}
        public void Clear_Station_Images()
        {StationImages.Images.Clear();}
        /// <summary>
        /// Opens settings through the options handler. It then points them at the Stations tab, the
        /// active radio list, and the station whose slide box opened the context menu.
        /// </summary>
        private void EditStationButton_Click(object sender, EventArgs e)
        {
            OptionsButton_MouseClick(null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            SettingsForm.Tabs.SelectedTab = SettingsForm.Tabs.TabPages["StationsTab"];
            SettingsForm.RadioListBox.Text = ActiveRlist.Name;
            SettingsForm.ActiveStationList.Text = ActiveRlist.Station_List[Slidebar.Get_StationI(Slidebar.Get_ImageBoxI(StationImageMenu.SourceControl))].Name;
            SettingsForm.WindowState = FormWindowState.Normal;
            SettingsForm.Focus();
        }
        /// <summary>
        /// Adjusts the menu to the box it opened on. For the active station image only Visit
        /// Website can show, and only when that station has a website. For a slide box the station
        /// is found by box index, then station index, and the Listen to and Edit items appear with
        /// its name.
        /// </summary>
        private void StationImageMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PictureBox Src = (PictureBox)StationImageMenu.SourceControl;
            if (Src == ActiveStationImage)
            {
                if (ActiveStation != null && !String.IsNullOrWhiteSpace(ActiveStation.Website))
                    VisitWebsiteButton.Visible = true;
                else VisitWebsiteButton.Visible = false;
                PlayStationButton.Visible = false;
                EditStationButton.Visible = false;
            }
            else
            {
                Station ClickedStation = ActiveRlist.Station_List[
                                Slidebar.Get_StationI(Slidebar.Get_ImageBoxI(StationImageMenu.SourceControl))];
                if (String.IsNullOrWhiteSpace(ClickedStation.Website))
                    VisitWebsiteButton.Visible = false;
                else VisitWebsiteButton.Visible = true;
                PlayStationButton.Visible = true;
                PlayStationButton.Text = "Listen to " + ClickedStation.Name;
                EditStationButton.Visible = true;
            }
        }
        /// <summary>
        /// Linear search over the first StationsCount entries that returns the first exact name
        /// match. A null entry ends the search with -1, as does no match.
        /// </summary>
        public int Locate_Station(string name)
        {
            for (int i=0;i<ActiveRlist.StationsCount;i++)
            {
                if (ActiveRlist.Station_List[i] == null) return -1;

                if (ActiveRlist.Station_List[i].Name == name)
                    return i;
            }
            return -1;
        }
        private void VisitWebsiteButton_Click(object sender, EventArgs e)
        {
            // Picks the station by the same source-control rule as StationImageMenu_Opening.
            PictureBox Src = (PictureBox)StationImageMenu.SourceControl;
            Station VisitStation;
            if (Src == ActiveStationImage)
                VisitStation = ActiveStation;
            else VisitStation = ActiveRlist.Station_List[Slidebar.Get_StationI(Slidebar.Get_ImageBoxI(StationImageMenu.SourceControl))];

            VisitStation.Visit_Website();
        }
        /// <summary>
        /// A left click starts playback from Ready or Stopped and stops it in any other state,
        /// including buffering and connecting. The null-sender call then repaints the hovered image
        /// for the new state.
        /// </summary>
        private void ActiveStationImage_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (axWindowsMediaPlayer1.playState == WMPLib.WMPPlayState.wmppsReady ||
                    axWindowsMediaPlayer1.playState == WMPLib.WMPPlayState.wmppsStopped)
                    axWindowsMediaPlayer1.Ctlcontrols.play();
                else axWindowsMediaPlayer1.Ctlcontrols.stop();
                if (is_Active_Station_Mouse_Over) ActiveStationImage_MouseMove(null, null);
            }
        }
        private void InfoButton_MouseEnter(object sender, EventArgs e)
        {
            InfoButton.Image = ButtonImages.Images["Info2"];
            Set_Info("V-Radio Information", InfoStyle.Open);
        }
        private void InfoButton_MouseLeave(object sender, EventArgs e)
        {
            InfoButton.Image = ButtonImages.Images["Info"];
            Remove_Info();
        }
        /// <summary>
        /// Forwarding makes the second press of a quick double click toggle as well, since WinForms
        /// raises MouseDoubleClick instead of a second MouseClick for it.
        /// </summary>
        private void ActiveStationImage_MouseDoubleClick(object sender, MouseEventArgs e)
        {ActiveStationImage_MouseClick(sender, e);}
        /// <summary>
        /// The active station uses the first image of ActiveStationImageList. A slide station uses
        /// its cached image keyed by name, or a newly made 75×75 image when none is cached.
        /// </summary>
        private void Add2FavsButton_Click(object sender, EventArgs e)
        {
            if (StationImageMenu.SourceControl == ActiveStationImage)
            {
                FavoriteMenu.Add_Favorite(ActiveStation, ActiveStationImageList.Images[0]);
            }
            else
            {
                Station WasFavStation = ActiveRlist.Station_List[
                                Slidebar.Get_StationI(Slidebar.Get_ImageBoxI(StationImageMenu.SourceControl))];
            
                Image FavImage;
                if (StationImages.Images.ContainsKey(WasFavStation.Name))
                    FavImage = StationImages.Images[WasFavStation.Name];
                else FavImage = Make_Station_Image(new Size(75, 75), WasFavStation.Name);
                FavoriteMenu.Add_Favorite(WasFavStation, FavImage);
            }
        }
        /// <summary>
        /// Returns false if either station is null and true for the same reference. Strict mode
        /// accepts a match on name or stream, while the default needs both. Example: the same name
        /// with a different stream is true with Strict_Compare and false without it.
        /// </summary>
        public bool is_Same_Station(Station X, Station Y, bool Strict_Compare = false)
        {
            if (X == null || Y == null) return false;
            else if (Object.ReferenceEquals(X, Y)) return true;
            else if (Strict_Compare) { if (X.Name == Y.Name || X.Stream == Y.Stream) return true; }
            if (!Strict_Compare && X.Name == Y.Name && X.Stream == Y.Stream) return true;
            return false;
        }
        private void RemoveFavButton_Click(object sender, EventArgs e)
        {FavoriteMenu.Remove_Favorite(FavoriteMenu.Get_FavBoxI(FavoriteBoxMenu.SourceControl) + FavoriteMenu.curPosition);}
        /// <summary>
        /// Always repaints the active station for the play state, but leaves Status alone while
        /// hover info is shown. States with no case here, such as paused, keep the previous text.
        /// </summary>
        private void axWindowsMediaPlayer1_StatusChange(object sender, EventArgs e)
        {
            Paint_ActiveStation(axWindowsMediaPlayer1.playState);

            if (Info_Mouse_Over) return;

            switch (axWindowsMediaPlayer1.playState)
            {
                case WMPLib.WMPPlayState.wmppsPlaying:
                    Status.Text = "Now Listening to:";
                    Status.ForeColor = Color.LawnGreen;
                    // The balloon appears only while minimized and reads ActiveStation.Name.
                    if (WindowState == FormWindowState.Minimized)                    
                        NotifyIcon.ShowBalloonTip(1000, "Now Playing...", ActiveStation.Name, ToolTipIcon.Info);
                    break;
                case WMPLib.WMPPlayState.wmppsBuffering:
                    Status.Text = "Buffering... ";
                    Status.ForeColor = Color.Plum;
                    break;
                case WMPLib.WMPPlayState.wmppsTransitioning:
                    Status.Text = "Connecting to:";
                    Status.ForeColor = Color.Yellow;
                    break;
                case WMPLib.WMPPlayState.wmppsReady:
                    Status.Text = "Not Connected!";
                    Status.ForeColor = Color.Red;
                    break;
                case WMPLib.WMPPlayState.wmppsStopped:
                    Status.Text = "Not Connected!";
                    Status.ForeColor = Color.Red;
                    break;
                case WMPLib.WMPPlayState.wmppsUndefined:
                    Status.Text = "";
                    break;
            }
        }
        /// <summary>
        /// The sender's position among the dropdown items is passed as the station index, together
        /// with its text. False marks a station-list item, while TrayFavorite_Click passes true.
        /// </summary>
        public void TrayStation_Click(object sender, EventArgs e)
        {
            int k=0;
            for (; k < TrayStationListMenu.DropDownItems.Count; k++)
                if (TrayStationListMenu.DropDownItems[k] == sender) break;

            Choose_Station(k, TrayStationListMenu.DropDownItems[k].Text, false);
        }
        public void TrayFavorite_Click(object sender, EventArgs e)
        {
            int k = 0;
            for (; k < TrayFavoritesMenu.DropDownItems.Count; k++)
                if (TrayFavoritesMenu.DropDownItems[k] == sender) break;

            Choose_Station(k, TrayFavoritesMenu.DropDownItems[k].Text, true);
        }
        private void minimizeWindowButton_Click(object sender, EventArgs e)
        {this.WindowState = FormWindowState.Minimized;}
        /// <summary>
        /// Dragging keeps the grab offset from MouseDown, clamps the ball to the bar, and maps its
        /// position to 0–100. Example: a bar at Left 100, Width 120 with a ball of Width 20 gives a
        /// range of 100–200, and Left 150 yields 100*50/100 = 50.
        /// </summary>
        private void VolumeBall_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var mp = this.PointToClient(Cursor.Position);
                int newX = mp.X - VolumeBallX;

                if (newX < VolumeBar.Left) newX = VolumeBar.Left;
                else if (newX > VolumeBar.Left + VolumeBar.Width - VolumeBall.Width)
                    newX = VolumeBar.Left + VolumeBar.Width - VolumeBall.Width;
                VolumeBall.Left = newX;
                // Move_Ball is false because the drag has just placed the ball.
                Set_Volume((100 * (VolumeBall.Left - VolumeBar.Left)) / (VolumeBar.Width - VolumeBall.Width), false);
            }
        }
        private void VolumeBall_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                VolumeBall.Image = VolumeBallImages.Images["VolumeBall3"];
                // Stores the pointer's offset inside the ball so the ball does not jump to the
                // cursor while dragging.
                VolumeBallX = e.X;
            }
        }
        private void VolumeBall_MouseEnter(object sender, EventArgs e)
        {VolumeBall.Image = VolumeBallImages.Images["VolumeBall2"];}
        private void VolumeBall_MouseLeave(object sender, EventArgs e)
        {VolumeBall.Image = VolumeBallImages.Images["VolumeBall"];}
        private void VolumeBall_MouseUp(object sender, MouseEventArgs e)
        {VolumeBall.Image = VolumeBallImages.Images["VolumeBall2"];}
        /// <summary>
        /// Clamps to 0–100, applies the volume to the player, and clears mute and the tray check,
        /// since any volume change unmutes. It then optionally places the ball with the inverse of
        /// the drag mapping and repaints the speaker icon. Example: volume 50 on a 100-pixel track
        /// puts the ball 50 pixels right of the bar's left edge.
        /// </summary>
        private void Set_Volume(int Volume = 50, bool Move_Ball = true)
        {
            if (Volume < 0) Volume = 0;
            else if (Volume > 100) Volume = 100;
            axWindowsMediaPlayer1.settings.volume = Volume;

            if (axWindowsMediaPlayer1.settings.mute == true)
            {
                axWindowsMediaPlayer1.settings.mute = false;
                TrayMuteButton.Checked = false;                
            }

            if (Move_Ball) VolumeBall.Left = VolumeBar.Left + (((VolumeBar.Width - VolumeBall.Width) * Volume) / 100);

            Paint_VolumeButton(false);
        }
        /// <summary>
        /// Picks the icon from the volume: 0 gives Volume0, 1–33 Volume1, 34–66 Volume2, and 67–100
        /// Volume3. "Over" is appended for hover, so 50 while hovered gives "Volume2Over".
        /// </summary>
        private void Paint_VolumeButton(bool mouse_over = false)
        {
            int vol = axWindowsMediaPlayer1.settings.volume;
            int k;
            if (vol == 0) k = 0;
            else if (vol < 34) k = 1;
            else if (vol < 67) k = 2;
            else k = 3;
            string s = "Volume" + k;
            if (mouse_over) s = s + "Over"; 
            VolumeButton.Image = VolumeImages.Images[s];                    
        }
        /// <summary>
        /// Unmuting goes through Set_Volume at the current volume, which clears mute and redraws
        /// the level icon without moving the ball. Muting keeps the volume value and shows the mute
        /// icon.
        /// </summary>
        private void MuteUnmute()
        {
            if (axWindowsMediaPlayer1.settings.mute == true)
            {
                Set_Volume(axWindowsMediaPlayer1.settings.volume, false);
                TrayMuteButton.Checked = false;                
            }
            else
            {
                axWindowsMediaPlayer1.settings.mute = true;
                VolumeButton.Image = VolumeImages.Images["VolumeMute"];
                TrayMuteButton.Checked = true;
            }
        }
        private void TrayMuteButton_Click(object sender, EventArgs e)
        {MuteUnmute();}
        private void VolumeButton_MouseEnter(object sender, EventArgs e)
        {
            if (axWindowsMediaPlayer1.settings.mute == true) VolumeButton.Image = VolumeImages.Images["VolumeMuteOver"];
            else Paint_VolumeButton(true);
        }
        private void VolumeButton_MouseLeave(object sender, EventArgs e)
        {
            if (axWindowsMediaPlayer1.settings.mute == true) VolumeButton.Image = VolumeImages.Images["VolumeMute"];
            else Paint_VolumeButton(false);
        }
        private void VolumeButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            MuteUnmute();
            // Calling the enter handler again shows the hover icon for the new mute state.
            VolumeButton_MouseEnter(sender, e);
        }
        /// <summary>
        /// Shows the login dialog modally, acts on its result, then disposes it. An active station
        /// is needed because the prefilled post text uses its name.
        /// </summary>
        private void PostFBButton_Click(object sender, EventArgs e)
        {
            if (ActiveStation == null) return;
            FacebookLoginDialog fbLDialog = new FacebookLoginDialog(AppId, extendedPermissions);
            fbLDialog.ShowDialog();
            DisplayAppropriateMessage(fbLDialog.FacebookOAuthResult);
            fbLDialog.Dispose();
        }
        private void FB_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                FBStrip.Show(FB, e.X, e.Y);
        }
        private void VisitFBButton_Click(object sender, EventArgs e)
        { Process.Start("http://www.facebook.com/VRadioPage");}
        /// <summary>
        /// Rebuilds CalleNixData.Installed so that entry i is true when some local radio list has
        /// exactly the same name as CalleNixData.RlistName[i].
        /// </summary>
        private void Rlist_Installation_Check()
        {
            CalleNixData.Installed = new bool[CalleNixData.RlistName.Length];
            for (int i = 0; i < CalleNixData.RlistName.Length; i++)
            {
                CalleNixData.Installed[i] = false;
                for (int j = 0; j < RlistMenu.Rlist.Length; j++)
                    if (CalleNixData.RlistName[i] == RlistMenu.Rlist[j].Name)
                    {
                        CalleNixData.Installed[i] = true;
                        break;
                    }
            }
        }
        public void Request_Rlist(string RListName)
        {            
            // The send result is not checked here.
            Send("[request_rlist " + RListName + "]");
        }
        /// <summary>
        /// After a successful send, ClickID is incremented under StateMutex, the lock used around
        /// StatBrowser's state. A failed send returns false and leaves ClickID unchanged.
        /// </summary>
        public bool View_Rlist(string RListName)
        {
            if (Send("[view_rlist " + RListName + "]"))
            {
                CalleNix.StatBrowser.StateMutex.WaitOne();
                CalleNix.StatBrowser.ClickID++;
                CalleNix.StatBrowser.StateMutex.ReleaseMutex();
                return true;
            }
            return false;
        }
    }
}
