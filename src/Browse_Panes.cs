/*
 * Builds the list panes of the radio browser window: a Top 10 pane whose title cycles through
 * three rankings, and a BrowsePane base whose two subclasses list radiolists and the stations of
 * the shown list. Each pane is a column of PictureBox rows beside a scroll bar made of a track
 * (BBar) and a thumb (SBar). Each look is drawn into a new Bitmap that is then put on a
 * PictureBox. Mouse handlers record a MouseStatus per row and a scroll offset curPosition, then
 * repaint, and row i shows item i + curPosition of the arrays on CalleNix.MainForm.CalleNixData. A
 * BrowsePane subclass has to set CalleNix before calling Create_Boxes, and StationsPane reads
 * CalleNix.CatBrowser, so the category pane has to be built first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace V_Radio_II
{
    /// <summary>
    /// Shows N station rows for one of three rankings picked by curMode, under a title bar whose
    /// left and right squares step between the rankings; all its controls go on
    /// CalleNix.DisplayPanel[1].
    /// </summary>
    public class TopListened
    {
        /// <summary>
        /// Left edge in pixels of the title and of the rows; the scroll bar sits to the right of
        /// the rows.
        /// </summary>
        public static int XLoc = 215;
        VNetwork CalleNix;

        PictureBox TitleBox;
        PictureBox[] ShowingBox;
        /// <summary>
        /// Number of rows on screen; curPosition is the data index shown in the top row.
        /// </summary>
        int ShowingBoxN;
        int curPosition;
        /// <summary>
        /// Item count per ranking; it starts at N for each, and Paint_Bars replaces the current one
        /// with the length of the loaded station array.
        /// </summary>
        int[] ModeN;

        /// <summary>
        /// The values 0, 1 and 2 give the titles Yesterday, Last Week and Last Month, and index the
        /// TopListened arrays of CalleNixData.
        /// </summary>
        public short curMode;

        MouseStatus[] MStat;
        /// <summary>
        /// The title reuses OverFavorites for its left arrow square and OverWebsite for its right
        /// one.
        /// </summary>
        MouseStatus TitleMouseStatus;

        public PictureBox BBar;
        public PictureBox SBar;
        protected bool BBar_is_Mouse_Over;
        protected bool SBar_is_Mouse_Over;
        /// <summary>
        /// Size of the track, set by Create_Scroll_Bar and used for the bar bitmaps and the title
        /// width.
        /// </summary>
        protected Size BBar_Size;
        protected bool Mouse_Down;
        /// <summary>
        /// Y of the press inside the thumb, so a drag moves the thumb by the pointer's travel from
        /// that point.
        /// </summary>
        protected int  PosY_Clicked;

        /// <summary>
        /// Hit areas in row coordinates: two squares of row height at the right end, favourites
        /// first, then website.
        /// </summary>
        Rectangle FavButton;
        Rectangle WebButton;

        /// <summary>
        /// Order matters here: the rows and the scroll bar have to exist before the title width is
        /// taken from BBar_Size and before Update_Interface paints them.
        /// </summary>
        public TopListened(VNetwork callenix, int N = 4)
        {
            CalleNix = callenix;

            curMode = 0; 
            // With every count at N the thumb first fills the track, since its height is the track
            // height times ShowingBoxN over ModeN.
            ModeN = new int[3];
            for (int i = 0; i < 3; ++i)
                ModeN[i] = N;
            ShowingBoxN = N;
            ShowingBox = new PictureBox[N];
            MStat = new MouseStatus[N];

            for (int i = 0; i < ShowingBoxN; ++i)
            {   MStat[i] = MouseStatus.Out;
                ShowingBox[i] = new PictureBox();
                ShowingBox[i].Height = 45; ShowingBox[i].Width = 280;
                ShowingBox[i].SizeMode = PictureBoxSizeMode.StretchImage; ShowingBox[i].Left = XLoc;
                // Rows sit below the 27-pixel title, 46 pixels apart: with N = 4 their tops are
                // 28, 74, 120 and 166, and the last one ends at 211.
                ShowingBox[i].Top = 28 + i * (ShowingBox[i].Height + 1);
                ShowingBox[i].MouseClick += new MouseEventHandler(ShowingBox_MouseClick);
                ShowingBox[i].MouseMove += new MouseEventHandler(ShowingBox_MouseMove);
                ShowingBox[i].MouseLeave += new EventHandler(ShowingBox_MouseLeave);
            }
            CalleNix.DisplayPanel[1].Controls.AddRange(ShowingBox);

            // For 280 by 45 rows the favourites square starts at x = 190 and the website square at
            // x = 235, each 45 by 45.
            FavButton.Location = new Point(ShowingBox[0].Width - 2 * ShowingBox[0].Height, 0);
            FavButton.Size = new Size(ShowingBox[0].Height, ShowingBox[0].Height);
            WebButton.Location = new Point(ShowingBox[0].Width - ShowingBox[0].Height, 0);
            WebButton.Size = FavButton.Size;

            // The track runs from the top of the first row to the bottom of the last, one pixel
            // right of the rows: for N = 4 that is top 28, height 183, left 496.
            Create_Scroll_Bar(ShowingBox[0].Top, ShowingBox[ShowingBoxN - 1].Bottom - ShowingBox[0].Top, ShowingBox[0].Right + 1);
            TitleBox = new PictureBox();
            // Covers the rows, the one-pixel gap and the 13-pixel track, 294 pixels in all.
            TitleBox.Width = ShowingBox[0].Width + BBar_Size.Width + 1; TitleBox.Height = 27;
            TitleBox.Location = new Point(XLoc, 0);
            TitleBox.MouseClick += new MouseEventHandler(TitleBox_MouseClick);
            TitleBox.MouseDoubleClick += new MouseEventHandler(TitleBox_MouseClick);
            TitleBox.MouseMove += new MouseEventHandler(TitleBox_MouseMove);
            TitleBox.MouseLeave += new EventHandler(TitleBox_MouseLeave);
            CalleNix.DisplayPanel[1].Controls.Add(TitleBox);

            Update_Interface();
        }

        /// <summary>
        /// Sorts the pointer into the favourites square, the website square or the rest of the row,
        /// and repaints the row only when that changes.
        /// </summary>
        private void ShowingBox_MouseMove(object sender, MouseEventArgs e)
        {
            int i = Get_ShowingBoxI(sender);
            MouseStatus MStat0;
            if (FavButton.Contains(e.Location))
                MStat0 = MouseStatus.OverFavorites;
            else if (WebButton.Contains(e.Location))
                MStat0 = MouseStatus.OverWebsite;
            else MStat0 = MouseStatus.Over;
            
            if(MStat0 != MStat[i])
            {   MStat[i] = MStat0;
                Paint_Box(i);
            }
        }
        private void ShowingBox_MouseLeave(object sender, EventArgs e)
        {   int i = Get_ShowingBoxI(sender);
            MStat[i] = MouseStatus.Out;
            Paint_Box(i);
        }
        /// <summary>
        /// The action comes from the hover state left by the last MouseMove, not from the click
        /// point; the row stands for item i + curPosition of the current ranking.
        /// </summary>
        private void ShowingBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            int i = Get_ShowingBoxI(sender);
            // Nothing happens before the current ranking's stations are loaded.
            if (CalleNix.MainForm.CalleNixData.TopListenedStation[curMode] == null) return;
            if (MStat[i] == MouseStatus.OverFavorites)
            {   CalleNix.MainForm.FavoriteMenu.Add_Favorite(CalleNix.MainForm.CalleNixData.TopListenedStation[curMode][i + curPosition], CalleNix.MainForm.CalleNixData.TopListenedImage[curMode][i + curPosition]);
                return;
            }
            if (MStat[i] == MouseStatus.OverWebsite)
            {   CalleNix.MainForm.CalleNixData.TopListenedStation[curMode][i + curPosition].Visit_Website();
                return;
            }
                
            // A click anywhere else on the row makes the station the active one, passing its image
            // along.
            CalleNix.MainForm.Set_Active_Station(CalleNix.MainForm.CalleNixData.TopListenedStation[curMode][i + curPosition], CalleNix.MainForm.CalleNixData.TopListenedImage[curMode][i + curPosition]);
        }

        /// <summary>
        /// Any point left of x = TitleBox.Height (the left square) goes back one ranking, and any
        /// other point, the middle included, goes forward; double clicks take the same path.
        /// </summary>
        private void TitleBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            if (e.X < TitleBox.Height) curMode--;
            else curMode++;
            // Wraps around: going back from 0 gives -1, which becomes 2, and going forward from 2
            // gives 3, which becomes 0.
            if (curMode == 3) curMode = 0;
            else if (curMode == -1) curMode = 2;

            Update_Interface();
            // A positive step as large as the item count scrolls back to the top, so a ranking
            // shows its first entry after each switch.
            Scroll_List(ModeN[curMode]);
        }
        /// <summary>
        /// Splits the title into parts of width Height, Width - 2 * Height and Height; with 294 by
        /// 27 that means x below 27, x below 267, and the rest.
        /// </summary>
        private void TitleBox_MouseMove(object sender, MouseEventArgs e)
        {
            MouseStatus MStat0;
            if (e.X < TitleBox.Height)
                MStat0 = MouseStatus.OverFavorites;
            else if (e.X < TitleBox.Width - TitleBox.Height)
                MStat0 = MouseStatus.Over;
            else MStat0 = MouseStatus.OverWebsite;

            if (MStat0 != TitleMouseStatus)
            {   TitleMouseStatus = MStat0;
                Update_Interface();
            }
        }
        private void TitleBox_MouseLeave(object sender, EventArgs e)
        {   TitleMouseStatus = MouseStatus.Out;
            Update_Interface();
        }

        /// <summary>
        /// Finds the row by reference; -1 means the sender is not one of the rows.
        /// </summary>
        public int Get_ShowingBoxI(object showingbox)
        {
            for (int i = 0; i < ShowingBoxN; ++i)
                if (showingbox == ShowingBox[i]) return i;
            return -1;
        }
        /// <summary>
        /// Draws the title when paint_title is set, then repaints every row, then the scroll bar
        /// when paint_bars is set; scrolling passes false for both so only the rows are redrawn.
        /// </summary>
        public void Update_Interface(bool paint_title = true, bool paint_bars = true)
        {   Image sample = new Bitmap(TitleBox.Width, TitleBox.Height);
            Graphics g = Graphics.FromImage(sample);
            // The middle area uses alpha 170 while the pointer is off the title and 140 while it
            // is anywhere on it; each arrow square goes from 160 to 220 while hovered.
            int transp = 140;
            if (paint_title)
            {
                if (TitleMouseStatus == MouseStatus.Out) transp = 170;
                g.FillRectangle(new SolidBrush(Color.FromArgb(transp, 120, 100, 110)), TitleBox.Height, 0, TitleBox.Width - 2 * TitleBox.Height, TitleBox.Height);
                transp = 160; if (TitleMouseStatus == MouseStatus.OverFavorites) transp = 220;
                g.FillRectangle(new SolidBrush(Color.FromArgb(transp, 140, 135, 120)), 0, 0, TitleBox.Height, TitleBox.Height);
                transp = 160; if (TitleMouseStatus == MouseStatus.OverWebsite) transp = 220;
                g.FillRectangle(new SolidBrush(Color.FromArgb(transp, 140, 135, 120)), TitleBox.Width - TitleBox.Height, 0, TitleBox.Height, TitleBox.Height);

                string title = "Top 10 - ";
                if (curMode == 0) title += "Yesterday";
                else if (curMode == 1) title += "Last Week";
                else title += "Last Month";
                // The title text is centred from its measured width; the arrows are drawn 2 pixels
                // in from the left edge and 4 pixels into the right square.
                Font usedfont = new Font("Verdana", 14f, FontStyle.Bold); SizeF stringsize = g.MeasureString(title, usedfont);
                g.DrawString(title, usedfont, new SolidBrush(Color.Bisque), (TitleBox.Width - stringsize.Width) / 2, 1);
                g.DrawString("<", new Font("Verdana", 14f), new SolidBrush(Color.Bisque), 2, 1);
                g.DrawString(">", new Font("Verdana", 14f), new SolidBrush(Color.Bisque), TitleBox.Width - TitleBox.Height + 4, 1);

                Form1.Replace_Image(TitleBox, sample);
            }
            g.Dispose();
            // Without a title paint the bitmap was never handed to TitleBox, so it is disposed
            // here.
            if (!paint_title) sample.Dispose();

            for (int i = 0; i < ShowingBoxN; ++i) Paint_Box(i);
            if (paint_bars) Paint_Bars();
        }

        /// <summary>
        /// Paints row i: the hover-dependent background first, then, when station data exists for
        /// index i + curPosition, the icon, the two buttons, the name and the percentage.
        /// </summary>
        private void Paint_Box(int i)
        {
            Image sample = new Bitmap(ShowingBox[i].Width, ShowingBox[i].Height);
            Graphics g = Graphics.FromImage(sample);
            int transp = 96; if (MStat[i] != MouseStatus.Out) transp = 148;
            g.FillRectangle(new SolidBrush(Color.FromArgb(transp, 95, 85, 125)), 0, 0, sample.Width, sample.Height);

            // Entries from the eleventh onward stay a blank background, as do rows whose ranking
            // or station is not loaded.
            if (10 > i + curPosition && ShowingBox[i] != null && CalleNix.MainForm.CalleNixData.TopListenedStation != null && CalleNix.MainForm.CalleNixData.TopListenedStation[curMode] != null && CalleNix.MainForm.CalleNixData.TopListenedStation[curMode][i + curPosition] != null)
            {
                if (MStat[i] == MouseStatus.OverFavorites) g.FillRectangle(new SolidBrush(Color.FromArgb(75, Color.SkyBlue)), FavButton);
                else if (MStat[i] == MouseStatus.OverWebsite) g.FillRectangle(new SolidBrush(Color.FromArgb(75, Color.SkyBlue)), WebButton);

                // The icon square is inset one pixel on each side, 43 by 43 for a 45-pixel row,
                // with white behind a missing or transparent image.
                g.FillRectangle(new SolidBrush(Color.White), 1, 1, sample.Height - 2, sample.Height - 2);
                if (CalleNix.MainForm.CalleNixData.TopListenedImage[curMode][i + curPosition] != null) g.DrawImage(CalleNix.MainForm.CalleNixData.TopListenedImage[curMode][i + curPosition], 1, 1, sample.Height - 2, sample.Height - 2);

                g.DrawImage(CalleNix.MainForm.CalleNixButtons.Images["AddFav"], FavButton);
                g.DrawImage(CalleNix.MainForm.CalleNixButtons.Images["VisitWeb"], WebButton);

                // The first pass turns 17 into a 16-pixel bold font; each pass goes one pixel
                // smaller until the name fits the row width less three row heights less 3, which
                // is 142 pixels for a 280 by 45 row.
                Font usedfont = new Font("Verdana", 17f); SizeF usedfont_size;
                string mystr = CalleNix.MainForm.CalleNixData.TopListenedStation[curMode][i + curPosition].Name;
                do
                {
                    usedfont = new Font("Verdana", usedfont.Size - 1, FontStyle.Bold, GraphicsUnit.Pixel);
                    usedfont_size = g.MeasureString(mystr, usedfont);
                } while (usedfont_size.Width > sample.Width - 3 * sample.Height - 3);
                // The name sits right of the icon, centred in the upper half: y = 1 + (22 - text
                // height) / 2 for a 45-pixel row.
                g.DrawString(mystr, usedfont, new SolidBrush(Color.White), sample.Height, 1 + (sample.Height / 2 - usedfont_size.Height) / 2);
                mystr = CalleNix.MainForm.CalleNixData.TopListenedPercentage[curMode][i + curPosition] + "%";
                // The percentage goes in the lower half, starting at y = 22.
                g.DrawString(mystr, new Font("Verdana", 11f), new SolidBrush(Color.ForestGreen), sample.Height, sample.Height / 2);
            }

            g.Dispose();
            Form1.Replace_Image(ShowingBox[i], sample);

        }

        /// <summary>
        /// Repaints the track, then sizes and paints the thumb in proportion to the share of the
        /// list that is visible.
        /// </summary>
        private void Paint_Bars()
        {
            Image sample = new Bitmap(BBar_Size.Width, BBar_Size.Height);
            Graphics g = Graphics.FromImage(sample);
            int transp = 120; if (BBar_is_Mouse_Over) transp = 150;
            g.FillRectangle(new SolidBrush(Color.FromArgb(transp, 90, 95, 140)), 0, 0, sample.Width, sample.Height);
            g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(255, 210, 210, 210))), 0, 0, sample.Width - 1, sample.Height - 1);
            g.Dispose();
            Form1.Replace_Image(BBar, sample);

            // The item count follows the loaded ranking before the thumb height is worked out.
            if (CalleNix.MainForm.CalleNixData.TopListenedStation != null && CalleNix.MainForm.CalleNixData.TopListenedStation[curMode] != null) ModeN[curMode] = CalleNix.MainForm.CalleNixData.TopListenedStation[curMode].Length;
            // For a 183-pixel track, 4 rows and 10 items: 181 * 4 / 10 = 72 pixels in integer
            // division.
            int height = (BBar.Height - 2) * ShowingBoxN / (ModeN[curMode]);
            sample = new Bitmap(BBar_Size.Width - 2, height);
            g = Graphics.FromImage(sample);
            transp = 200; if (SBar_is_Mouse_Over) transp = 230;
            g.FillRectangle(new SolidBrush(Color.FromArgb(transp, Color.Silver)), 0, 0, sample.Width, sample.Height);
            g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(100, 80, 70, 110))), 0, 0, sample.Width - 1, sample.Height - 1);
            g.Dispose();
            // SBar is AutoSize, so taking the new image also resizes it; BringToFront keeps it
            // above the track.
            Form1.Replace_Image(SBar, sample); SBar.BringToFront();
        }

        /// <summary>
        /// Moves one item per unit of Step: a negative step scrolls down towards curPosition =
        /// ModeN - ShowingBoxN, a positive one up towards 0, and either loop stops at its end with
        /// the rest of Step unused. With 10 items, 4 rows and curPosition 5, Step -2 stops at 6
        /// after one move.
        /// </summary>
        public void Scroll_List(int Step)
        {
            bool cur_lst_changed = false;
            while (Step < 0 && curPosition != ModeN[curMode] - ShowingBoxN)
            {
                ++curPosition; ++Step;
                cur_lst_changed = true;
            }
            while (Step > 0 && curPosition != 0)
            {
                --curPosition; --Step;
                cur_lst_changed = true;
            }

            // The thumb offset scales curPosition against 10 items: on a 183-pixel track, position
            // 6 puts the thumb 1 + 182 * 6 / 10 = 110 pixels below the track top.
            SBar.Top = BBar.Top + 1 + (BBar.Height - 1) * curPosition / 10;
            // Only the rows are repainted, and only when the position moved.
            if (cur_lst_changed) Update_Interface(false, false);
        }

        /// <summary>
        /// Showing and hiding leave TitleBox as it is.
        /// </summary>
        public void Show_Pane()
        {
            for (int i = 0; i < ShowingBoxN; ++i) ShowingBox[i].Visible = true;
            BBar.Visible = true;
            SBar.Visible = true;
        }
        public void Hide_Pane()
        {
            for (int i = 0; i < ShowingBoxN; ++i) ShowingBox[i].Visible = false;
            BBar.Visible = false;
            SBar.Visible = false;

            // After hiding, the title, rows and bars are all repainted.
            Update_Interface(true, true);
        }

        /// <summary>
        /// A click on the track above the thumb scrolls up two items and one below it scrolls down
        /// two; a click level with the thumb does nothing. e.Y is in track coordinates, so the
        /// thumb's offset comes from the two Top values.
        /// </summary>
        public void BBar_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            int SBarOffset = SBar.Top - BBar.Top;
            if (e.Y < SBarOffset) Scroll_List(2);
            else if (e.Y > SBarOffset + SBar.Height) Scroll_List(-2);
        }
        public void SBar_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging works only while the thumb is pressed and the ranking has more items than
            // rows.
            if (Mouse_Down && ModeN[curMode] > ShowingBoxN)
            {
                // e.Y is relative to the thumb, so this moves the thumb by the pointer's travel
                // from the pressed point; the result is clamped to one pixel inside the track.
                int NewTop = SBar.Top + e.Y - PosY_Clicked;
                if (NewTop < BBar.Top + 1) NewTop = BBar.Top + 1;
                else if (NewTop > BBar.Bottom - 1 - SBar.Height) NewTop = BBar.Bottom - 1 - SBar.Height;
                // Maps the thumb's top to a list position: for a 183-pixel track at 28, a 72-pixel
                // thumb, 4 rows and 10 items, top 29 gives -1 * 7 / 109 = 0 and the lowest top 138
                // gives 108 * 7 / 109 = 6, the last position.
                int NewPosition = (NewTop - BBar.Top - 2) * (ModeN[curMode] - ShowingBoxN + 1) / (BBar.Height - 2 - SBar.Height);
                if (NewPosition != curPosition)
                {
                    curPosition = NewPosition;
                    Update_Interface(false, false);
                }
                // Because the next e.Y is read against the moved thumb, the pressed point stays
                // under the pointer.
                SBar.Top = NewTop;
            }
        }

        /// <summary>
        /// Makes the 13-pixel track and a thumb set one pixel inside it; neither has an image until
        /// Paint_Bars runs.
        /// </summary>
        public void Create_Scroll_Bar(int BBarTop, int BBarHeight, int BBarLeft)
        {
            BBar = new PictureBox(); BBar_Size = new Size(13, BBarHeight);
            BBar.Top = BBarTop; BBar.Left = BBarLeft; BBar.Size = BBar_Size;
            BBar_is_Mouse_Over = false;
            BBar.MouseEnter += new EventHandler(BBar_MouseEnter);
            BBar.MouseLeave += new EventHandler(BBar_MouseLeave);
            BBar.MouseClick += new MouseEventHandler(BBar_MouseClick);
            BBar.MouseDoubleClick += new MouseEventHandler(BBar_MouseClick);

            SBar = new PictureBox(); SBar.SizeMode = PictureBoxSizeMode.AutoSize;
            SBar.Top = BBarTop + 1; SBar.Left = BBarLeft + 1;
            SBar_is_Mouse_Over = false;
            SBar.MouseEnter += new EventHandler(SBar_MouseEnter);
            SBar.MouseLeave += new EventHandler(SBar_MouseLeave);
            SBar.MouseDown += new MouseEventHandler(SBar_MouseDown);
            SBar.MouseUp += new MouseEventHandler(SBar_MouseUp);
            SBar.MouseMove += new MouseEventHandler(SBar_MouseMove);
            Mouse_Down = false;

            CalleNix.DisplayPanel[1].Controls.AddRange(new Control[] { BBar, SBar });
        }
        public virtual void BBar_MouseEnter(object sender, EventArgs e)
        {
            BBar_is_Mouse_Over = true;
            Paint_Bars();
        }
        public virtual void BBar_MouseLeave(object sender, EventArgs e)
        {
            BBar_is_Mouse_Over = false;
            Paint_Bars();
        }
        /// <summary>
        /// In this pane hovering the thumb repaints title and rows as well as the bars, while
        /// hovering the track repaints only the bars.
        /// </summary>
        public virtual void SBar_MouseEnter(object sender, EventArgs e)
        {
            SBar_is_Mouse_Over = true;
            Update_Interface();
        }
        public virtual void SBar_MouseLeave(object sender, EventArgs e)
        {
            SBar_is_Mouse_Over = false;
            Update_Interface();
        }
        /// <summary>
        /// Records the press point for SBar_MouseMove; a press with any button starts a drag.
        /// </summary>
        public virtual void SBar_MouseDown(object sender, MouseEventArgs e)
        {
            Mouse_Down = true;
            PosY_Clicked = e.Y;
        }
        public virtual void SBar_MouseUp(object sender, MouseEventArgs e)
        {
            Mouse_Down = false;
        }
    }
    /// <summary>
    /// Base for the two lower panes on CalleNix.DisplayPanel[3]: it owns the rows, their hover
    /// states, the scroll offset and the scroll bar, and leaves painting a row to the
    /// Update_Interface(int, MouseStatus) override. A subclass sets CalleNix, then calls
    /// Create_Boxes.
    /// </summary>
    public class BrowsePane
    {
        protected VNetwork CalleNix;
        public static int XLoc = 0;

        public PictureBox[] ShowingBox;
        public int curPosition;
        /// <summary>
        /// Number of items the scroll bar and Scroll_List range over; Create_Boxes sets it to N,
        /// and it is public so it can be set from outside.
        /// </summary>
        public int ItemsN;

        public PictureBox BBar;
        public PictureBox SBar; 
        protected bool BBar_is_Mouse_Over;
        protected bool SBar_is_Mouse_Over;
        protected Size BBar_Size;
        protected bool Mouse_Down;

        public MouseStatus[] MStatus;
        public int PosY_Clicked;
        public int ShowingBoxN;
        public BrowsePane()
        {

        }
                  
        /// <summary>
        /// The right square of row height counts as OverFavorites, the button area in both
        /// subclasses; unlike TopListened, each move repaints the row.
        /// </summary>
        public void ShowingBox_MouseMove(object sender, MouseEventArgs e)
        {   int i = Get_ShowingBoxI(sender);
            MouseStatus MStat = MouseStatus.Over;
            if (e.X >= ShowingBox[i].Width - ShowingBox[i].Height) MStat = MouseStatus.OverFavorites;
            Update_Interface(i, MStat);
        }
        public void ShowingBox_MouseLeave(object sender, EventArgs e)
        {   int i = Get_ShowingBoxI(sender);
            Update_Interface(i, MouseStatus.Out);
        }
        public virtual void ShowingBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            int i = Get_ShowingBoxI(sender);
            // The right 28 pixels, one row height as set by Create_Boxes, request the radiolist
            // named at index i + curPosition.
            if (e.X >= ShowingBox[i].Width - 28) CalleNix.MainForm.Request_Rlist(CalleNix.MainForm.CalleNixData.RlistName[i + curPosition]);
        }

        public int Get_ShowingBoxI(object showingbox)
        {
            for (int i = 0; i < ShowingBoxN; ++i)
                if (showingbox == ShowingBox[i]) return i;
            return -1;
        }

        private void Load_All_Images()
        {

        }
        /// <summary>
        /// Repaints each row with the hover state it last had.
        /// </summary>
        public void Update_Interface()
        {
            for (int i = 0; i < ShowingBoxN; ++i) Update_Interface(i, MStatus[i]);
        }
        /// <summary>
        /// Hook for painting row i; the subclasses store MStat in MStatus[i] so Update_Interface()
        /// and Scroll_List can repaint with it.
        /// </summary>
        public virtual void Update_Interface(int i, MouseStatus MStat)
        {  
        }

        /// <summary>
        /// Same drawing as TopListened.Paint_Bars, but the bitmaps go straight to Image and the
        /// thumb height uses ItemsN.
        /// </summary>
        public void Paint_Bars()
        {
            Image sample = new Bitmap(BBar_Size.Width, BBar_Size.Height);
            Graphics g = Graphics.FromImage(sample);
            int transp = 120; if (BBar_is_Mouse_Over) transp = 150;
            g.FillRectangle(new SolidBrush(Color.FromArgb(transp, 90, 95, 140)), 0, 0, sample.Width, sample.Height);
            g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(255, 210, 210, 210))), 0, 0, sample.Width - 1, sample.Height - 1);
            BBar.Image = sample;

            int height = (BBar.Height - 2) * ShowingBoxN / ItemsN;
            sample = new Bitmap(BBar_Size.Width - 2, height);
            g = Graphics.FromImage(sample);
            transp = 200; if (SBar_is_Mouse_Over) transp = 230;
            g.FillRectangle(new SolidBrush(Color.FromArgb(transp, Color.Silver)), 0, 0, sample.Width, sample.Height);
            g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(100, 80, 70, 110))), 0, 0, sample.Width - 1, sample.Height - 1);
            SBar.Image = sample; SBar.BringToFront();
        }

        public void Scroll_List(int Step)
        {
            bool cur_lst_changed = false;
            // Uses < rather than !=, so a position already at or past the last full page is not
            // moved further down.
            while (Step < 0 && curPosition < ItemsN - ShowingBoxN)
            {
                ++curPosition; ++Step;
                cur_lst_changed = true;
            }
            while (Step > 0 && curPosition != 0)
            {
                --curPosition; --Step;
                cur_lst_changed = true;
            }

            // Here the offset scales against ItemsN: with a 145-pixel track, 20 items and position
            // 8, it is 1 + 144 * 8 / 20 = 58 pixels below the track top.
            SBar.Top = BBar.Top + 1 + (BBar.Height - 1) * curPosition / ItemsN;
            if(cur_lst_changed)
                for(int i = 0; i < ShowingBoxN; ++i) Update_Interface(i, MStatus[i]);         
        }

        public void Show_Pane()
        {
            for (int i = 0; i < ShowingBoxN; ++i) ShowingBox[i].Visible = true;
            BBar.Visible = true;
            SBar.Visible = true;
        }
        public void Hide_Pane()
        {
            for (int i = 0; i < ShowingBoxN; ++i) ShowingBox[i].Visible = false;
            BBar.Visible = false;
            SBar.Visible = false;
        }

        public void BBar_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            int SBarOffset = SBar.Top - BBar.Top;
            if (e.Y < SBarOffset) Scroll_List(2);
            else if (e.Y > SBarOffset + SBar.Height) Scroll_List(-2);
        }
        public void SBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (Mouse_Down && ItemsN > ShowingBoxN)
            {
                int NewTop = SBar.Top + e.Y - PosY_Clicked;
                if (NewTop < BBar.Top + 1) NewTop = BBar.Top + 1;
                else if (NewTop > BBar.Bottom - 1 - SBar.Height) NewTop = BBar.Bottom - 1 - SBar.Height;
                // Same mapping as in TopListened, with ItemsN as the item count.
                int NewPosition = (NewTop - BBar.Top - 2) * (ItemsN - ShowingBoxN + 1) / (BBar.Height - 2 - SBar.Height);
                if (NewPosition != curPosition)
                {
                    curPosition = NewPosition;
                    Update_Interface();
                }
                SBar.Top = NewTop;
            }
        }

        public void Create_Scroll_Bar(int BBarTop, int BBarHeight, int BBarLeft)
        { 
            BBar = new PictureBox(); BBar_Size = new Size(13, BBarHeight);
            BBar.Top = BBarTop; BBar.Left = BBarLeft; BBar.Size = BBar_Size;
            BBar_is_Mouse_Over = false;
            BBar.MouseEnter += new EventHandler(BBar_MouseEnter);
            BBar.MouseLeave += new EventHandler(BBar_MouseLeave); 
            BBar.MouseClick += new MouseEventHandler(BBar_MouseClick);
            BBar.MouseDoubleClick += new MouseEventHandler(BBar_MouseClick);

            SBar = new PictureBox(); SBar.SizeMode = PictureBoxSizeMode.AutoSize;
            SBar.Top = BBarTop + 1; SBar.Left = BBarLeft + 1;
            SBar_is_Mouse_Over = false;
            SBar.MouseEnter += new EventHandler(SBar_MouseEnter);
            SBar.MouseLeave += new EventHandler(SBar_MouseLeave);
            SBar.MouseDown += new MouseEventHandler(SBar_MouseDown);
            SBar.MouseUp += new MouseEventHandler(SBar_MouseUp);
            SBar.MouseMove += new MouseEventHandler(SBar_MouseMove);
            Mouse_Down = false;

            // These bars go on DisplayPanel[3], the panel that holds the rows.
            CalleNix.DisplayPanel[3].Controls.AddRange(new Control[] { BBar, SBar });
        }

        public virtual void BBar_MouseEnter(object sender, EventArgs e)
        {
            BBar_is_Mouse_Over = true;
            Paint_Bars();
        }
        public virtual void BBar_MouseLeave(object sender, EventArgs e)
        {
            BBar_is_Mouse_Over = false;
            Paint_Bars();
        }
        public virtual void SBar_MouseEnter(object sender, EventArgs e)
        {
            SBar_is_Mouse_Over = true;
            Paint_Bars();
        }
        public virtual void SBar_MouseLeave(object sender, EventArgs e)
        {
            SBar_is_Mouse_Over = false;
            Paint_Bars();
        }
        public virtual void SBar_MouseDown(object sender, MouseEventArgs e)
        {
            Mouse_Down = true;
            PosY_Clicked = e.Y;
        }
        public virtual void SBar_MouseUp(object sender, MouseEventArgs e)
        {
            Mouse_Down = false;
        }

        // N boxes of the given width at the bottom of the Browse pane, with their scroll bar
        protected void Create_Boxes(int N, int Left, int Width)
        {
            ShowingBoxN = N;
            ItemsN = N;
            ShowingBox = new PictureBox[N];
            MStatus = new MouseStatus[N];

            for (int i = 0; i < ShowingBoxN; ++i)
            {   MStatus[i] = MouseStatus.Out;
                ShowingBox[i] = new PictureBox();
                ShowingBox[i].Height = 28; ShowingBox[i].Width = Width;
                ShowingBox[i].Left = Left;
                // Rows are stacked up from the panel's bottom, 29 pixels apart: for a 400-pixel
                // panel and N = 5 the tops are 255, 284, 313, 342 and 371, and the last row ends
                // at 399.
                ShowingBox[i].Top = CalleNix.DisplayPanel[3].Height - (N - i) * (ShowingBox[i].Height + 1);
                ShowingBox[i].MouseClick += new MouseEventHandler(ShowingBox_MouseClick);
                ShowingBox[i].MouseMove += new MouseEventHandler(ShowingBox_MouseMove);
                ShowingBox[i].MouseLeave += new EventHandler(ShowingBox_MouseLeave);
            }
            CalleNix.DisplayPanel[3].Controls.AddRange(ShowingBox);

            Create_Scroll_Bar(ShowingBox[0].Top, ShowingBox[ShowingBoxN - 1].Bottom - ShowingBox[0].Top, ShowingBox[0].Right + 1);
            // Paint_Bars has to follow Create_Scroll_Bar, which makes BBar and SBar; with ItemsN =
            // N the thumb first fills the track.
            Paint_Bars();
            Update_Interface();
        }

        // A name in bold Verdana of 15 pixels, made smaller (down to 7) until it fits MaxWidth,
        // centred on the box's height
        protected static void Draw_Name(Graphics g, string Name, float X, float MaxWidth, int Height)
        {
            // The loop measures at least once, and at size 7 the name is drawn even if it is still
            // wider than MaxWidth.
            Font usedfont = new Font("Verdana", 16f, FontStyle.Bold, GraphicsUnit.Pixel); SizeF usedfont_size;
            do
            {
                usedfont = new Font("Verdana", usedfont.Size - 1, FontStyle.Bold, GraphicsUnit.Pixel);
                usedfont_size = g.MeasureString(Name, usedfont);
            } while (usedfont_size.Width > MaxWidth && usedfont.Size > 7);
            g.DrawString(Name, usedfont, new SolidBrush(Color.White), X, (Height - usedfont_size.Height) / 2);
        }
    }

    /// <summary>
    /// Lists radiolists by name, each with a country flag and an install button, in rows 210 pixels
    /// wide at XLoc. In search mode its rows are drawn empty and ignore clicks.
    /// </summary>
    public class CategoryPane : BrowsePane
    {
        public bool is_Search_Mode;
        public int OtherCurPosition;

        public CategoryPane(VNetwork callenix, int N)
        {
            CalleNix = callenix;
            is_Search_Mode = false;
            // CalleNix is set first because Create_Boxes adds controls through it.
            Create_Boxes(N, XLoc, 210);
        }

        public override void ShowingBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            int i = Get_ShowingBoxI(sender);
            // Ignored in search mode and on rows past the end of RlistName.
            if (is_Search_Mode || i + curPosition >= CalleNix.MainForm.CalleNixData.RlistName.Length) return;
            // The left part opens the radiolist for viewing; the right 28 pixels go to the base
            // handler, which requests it.
            if (e.X < ShowingBox[i].Width - 28) CalleNix.MainForm.View_Rlist(CalleNix.MainForm.CalleNixData.RlistName[i + curPosition]);
            else base.ShowingBox_MouseClick(sender, e);
        }

        public override void Update_Interface(int i, MouseStatus MStat)
        {
            MStatus[i] = MStat;
            VNetworkData Data = CalleNix.MainForm.CalleNixData;
            Image sample = new Bitmap(ShowingBox[i].Width, ShowingBox[i].Height);
            Graphics g = Graphics.FromImage(sample);
            int transp = 96; if (MStat != MouseStatus.Out) transp = 148;
            g.FillRectangle(new SolidBrush(Color.FromArgb(transp, 95, 85, 125)), 0, 0, sample.Width, sample.Height);

            int k = i + curPosition;
            // k indexes the parallel arrays RlistName, RlistCountry and Installed.
            if (!is_Search_Mode && k < Data.RlistName.Length)
            {
                // For a 28-pixel row the flag is 30 by 20 at (3, 4).
                Rectangle Flag = new Rectangle(3, 4, 30, sample.Height - 8);
                // A negative country means no flag; otherwise the flag is drawn only once it is
                // loaded.
                if (Data.RlistCountry[k] >= 0 && Data.FlagLoaded[Data.RlistCountry[k]] && Data.CountryFlag[Data.RlistCountry[k]] != null)
                    g.DrawImage(Data.CountryFlag[Data.RlistCountry[k]], Flag);

                Rectangle Install = new Rectangle(sample.Width - sample.Height, 0, sample.Height, sample.Height);
                if (MStat == MouseStatus.OverFavorites) g.FillRectangle(new SolidBrush(Color.FromArgb(75, Color.SkyBlue)), Install);
                // Installed lists show the UPDATE image and the rest DOWNLOAD, in the square that
                // a click sends to Request_Rlist.
                if (Data.Installed[k]) g.DrawImage(CalleNix.MainForm.CalleNixRlistImages.Images["UPDATE"], Install);
                else g.DrawImage(CalleNix.MainForm.CalleNixRlistImages.Images["DOWNLOAD"], Install);

                // For a 210 by 28 row the name starts at x = 35 and may take 182 - 33 - 4 = 145
                // pixels.
                Draw_Name(g, Data.RlistName[k], Flag.Right + 2, Install.Left - Flag.Right - 4, sample.Height);
            }

            ShowingBox[i].Image = sample;
        }
    }

    /// <summary>
    /// Lists the stations of the viewed radiolist, or of the search result, with icons and a
    /// favourites button; its rows start 4 pixels right of the category pane's track.
    /// </summary>
    public class StationsPane : BrowsePane
    {
        public System.Threading.Mutex StateMutex;
        public int[] RemainingImages;
        public int ClickID;
        public int OtherCurPosition;

        public StationsPane(VNetwork callenix, int N)
        {
            CalleNix = callenix;
            StateMutex = new System.Threading.Mutex();
            RemainingImages = new int[2];
            ClickID = 0;
            int Left = CalleNix.CatBrowser.BBar.Right + 4;
            // The rows end 16 pixels short of the panel's right edge, so this pane's track, one
            // pixel right of them and 13 wide, ends 2 pixels short.
            Create_Boxes(N, Left, CalleNix.DisplayPanel[3].Width - Left - 13 - 3);
        }

        // The list shown: the viewed radiolist, or the network search's result in search mode
        private Radiolist Shown_List()
        {
            if (CalleNix.CatBrowser.is_Search_Mode) return CalleNix.MainForm.CalleNixData.SearchRlist;
            return CalleNix.MainForm.CalleNixData.CurRlist;
        }
        /// <summary>
        /// Image array matching Shown_List, indexed by the same station index.
        /// </summary>
        private Image[] Shown_Images()
        {
            if (CalleNix.CatBrowser.is_Search_Mode) return CalleNix.MainForm.CalleNixData.SearchBrowserStationImage;
            return CalleNix.MainForm.CalleNixData.BrowserStationImage;
        }

        public override void ShowingBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            int i = Get_ShowingBoxI(sender);
            Radiolist Rlist = Shown_List();
            // Ignores clicks before a list is shown and on rows without a station.
            if (Rlist == null || i + curPosition >= Rlist.StationsCount) return;
            // The right square of row height adds the station to favourites; anywhere else makes
            // it the active station.
            if (e.X >= ShowingBox[i].Width - ShowingBox[i].Height) CalleNix.MainForm.FavoriteMenu.Add_Favorite(Rlist.Station_List[i + curPosition], Shown_Images()[i + curPosition]);
            else CalleNix.MainForm.Set_Active_Station(Rlist.Station_List[i + curPosition], Shown_Images()[i + curPosition]);
        }

        public override void Update_Interface(int i, MouseStatus MStat)
        {
            MStatus[i] = MStat;
            Image sample = new Bitmap(ShowingBox[i].Width, ShowingBox[i].Height);
            Graphics g = Graphics.FromImage(sample);
            int transp = 96; if (MStat != MouseStatus.Out) transp = 148;
            g.FillRectangle(new SolidBrush(Color.FromArgb(transp, 95, 85, 125)), 0, 0, sample.Width, sample.Height);

            Radiolist Rlist = Shown_List();
            int k = i + curPosition;
            // Only rows with a station get content; the rest keep the plain background.
            if (Rlist != null && k < Rlist.StationsCount)
            {
                g.FillRectangle(new SolidBrush(Color.White), 1, 1, sample.Height - 2, sample.Height - 2);
                if (Shown_Images()[k] != null) g.DrawImage(Shown_Images()[k], 1, 1, sample.Height - 2, sample.Height - 2);

                Rectangle FavButton = new Rectangle(sample.Width - sample.Height, 0, sample.Height, sample.Height);
                if (MStat == MouseStatus.OverFavorites) g.FillRectangle(new SolidBrush(Color.FromArgb(75, Color.SkyBlue)), FavButton);
                g.DrawImage(CalleNix.MainForm.CalleNixButtons.Images["AddFav"], FavButton);

                // The name runs from just right of the icon to 4 pixels before the button square:
                // for 28-pixel rows, X = 30 and MaxWidth = FavButton.Left - 32.
                Draw_Name(g, Rlist.Station_List[k].Name, sample.Height + 2, FavButton.Left - sample.Height - 4, sample.Height);
            }

            ShowingBox[i].Image = sample;
        }
    }
}
