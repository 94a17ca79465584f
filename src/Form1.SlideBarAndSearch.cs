/*
 * Draws and drives three custom-painted parts of the main window: a sliding strip of station
 * thumbnails, a search pane that ranks stations from every radiolist by fuzzy word matching, and a
 * row of four buttons that switches between panes. Each visible element is a PictureBox added to
 * the form's controls, and its Image is redrawn in an Update_Interface method from per-box hover
 * flags and the current scroll state. The slide strip maps its boxes onto stations of the active
 * radiolist through a ring offset (FirstInList, FirstBox), so a box leaving one end is reused at
 * the other. Search runs on a BackgroundWorker that fills parallel arrays of results kept sorted
 * by relevance; the pane draws them only once the worker has finished. The pane manager owns the
 * search pane as one of its four panes and routes show, hide and scroll calls to whichever pane is
 * active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Security;
using System.Drawing.Text;
using Facebook;
using WMPLib;
using System.Linq;


namespace V_Radio_II
{
    public partial class Form1 : Form
    {

        #region  The Banner Class

        public partial class CalleNixBanner
        {
            public int Time, TotalTime, Featured_Index;
            PictureBox[] ChangeTabBox;
            public PictureBox Box;
            public bool is_Hot;
            public Size BannerSize, ExpandedBannerSize, ChangeTabBoxSize;
            private Rectangle FavButton, WebButton, LogoButton;
            public bool is_Expanded;
            Form1 MainForm;
            MouseStatus MStatus;
        }


        #endregion



        #region StationImage Slide Bar Class

        //Photo Slide-Bar under the Player screen.

        public partial class SlideBar
        {
            /// <summary>
            /// Builds the thumbnail strip with boxN boxes (five by default) and starts with box 0
            /// showing station 0. The boxes are created hidden, and each one becomes visible only
            /// after Load_Image succeeds for it.
            /// </summary>
            public SlideBar(Form1 mForm, int boxN = 5)
            {
                MainForm = mForm;
                BoxN = boxN;

                // A 62x62 box leaves a 3-pixel frame around the 56x56 ImageRectangle, where the
                // station picture is drawn inside the border bitmap.
                Small = new Size(62, 62);
                Big = new Size(93, 93);
                ImageRectangle = new Rectangle(3, 3, 56, 56);

                // FirstBox is the box index that shows station FirstInList, and the other boxes
                // follow it in ring order; Get_StationI reads both values.
                FirstInList = 0;
                FirstBox = 0;

                Rnd = new Random(DateTime.Now.Millisecond);

                Create_StationImages();
            }
            /// <summary>
            /// Creates the boxes in a row centred between the previous and next slide buttons,
            /// wires their mouse events, and adds them to the form in one AddRange call.
            /// </summary>
            private void Create_StationImages()
            {
                // FirstX is the Left of box 2, so with the default five boxes the middle box sits
                // around this point and two boxes lie on each side.
                int FirstX = (MainForm.SlideNext.Left + MainForm.SlidePrevious.Left - MainForm.SlidePrevious.Width)/2;
     
                is_Mouse_Over = new bool[BoxN];
                StationImage = new PictureBox[BoxN];
                
                for (int i = 0; i < BoxN; i++)
                {
                    is_Mouse_Over[i] = false;
                    StationImage[i] = new PictureBox();
                    StationImage[i].Size = Small;
                    StationImage[i].Top = MainForm.SlidePrevious.Top + (MainForm.SlidePrevious.Height - StationImage[i].Height) / 2;
                    // Neighbouring boxes are one width plus 4 pixels apart, counted from box 2;
                    // with width 62, box 0 is at FirstX-132 and box 4 at FirstX+132.
                    StationImage[i].Left = FirstX + (i-2)*4 + (i-2)*StationImage[i].Width;
                    StationImage[i].ContextMenuStrip = MainForm.StationImageMenu;
                    StationImage[i].MouseEnter += new EventHandler(StationImage_MouseEnter);
                    StationImage[i].MouseLeave += new EventHandler(StationImage_MouseLeave);
                    StationImage[i].MouseClick += new MouseEventHandler(StationImage_MouseClick);
                    StationImage[i].Visible = false;
                }

                MainForm.Controls.AddRange(StationImage);
            }
            /// <summary>
            /// Finds which strip box raised an event by comparing references; any other object
            /// gives -1.
            /// </summary>
            public int Get_ImageBoxI(object imgbox)
            {
                for (int i = 0;i < BoxN;i++)
                {
                    if (imgbox == StationImage[i])
                    {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Redraws every box, which also re-publishes the station info if a box is hovered.
            /// </summary>
            public void Update_Interface()
            {
                for (int i = 0;i < BoxN;i++)
                {
                    Load_Image(i);
                }
            }
            /// <summary>
            /// Maps box i to a station index by counting forward around the ring from FirstBox.
            /// With BoxN 5, FirstBox 3, FirstInList 10 and 50 stations: box 3 gives 10, box 4 gives
            /// 11, box 0 gives 10+0+5-3 = 12, and box 2 gives 14.
            /// </summary>
            public int Get_StationI(int i)
            {
                // With no stations, -1 tells Load_Image to leave the box alone.
                if (MainForm.ActiveRlist.StationsCount == 0) { return -1; }
                int t;
                if (FirstBox > i)
                {
                    t = FirstInList+i +BoxN- FirstBox;
                }
                else
                {
                    t = FirstInList+i-FirstBox;
                }
                // The modulo wraps the ring past the end of the list, so with 12 stations an index
                // of 13 shows station 1.
                return t % MainForm.ActiveRlist.StationsCount;
            }
            /// <summary>
            /// Draws one box from the station's picture, or from a generated picture when the
            /// station has none cached. A hovered box uses the second border image and also pushes
            /// its station, position and picture to the form's info display.
            /// </summary>
            private void Load_Image(int i)
            {
                int StationI = Get_StationI(i);
                if (StationI < 0) { return; }
                string Name = MainForm.ActiveRlist.Station_List[StationI].Name;
                // Any failure while building or drawing the picture is swallowed, so the box keeps
                // its previous image and size.
                try
                {
                    Image img, OrigImage;
                    // Cached station pictures are looked up by station name; otherwise a 125x125
                    // picture is made from the name.
                    if (MainForm.StationImages.Images.ContainsKey(Name))
                    {
                        OrigImage = MainForm.StationImages.Images[Name];
                    }
                    else
                    {
                        OrigImage = MainForm.Make_Station_Image(new Size(125,125), Name);
                    }
                    if (is_Mouse_Over[i])
                    {
                        img = new Bitmap(MainForm.StationBorderSmall.Images["StationBorder2"]);
                        // The info text is the 1-based position over the list size, for example
                        // "4/50" for station index 3.
                        MainForm.Set_Info((StationI+1)+"/"+MainForm.ActiveRlist.StationsCount, InfoStyle.ListenTo,MainForm.ActiveRlist.Station_List[StationI]);
                        MainForm.InfoImage = OrigImage;
                        MainForm.Paint_ActiveStation(MainForm.axWindowsMediaPlayer1.playState);
                    }
                    else
                    {
                        img = new Bitmap(MainForm.StationBorderSmall.Images["StationBorder"]);
                    }
                    // The white fill behind the picture shows through any transparent areas of the
                    // station picture.
                    Graphics g = Graphics.FromImage(img);
                    g.FillRectangle(Brushes.White, ImageRectangle);
                    g.DrawImage(OrigImage, ImageRectangle);
                    g.Dispose();
                    if (!is_Mouse_Over[i]) { OrigImage.Dispose(); }//else it is shown as the InfoImage
                    // The box is resized to the border bitmap but keeps its centre: a box at Left
                    // 100 and width 62 has centre 131, so a 93-pixel image puts Left at 131-46 =
                    // 85. Top is recomputed to centre it vertically on the previous button.
                    int prewCenter = StationImage[i].Left + StationImage[i].Width/2;
                    StationImage[i].Size = new Size(img.Width, img.Height);
                    Replace_Image(StationImage[i], img);
                    StationImage[i].Location = new Point(prewCenter-StationImage[i].Width/2, MainForm.SlidePrevious.Top + (MainForm.SlidePrevious.Height - img.Height) / 2);
                    StationImage[i].Visible = true;
                }
                catch
                {
                }
            }
            /// <summary>
            /// A left click on a thumbnail plays that box's station from the active radiolist.
            /// </summary>
            public void StationImage_MouseClick(object sender, MouseEventArgs e)
            {
                // Clicks do nothing unless a radiolist is selected in the radiolist menu.
                if (e.Button != MouseButtons.Left || MainForm.RlistMenu.SelectedIndex < 0) { return; }
                int StationI = Get_StationI(Get_ImageBoxI(sender));
                MainForm.Choose_Station(StationI, MainForm.ActiveRlist.Station_List[StationI].Name, false);
            }//Works when the image is clicked
            /// <summary>
            /// Marks the box hovered and redraws it, which shows its station in the info area.
            /// </summary>
            public void StationImage_MouseEnter(object sender, EventArgs e)
            {
                int i = Get_ImageBoxI(sender);
                is_Mouse_Over[i] = true;
                Load_Image(i);
            }
            /// <summary>
            /// Clears the hover flag and the info area when the pointer leaves a box.
            /// </summary>
            public void StationImage_MouseLeave(object sender, EventArgs e)
            {
                int i = Get_ImageBoxI(sender);
                // When the context menu was opened from this box, the hover flag stays set, so the
                // box keeps its highlighted border while the menu is open.
                if (MainForm.StationImageMenu.SourceControl != sender)
                {
                    is_Mouse_Over[i] = false;
                }
                Load_Image(i);
                MainForm.Remove_Info();
                MainForm.InfoImage = null;
                MainForm.Paint_ActiveStation(MainForm.axWindowsMediaPlayer1.playState);
            }
           //Goes forward or backward!
           //StepValue: Positive Value = Forward, Negative value = Backward.
            public void StepStationImages(int StepValue)
            {
                // Shifts the strip by StepValue pixels; a positive value moves it right and a
                // negative value moves it left. A zero step changes nothing.
                if (StepValue == 0) { return; }
                for (int i = 0; i < BoxN; i++)
                {
                    // Moving right, a box whose centre would come within 31 pixels of the next
                    // button is hidden and moved to the left of box i+1, the box after it in the
                    // ring. It then becomes FirstBox and shows the station before the old first
                    // one.
                    if (StationImage[i].Left + StationImage[i].Width / 2 + StepValue >= MainForm.SlideNext.Left - 31 && StepValue > 0)
                    {
                        StationImage[i].Visible = false;
                        // The new Left puts a 4-pixel gap between this box and its neighbour. With
                        // both boxes 62 wide and the neighbour at Left L, the result is
                        // L+31-4-62-31 = L-66, so the box's right edge is L-4.
                        StationImage[i].Left = StationImage[(i + 1) % BoxN].Left + StationImage[(i + 1) % BoxN].Width / 2 - 4 - Math.Min(StationImage[(i + 1) % BoxN].Width, StationImage[i].Width) - StationImage[i].Width / 2;
                        // Stepping back from station 0 wraps to the last station of the list.
                        if (FirstInList == 0) { FirstInList = MainForm.ActiveRlist.StationsCount - 1; }
                        else { FirstInList--; }
                        FirstBox = i; 
                        Update_Interface();
                    }
                    // Moving left, a box whose centre would come within 31 pixels of the previous
                    // button is placed after box i-1, 4 pixels to its right. The next box becomes
                    // FirstBox and FirstInList advances by one with wraparound, so the reused box
                    // shows the station after the last visible one.
                    if (StationImage[i].Left + StationImage[i].Width / 2 + StepValue <= MainForm.SlidePrevious.Left+MainForm.SlidePrevious.Width + 31 && StepValue < 0)
                    {
                        StationImage[i].Visible = false;
                        StationImage[i].Left = StationImage[(i + BoxN - 1) % BoxN].Left + StationImage[(i + BoxN - 1) % BoxN].Width / 2 + 4 + Math.Min(StationImage[(i + BoxN - 1) % BoxN].Width, StationImage[i].Width) - StationImage[i].Width / 2;
                        FirstInList = (FirstInList + 1) % MainForm.ActiveRlist.StationsCount;
                        FirstBox = (i + 1) % BoxN;
                        Update_Interface();
                    }
                }
                // All boxes move only after any reuse, so a reused box travels the same distance
                // as the others.
                for (int i = 0; i < BoxN;i++)
                {
                    StationImage[i].Left += StepValue;
                }
            }
        }

        #endregion



        #region SearchMenu Class

        //Search Pane

        public class SearchMenu : PaneMenu
        {
            /// <summary>
            /// Rele, Result and ResultList are parallel arrays of MaxResults slots. Index k holds a
            /// station, its radiolist and its score, and Add_Result keeps the entries in descending
            /// score order.
            /// </summary>
            double[] Rele ;//Relevance

            //Results
            Station[] Result;
            Radiolist[] ResultList;
            int ResultsN;
            PictureBox[] ResultBox;
            int ResultBoxN;
            /// <summary>
            /// curPosition ranges from 0 to ResultsN-ResultBoxN, and Scroll_List clamps it to that
            /// range.
            /// </summary>
            int curPosition;//Result[curPosition] is in ResultBox[0]
            bool[] is_Mouse_Over;
            ImageList Images;

            BackgroundWorker Bw;
            /// <summary>
            /// At most 20 results are kept; a lower-scoring match is dropped once all slots are
            /// filled with better ones.
            /// </summary>
            int MaxResults = 20;
            public static int XLoc = 470;
            /// <summary>
            /// Sets up the background search worker, a 125x125 image list for result pictures, and
            /// N result rows stacked down the pane. The pane then starts hidden.
            /// </summary>
            public SearchMenu(Form1 mform, int N = 4)
            {
                Bw = new BackgroundWorker();
                Bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw_RunWorkerCompleted);
                Bw.DoWork += new DoWorkEventHandler(Search_Procedure);
                Bw.WorkerSupportsCancellation = true;

                MainForm = mform;

                Images = new ImageList();
                Images.ColorDepth = ColorDepth.Depth24Bit;
                Images.ImageSize = new Size(125, 125);

                ResultBoxN = N;

                ResultBox = new PictureBox[N];
                is_Mouse_Over = new bool[N];
                for (int i = 0; i < ResultBoxN; i++)
                {
                    is_Mouse_Over[i] = false;
                    ResultBox[i] = new PictureBox();
                    ResultBox[i].Height = 40;
                    ResultBox[i].Width = 186;
                    ResultBox[i].SizeMode = PictureBoxSizeMode.StretchImage;
                    ResultBox[i].Left = XLoc;
                    // Rows are 40 pixels tall with 1-pixel gaps from y=55, so four rows have tops
                    // 55, 96, 137 and 178.
                    ResultBox[i].Top = 55 + i * (ResultBox[i].Height + 1);
                    ResultBox[i].MouseClick += new MouseEventHandler(ResultBox_MouseClick);
                    ResultBox[i].MouseEnter += new EventHandler(ResultBox_MouseEnter);
                    ResultBox[i].MouseLeave += new EventHandler(ResultBox_MouseLeave);

                    MainForm.Controls.AddRange(new Control[] { ResultBox[i] });
                }
                // The scroll track spans from the first row's top to the last row's bottom (163
                // pixels for four rows). It sits 1 pixel right of the rows and is 13 pixels wide.
                Create_Scroll_Bar(ResultBox[0].Top, ResultBox[ResultBoxN - 1].Bottom - ResultBox[0].Top, ResultBox[0].Right + 1, 13);

                // Hide_Pane also calls Update_Interface, which draws the empty rows and scroll bar
                // for the first time.
                Hide_Pane();
            }
            /// <summary>
            /// Starts an asynchronous search for name and returns true. If a search is already
            /// running, it only requests cancellation and returns false, so the caller has to call
            /// again to start the new search.
            /// </summary>
            public bool Search(string name)
            {
                if (Bw.IsBusy)
                {
                    Bw.CancelAsync();
                    return false;
                }
                else
                {
                    Bw.RunWorkerAsync(name);
                    return true;
                }
            }
            /// <summary>
            /// Hover changes redraw the whole pane, because only the row images carry the
            /// highlight.
            /// </summary>
            public void ResultBox_MouseEnter(object sender, EventArgs e)
            {
                int i = Get_ResBoxI(sender);
                is_Mouse_Over[i] = true;
                Update_Interface();
            }
            public void ResultBox_MouseLeave(object sender, EventArgs e)
            {
                int i = Get_ResBoxI(sender);
                is_Mouse_Over[i] = false;
                Update_Interface();
            }
            /// <summary>
            /// A left click on a row makes that row's result the active station, passing the
            /// picture loaded for it by station name.
            /// </summary>
            public void ResultBox_MouseClick(object sender, MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Left) { return; }
                int i = Get_ResBoxI(sender);
                // Clicks are ignored while the worker is running, because the result arrays are
                // being rebuilt then.
                if (!Bw.IsBusy && ResultsN > i && Result[i + curPosition] != null)
                {
                    MainForm.Set_Active_Station(Result[i + curPosition], Images.Images[Result[i + curPosition].Name]);
                }
            }
            public int Get_ResBoxI(object resbox)
            {
                for (int i = 0; i < ResultBoxN; i++)
                {
                    if (resbox == ResultBox[i]) { return i; }
                }
                return -1;
            }
            /// <summary>
            /// Loads a picture for each result slot into the image list, keyed by station name.
            /// Empty slots and pictures that fail to load are skipped by the empty catch, so those
            /// rows show only a white square.
            /// </summary>
            private void Load_All_Images()
            {
                for (int i = 0; i < ResultList.Length; i++)
                {
                    try
                    {
                        // Pictures are read from a relative path of the form
                        // Stations/Images/<radiolist name>/<station name>.png.
                        Images.Images.Add(Result[i].Name, Image_Copy("Stations/Images/" + ResultList[i].Name + "/" + Result[i].Name + ".png"));
                    }
                    catch
                    {
                    }
                }
            }
            /// <summary>
            /// Redraws every row from the result at curPosition+i, then the scroll track and thumb.
            /// A row is translucent and becomes more opaque when hovered.
            /// </summary>
            public override void Update_Interface()//Refreshes the Search Box
            {
                //Result Boxes
                Image img;
                Graphics g;
                int defaultAlpha;
                for (int i = 0; i < ResultBoxN; i++)
                {
                    img = new Bitmap(ResultBox[i].Width, ResultBox[i].Height);
                    g = Graphics.FromImage(img);
                    defaultAlpha = 96;
                    if (is_Mouse_Over[i])
                    {
                        defaultAlpha = 192;
                    }
                    g.FillRectangle(new SolidBrush(Color.FromArgb(defaultAlpha, 95, 85, 125)), 0, 0, img.Width, img.Height);
                    // While the worker runs, or past the last result, a row is drawn as an empty
                    // coloured strip.
                    if (!Bw.IsBusy && ResultsN > i + curPosition)//the worker fills the results until it completes
                    {
                        if (Result[i + curPosition] != null)
                        {
                            //Image small box
                            g.FillRectangle(new SolidBrush(Color.White), 2, 2, 36, 36);
                            try
                            {
                                g.DrawImage(Images.Images[Result[i + curPosition].Name], 2, 2, 36, 36);
                            }
                            catch
                            {
                            }
                            //Name box
                            Font ft = new Font("Verdana", 15);
                            SizeF s;
                            // The font starts one step below the initial size, in bold pixel
                            // units, and shrinks one pixel at a time until the name fits the 145
                            // pixels to the right of the picture. A 14-pixel name that is too wide
                            // tries 13, then 12, and so on.
                            do
                            {
                                ft = new Font("Verdana", ft.Size - 1, FontStyle.Bold, GraphicsUnit.Pixel);
                                s = g.MeasureString(Result[i + curPosition].Name, ft);
                            } while (s.Width > img.Width - 40 - 1);
                            // The station name is centred vertically in the top half of the row,
                            // starting at x=41 just right of the 36-pixel picture.
                            g.DrawString(Result[i + curPosition].Name, ft, new SolidBrush(Color.White), 41, 2 + (img.Height / 2 - s.Height) / 2f);
                            //Radiolist name box
                            ft = new Font("Verdana", 12);
                            do
                            {
                                ft = new Font("Verdana", ft.Size - 1, FontStyle.Bold, GraphicsUnit.Pixel);
                                s = g.MeasureString(ResultList[i + curPosition].Name, ft);
                            } while (s.Width > img.Width - 40 - 1);
                            // The radiolist name uses the same shrink-to-fit loop from a smaller
                            // size and is centred in the bottom half of the row in lime green.
                            g.DrawString(ResultList[i + curPosition].Name, ft, new SolidBrush(Color.LimeGreen), 41, img.Height / 2 - 2 + (img.Height / 2 - s.Height) / 2f);
                        }
                    }
                    g.Dispose();
                    Replace_Image(ResultBox[i], img);
                }
                //BBar
                img = new Bitmap(BBar_Size.Width, BBar_Size.Height);
                g = Graphics.FromImage(img);
                defaultAlpha = 120;
                if (BBar_is_Mouse_Over)
                {
                    defaultAlpha = 150;
                }
                g.FillRectangle(new SolidBrush(Color.FromArgb(defaultAlpha, 90, 95, 140)), 0, 0, img.Width, img.Height);
                g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(255,210,210,210))), 0, 0, img.Width - 1, img.Height - 1);
                BBar.Image = img;
                //SBar
                int SBH = (BBar.Height - 2) * ResultBoxN / Math.Max(ResultsN, ResultBoxN);
                img = new Bitmap(BBar_Size.Width - 2, SBH);
                g = Graphics.FromImage(img);
                defaultAlpha = 200;
                if (SBar_is_Mouse_Over)
                {
                    defaultAlpha = 230;
                }
                g.FillRectangle(new SolidBrush(Color.FromArgb(defaultAlpha, Color.Silver)), 0, 0, img.Width, img.Height);
                g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(100, 80, 70, 110))), 0, 0, img.Width - 1, img.Height - 1);
                SBar.Image = img;
                SBar.BringToFront();
            }
            /// <summary>
            /// Scrolls by Step rows: positive steps move toward the top (curPosition decreases) and
            /// negative steps move toward the end. The pane is redrawn only if the position
            /// changed.
            /// </summary>
            public override void Scroll_List(int Step)
            {
                // Nothing scrolls during a search, or when all results fit in the rows.
                if (Bw.IsBusy || ResultsN < ResultBoxN) { return; }
                bool needupdate = false;
                // Each loop stops at its bound, so a step of +5 at position 2 moves only two rows,
                // and curPosition never passes ResultsN-ResultBoxN.
                for (; Step > 0 && curPosition != 0; Step--)
                {
                    curPosition--;
                    needupdate = true;
                }
                for (; Step < 0 && curPosition != ResultsN - ResultBoxN; Step++)
                {
                    curPosition++;
                    needupdate = true;
                }
                // The thumb top follows the position in proportion: at curPosition 8 of 20 results
                // on a 163-pixel track, it is BBar.Top+1+162*8/20 = BBar.Top+65.
                SBar.Top = BBar.Top + 1 + (BBar.Height - 1) * curPosition / ResultsN;
                if (needupdate)
                {
                    Update_Interface();
                }
            }
            /// <summary>
            /// Shows the result rows, the search text box and the scroll bar without redrawing
            /// them.
            /// </summary>
            public override void Show_Pane()
            {
                for (int i = 0; i < ResultBoxN; i++)
                {
                    ResultBox[i].Visible = true;
                }
                MainForm.SearchBox.Visible = true;
                BBar.Visible = true;
                SBar.Visible = true;
            }
            /// <summary>
            /// Hides the same controls as Show_Pane, then redraws the pane.
            /// </summary>
            public override void Hide_Pane()
            {
                for (int i = 0; i < ResultBoxN; i++)
                {
                    ResultBox[i].Visible = false;
                }
                MainForm.SearchBox.Visible = false;
                BBar.Visible = false;
                SBar.Visible = false;
                Update_Interface();
            }
            /// <summary>
            /// Clicking the track above the thumb scrolls two rows up, and clicking below it
            /// scrolls two rows down. Clicks on the thumb's span do nothing here.
            /// </summary>
            public override void BBar_MouseClick(object sender, MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Left) { return; }
                if (ResultsN < ResultBoxN) { return; }
                int dis = SBar.Top - BBar.Top;
                if (e.Y < dis)
                {
                    Scroll_List(+2);
                }
                else if (e.Y > dis + SBar.Height)
                {
                    Scroll_List(-2);
                }
            }
            /// <summary>
            /// Dragging the thumb moves it by the pointer's offset from where it was grabbed, keeps
            /// it inside the track, and converts its place into a result position.
            /// </summary>
            public override void SBar_MouseMove(object sender, MouseEventArgs e)
            {
                if (!Mouse_Down) { return; }
                if (ResultsN < ResultBoxN) { return; }
                int np = SBar.Top + e.Y - PosY_Clicked;
                // The thumb is kept between 1 pixel below the track top and 1 pixel above the
                // track bottom.
                if (np < BBar.Top + 1) { np = BBar.Top + 1; }
                else if (np > BBar.Bottom - 1 - SBar.Height)
                {
                    np = BBar.Bottom - 1 - SBar.Height;
                }
                // The +1 in the range lets the lowest thumb place reach the last position. With a
                // 163-pixel track, a 32-pixel thumb, 20 results and four rows, the bottom place
                // gives 128*17/129 = 16 = ResultsN-ResultBoxN.
                int nextPosition = (np - BBar.Top - 2) * (ResultsN-ResultBoxN+1) / (BBar.Height - 2 - SBar.Height);
                if (nextPosition != curPosition)
                {
                    curPosition = nextPosition;
                    Update_Interface();
                }
                SBar.Top = np;
            }
            /// <summary>
            /// Runs once the worker has finished. It returns the list to the top and redraws the
            /// pane with the new results; a cancelled or failed run shows an error box first.
            /// </summary>
            private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                curPosition = 0;
                // A zero step moves no rows but places the thumb at the top. It redraws nothing,
                // which is why Update_Interface follows.
                Scroll_List(0);
                if (e.Cancelled || e.Error != null)
                {
                    MessageBox.Show("Search Error!");
                }
                Update_Interface();
            }
            #region Search Procedure
            /// <summary>
            /// Runs on the worker thread. It empties the results, scores every non-null station of
            /// every radiolist against the query's words, inserts each match that scores above the
            /// threshold, then loads the pictures of the kept results.
            /// </summary>
            private void Search_Procedure(object sender, DoWorkEventArgs e)
            {
                Clear_Results();
                Radiolist[] Lists = MainForm.RlistMenu.Rlist;
                string name = (string)e.Argument;//Search this
                int l1 = name.Length;
                string[] Word1 = Divide_Name_to_Words(name);
                for (int j1 = 0; j1 < Lists.Length; j1++)
                {
                    for (int i1 = 0; i1 < Lists[j1].StationsCount; i1++)//Search all the name of the stations.
                    {
                        if (Lists[j1].Station_List[i1] != null)
                        {
                            double curMatching = Words_Match(Word1, Divide_Name_to_Words(Lists[j1].Station_List[i1].Name));
                            // Math.Pow(l1, 0) is 1 for every length, so the threshold is 4. A
                            // single matching character gives only 4^1-1 = 3, while two characters
                            // matching at the same place give 15.
                            if (curMatching > Math.Pow(4, Math.Pow(l1, 0)))
                            {
                                Add_Result(Lists[j1].Name, Lists[j1].Station_List[i1], curMatching, Lists[j1]);
                            }
                        }
                    }
                }
                Load_All_Images();
            }
            private void Sort_By_Relevance(string name)//Sorting acording to thier Relevances
            {
                for (int i1 = 0; i1 < ResultsN; i1++)
                {
                    for (int i2 = ResultsN - 2; i1 < i2; i2--)
                    {
                        if (Rele[i2 - 1] < Rele[i2])
                        {
                            Station DummyS = Result[i2 - 1];
                            double DummyD = Rele[i2 - 1];
                            Result[i2 - 1] = Result[i2];
                            Rele[i2 - 1] = Rele[i2];
                            Result[i2] = DummyS;
                            Rele[i2] = DummyD;
                        }
                    }
                }
            }
            /// <summary>
            /// Resets the count, allocates fresh, empty slots for all three result arrays, and
            /// drops the pictures of the previous search.
            /// </summary>
            private void Clear_Results()//Clears the previous search sesult
            {
                ResultsN = 0;
                Result = new Station[MaxResults];
                ResultList = new Radiolist[MaxResults];
                Rele = new double[MaxResults];
                for (int i = 0; i < MaxResults; i++)
                {
                    Result[i] = null;
                    ResultList[i] = null;
                    Rele[i] = 0;
                }
                Images.Images.Clear();
            }
            /// <summary>
            /// Inserts a result at its place in descending score order. Equal scores go after the
            /// existing ones, and when all 20 slots are full the lowest entry falls off the end.
            /// </summary>
            private void Add_Result(string RlistName, Station Stat, double Relevance, Radiolist StatRlist)//adds a result to result list (also it sorts them)
            {
                int i;
                // Scans up from the end until it meets a score at least as high as the new one.
                // With scores [9,7,5,0,...] and a new 6, it stops at i=2; the 5 shifts down,
                // giving [9,7,6,5].
                for (i = MaxResults; i > 0; i--)
                {
                    if (Relevance <= Rele[i - 1])
                    {
                        break;
                    }
                }
                // i stays at MaxResults only when the last slot already holds an equal or higher
                // score, so a full list of better matches rejects the new one.
                if (i == MaxResults) { return; }
                // The count stops growing at MaxResults, so the shift loop then overwrites the
                // last entry.
                if (ResultsN < MaxResults) { ResultsN++; }
                for (int j = ResultsN - 1; j > i; j--)
                {
                    Result[j] = Result[j - 1];
                    Rele[j] = Rele[j - 1];
                    ResultList[j] = ResultList[j - 1];
                }
                Result[i] = Stat;//We do not want to add the station's clone. We want to call by name only
                Rele[i] = Relevance;
                ResultList[i] = StatRlist;
            }
            /// <summary>
            /// Splits a name at spaces into words and removes every '.' and ',' inside them. "Radio
            /// 1, F.M." gives ["Radio", "1", "FM"], and runs of spaces give no empty words.
            /// </summary>
            private string[] Divide_Name_to_Words(string name)
            {
                string[] Words = new string[0];//0 words at initial
                int charI = 0;
                int charN = 0;
                for (; charI < name.Length; charI++)
                {
                    string CurWord = "";
                    // The inner loop consumes one word; the outer loop's increment then steps past
                    // the space that ended it.
                    for (; charI < name.Length && name[charI] != ' '; charI++)
                    {
                        if (name[charI] != '.' && name[charI] != ',')
                        {
                            CurWord += name[charI];
                        }
                    }
                    if (CurWord.Length > 0)
                    {
                        charN++;
                        string[] moreWords = new string[charN];
                        for (int i = 0; i < Words.Length; i++)//moving all addresses to the new and larger array
                        {
                            moreWords[i] = Words[i];
                        }
                        moreWords[charN - 1] = CurWord;//the last slot is the new word! easy!
                        Words = moreWords;
                    }
                }
                string[] finalWords=new string[0];
                // A second pass keeps only words that are not whitespace, such as a word made only
                // of tab characters.
                for (int i = 0; i < charN; i++)
                {
                    if (!String.IsNullOrWhiteSpace(Words[i]) && Words[i].Length>0)
                    {
                        string[] InterWords = new string[finalWords.Length+1];
                        for (int j = 0;j < finalWords.Length; j++)
                        {
                            InterWords[j] = finalWords[j];
                        }
                        InterWords[InterWords.Length-1] = Words[i];
                        finalWords = InterWords;
                    }
                    
                }
                return finalWords;
            }

            /// <summary>
            /// Scores how well the query words fit a station name. Each pair of query word and
            /// station word gets a score, and the pair scores are sorted from best down and summed
            /// with falling weights, so the best-matching pair counts most.
            /// </summary>
            private double Words_Match(string[] Word1, string[] Word2)
            {
                int m = Word1.Length;
                int n = Word2.Length;//number of words in radio name
                double[] MatchingCombinations = new double[m * n];
                for (int i = 0; i < m * n; i++)//Initialization
                {
                    MatchingCombinations[i] = 0;
                }
                for (int j = 0; j < m; j++)
                {
                    for (int k = 0; k < n; k++)
                    {
                        //Every alignment offset of the two words gets a counter,
                        //and each matching character pair adds 1 to the counter of its offset.
                        int l1 = Word1[j].Length;
                        int l2 = Word2[k].Length;
                        //one counter per alignment offset
                        int[] TotalMatch = new int[l1 + l2 -1];
                        for (int i1 = 0; i1 < l1; i1++)
                        {
                            for (int i2 = 0; i2 < l2; i2++)//Matchings
                            {
                                if (CharacterMatch(Word1[j][i1], Word2[k][i2]))
                                {
                                    TotalMatch[i2 - i1 +l1 - 1]++;
                                }
                            }
                        }
                        //Now we add
                        double Total = 0;
                        for (int i = 0; i < l1 + l2 -1;i++)
                        {
                            // An offset with c matches adds 4^(c*w)-1, where w drops by 0.35 times
                            // the shift from straight alignment over the longer length. "rock"
                            // against "Rock" has 4 matches at the straight offset with w=1 and
                            // none elsewhere, so it gives 4^4-1 = 255; offsets with no matches add
                            // 4^0-1 = 0.
                            Total += Math.Pow(4, TotalMatch[i] * (1-0.35*Math.Max(l1-1-i,i-l1+1)/Math.Max(l1,l2)))-1;
                        }
                        Add_Matching(MatchingCombinations,Total);
                    }
                }
                double s = 0;
                for (int i = 0; i < m*n; i++)
                {
                    // The k-th best pair score is divided by 5k+1, so the weights are 1, 1/6, 1/11
                    // and so on.
                    s += MatchingCombinations[i] / (5*i+1);
                }
                return s;
            }

            /// <summary>
            /// Inserts a pair score into an array kept in descending order, shifting smaller
            /// entries down; the last entry drops off. Scores of zero or less are not stored.
            /// </summary>
            private void Add_Matching(double[] Matching,double CurMatching)//Sorted by decreasing order
            {
                if (CurMatching <= 0) { return;}//0 or less matching are useless
                int i = 0;
                // Unused slots hold 0, and every stored score is positive, so the scan stops at
                // the first smaller or empty slot.
                while (Matching[i] > CurMatching)
                {
                    i++;
                    if (Matching.Length == i) { return; } //No matter
                }
                for(int j=Matching.Length-1;j>i;j--)
                {
                    Matching[j] = Matching[j-1];
                }
                Matching[i] = CurMatching;
            }
            /// <summary>
            /// Compares two characters, ignoring case only for the ASCII letters A-Z and a-z.
            /// </summary>
            private bool CharacterMatch(char Char1, char Char2)
            {
                if (Char1 == Char2) { return true; }//Yeeees! we did it!!
                // In ASCII a lowercase letter is its uppercase form plus 32, so 'A' (65) matches
                // 'a' (97).
                if ((Char1 >= 'A' && Char1 <= 'Z') && Char1 + 32 == Char2) { return true; }//More exceptions
                if ((Char1 >= 'a' && Char1 <= 'z') && Char1 - 32 == Char2) { return true; }//Less exceptions
                return false;//Even with the exceptions could not match
            }
            #endregion
        }

        #endregion



        #region  PaneManager Class

        //Manages which menu is workin', which one is not, how the menu bar works, etc

        public class PaneManager
        {
            /// <summary>
            /// The four panes, in order: favorites, radiolists, history and search. A button's
            /// index is the index of the pane it opens.
            /// </summary>
            PaneMenu[] Pane;
            /// <summary>
            /// -1 means no pane is open.
            /// </summary>
            int ActivePane;
            public static int XLoc = 470;
            PictureBox[] PaneBox;
            PictureBox Header;
            bool[] is_Mouse_Over;
            Form1 MainForm;
            Size ButtonSize;
            /// <summary>
            /// Takes the four panes from the form's menu fields, creates the four 26x26 buttons
            /// along the top, and puts a header strip between the second and third buttons.
            /// </summary>
            public PaneManager(Form1 mform)
            {
                MainForm = mform;

                ActivePane = -1;//Nothing is Active, main menu

                ButtonSize = new Size(26, 26);

                is_Mouse_Over = new bool[4];
                PaneBox = new PictureBox[4];
                Pane = new PaneMenu[4];
                Pane[0] = MainForm.FavoriteMenu;
                Pane[1] = MainForm.RlistMenu;
                Pane[2] = MainForm.History;
                Pane[3] = MainForm.Search;
                for (int i = 0; i < 4; i++)
                {
                    is_Mouse_Over[i] = false;
                    PaneBox[i] = new PictureBox();
                    PaneBox[i].Size = ButtonSize;
                    PaneBox[i].SizeMode = PictureBoxSizeMode.StretchImage;
                    // Buttons are 30 pixels apart, and the second pair is shifted a further 85
                    // pixels, giving Left values 470, 500, 615 and 645.
                    PaneBox[i].Left = XLoc + (PaneBox[i].Width + 4) * i + (i / 2) * 85;
                    PaneBox[i].Top = 1;
                    PaneBox[i].MouseClick += new MouseEventHandler(PaneBox_MouseClick);
                    PaneBox[i].MouseEnter += new EventHandler(PaneBox_MouseEnter);
                    PaneBox[i].MouseLeave += new EventHandler(PaneBox_MouseLeave);

                    MainForm.Controls.AddRange(new Control[] { PaneBox[i] });
                }
                Header = new PictureBox();
                // The header fills the gap from the second button's right edge (526) to the third
                // button's left edge (615), so it is 89 pixels wide.
                Header.Size = new Size(PaneBox[2].Left - PaneBox[1].Right, ButtonSize.Height);
                Header.SizeMode = PictureBoxSizeMode.StretchImage;
                Header.Left = PaneBox[1].Right;
                Header.Top = 1;

                MainForm.Controls.AddRange(new Control[] { Header });

                Update_Interface();
            }
            /// <summary>
            /// Hides the open pane, shows pane i and records it. Choosing the pane that is already
            /// open does nothing.
            /// </summary>
            public void Set_Pane(int i)
            {                
                if (ActivePane == i) { return; }
                if (ActivePane != -1)
                {
                    Pane[ActivePane].Hide_Pane();
                }
                Pane[i].Show_Pane();
                ActivePane = i;
                Update_Interface();
            }
            public int Get_PaneBoxI(object panebox)//Just loop and search for the box i
            {
                for (int i = 0; i < 4; i++)
                {
                    if (panebox == PaneBox[i])
                    {
                        return i;
                    }
                }
                return -1;
            }
            public void PaneBox_MouseEnter(object sender, EventArgs e)
            {
                int p = Get_PaneBoxI(sender);
                is_Mouse_Over[p] = true;
                Update_Interface();
            }
            public void PaneBox_MouseLeave(object sender, EventArgs e)
            {
                int p = Get_PaneBoxI(sender);
                is_Mouse_Over[p] = false;
                Update_Interface();
            }
            /// <summary>
            /// Passes a scroll step to the open pane; when no pane is open, the step is ignored.
            /// </summary>
            public void Scroll_List(int Step)
            {
                if (ActivePane != -1)
                {
                    Pane[ActivePane].Scroll_List(Step);
                }
            }
            //Update
            public void Update_Interface()
            {
                //PaneBoxes
                Image img;
                Graphics g;
                // FutureActivePane records a hovered button so the header can name that pane
                // instead of the open one.
                int FutureActivePane = -1;
                bool is_Any_Mouse_Over = false;
                for (int i = 0; i < 4; i++)
                {
                    img = new Bitmap(ButtonSize.Width, ButtonSize.Height);
                    g = Graphics.FromImage(img);
                    Color MyColor = Color.FromArgb(255, 95, 85, 125);
                    // The open pane's button gets an olive background instead of the default
                    // purple.
                    if (ActivePane == i)
                    {
                        MyColor = Color.FromArgb(255, 145, 145, 45);
                    }
                    int EdgeWid = ButtonSize.Width - 4;
                    g.FillRectangle(new SolidBrush(MyColor), 0, 0, img.Width, img.Height);
                    g.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255, 255)), 2, 2, EdgeWid, EdgeWid);
                    g.DrawImage(MainForm.PaneImages.Images[i], 2, 2, EdgeWid, EdgeWid);
                    if (is_Mouse_Over[i])
                    {
                        for (int a1 = 0; a1 < EdgeWid; a1++)
                        {
                            for (int a2 = 0; a2 < EdgeWid; a2++)
                            {
                                // The hover effect paints each inner pixel with alpha 14 times its
                                // distance from the centre minus 5. Pixels within 5 of the centre
                                // stay clear, and a corner at distance about 15.6 gets alpha 140.
                                g.FillRectangle(new SolidBrush(Color.FromArgb(14*(int)Math.Max(Math.Sqrt(Math.Pow(a1-EdgeWid/2,2)+Math.Pow(a2-EdgeWid/2,2))-5,0), 100, 60, 175)), a1 + 2, a2 + 2, 1, 1);
                            }
                        }
                        FutureActivePane = i;
                        is_Any_Mouse_Over = true;
                    }
                    PaneBox[i].Image = img;
                }
                // ActivePane is replaced by the hovered pane only while the header is drawn and is
                // restored before the text is drawn, so hovering never changes which pane is open.
                int t = ActivePane;
                if (is_Any_Mouse_Over) { ActivePane = FutureActivePane; }  
                //Header
                string Text = "";
                if (ActivePane == 0) { Text = "Favorites"; }
                else if (ActivePane == 1) { Text = "Radiolists"; }
                else if (ActivePane == 2) { Text = "History"; }
                else if (ActivePane == 3) { Text = "Search"; }
                img = new Bitmap(Header.Width, Header.Height);
                g = Graphics.FromImage(img);
                g.FillRectangle(new SolidBrush(Color.FromArgb(160, 65, 50, 100)), 0, 0, Header.Width, Header.Height);
                Font ft = new Font("Verdana",13);
                SizeF s;
                // The header font shrinks one point at a time from 12 until the title fits within
                // the header width less 4. With no pane open the title is empty and the header is
                // only the fill.
                do
                {
                    ft = new Font("Verdana", ft.Size - 1);
                    s = g.MeasureString(Text, ft);
                } while (s.Width > Header.Width-4);
                Color FColor = Color.LightYellow;
                if (is_Any_Mouse_Over) 
                {
                    ActivePane = t;
                    FColor = Color.LightSteelBlue;
                }
                // Hovered titles are drawn in steel blue and the open pane's title in light
                // yellow, centred in the header.
                g.DrawString(Text, ft, new SolidBrush(FColor), (Header.Width-s.Width+1)/ 2, (Header.Height - s.Height)/2);
                Header.Image = img;
            }
            /// <summary>
            /// A left click on a button opens its pane.
            /// </summary>
            private void PaneBox_MouseClick(object sender, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    Set_Pane(Get_PaneBoxI(sender));
                }
            }
        }

        #endregion

    }
}
