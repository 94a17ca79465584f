/*
 * Builds a scrollable pane of radiolist boxes on the main form and lets the user choose one of the
 * lists. PaneMenu supplies a track (BBar) and thumb (SBar) pair of picture boxes and their hover
 * and drag flags, and each hover change calls the virtual Update_Interface so the subclass
 * repaints. RadiolistMenu scans the radiolist folder, fills the tray menu and lays out ShowingN
 * boxes. Choosing a list loads its stations, rebuilds the tray station menu and starts a
 * background image loader. That loader hands each image to the UI thread through progress reports
 * tagged with the CurID generation number, so reports from a loader started for an earlier choice
 * are ignored.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace V_Radio_II
{
    using Mutex = System.Threading.Mutex;
    using ImageList = System.Windows.Forms.ImageList;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Base for a pane with a custom scroll bar; the virtual Show, Hide, Scroll and Update
        /// methods do nothing here and are meant to be overridden.
        /// </summary>
        public class PaneMenu
        {
            /// <summary>
            /// Must be assigned by the subclass before Create_Scroll_Bar runs, because the bar
            /// controls are added to this form's Controls.
            /// </summary>
            protected Form1 MainForm;

            /// <summary>
            /// BBar is the track and SBar the thumb, which is placed one pixel inside the track.
            /// </summary>
            public PictureBox BBar, SBar;

            /// <summary>
            /// Read when drawing to pick a brighter alpha for the hovered part.
            /// </summary>
            protected bool BBar_is_Mouse_Over, SBar_is_Mouse_Over;

            /// <summary>
            /// Kept so redraws can size the track bitmap without reading the control back.
            /// </summary>
            protected Size BBar_Size;

            /// <summary>
            /// Mouse_Down and PosY_Clicked record a press on the thumb and the Y offset inside it;
            /// the base SBar_MouseMove leaves them unused.
            /// </summary>
            protected bool Mouse_Down;
            protected int PosY_Clicked;

            public PaneMenu() { }

            public virtual void Show_Pane() { }
            public virtual void Hide_Pane() { }
            public virtual void Scroll_List(int Step) { }
            public virtual void Update_Interface() { }

            /// <summary>
            /// Creates both bars and wires their mouse events; MainForm must already be set. The
            /// width defaults to 13 pixels.
            /// </summary>
            public void Create_Scroll_Bar(int BBarTop, int BBarHeight, int BBarLeft, int BBarWidth = 13)
            {
                BBar = new PictureBox();
                BBar_Size = new Size(BBarWidth, BBarHeight);
                BBar.Top = BBarTop;
                BBar.Left = BBarLeft;
                BBar.Size = BBar_Size;
                BBar_is_Mouse_Over = false;
                BBar.MouseEnter += new System.EventHandler(this.BBar_MouseEnter);
                BBar.MouseLeave += new System.EventHandler(this.BBar_MouseLeave);
                BBar.MouseClick += new MouseEventHandler(this.BBar_MouseClick);
                // A fast second click is raised as MouseDoubleClick rather than MouseClick, so
                // routing it to the same handler lets it count as a click.
                BBar.MouseDoubleClick += new MouseEventHandler(this.BBar_MouseClick);

                SBar = new PictureBox();
                // With AutoSize the thumb takes the size of whatever bitmap Update_Interface
                // assigns, which is how its height is set.
                SBar.SizeMode = PictureBoxSizeMode.AutoSize;
                SBar.Top = BBarTop + 1;
                SBar.Left = BBarLeft + 1;
                SBar_is_Mouse_Over = false;
                SBar.MouseEnter += new System.EventHandler(this.SBar_MouseEnter);
                SBar.MouseLeave += new System.EventHandler(this.SBar_MouseLeave);
                SBar.MouseDown += new MouseEventHandler(this.SBar_MouseDown);
                SBar.MouseUp += new MouseEventHandler(this.SBar_MouseUp);
                SBar.MouseMove += new MouseEventHandler(this.SBar_MouseMove);
                Mouse_Down = false;

                // BBar is added before SBar; Update_Interface also calls SBar.BringToFront so the
                // thumb stays drawn over the track.
                MainForm.Controls.AddRange(new Control[] { BBar, SBar });
            }

            /// <summary>
            /// Each hover change goes through the virtual Update_Interface, so the subclass's
            /// override does the repaint.
            /// </summary>
            public virtual void BBar_MouseEnter(Object sender, System.EventArgs e)
            {
                BBar_is_Mouse_Over = true;
                Update_Interface();
            }
            public virtual void BBar_MouseLeave(Object sender, System.EventArgs e)
            {
                BBar_is_Mouse_Over = false;
                Update_Interface();
            }
            public virtual void BBar_MouseClick(Object sender, MouseEventArgs e) { }

            public virtual void SBar_MouseEnter(Object sender, System.EventArgs e)
            {
                SBar_is_Mouse_Over = true;
                Update_Interface();
            }
            public virtual void SBar_MouseLeave(Object sender, System.EventArgs e)
            {
                SBar_is_Mouse_Over = false;
                Update_Interface();
            }
            /// <summary>
            /// Records where inside the thumb the press happened, relative to the thumb's own top.
            /// </summary>
            public virtual void SBar_MouseDown(Object sender, MouseEventArgs e)
            {
                Mouse_Down = true;
                PosY_Clicked = e.Y;
            }
            public virtual void SBar_MouseUp(Object sender, MouseEventArgs e)
            {
                Mouse_Down = false;
            }
            public virtual void SBar_MouseMove(Object sender, MouseEventArgs e) { }
        }

        public partial class RadiolistMenu : PaneMenu
        {
            /*≡============================================≡
              |   User choosing Radiolist Menu Feature     |
              ≡============================================≡
             
             This menu extends PaneMenu, and it displays
             the radiolists (Rlist) in the boxes in the
             Form1, that are tagged as RlistBox.*/

            public int ListN, ShowingN, SelectedIndex, FirstIndexDisplayed;
            /// <summary>
            /// Generation number for image loaders: each Choose_Radiolist increments it and passes
            /// it to its worker, and older workers stop once it no longer matches. As a ushort it
            /// wraps to 0 after 65535.
            /// </summary>
            private ushort CurID;

            public Radiolist[] Rlist;
            public PictureBox[] RlistBox;
            /// <summary>
            /// Hover state per visible box, indexed by box position and not by list index.
            /// </summary>
            private MouseStatus[] MStat;

            /// <summary>
            /// Held while drawing reads a list's is_Downloading, StationsCount and
            /// Remaining_Images.
            /// </summary>
            public System.Threading.Mutex StateMutex;

            /// <summary>
            /// MainForm is set before Load_Rlists, which writes into the form's tray menu.
            /// SelectedIndex is -1 beforehand, so Load_Rlists has no previous list name to
            /// reselect.
            /// </summary>
            public RadiolistMenu(Form1 MForm, int ShowN = 8)
            {
                StateMutex = new Mutex();
                CurID = 0;
                MainForm = MForm;
                ShowingN = ShowN;
                FirstIndexDisplayed = 0;
                SelectedIndex = -1;
                RlistBox = new PictureBox[ShowN];
                MStat = new MouseStatus[ShowN];

                Load_Rlists();

                for (int Index = 0; Index < ShowN; Index++)
                {
                    MStat[Index] = MouseStatus.Out;
                    RlistBox[Index] = new PictureBox();
                    RlistBox[Index].Height = 22;
                    RlistBox[Index].Width = 185;
                    // Boxes are 22 pixels tall with a 2 pixel gap, so box 3 sits at 28 + 3 × 24 =
                    // 100.
                    RlistBox[Index].Top = 28 + Index * (RlistBox[Index].Height + 2);
                    RlistBox[Index].Left = XLoc;
                    RlistBox[Index].MouseMove += new MouseEventHandler(this.RlistBox_MouseMove);
                    RlistBox[Index].MouseLeave += new System.EventHandler(this.RlistBox_MouseLeave);
                    RlistBox[Index].MouseClick += new MouseEventHandler(this.RlistBox_MouseClick);

                    MainForm.Controls.AddRange(new Control[]{RlistBox[Index]});
                }
                // The track runs from the top of the first box to the bottom of the last, 2 pixels
                // to their right; with 8 boxes that is 28 to 218, a height of 190.
                Create_Scroll_Bar(RlistBox[0].Top, RlistBox[ShowN - 1].Bottom - RlistBox[0].Top, RlistBox[0].Right + 2);

                Update_Interface();
                SelectedIndex = -1;
                // The pane starts hidden until Show_Pane is called.
                Hide_Pane();
            }

            /// <summary>
            /// Out of range indexes are ignored. The list's stations are reloaded from its .rls
            /// file on every choice, and an empty result leaves the current selection unchanged.
            /// </summary>
            public void Choose_Radiolist(int RlistIndex, bool showMessageOnError = true)
            {
                if (RlistIndex < 0 || RlistIndex >= Rlist.Length)
                    return;
                Rlist[RlistIndex].Load_Stations("Stations/Radiolists/" + Rlist[RlistIndex].Name + ".rls");
                if (Rlist[RlistIndex].StationsCount == 0)
                {
                    if (showMessageOnError)
                        MessageBox.Show(Rlist[RlistIndex].Name + " is empty or invalid!", "V-Radio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                try
                {
                    // Stores the chosen list's name; a write failure is swallowed so the selection
                    // still goes ahead.
                    File.WriteAllText("Settings/LRL.txt", Rlist[RlistIndex].Name);
                }
                catch { }

                SelectedIndex = RlistIndex;
                MainForm.ActiveRlist = Rlist[RlistIndex];

                MainForm.TrayStationListMenu.Visible = true;
                MainForm.TrayStationListMenu.Text = Rlist[SelectedIndex].Name;
                // Items are cleared first so that DropDownItems[Index] is the item just added for
                // station Index.
                MainForm.TrayStationListMenu.DropDownItems.Clear();
                for (int Index = 0; Index < Rlist[SelectedIndex].StationsCount; Index++)
                {
                    MainForm.TrayStationListMenu.DropDownItems.Add(Rlist[SelectedIndex].Station_List[Index].Name);
                    MainForm.TrayStationListMenu.DropDownItems[Index].Click += new System.EventHandler(MainForm.TrayStation_Click);
                }

                // Old images are cleared before the new worker starts. The pre-incremented CurID
                // is both stored and passed to the worker, so that worker is the only one whose ID
                // matches.
                MainForm.Clear_Station_Images();
                BackgroundWorker l_ImageLoad = new BackgroundWorker();
                l_ImageLoad.WorkerReportsProgress=true;
                l_ImageLoad.DoWork += new DoWorkEventHandler(Load_Images);
                l_ImageLoad.ProgressChanged += new ProgressChangedEventHandler(Load_Images_Progress);
                l_ImageLoad.RunWorkerAsync(CurID = (ushort)(CurID+1));
                
                string Dir = "Stations/Radiolists/LastPlayedStation/";
                string LastPlayedStation = "";
                // A missing .lps file leaves the name empty; when Locate_Station gives a negative
                // index, the slidebar starts at the first station.
                if (Directory.Exists(Dir) && File.Exists(Dir + Rlist[SelectedIndex].Name + ".lps"))
                    LastPlayedStation = File.ReadAllText(Dir + Rlist[SelectedIndex].Name + ".lps");
                int LastStation = MainForm.Locate_Station(LastPlayedStation);
                if (LastStation < 0)
                    LastStation = 0;
                MainForm.Slidebar.FirstInList = LastStation;
                MainForm.Slidebar.Update_Interface();
                Update_Interface();
            }

            /// <summary>
            /// Runs on the worker thread and only builds images. It hands each one to
            /// Load_Images_Progress through ReportProgress, so the ImageList is changed on the UI
            /// thread.
            /// </summary>
            private void Load_Images(Object sender, DoWorkEventArgs e)
            {
                if (e == null || e.Argument == null)
                    return;
                // The argument is the boxed ushort generation that Choose_Radiolist passed in.
                ushort Local_CurID = (ushort)e.Argument;
                if (CurID != Local_CurID)
                    return;
                // The index is read once so the whole loop works on one list.
                int Local_SelectedIndex = this.SelectedIndex;
                int PreStationsCount = Rlist[Local_SelectedIndex].StationsCount;
                int StationsCount = PreStationsCount;
                if (Directory.Exists("Stations/Images/" + Rlist[Local_SelectedIndex].Name))
                    for (int Station = 0; Station < PreStationsCount; Station++)
                    {
                        // Checked on every station so a newer choice stops this loader between
                        // stations.
                        if (CurID != Local_CurID)
                            return;
                        try
                        {
                            // The image is added to the list on the UI thread, in Load_Images_Progress
                            Image StationImage = null;
                            // Only a .png named after the station is used; a station without one
                            // is still reported with a null image so its row can refresh.
                            if (File.Exists("Stations/Images/" + Rlist[Local_SelectedIndex].Name + "/" + Rlist[Local_SelectedIndex].Station_List[Station].Name + ".png"))
                                StationImage = Image_Copy("Stations/Images/" + Rlist[Local_SelectedIndex].Name + "/" + Rlist[Local_SelectedIndex].Station_List[Station].Name + ".png");
                            // Counts down for each station reported without an exception. If the
                            // images folder is missing, or any station throws, stations remain and
                            // the run is marked cancelled; for example, 10 stations with 2
                            // failures leaves 2.
                            StationsCount--;
                            ((BackgroundWorker)sender).ReportProgress(Station, new object[] { Rlist[Local_SelectedIndex].Station_List[Station].Name, StationImage, Local_CurID });
                        }
                        catch { }
                }
                if (StationsCount > 0)
                    e.Cancel = true;
            }

            /// <summary>
            /// Runs on the UI thread. ProgressPercentage carries the station index, not a
            /// percentage.
            /// </summary>
            private void Load_Images_Progress(Object sender, ProgressChangedEventArgs e)
            {/*
                ≡===============================================≡
                |  Refreshes only the station images that are   |
                |  displayed and not all of them, causing the   |
                |  loading proccess to be more efficient and    |
                |  to performe faster with less delay.          |
                ≡===============================================≡
                */
                object[] Loaded = (object[])e.UserState;
                // An image is added only if one was found, it belongs to the current generation,
                // and no image is stored under that station name yet.
                if (Loaded[1] != null && (ushort)Loaded[2] == CurID && !MainForm.StationImages.Images.ContainsKey((string)Loaded[0]))
                    MainForm.StationImages.Images.Add((string)Loaded[0], (Image)Loaded[1]);
                int FirstBox = MainForm.Slidebar.FirstInList;
                // Repaints only when the station is in the visible window; with FirstInList 4 and
                // BoxN 5, stations 4 to 8 trigger it.
                if (e.ProgressPercentage >= FirstBox && e.ProgressPercentage < FirstBox + MainForm.Slidebar.BoxN)
                    MainForm.Slidebar.Update_Interface();
            }

            public override void Hide_Pane()
            {
                BBar.Visible = false;
                SBar.Visible = false;
                for (int Index = 0; Index < ShowingN; Index++)
                    RlistBox[Index].Visible = false;
            }

            /// <summary>
            /// Redraws before showing so stale bitmaps are not displayed. BringToFront puts the
            /// boxes above overlapping controls.
            /// </summary>
            public override void Show_Pane()
            {
                Update_Interface();
                BBar.Visible = true;
                SBar.Visible = true;                
                for (int Index = 0; Index < ShowingN; Index++)
                {
                    RlistBox[Index].Visible = true;
                    RlistBox[Index].BringToFront();
                }
            }

            /// <summary>
            /// Matches by reference against the visible boxes and returns -1 for any other control.
            /// </summary>
            public int Get_RlistBoxI(Object rlistbox)
            {
                for (int Index = 0; Index < ShowingN; Index++)
                    if (rlistbox==RlistBox[Index])
                        return Index;
                return -1;
            }
            

            /// <summary>
            /// Rescans the folder and rebuilds Rlist and the tray list menu. A previously chosen
            /// list is reselected by name without an error message.
            /// </summary>
            public void Load_Rlists()
            {
                string ActiveRlistName = "";
                if (SelectedIndex >= 0)
                {
                    ActiveRlistName = this.Rlist[SelectedIndex].Name;
                    SelectedIndex = -1;
                }
                // A missing folder gives zero lists instead of an exception.
                string[] RlistNames = Directory.Exists("Stations/Radiolists/") ? Directory.GetFiles("Stations/Radiolists/", "*.rls") : new string[0];
                ListN = RlistNames.Length;
                Rlist = new Radiolist[ListN];

                MainForm.TrayRadiolistMenu.DropDownItems.Clear();
                for (int Index = 0; Index < ListN; Index++)
                {
                    RlistNames[Index] = Path.GetFileName(RlistNames[Index]);
                    // Drops the four character ".rls" extension, so "Rock.rls" becomes "Rock".
                    RlistNames[Index] = RlistNames[Index].Substring(0, RlistNames[Index].Length - 4);
                    Rlist[Index] = new Radiolist(RlistNames[Index], "", 50);
                    if (RlistNames[Index] == ActiveRlistName)
                    {
                        SelectedIndex = Index;
                        Choose_Radiolist(Index, false);
                    }
                    MainForm.TrayRadiolistMenu.DropDownItems.Add(RlistNames[Index]);
                    // Tray items are added in Rlist order, but the click handler finds the list by
                    // item text rather than by position.
                    MainForm.TrayRadiolistMenu.DropDownItems[Index].Click += new System.EventHandler(this.RadiolistMenuItem_Click);
                }
                // Station files for every list are loaded on a separate thread, and Load_Rlists
                // returns without waiting for it.
                new Thread(Load_All_Radiolist_Stations).Start();
            }

            public void Load_All_Radiolist_Stations()
            {
                for (int RlistIndex = 0; RlistIndex < Rlist.Length; RlistIndex++)
                        Rlist[RlistIndex].Load_Stations("Stations/Radiolists/" + Rlist[RlistIndex].Name + ".rls");
            }
            
            /// <summary>
            /// Compares the clicked item's text with each list name and chooses every list whose
            /// name matches.
            /// </summary>
            private void RadiolistMenuItem_Click(Object sender, EventArgs e)
            {
                for (int Rlist_Index = 0; Rlist_Index < Rlist.Length; Rlist_Index++)
                    if (Rlist[Rlist_Index].Name == ((ToolStripMenuItem)sender).Text)
                        Choose_Radiolist(Rlist_Index);
            }

            /// <summary>
            /// Draws box i, which shows list i + FirstIndexDisplayed, into a new bitmap. The
            /// background alpha is 96, or 192 while hovered. A 6 pixel strip on the left is white,
            /// or DeepSkyBlue for the chosen list.
            /// </summary>
            public void Update_Interface(int i)
            {
                Image I = new Bitmap(RlistBox[i].Width, RlistBox[i].Height);
                Graphics g = Graphics.FromImage(I);
                int Alpha = 96;
                ushort PlayingLeft = 6;
                if (MStat[i] != MouseStatus.Out)
                    Alpha = 192;
                g.FillRectangle(new SolidBrush(Color.FromArgb(Alpha, 95, 85, 125)), 0, 0,
                            I.Width, I.Height);
                int RlistI = i + FirstIndexDisplayed;
                if (Rlist.Length > RlistI && Rlist[RlistI] != null)
                {
                    SolidBrush b = new SolidBrush(Color.White);
                    Font Name_Font = new Font("Verdana", 14);
                    string Name = Rlist[i + FirstIndexDisplayed].Name;
                    if (RlistI == SelectedIndex)
                        b = new SolidBrush(Color.DeepSkyBlue);
                    g.FillRectangle(b, 0, 0, PlayingLeft, I.Height);
                    // While hovered, the Update icon fills the right-hand square; OverFavorites
                    // also highlights that square and prefixes the name with "Update".
                    if (MStat[i] != MouseStatus.Out)
                    {
                        if (MStat[i] == MouseStatus.OverFavorites)
                        {
                            g.FillRectangle(new SolidBrush(Color.FromArgb(135, 140, 120, 130)), I.Width - I.Height, 0, I.Height, I.Height);
                            Name = "Update "+Name;
                            b = new SolidBrush(Color.LightGreen);
                        }
                        g.DrawImage(MainForm.CalleNixRlistImages.Images["Update"], I.Width - I.Height, -1, I.Height, I.Height+1);
                    }
                    StateMutex.WaitOne();
                    if (Rlist[i + FirstIndexDisplayed].is_Downloading)
                    {
                        Name = "Updating...";
                        b = new SolidBrush(Color.LightGoldenrodYellow);
                        g.FillRectangle(new SolidBrush(Color.FromArgb(75, Color.Gray)), PlayingLeft, 0, I.Width - PlayingLeft, I.Height);
                        // The progress fill is the share of images already done; for example, a
                        // width of 179, 40 stations and 10 remaining gives 179 × 30 / 40 = 134
                        // pixels.
                        g.FillRectangle(new SolidBrush(Color.FromArgb(75, 160, 120, 75)), PlayingLeft, 0, (I.Width-PlayingLeft)*(Rlist[i + FirstIndexDisplayed].StationsCount - Rlist[i + FirstIndexDisplayed].Remaining_Images) / Rlist[i + FirstIndexDisplayed].StationsCount, I.Height);
                    }
                    StateMutex.ReleaseMutex();
                    SizeF size;
                    // Starts at 13 pixels bold and shrinks by one pixel until the text fits in the
                    // width minus 26 pixels.
                    do
                    {
                        Name_Font = new Font("Verdana", Name_Font.Size - 1, FontStyle.Bold, GraphicsUnit.Pixel);
                        size = g.MeasureString(Name, Name_Font);
                    } while (size.Width > I.Width - 20-PlayingLeft);
                    g.DrawString(Name, Name_Font, b,
                                PlayingLeft+3,
                                (I.Height - size.Height) / 2);
                }
                else
                    if (MStat[i] != MouseStatus.Out)
                        g.DrawString("Get More Stations...", new Font("Verdana", 12),
                                    new SolidBrush(Color.Aquamarine),
                                    5,
                                    1);
                g.Dispose();
                Replace_Image(RlistBox[i], I);
            }

            /// <summary>
            /// Redraws every box, then the track and thumb bitmaps.
            /// </summary>
            public override void Update_Interface()
            {
                for (int Index = 0; Index < ShowingN; Index++)
                    Update_Interface(Index);

                Image I;
                Graphics g;
                int Alpha = 96;

                I = new Bitmap(BBar_Size.Width, BBar_Size.Height);
                g = Graphics.FromImage(I);
                Alpha = 120;
                if (BBar_is_Mouse_Over)
                    Alpha = 150;
                g.FillRectangle(new SolidBrush(Color.FromArgb(Alpha, 90, 95, 140)), 0, 0,
                            I.Width, I.Height);
                g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(255, 210, 210, 210))), 0, 0, I.Width - 1, I.Height - 1);
                BBar.Image = I;

                // Thumb height is the track's inner height scaled by visible over total lists; a
                // 190 pixel track, 8 boxes and 20 lists give 188 × 8 / 20 = 75. With fewer lists
                // than boxes it fills the track.
                int SlideBarHeight = ((BBar.Height - 2) * ShowingN) / Math.Max(Rlist.Length, ShowingN);
                I = new Bitmap(BBar_Size.Width - 2, SlideBarHeight);
                g = Graphics.FromImage(I);
                Alpha = 200;
                if (SBar_is_Mouse_Over)
                    Alpha = 230;
                g.FillRectangle(new SolidBrush(Color.FromArgb(Alpha, Color.Silver)), 0, 0,
                            I.Width, I.Height);
                g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(100, 80, 70, 110))), 0, 0, I.Width - 1, I.Height - 1);
                SBar.Image = I;
                SBar.BringToFront();
            }

            /// <summary>
            /// A negative Step moves down the list and a positive one moves up. FirstIndexDisplayed
            /// stays between 0 and Rlist.Length minus ShowingN, and nothing scrolls when there are
            /// fewer lists than boxes.
            /// </summary>
            public override void Scroll_List(int Step)
            {
                if (Rlist.Length < ShowingN)
                    return;
                bool Changed = false;
                for (; Step<0 && FirstIndexDisplayed!=Rlist.Length-ShowingN; FirstIndexDisplayed++, Step++, Changed = true);
                for (; Step>0 && FirstIndexDisplayed!=0; FirstIndexDisplayed--, Step--, Changed = true);
                // The thumb top follows the first shown index; a track top of 28, height 190,
                // index 6 and 20 lists give 29 + 189 × 6 / 20 = 85.
                SBar.Top = BBar.Top + 1 + ((BBar.Height-1) * FirstIndexDisplayed)/ Rlist.Length;
                // Boxes are redrawn only when the first shown index moved.
                if (Changed)
                    Update_Interface();
            }
        }
    }
}
