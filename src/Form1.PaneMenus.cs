/*
 * Runs three side panes of the main form and the radio-list pane's mouse and download handlers.
 * The radio-list menu chooses a list, asks the main form to check a list for updates, or drives
 * the CalleNix pane, and it fetches a list's station images on a background worker. The favorites
 * menu shows saved stations in a grid three boxes wide, saves them to a text file and copies them
 * into the tray menu. The history menu keeps the last few stations played, newest first. Download
 * state crosses threads only under StateMutex, and writes and deletes built from station names
 * first pass Is_Inside_Folder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;
using System.Net;

namespace V_Radio_II
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Resolves both paths to absolute form and checks that the path starts with the folder
        /// plus a trailing separator, ignoring case. The added separator stops a sibling such as
        /// "Images2" from matching "Images", and a name holding ".." that climbs out of the folder
        /// gives false.
        /// </summary>
        private static bool Is_Inside_Folder(string folder, string path)
        {
            string root = System.IO.Path.GetFullPath(folder);
            // The separator is added only when the resolved folder lacks one, so
            // "Stations/Images/" and "Stations/Images" give the same root.
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                root += System.IO.Path.DirectorySeparatorChar;
            return System.IO.Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        // The image of a file, read into a copy so that the file is let go
        private static Image Image_Copy(string file)
        {
            // The Bitmap copy is taken before the file-backed image is disposed, which releases
            // the file so Add_Favorite can later delete or overwrite it.
            using (Image FileImage = Image.FromFile(file))
                return new Bitmap(FileImage);
        }

        // Shows a newly painted image in the box and frees the one it showed before
        public static void Replace_Image(PictureBox Box, Image NewImage)
        {
            // The old image is taken before the swap and disposed only after the box holds the new
            // one, so the box never shows a disposed image.
            Image Old = Box.Image;
            Box.Image = NewImage;
            if (Old != null)
                Old.Dispose();
        }

        public partial class RadiolistMenu : PaneMenu
        {
            /// <summary>
            /// The right end of each row, a square as wide as the row is high, is the favorites
            /// zone and sets OverFavorites; the rest of the row sets Over. E.g. a row 300 wide and
            /// 40 high puts x below 260 in Over and 260 or more in OverFavorites.
            /// </summary>
            private void RlistBox_MouseMove(object sender, MouseEventArgs e)
            {
                int i = Get_RlistBoxI(sender);
                if (e.X < RlistBox[i].Width - RlistBox[i].Height)
                    MStat[i] = MouseStatus.Over;
                else
                    MStat[i] = MouseStatus.OverFavorites;

                Update_Interface();
            }

            private void RlistBox_MouseLeave(object sender, EventArgs e)
            {
                // Clears the hover state of the row the mouse left and repaints so the highlight
                // goes.
                MStat[Get_RlistBoxI(sender)] = MouseStatus.Out;
                Update_Interface();
            }

            static int XLoc = 470;

            /// <summary>
            /// Only left clicks count. The box index plus FirstIndexDisplayed gives the list index.
            /// On a row holding a list, the main part chooses it and the right-end square sends a
            /// check_update request for it by name. A box past the last list connects if
            /// disconnected, expands the CalleNix pane if needed and clicks that pane's fourth
            /// PaneButton.
            /// </summary>
            private void RlistBox_MouseClick(object sender, MouseEventArgs e)
            {
                if (e.Button != System.Windows.Forms.MouseButtons.Left)
                    return;

                int i = Get_RlistBoxI(sender) + FirstIndexDisplayed;

                if (i < Rlist.Length)
                {
                    if (e.X < RlistBox[i - FirstIndexDisplayed].Width - RlistBox[i - FirstIndexDisplayed].Height)
                    {
                        // is_Downloading is read under StateMutex because ImageDownloader_DoWork
                        // sets it on the worker thread; a list whose images are still downloading
                        // cannot be chosen.
                        StateMutex.WaitOne();
                        if (Rlist[i].is_Downloading)
                        {
                            StateMutex.ReleaseMutex();
                            return;
                        }
                        StateMutex.ReleaseMutex();
                        // The mutex is released before Choose_Radiolist runs, so that call never
                        // holds it.
                        Choose_Radiolist(i, true);
                    }
                    else
                        MainForm.Send("[check_update " + Rlist[i].Name + "]");
                }
                else
                {
                    if (MainForm.CalleNixState == ConnectionState.Disconnected)
                        MainForm.ConnectButton_Click(null, null);

                    if (!MainForm.CalleNix.is_Expanded)
                        MainForm.CalleNix.CalleNixPaneButton_MouseClick(null, null);

                    MainForm.CalleNix.PaneButton_MouseClick(MainForm.CalleNix.PaneButton[3], null);
                }
            }

            /// <summary>
            /// A click on the track above the thumb passes a positive step and one below it a
            /// negative step, each of Rlist.Length / ShowingN; e.g. 20 lists with 5 shown give a
            /// step of 4. Nothing scrolls while there are fewer lists than ShowingN.
            /// </summary>
            public override void BBar_MouseClick(object sender, MouseEventArgs e)
            {
                if (e.Button != System.Windows.Forms.MouseButtons.Left)
                    return;

                if (Rlist.Length >= ShowingN)
                    if (e.Y < SBar.Top - BBar.Top)
                        Scroll_List(Rlist.Length / ShowingN);
                    else if (e.Y > SBar.Top - BBar.Top + SBar.Height)
                        Scroll_List(- Rlist.Length / ShowingN);
            }

            /// <summary>
            /// While the button is held, the thumb's new top is its current top plus the mouse's
            /// offset from where it was grabbed. It is clamped to stay one pixel inside the track,
            /// then mapped linearly onto Rlist.Length - ShowingN + 1 first-row positions.
            /// </summary>
            public override void SBar_MouseMove(object sender, MouseEventArgs e)
            {
                if (Mouse_Down == false)
                    return;

                if (Rlist.Length >= ShowingN)
                {
                    int i = SBar.Top + e.Y - PosY_Clicked;

                    if (i < BBar.Top + 1)
                        i = BBar.Top + 1;
                    else if (i > BBar.Bottom - 1 - SBar.Height)
                        i = BBar.Bottom - 1 - SBar.Height;

                    // E.g. track Top 100 and Height 202, thumb Height 50, 12 lists with 5 shown:
                    // 150 pixels of travel over 8 positions. A top of 177 gives (177 - 102) * 8 /
                    // 150 = 4, the highest top 251 gives 149 * 8 / 150 = 7, and the lowest top 101
                    // gives -8 / 150 = 0, since integer division truncates toward zero.
                    int j = (i - BBar.Top - 2) * (Rlist.Length - ShowingN + 1) / (BBar.Height - 2 - SBar.Height);
                    if (j != FirstIndexDisplayed)
                    {
                        FirstIndexDisplayed = j;
                        Update_Interface();
                    }


                    // The thumb follows the mouse pixel by pixel even when the index is unchanged,
                    // so the drag moves smoothly.
                    SBar.Top = i;
                }
            }

            /// <summary>
            /// Linear search by exact, case-sensitive name that returns -1 when no list matches.
            /// The download handlers use it to find which row to repaint.
            /// </summary>
            public int Get_Rlist_Index(string RlistName)
            {
                for (int i = 0; i < Rlist.Length; i++)
                    if (Rlist[i].Name == RlistName)
                        return i;

                return -1;
            }

            /// <summary>
            /// Runs on the background worker with the Radiolist as argument. It marks the list as
            /// downloading under StateMutex, or returns at once if a download already holds it;
            /// that leaves Result null, so the completion handler does nothing. It then starts one
            /// asynchronous download per station and polls every 50 ms until
            /// Downloader_DownloadDataCompleted has counted Remaining_Images down to zero,
            /// reporting progress each time the count changes. The progress value carries the
            /// list's index, not a percentage.
            /// </summary>
            public void ImageDownloader_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
            {
                Radiolist rlist = (Radiolist)e.Argument;
                StateMutex.WaitOne();
                if (rlist.is_Downloading)
                {
                    StateMutex.ReleaseMutex();
                    return;
                }

                rlist.is_Downloading = true;
                // The counter is set before any download starts, so a download that finishes at
                // once is already counted among those pending.
                rlist.Remaining_Images = rlist.StationsCount;
                StateMutex.ReleaseMutex();

                ((System.ComponentModel.BackgroundWorker)sender).ReportProgress(Get_Rlist_Index(rlist.Name));

                for (int i = 0; i < rlist.StationsCount; i++)
                {
                    // Each download carries its station index and list as user state, which is how
                    // the completion handler names the file and finds the counter.
                    StateArgs nextState = new StateArgs();
                    nextState.ImageID = i;
                    nextState.Rlist = rlist;

                    WebClient w = new WebClient();
                    w.DownloadDataCompleted += new System.Net.DownloadDataCompletedEventHandler(Downloader_DownloadDataCompleted);
                    // DownloadDataAsync returns at once; each WebClient is disposed in the
                    // completion handler.
                    w.DownloadDataAsync(new Uri("http://www.station-images.example/Stations/" + rlist.Station_List[i].Name + ".png"), nextState);
                }

                // remaining holds the last count seen, so progress is reported only when the count
                // moves. With no stations the loop is skipped and the worker ends at once.
                int remaining = rlist.Remaining_Images;
                while (remaining > 0)
                {
                    StateMutex.WaitOne();
                    if (rlist.Remaining_Images != remaining)
                    {
                        remaining = rlist.Remaining_Images;
                        ((System.ComponentModel.BackgroundWorker)sender).ReportProgress(Get_Rlist_Index(rlist.Name));
                    }
                    StateMutex.ReleaseMutex();
                    System.Threading.Thread.Sleep(50);
                }

                // A non-null Result is what lets the completion handler clear is_Downloading.
                e.Result = rlist;
            }

            public void ImageDownloader_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
            {
                // ProgressPercentage holds the list index, so subtracting the scroll offset gives
                // the box. E.g. index 7 with FirstIndexDisplayed 5 and ShowingN 5 repaints box 2,
                // while a -1 from an unknown name falls outside the range and repaints nothing.
                int i = e.ProgressPercentage - FirstIndexDisplayed;
                if (i >= 0 && i < ShowingN)
                    Update_Interface(i);
            }

            /// <summary>
            /// Clears the download flag under the mutex so the list can be chosen again and
            /// repaints its row if on screen. When it is the selected list, it calls
            /// Choose_Radiolist again with false so the new images appear, then announces that the
            /// update is done.
            /// </summary>
            public void ImageDownloader_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
            {
                if (e.Result == null)
                    return;

                StateMutex.WaitOne();
                ((Radiolist)e.Result).is_Downloading = false;
                StateMutex.ReleaseMutex();

                int i = Get_Rlist_Index(((Radiolist)e.Result).Name) - FirstIndexDisplayed;
                if (i >= 0 && i < ShowingN)
                    Update_Interface(i);

                // Adding the offset back restores the list index, so this check works even when
                // the row is scrolled out of view.
                if (i + FirstIndexDisplayed == SelectedIndex)
                    Choose_Radiolist(SelectedIndex, false);

                MessageBox.Show(((Radiolist)e.Result).Name + " has been successfully updated!",
                                "V-Radio",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }

            /// <summary>
            /// Runs once per station download. Only a body with no error and at least one byte is
            /// written, to Stations/Images/&lt;list&gt;/&lt;station&gt;.png, and only when that
            /// path stays inside Stations/Images. The counter goes down whatever the outcome, so a
            /// failed download still lets the worker's loop end.
            /// </summary>
            void Downloader_DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
            {
                ((WebClient)sender).Dispose();

                if (e.Error == null && e.Result != null && (e.Result.Length != 0))
                {
                    string file = "Stations/Images/" +
                                  ((StateArgs)e.UserState).Rlist.Name + "/" +
                                  ((StateArgs)e.UserState).Rlist.Station_List[((StateArgs)e.UserState).ImageID].Name + ".png";
                    if (Is_Inside_Folder("Stations/Images/", file))
                        System.IO.File.WriteAllBytes(file, e.Result);
                }

                // The decrement is under StateMutex because these handlers and the worker's poll
                // share the counter.
                StateMutex.WaitOne();
                ((StateArgs)e.UserState).Rlist.Remaining_Images--;
                StateMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Shows favorite stations in FavoriteBox, three per row. curPosition is the list slot
        /// drawn in the first box, and every method here sets it to a multiple of 3, so scrolling
        /// moves whole rows. Favorites stay packed at the front of Station_List, with StationsCount
        /// giving how many are used, and each change is saved to Stations/Favorites/Favorites.rls.
        /// Images holds one picture per station, keyed by name.
        /// </summary>
        public class FavoritesMenu : PaneMenu
        {
            public System.Windows.Forms.ImageList Images;

            public PictureBox[] FavoriteBox;
            public int FavBoxN;

            public int curPosition;

            public Radiolist Favorite;

            private bool[] is_Mouse_Over;

            public static int XLoc = 470;
            private System.Drawing.Rectangle ImagePosition;

            public FavoritesMenu(Form1 mform, int favboxN = 9)
            {
                MainForm = mform;

                // Station images are drawn into this 56 by 56 area inside the border image,
                // leaving a 3-pixel frame.
                ImagePosition = new System.Drawing.Rectangle(3, 3, 56, 56);

                FavBoxN = favboxN;
                Images = new System.Windows.Forms.ImageList();
                Mouse_Down = false;

                // Stored images are 125 by 125 in 24-bit color, the size Make_Station_Image is
                // asked for in this class.
                Images.ImageSize = new System.Drawing.Size(125, 125);
                Images.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;

                Favorite = new Radiolist("Favorites", "", 50);
                FavoriteBox = new PictureBox[FavBoxN];
                is_Mouse_Over = new bool[FavBoxN];

                // Boxes are laid out row by row with a 1-pixel gap. E.g. box 4 lands in column 4 %
                // 3 = 1 and row 4 / 3 = 1, at XLoc + width + 1 and 29 + height + 1.
                for (int i = 0; i < FavBoxN; i++)
                {
                    is_Mouse_Over[i] = false;
                    FavoriteBox[i] = new PictureBox();
                    FavoriteBox[i].Size = MainForm.FavoriteBorders.ImageSize;
                    FavoriteBox[i].SizeMode = PictureBoxSizeMode.StretchImage;
                    FavoriteBox[i].Left = XLoc + (FavoriteBox[i].Width + 1) * (i % 3);
                    FavoriteBox[i].Top = 29 + (FavoriteBox[i].Height + 1) * (i / 3);
                    FavoriteBox[i].MouseClick += new System.Windows.Forms.MouseEventHandler(FavoritesBox_MouseClick);
                    FavoriteBox[i].MouseEnter += new EventHandler(FavoritesBox_MouseEnter);
                    FavoriteBox[i].MouseLeave += new EventHandler(FavoritesBox_MouseLeave);
                }
                MainForm.Controls.AddRange(FavoriteBox);

                curPosition = 0;

                // The track runs from the top of the first box to the bottom of the last, just
                // right of the third box, so FavBoxN must be at least 3.
                Create_Scroll_Bar(FavoriteBox[0].Top, FavoriteBox[favboxN - 1].Bottom - FavoriteBox[0].Top,
                                  FavoriteBox[2].Right + 1, 11);

                // Load_Favorites ends by repainting, which draws into BBar and SBar, so it comes
                // after Create_Scroll_Bar; the pane then starts hidden.
                Load_Favorites();

                Hide_Pane();
            }

            public override void Hide_Pane()
            {
                for (int i = 0; i < FavBoxN; i++)
                    FavoriteBox[i].Visible = false;

                BBar.Visible = false;
                SBar.Visible = false;
            }

            public override void Show_Pane()
            {
                for (int i = 0; i < FavBoxN; i++)
                    FavoriteBox[i].Visible = true;

                BBar.Visible = true;
                SBar.Visible = true;
            }

            /// <summary>
            /// Creates the folder if needed, reads the list from Favorites.rls and rebuilds Images
            /// from scratch. A saved PNG inside the images folder is loaded through Image_Copy so
            /// the file stays free to replace; any other station gets a generated image. Clearing
            /// first keeps a reload from adding a second image under one name.
            /// </summary>
            public void Load_Favorites()
            {
                string loc = "Stations/Favorites/";

                if (!System.IO.Directory.Exists(loc))
                    System.IO.Directory.CreateDirectory(loc);

                Favorite.Load_Stations(loc + "Favorites.rls");

                Images.Images.Clear();

                // The loop runs to StationsCount and skips null slots.
                for (int i = 0; i < Favorite.StationsCount; i++)
                    if (Favorite.Station_List[i] != null && System.IO.File.Exists(loc + "Images/" + Favorite.Station_List[i].Name + ".png") &&
                        Is_Inside_Folder(loc + "Images/", loc + "Images/" + Favorite.Station_List[i].Name + ".png"))
                        Images.Images.Add(Favorite.Station_List[i].Name, Image_Copy(loc + "Images/" + Favorite.Station_List[i].Name + ".png"));
                    else if (Favorite.Station_List[i] != null)
                        Images.Images.Add(Favorite.Station_List[i].Name, MainForm.Make_Station_Image(new System.Drawing.Size(125, 125), Favorite.Station_List[i].Name));

                Update_TrayList();
                Update_Interface();
            }

            /// <summary>
            /// Walks the slots in order. The first empty slot takes a copy of the station unless an
            /// earlier slot holds a station that is_Same_Station matches with true. A match that
            /// also holds with false is a plain duplicate and is refused; otherwise the user may
            /// overwrite that entry in place. Returns true only when the list changed, and a full
            /// list with no match shows a message and returns false.
            /// </summary>
            public bool Add_Favorite(Station NewFavorite, System.Drawing.Image StationImage)
            {
                // A missing image is replaced by one made from the station name, so each favorite
                // gets an entry in Images.
                if (StationImage == null)
                    StationImage = MainForm.Make_Station_Image(new System.Drawing.Size(125, 125), NewFavorite.Name);
                for (int i = 0; i < Favorite.Station_List.Length; i++)
                    if (Favorite.Station_List[i] == null)
                    {
                        Favorite.Station_List[i] = new Station(NewFavorite);
                        Favorite.StationsCount++;

                        string loc = "Stations/Favorites/Images/";

                        if (!System.IO.Directory.Exists(loc))
                            System.IO.Directory.CreateDirectory(loc);

                        string file = loc + NewFavorite.Name + ".png";
                        // When the path stays in the folder, any old file is deleted, the image
                        // saved, and the copy read back from disk goes into Images. Otherwise
                        // nothing is written and the passed image is stored as is.
                        if (Is_Inside_Folder(loc, file))
                        {
                            System.IO.File.Delete(file);
                            StationImage.Save(file);
                            Images.Images.Add(Favorite.Station_List[i].Name, Image_Copy(file));
                        }
                        else
                            Images.Images.Add(Favorite.Station_List[i].Name, StationImage);

                        Save_Favorites();

                        // Once the grid is full, it scrolls so the newest entry sits on the bottom
                        // row. E.g. 9 boxes and 10 stations give (10 - 9 + 2) / 3 = 1, times 3 =
                        // 3, so slots 3 to 11 show and the new slot 9 is in the last row.
                        if (Favorite.StationsCount >= FavBoxN)
                        {
                            curPosition = (Favorite.StationsCount - FavBoxN + 2) / 3;
                            curPosition *= 3;
                            Update_Interface();
                        }
                        // A zero step moves no rows but places the thumb for the new count and
                        // position; the main form then switches to the favorites pane.
                        Scroll_List( 0 );
                        MainForm.Manager.Set_Pane(Form1.PanesEnum.E_FavoritesPane);
                        return true;
                    }
                    else if (MainForm.is_Same_Station(NewFavorite, Favorite.Station_List[i], true))
                    {
                        if (MainForm.is_Same_Station(NewFavorite, Favorite.Station_List[i], false))
                        {
                            MessageBox.Show(NewFavorite.Name + " is already on Favorites!",
                                            "V-Radio",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            return false;
                        }
                        else if (DialogResult.Yes == MessageBox.Show(NewFavorite.Name + " is already on Favorites! Do you wish to update it?",
                                                                     "V-Radio",
                                                                     MessageBoxButtons.YesNo,
                                                                     MessageBoxIcon.Question))
                        {
                            string loc = "Stations/Favorites/Images/";

                            if (!System.IO.Directory.Exists(loc))
                                System.IO.Directory.CreateDirectory(loc);

                            // The old PNG and image entry are found by the name still in the slot,
                            // so they go before the slot is replaced.
                            string oldFile = loc + Favorite.Station_List[i].Name + ".png";
                            if (Is_Inside_Folder(loc, oldFile))
                                System.IO.File.Delete(oldFile);
                            Images.Images.RemoveByKey(Favorite.Station_List[i].Name);

                            Favorite.Station_List[i] = new Station(NewFavorite);

                            string file = loc + NewFavorite.Name + ".png";
                            if (Is_Inside_Folder(loc, file))
                            {
                                System.IO.File.Delete(file);
                                StationImage.Save(file);
                                Images.Images.Add(Favorite.Station_List[i].Name, Image_Copy(file));
                            }
                            else
                                Images.Images.Add(Favorite.Station_List[i].Name, StationImage);

                            Save_Favorites();
                            // Scrolls so the updated entry's row is the top row; e.g. slot 7 gives
                            // 7 / 3 * 3 = 6.
                            curPosition = i / 3;
                            curPosition *= 3;

                            Update_Interface();
                            Scroll_List(0);
                            MainForm.Manager.Set_Pane(Form1.PanesEnum.E_FavoritesPane);
                            return true;
                        }
                        return false;
                    }

                MessageBox.Show("Favorites are full. Cannot add more stations!",
                                "V-Radio",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }

            /// <summary>
            /// Deletes the station's PNG, ignoring any file error, and drops its image. It shifts
            /// later entries down one so the list stays packed, nulls the freed last slot, then
            /// saves. Position must lie within Station_List, and an empty slot changes nothing.
            /// </summary>
            public void Remove_Favorite(int Position)
            {
                if (Favorite.Station_List[Position] == null)
                    return;

                try
                {
                    string file = "Stations/Favorites/Images/" + Favorite.Station_List[Position].Name + ".png";
                    if (Is_Inside_Folder("Stations/Favorites/Images/", file))
                        System.IO.File.Delete(file);
                }
                catch {;}
                Images.Images.RemoveByKey(Favorite.Station_List[Position].Name);

                for (int i = Position; i < Favorite.StationsCount - 1; i++)
                    Favorite.Station_List[i] = Favorite.Station_List[i + 1];
                Favorite.Station_List[Favorite.StationsCount - 1] = null;

                Favorite.StationsCount--;

                Save_Favorites();

                // Scrolls back a row when the bottom row has emptied. E.g. 9 boxes and curPosition
                // 3: with 10 stations left, 3 > 3 fails and the view stays; with 9 left, 3 > 2
                // holds and it returns to 0.
                if (curPosition != 0 && curPosition > Favorite.StationsCount - FavBoxN + 2)
                {
                    curPosition -= 3;
                    Update_Interface();
                }

                // A zero step re-places the thumb for the smaller count.
                Scroll_List( 0 );
            }

            /// <summary>
            /// Overwrites the file with a [stations] line, one name,stream,website line per station
            /// in slot order, and an [end] line, then repaints and rebuilds the tray menu.
            /// </summary>
            public void Save_Favorites()
            {
                System.IO.TextWriter w = new System.IO.StreamWriter("Stations/Favorites/Favorites.rls");

                w.WriteLine("[stations]");
                for (int i = 0; i < Favorite.StationsCount; i++)
                    w.WriteLine(Favorite.Station_List[i].Name + "," + Favorite.Station_List[i].Stream + "," +
                                Favorite.Station_List[i].Website);

                w.WriteLine("[end]");
                w.Flush();
                w.Close();

                Update_Interface();
                Update_TrayList();
            }

            /// <summary>
            /// Repaints every box, then redraws the track and thumb bitmaps. Hovering raises their
            /// alpha, from 120 to 150 on the track and from 200 to 230 on the thumb.
            /// </summary>
            public override void Update_Interface()
            {
                for (int i = 0; i < FavBoxN; i++)
                    Paint_FavoriteBox(i);

                System.Drawing.Image BarImage = new System.Drawing.Bitmap(BBar_Size.Width, BBar_Size.Height);
                System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(BarImage);
                int BarMod = 120;
                if (BBar_is_Mouse_Over == true)
                    BarMod = 150;
                G.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(BarMod, 90, 95, 140)), 0, 0, BarImage.Width, BarImage.Height);
                G.DrawRectangle(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 210, 210, 210))), 0, 0, BarImage.Width - 1, BarImage.Height - 1);
                BBar.Image = BarImage;

                // Thumb height is the track's share of rows shown over rows in use, where rows in
                // use is StationsCount / 3 + 1 and never below the rows on screen. E.g. a track
                // 180 high, 9 boxes and 10 stations give 178 * 3 / max(4, 3) = 133.
                int barHeight = (BBar.Height - 2) * (FavBoxN / 3) / Math.Max((Favorite.StationsCount + 3) / 3,
                                                                             FavBoxN / 3);
                BarImage = new System.Drawing.Bitmap(BBar_Size.Width - 2, barHeight);
                G = System.Drawing.Graphics.FromImage(BarImage);
                BarMod = 200;
                if (SBar_is_Mouse_Over == true)
                    BarMod = 230;
                G.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(BarMod, System.Drawing.Color.Silver)), 0, 0, BarImage.Width, BarImage.Height);
                G.DrawRectangle(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(100, 80, 70, 110))), 0, 0, BarImage.Width - 1, BarImage.Height - 1);
                SBar.Image = BarImage;
                // Brought to the front so the thumb draws over the track it sits in.
                SBar.BringToFront();
            }

            /// <summary>
            /// Hides the tray submenu when there are no favorites. Otherwise it rebuilds the
            /// submenu with one item per station in slot order, each wired to TrayFavorite_Click,
            /// so item i is favorite i.
            /// </summary>
            private void Update_TrayList()
            {
                if (Favorite.StationsCount == 0)
                    MainForm.TrayFavoritesMenu.Visible = false;
                else
                    MainForm.TrayFavoritesMenu.Visible = true;

                MainForm.TrayFavoritesMenu.DropDownItems.Clear();
                for (int i = 0; i < Favorite.StationsCount; i++)
                {
                    MainForm.TrayFavoritesMenu.DropDownItems.Add(Favorite.Station_List[i].Name);
                    MainForm.TrayFavoritesMenu.DropDownItems[i].Click += new System.EventHandler(MainForm.TrayFavorite_Click);
                }
            }

            /// <summary>
            /// Box i shows slot i + curPosition. A slot past the array is painted black. A filled
            /// slot draws its image inside the border and gets the context menu. An empty slot
            /// under the mouse, while a station is active, previews that station's image greyed
            /// with an add icon.
            /// </summary>
            public void Paint_FavoriteBox(int i)
            {
                if (FavoriteBox == null || FavoriteBox[i] == null)
                    return;

                System.Drawing.Image Image;
                System.Drawing.Graphics G;

                if (i + curPosition >= Favorite.Station_List.Length)
                {
                    Image = new System.Drawing.Bitmap(FavoriteBox[i].Width, FavoriteBox[i].Height);
                    G = System.Drawing.Graphics.FromImage(Image);
                    G.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black), 0, 0, Image.Height, Image.Width);
                    FavoriteBox[i].Image = Image;
                    return;
                }

                if (is_Mouse_Over[i])
                    Image = new System.Drawing.Bitmap(MainForm.FavoriteBorders.Images["Selected"]);
                else
                    Image = new System.Drawing.Bitmap(MainForm.FavoriteBorders.Images["NotSelected"]);

                G = System.Drawing.Graphics.FromImage(Image);
                // An empty slot not under the mouse shows only the plain border.
                if (Favorite.Station_List[i + curPosition] != null)
                {
                    G.DrawImage(Images.Images[Favorite.Station_List[i + curPosition].Name], ImagePosition);
                    FavoriteBox[i].ContextMenuStrip = MainForm.FavoriteBoxMenu;
                }
                else if (is_Mouse_Over[i] && MainForm.ActiveStation != null)
                {
                    G.DrawImage(MainForm.ActiveStationImageList.Images[0], ImagePosition);
                    G.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(75, System.Drawing.Color.Gray)),
                                    ImagePosition);
                    G.DrawImage(MainForm.FavoriteBorders.Images["Add"], 13, 13, 34, 34);

                    FavoriteBox[i].ContextMenuStrip = null;
                }

                FavoriteBox[i].Image = Image;

                // While hovered, a filled slot puts its place, e.g. "4/12" for slot 3 of 12, and
                // its details into the main form's info area.
                if (is_Mouse_Over[i])
                {
                    if (Favorite.Station_List[i + curPosition] != null)
                    {
                        MainForm.Set_Info((i + curPosition + 1).ToString() + "/" + Favorite.StationsCount.ToString(),
                                          Form1.InfoStyle.ListenTo,
                                          Favorite.Station_List[i + curPosition]);
                        MainForm.InfoImage = Images.Images[Favorite.Station_List[i + curPosition].Name];
                        MainForm.Paint_ActiveStation(MainForm.axWindowsMediaPlayer1.playState);
                    }
                    else if (MainForm.ActiveStation != null)
                        MainForm.Set_Info("Add to Favorites:", Form1.InfoStyle.Playback, null);
                }
            }

            /// <summary>
            /// A null e counts as a left click, so the handler can be called directly. A filled
            /// slot is played through Choose_Station with its list index; an empty one adds the
            /// active station, if any, with its current image.
            /// </summary>
            public void FavoritesBox_MouseClick(object sender, MouseEventArgs e)
            {
                if (e != null && e.Button != System.Windows.Forms.MouseButtons.Left)
                    return;

                int i = Get_FavBoxI(sender);
                if (i + curPosition < Favorite.Station_List.Length && i + curPosition >= 0)
                    if (Favorite.Station_List[i + curPosition] != null)
                        MainForm.Choose_Station(i + curPosition, Favorite.Station_List[i + curPosition].Name, true);
                    else if (MainForm.ActiveStation != null)
                        Add_Favorite(MainForm.ActiveStation, MainForm.ActiveStationImageList.Images[0]);
            }

            public void FavoritesBox_MouseEnter(object sender, EventArgs e)
            {
                int i = Get_FavBoxI(sender);
                is_Mouse_Over[i] = true;
                Paint_FavoriteBox(i);
            }

            /// <summary>
            /// Clears the info area and its image and repaints the active station before repainting
            /// this box as not hovered.
            /// </summary>
            public void FavoritesBox_MouseLeave(object sender, EventArgs e)
            {
                MainForm.Remove_Info();
                MainForm.InfoImage = null;
                MainForm.Paint_ActiveStation(MainForm.axWindowsMediaPlayer1.playState);

                int i = Get_FavBoxI(sender);
                is_Mouse_Over[i] = false;
                Paint_FavoriteBox(i);
            }

            /// <summary>
            /// Steps one row at a time, and only when the grid is full.
            /// </summary>
            public override void BBar_MouseClick(object sender, MouseEventArgs e)
            {
                if (e.Button != System.Windows.Forms.MouseButtons.Left)
                    return;

                if (Favorite.StationsCount >= FavBoxN)
                    if (e.Y < SBar.Top - BBar.Top)
                        Scroll_List(1);
                    else if (e.Y > SBar.Top - BBar.Top + SBar.Height)
                        Scroll_List(-1);
            }

            public override void SBar_MouseMove(object sender, MouseEventArgs e)
            {
                if (Mouse_Down == false)
                    return;

                if (Favorite.StationsCount >= FavBoxN)
                {
                    int i = SBar.Top + e.Y - PosY_Clicked;

                    if (i < BBar.Top + 1)
                        i = BBar.Top + 1;
                    else if (i > BBar.Bottom - 1 - SBar.Height)
                        i = BBar.Bottom - 1 - SBar.Height;

                    // The thumb top maps onto (count + 3 - FavBoxN) / 3 + 1 row positions, times 3
                    // for a slot. E.g. 12 stations and 9 boxes give 3 positions; with 72 pixels of
                    // travel, a top 40 below the track gives 38 * 3 / 72 = 1, so curPosition is 3.
                    int j = (i - BBar.Top - 2) * ((Favorite.StationsCount + 3 - FavBoxN) / 3 + 1) / (BBar.Height - 2 - SBar.Height) * 3;
                    if (j != curPosition)
                    {
                        curPosition = j;
                        Update_Interface();
                    }

                    SBar.Top = i;
                }
            }

            /// <summary>
            /// Matches by reference and returns -1 for any other sender.
            /// </summary>
            public int Get_FavBoxI(object favbox)
            {
                for (int i = 0; i < FavBoxN; i++)
                    if (favbox == FavoriteBox[i])
                        return i;
                return -1;
            }

            /// <summary>
            /// Each negative step moves down a row until the top row index reaches (count + 3 -
            /// FavBoxN) / 3; each positive step moves up until 0. The thumb is then placed in
            /// proportion: track top 100 and height 180, curPosition 3, 10 stations give 101 + 178
            /// * 1 / 4 = 145. It repaints only if a row moved.
            /// </summary>
            public override void Scroll_List(int Step)
            {
                bool flag = false;
                while (Step < 0 && curPosition / 3 != (Favorite.StationsCount + 3 - FavBoxN) / 3)
                {
                    curPosition += 3;
                    Step++;
                    flag = true;
                }
                while (Step > 0 && curPosition != 0)
                {
                    curPosition -= 3;
                    Step--;
                    flag = true;
                }

                SBar.Top = BBar.Top + 1 + (BBar.Height - 2) * (curPosition / 3) / ((Favorite.StationsCount + 3) / 3);
                if (flag == true)
                    Update_Interface();
            }
        }

        /// <summary>
        /// Keeps the last Memory stations played, newest at index 0, each with its click time and
        /// an image keyed by name, and draws each as a 200 by 58 strip stacked down the pane.
        /// </summary>
        public class HistoryMenu : PaneMenu
        {
            public PictureBox[] HistoryBox;
            public System.DateTime[] ListenTime;
            public bool[] is_Mouse_Over;
            public int Memory;
            public int CurEntries;
            public Station[] Stat;

            public static int XLoc = 470;
            public System.Windows.Forms.ImageList Images;

            public HistoryMenu(Form1 mform, int memory = 3)
            {
                MainForm = mform;
                Memory = memory;
                CurEntries = 0;

                ListenTime = new System.DateTime[Memory];
                Stat = new Station[Memory];
                Images = new System.Windows.Forms.ImageList();
                Images.ImageSize = new System.Drawing.Size(125, 125);
                Images.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;

                HistoryBox = new PictureBox[Memory];
                is_Mouse_Over = new bool[Memory];

                for (int i = 0; i < Memory; i++)
                {
                    Stat[i] = null;
                    is_Mouse_Over[i] = false;
                    HistoryBox[i] = new PictureBox();
                    HistoryBox[i].Height = 58;
                    HistoryBox[i].Width = 200;
                    HistoryBox[i].SizeMode = PictureBoxSizeMode.AutoSize;
                    HistoryBox[i].Left = XLoc;
                    HistoryBox[i].Top = 32 + i * (HistoryBox[i].Height + 3);
                    HistoryBox[i].MouseClick += new System.Windows.Forms.MouseEventHandler(HistoryBox_MouseClick);
                    HistoryBox[i].MouseEnter += new EventHandler(HistoryBox_MouseEnter);
                    HistoryBox[i].MouseLeave += new EventHandler(HistoryBox_MouseLeave);

                    MainForm.Controls.Add(HistoryBox[i]);
                }
                Update_Interface();

                Hide_Pane();
            }

            /// <summary>
            /// A station matching the newest entry leaves history unchanged. Otherwise the oldest
            /// entry's image is dropped, entries move down one and the new station goes on top.
            /// Either way it repaints.
            /// </summary>
            public void Add(Station Stat2Add, System.Drawing.Image Image2Add, System.DateTime TimeClicked)
            {
                if (!is_Last_Played(Stat2Add))
                {
                    // Only the image of the entry about to fall off is removed, and ContainsKey
                    // covers a name that has no image.
                    if (Stat[Memory - 1] != null && Images.Images.ContainsKey(Stat[Memory - 1].Name))
                        Images.Images.RemoveByKey(Stat[Memory - 1].Name);

                    for (int i = Memory - 1; i > 0; i--)
                    {
                        Stat[i] = Stat[i - 1];
                        ListenTime[i] = ListenTime[i - 1];
                    }

                    Stat[0] = Stat2Add;
                    ListenTime[0] = TimeClicked;
                    Images.Images.Add(Stat2Add.Name, Image2Add);
                }

                Update_Interface();
            }

            public override void Update_Interface()
            {
                System.Drawing.Image Image;
                System.Drawing.Graphics G;
                System.Drawing.Font Font;
                // With no history, only the first box is painted, with a message.
                if (Stat[0] == null)
                {
                    Image = new System.Drawing.Bitmap(HistoryBox[0].Width, HistoryBox[0].Height);
                    G = System.Drawing.Graphics.FromImage(Image);
                    G.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black), 0, 0, Image.Width, Image.Height);
                    Font = new System.Drawing.Font("Verdana", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                    G.DrawString("History is empty!", Font, new System.Drawing.SolidBrush(System.Drawing.Color.IndianRed), 42f, Image.Height / 2);
                    HistoryBox[0].Image = Image;
                    return;
                }
                for (int i = 0; i < Memory; i++)
                    if (Stat[i] != null)
                    {
                        Image = new System.Drawing.Bitmap(HistoryBox[i].Width, HistoryBox[i].Height);
                        G = System.Drawing.Graphics.FromImage(Image);
                        int Level = 96;
                        if (is_Mouse_Over[i])
                            Level = 160;
                        G.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(Level, System.Drawing.Color.SaddleBrown)),
                                        0,
                                        0,
                                        Image.Width,
                                        Image.Height);

                        G.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.White), 2, 2, 54, 54);

                        G.DrawImage(Images.Images[Stat[i].Name], 2, 2, 54, 54);

                        System.Drawing.SolidBrush Brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 255, 255));

                        int FontSize = 15;
                        string temp;
                        System.Drawing.SizeF Measure;
                        // Shrinks the font one pixel at a time from 15 until the name fits right
                        // of the image area; Font ends as the last size tried, the one that fit.
                        do
                        {
                            Font = new System.Drawing.Font("Verdana", FontSize--, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                            Measure = G.MeasureString(Stat[i].Name, Font);
                        } while (Measure.Width > Image.Width - 58);
                        G.DrawString(Stat[i].Name, Font, Brush, 60, 4);

                        Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Yellow);
                        // The second line is Get_PTime's text from the station's play time and
                        // hits, fitted the same way from size 11.
                        temp = MainForm.Get_PTime(Stat[i].PlayTime, Stat[i].Hits);
                        FontSize = 11;
                        do
                        {
                            Font = new System.Drawing.Font("Verdana", FontSize--, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                            Measure = G.MeasureString(temp, Font);
                        } while (Measure.Width > Image.Width - 61);
                        G.DrawString(temp, Font, Brush, 61, 22);

                        Brush = new System.Drawing.SolidBrush(System.Drawing.Color.RoyalBlue);
                        Font = new System.Drawing.Font("Verdana", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                        G.DrawString(Get_Time(ListenTime[i]), Font, Brush, 61, 37);

                        HistoryBox[i].Image = Image;
                    }
            }

            /// <summary>
            /// Gives "Today @ hh:mm", "Yesterday @ hh:mm" or "day/month @ hh:mm", with day and
            /// month unpadded and hour and minute padded below 10. E.g. 9:05 on 3 March a week back
            /// gives "3/3 @ 09:05".
            /// </summary>
            private string Get_Time(System.DateTime StationTime)
            {
                string ret = "";
                if (StationTime.Date == System.DateTime.Now.Date)
                    ret += "Today @ ";
                else if (StationTime.Date == System.DateTime.Now.Date.AddDays(-1))
                    ret += "Yesterday @ ";
                else
                    ret += StationTime.Day + "/" + StationTime.Month + " @ ";

                if (StationTime.Hour < 10)
                    ret += 0;
                ret += StationTime.Hour + ":";
                if (StationTime.Minute < 10)
                    ret += 0;
                ret += StationTime.Minute;

                return ret;
            }

            public override void Hide_Pane()
            {
                for (int i = 0; i < Memory; i++)
                    HistoryBox[i].Visible = false;
            }

            public override void Show_Pane()
            {
                for (int i = 0; i < Memory; i++)
                    HistoryBox[i].Visible = true;
            }

            /// <summary>
            /// Sets the hover flag and repaints every strip, not only this one.
            /// </summary>
            public void HistoryBox_MouseEnter(object sender, EventArgs e)
            {
                int i = Get_HisBoxI(sender);
                is_Mouse_Over[i] = true;
                Update_Interface();
            }

            public void HistoryBox_MouseLeave(object sender, EventArgs e)
            {
                int i = Get_HisBoxI(sender);
                is_Mouse_Over[i] = false;
                Update_Interface();
            }

            public void HistoryBox_MouseClick(object sender, MouseEventArgs e)
            {
                if (e.Button != System.Windows.Forms.MouseButtons.Left)
                    return;

                int i = Get_HisBoxI(sender);
                // Replays the entry through Set_Active_Station with its stored image; an empty
                // strip does nothing.
                if (Stat[i] != null)
                    MainForm.Set_Active_Station(Stat[i], Images.Images[Stat[i].Name]);
            }

            public int Get_HisBoxI(object hisbox)
            {
                for (int i = 0; i < Memory; i++)
                    if (hisbox == HistoryBox[i])
                        return i;
                return -1;
            }

            /// <summary>
            /// Compares with the newest entry using is_Same_Station with false; when history is
            /// empty, Stat[0] is null and is passed as is.
            /// </summary>
            public bool is_Last_Played(Station Stat2Compare)
            {
                if (MainForm.is_Same_Station(Stat[0], Stat2Compare, false))
                    return true;
                else
                    return false;
            }
        }

        public partial class SlideBar
        {
            Form1 MainForm;

            public int BoxN;
            public PictureBox[] StationImage;
            public System.Random Rnd;
            public bool[] is_Mouse_Over;

            private System.Drawing.Size Small;
            private System.Drawing.Size Big;

            private System.Drawing.Rectangle ImageRectangle;

            public int FirstInList;
            public int FirstBox;
        }
    }
}
