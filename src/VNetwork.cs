/*
 * Builds and drives a collapsible strip of five tabbed panes under the main window. A thin toggle
 * bar grows or shrinks MainForm by one panel height, a column of pane buttons chooses which of
 * five equal-sized black panels is visible, and each panel holds its own controls. Most visuals
 * are bitmaps drawn with GDI+ into PictureBoxes and redrawn on mouse events. A remembered
 * MouseStatus for each area keeps redraws to actual hover changes. Station data is read from
 * MainForm.CalleNixData, and actions go back through MainForm: favorites, playing a station, and
 * sending bracketed text requests. The constructor sets the build order: the toggle bar first,
 * because everything below is placed from its bottom edge, then buttons, panels and pane contents,
 * then one full paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace V_Radio_II
{
    /// <summary>
    /// Hover state shared by several hit-tested pictures. In the What's Hot and Featured boxes the
    /// names mean what they say. The Browse search strip reuses the same values: Over for the
    /// search button, OverFavorites for the list button and OverWebsite for the result button.
    /// </summary>
    public enum MouseStatus
    {
        Out,
        Over,
        OverFavorites,
        OverWebsite
    }

    // VNetwork's panes, in the order of its DisplayPanel
    public enum Pane
    {
        /// <summary>
        /// Each member's ToString text is drawn as its button label. Its int value indexes
        /// PaneButton, DisplayPanel and the CalleNixPaneImages icon list, so reordering or renaming
        /// members changes all three.
        /// </summary>
        News,
        Hot,
        Featured,
        Browse,
        Help
    }

    /// <summary>
    /// Creates every control of the pane strip and holds the hover and mode state used to decide
    /// when each painted area must be redrawn.
    /// </summary>
    public class VNetwork
    {
        public Form1 MainForm;
        public Form1 ShowingForm;
        /// <summary>
        /// Y coordinate just below the toggle bar: 219 + 12 = 231 with the shown sizes. Every pane
        /// button and panel top is measured from it, so it must be set before Create_Interface
        /// runs.
        /// </summary>
        int CalleNixTop;
        public PictureBox[] PaneButton;
        /// <summary>
        /// Index of the pane button under the mouse, or -1 for none; Paint_Pane_Buttons brightens
        /// that button.
        /// </summary>
        int PaneButton_OverI;
        public Pane ActivePane;
        Size ButtonSize;
        Size PanelSize;
        public Panel[] DisplayPanel;
        PictureBox CalleNixPaneButton;
        /// <summary>
        /// True while the panels are showing, when MainForm is taller by one panel height. It is
        /// flipped only by CalleNixPaneButton_MouseClick.
        /// </summary>
        public bool is_Expanded;

        Label NewsBox;

        public TopListened Listened;

        PictureBox HotPictureBox;
        PictureBox HotBanner;
        PictureBox[] FeaturedBox;
        /// <summary>
        /// Last hover state painted into the What's Hot box, compared against to skip repaints that
        /// would change nothing.
        /// </summary>
        public MouseStatus HotMStatus;
        Rectangle HotFavButton;
        Rectangle HotWebButton;
        Size BannerSize;
        Size HotSize;
        Size FeaturedSize;
        Rectangle FavoritesButton;
        Rectangle WebsiteButton;
        /// <summary>
        /// Last hover state painted for each of the six Featured boxes, by box index. It is null
        /// until Create_Featured_Elements runs, and Update_Featured_Interface checks for that.
        /// </summary>
        public MouseStatus[] MStatus;

        public CategoryPane CatBrowser;
        public StationsPane StatBrowser;

        TextBox InputBox;
        PictureBox InputBoxBackground;
        Rectangle SearchButton;
        Rectangle ListButton;
        Rectangle ResultButton;
        /// <summary>
        /// Which part of the Browse search strip the mouse is over, using the mapping noted on
        /// MouseStatus.
        /// </summary>
        MouseStatus SearchMStatus;


        TextBox NameBox;
        TextBox EmailBox;
        TextBox MsgBox;
        PictureBox ClearAllBox;
        PictureBox SendMsgBox;


        public VNetwork(Form1 mform, Form1 sform)
        {
            MainForm = mform;   //The form in which the CalleNix is to appear in
            ShowingForm = sform;//the form in which CalleNix is showing

            // Create_Main_Button must come first because it sets CalleNixTop and grows MainForm,
            // and the pane buttons and panels are laid out from that value.
            Create_Main_Button();
            Create_Interface();

            //The News display will appear first
            ActivePane = Pane.News;
            // Only panel 0 is shown here. PaneButton_MouseClick keeps one panel visible by hiding
            // the one at ActivePane before showing the next.
            DisplayPanel[0].Visible = true;

            // Paints all five buttons, indices 0 to 4; the upper bound is exclusive.
            Paint_Pane_Buttons(0, 5);
            Paint_All_Panels();
        }

        private void Create_Interface()
        {
            // Buttons come before panels because panel width is MainForm.Width minus
            // PaneButton[0].Width. Panels come before pane contents, which are added into
            // DisplayPanel[0..4].
            Create_Pane_Buttons();
            Create_Display_Panels();

            Create_News_Elements();
            // Also creates Listened, which Paint_All_Panels uses, so this must run before the
            // first paint.
            Create_WhatsHot_Elements();
            Create_Featured_Elements();
            Create_Browse_Elements();
            Create_Help_Elements();
        }

        private void Create_Main_Button()
        {
            // A full-width strip 12 pixels high at y 219, placed directly under the existing
            // content of MainForm.
            CalleNixPaneButton = new PictureBox();
            CalleNixPaneButton.Size = new Size(MainForm.Width, 12);
            CalleNixPaneButton.Location = new Point(0, 219);
            CalleNixPaneButton.MouseEnter += new EventHandler(CalleNixPaneButton_MouseEnter);
            CalleNixPaneButton.MouseLeave += new EventHandler(CalleNixPaneButton_MouseLeave);
            CalleNixPaneButton.MouseClick += new MouseEventHandler(CalleNixPaneButton_MouseClick);
            // In Windows Forms a quick second click raises MouseDoubleClick instead of MouseClick.
            // Wiring both to the same handler makes every click toggle.
            CalleNixPaneButton.MouseDoubleClick += new MouseEventHandler(CalleNixPaneButton_MouseClick);
            MainForm.Controls.Add(CalleNixPaneButton);

            // The form grows by the strip's 12 pixels only; the panel height is added later, when
            // the strip is clicked.
            MainForm.Height += CalleNixPaneButton.Height;
            CalleNixTop = CalleNixPaneButton.Bottom;

            is_Expanded = false;
            Paint_Main_Button(false);
        }

        private void Create_Pane_Buttons()
        {
            PaneButton_OverI = -1;

            ButtonSize = new Size(150, 35);
            PaneButton = new PictureBox[5];

            for(int i=0;i<5;i++)
            {
                PaneButton[i] = new PictureBox();
                PaneButton[i].Size = ButtonSize;
                PaneButton[i].Left = 0;
                // Buttons are stacked with a 1-pixel gap: tops are CalleNixTop + i * 36, so with
                // CalleNixTop 231 they sit at 231, 267, 303, 339 and 375.
                PaneButton[i].Top = CalleNixTop + i * (ButtonSize.Height + 1);
                PaneButton[i].MouseClick += new MouseEventHandler(PaneButton_MouseClick);
                PaneButton[i].MouseEnter += new EventHandler(PaneButton_MouseEnter);
                PaneButton[i].MouseLeave += new EventHandler(PaneButton_MouseLeave);
            }

            // The buttons go on ShowingForm, while the toggle bar went on MainForm.
            ShowingForm.Controls.AddRange(PaneButton);
        }

        private void Create_Display_Panels()
        {
            // Panels fill the width to the right of the 150-pixel button column. They are 219
            // pixels high, the same amount CalleNixPaneButton_MouseClick adds to MainForm.
            PanelSize = new Size(MainForm.Width - PaneButton[0].Width, 219);
            DisplayPanel = new Panel[5];

            for(int i=0;i<5;i++)
            {
                DisplayPanel[i] = new Panel();
                DisplayPanel[i].Size = PanelSize;               
                // One pixel right of the button column, matching the 1-pixel gap between buttons.
                DisplayPanel[i].Left = ButtonSize.Width + 1;
                DisplayPanel[i].Top = CalleNixTop;
                DisplayPanel[i].BackColor = Color.Black;
                // All panels start hidden; the constructor then shows panel 0.
                DisplayPanel[i].Visible = false;
            }

            ShowingForm.Controls.AddRange(DisplayPanel);
        }

        private void Paint_Main_Button(bool is_Mouse_Over)
        {
            // Renders a fresh bitmap on every call: a translucent grey fill, brighter when hovered
            // (alpha 160 against 120), plus an arrow.
            Image image = new Bitmap(CalleNixPaneButton.Width, CalleNixPaneButton.Height);
            Graphics g = Graphics.FromImage(image);
            SolidBrush sb;

            if (is_Mouse_Over == true)
                sb = new SolidBrush(Color.FromArgb(160, 75, 75, 75));
            else
                sb = new SolidBrush(Color.FromArgb(120, 75, 75, 75));
            g.FillRectangle(sb, 0, 0, CalleNixPaneButton.Width, CalleNixPaneButton.Height);

            // The arrow is a square the height of the strip, centred horizontally: for a 12-pixel
            // strip it is 12 by 12 at x = (Width - 12) / 2. Up means a click will collapse the
            // strip, down means it will expand it.
            if (is_Expanded == true)
                g.DrawImage(MainForm.CalleNixPaneImages.Images["ArrowUp"], (CalleNixPaneButton.Width - CalleNixPaneButton.Height) / 2, 0, CalleNixPaneButton.Height, CalleNixPaneButton.Height);
            else
                g.DrawImage(MainForm.CalleNixPaneImages.Images["ArrowDown"], (CalleNixPaneButton.Width - CalleNixPaneButton.Height) / 2, 0, CalleNixPaneButton.Height, CalleNixPaneButton.Height);

            CalleNixPaneButton.Image = image;
        }

        /// <summary>
        /// Repaints buttons first through last - 1, so (i, i + 1) repaints one button. Each gets a
        /// translucent blue-grey fill whose alpha marks its state, the pane's enum name as a label
        /// at x 40, and the pane's icon from CalleNixPaneImages by index.
        /// </summary>
        private void Paint_Pane_Buttons(int first = 0, int last = 5)
        {
            Image image;
            Graphics g;
            Font f = new Font("Verdana", 15, FontStyle.Bold, GraphicsUnit.Pixel);
            Brush b = new SolidBrush(Color.FromArgb(255, 255, 255));

            for (int i = first; i < last; i++)
            {
                image = new Bitmap(ButtonSize.Width, ButtonSize.Height);
                g = Graphics.FromImage(image);
                int j = 130;
                // Alpha is 130 for a plain button and 180 for the active one. Hover multiplies it
                // by 1.2, giving 156 or 216, both under 255.
                if (i == (int)ActivePane)
                    j = 180;
                if (i == PaneButton_OverI)
                    j = (int)(j * 1.2);
                g.FillRectangle(new SolidBrush(Color.FromArgb(j, 140, 160, 180)), 0, 0, ButtonSize.Width, ButtonSize.Height);

                string str = ((Pane)i).ToString();
                SizeF size = g.MeasureString(str, f);
                // Centres the label vertically: a label measured at 18 pixels tall gives (int)(35
                // - 18 - 0.5) = 16, halved to y 8.
                g.DrawString(str, f, b, 40, (int)(ButtonSize.Height - size.Height - 0.5) / 2);

                g.DrawImage(MainForm.CalleNixPaneImages.Images[i], 0, 0);
                g.Dispose();

                Form1.Replace_Image(PaneButton[i], image);
            }
            // The font and brush are shared across the loop and released once after it.
            f.Dispose();
            b.Dispose();
        }

        private void Paint_All_Panels()
        {
            // Every Create_ step must already have run. The What's Hot call passes CheckMStat
            // false so it paints whatever state is stored, and it also draws the banner.
            Paint_News_Elements();
            Paint_WhatsHot_Elements(MouseStatus.Out, false, true);
            Listened.Update_Interface(true, true);
            Paint_Featured_Elements();
            Paint_Browse_Elements();
            Paint_Help_Elements(2);
        }

        void CalleNixPaneButton_MouseEnter(object sender, EventArgs e)
        {
            Paint_Main_Button(true);
        }

        void CalleNixPaneButton_MouseLeave(object sender, EventArgs e)
        {
            Paint_Main_Button(false);
        }

        /// <summary>
        /// Public and accepting a null MouseEventArgs, so other code can toggle the strip directly.
        /// With real mouse events only the left button acts.
        /// </summary>
        public void CalleNixPaneButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e != null && e.Button != MouseButtons.Left)
                return;

            is_Expanded = !is_Expanded;

            // Height moves by DisplayPanel[0].Height (219), so expanding and then collapsing
            // returns MainForm to its starting height.
            if (is_Expanded)
                MainForm.Height += this.DisplayPanel[0].Height;
            else
                MainForm.Height -= this.DisplayPanel[0].Height;

            // Repainted as hovered because the pointer is on the strip when it is clicked; the
            // arrow flips to match is_Expanded.
            Paint_Main_Button(true);
        }

        /// <summary>
        /// Switches the visible panel. Clicking the already active pane does nothing. Otherwise the
        /// old panel is hidden, the new one shown, and all five buttons repainted so the highlight
        /// moves.
        /// </summary>
        public void PaneButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e != null && e.Button != MouseButtons.Left)
                return;

            int i = Get_Pane_Button_I(sender);
            if (ActivePane == (Pane)i)
                return;

            DisplayPanel[(int)ActivePane].Visible = false;
            ActivePane = (Pane)i;
            DisplayPanel[i].Visible = true;

            Paint_Pane_Buttons();
        }

        private void PaneButton_MouseEnter(object sender, EventArgs e)
        {
            int i = Get_Pane_Button_I(sender);
            // Paint_Pane_Buttons(i, ++i) evaluates its arguments left to right, so it receives (i,
            // i + 1) and repaints only this button.
            PaneButton_OverI = i;
            Paint_Pane_Buttons(i, ++i);
        }

        private void PaneButton_MouseLeave(object sender, EventArgs e)
        {
            // Cleared before repainting so the button drops back to its normal or active alpha.
            PaneButton_OverI = -1;
            int i = Get_Pane_Button_I(sender);
            Paint_Pane_Buttons(i, ++i);
        }

        /// <summary>
        /// Maps a sender back to its index by reference comparison, returning -1 when it is not one
        /// of the five buttons.
        /// </summary>
        private int Get_Pane_Button_I(object sender)
        {
            for (int i = 0; i < 5; i++)
            {
                if (sender == PaneButton[i])
                    return i;
            }
            return -1;
        }


        private void Create_News_Elements()
        {
            // A centred label covering the top 200 pixels of the News panel; its text is set only
            // by Paint_News_Elements.
            NewsBox = new Label();
            NewsBox.ForeColor = Color.FromArgb(140, 170, 200);
            NewsBox.Font = new Font("Verdana", 11, FontStyle.Bold);
            NewsBox.TextAlign = ContentAlignment.MiddleCenter;
            NewsBox.Size = new Size(MainForm.Width - PaneButton[0].Width, 200);
            NewsBox.Location = new Point(0, 0);
            DisplayPanel[0].Controls.Add(NewsBox);
        }
        /// <summary>
        /// Public so the label can be refreshed after CalleNixData.News changes; it copies the
        /// current string into the label.
        /// </summary>
        public void Paint_News_Elements()
        {
            NewsBox.Text = MainForm.CalleNixData.News;
        }
        #region WhatsHot

        private void Create_WhatsHot_Elements()
        {
            // Starting at Over means the first paint with Out differs from the stored state.
            HotMStatus = MouseStatus.Over;
            // 193 by 158 pixels: a strip at the top for the icon and station name, and below it a
            // 125-pixel white image square with a 2-pixel margin, starting at y 158 - 127 = 31.
            HotSize = new Size(193, 158);

            HotPictureBox = new PictureBox();
            // A 61-pixel square (193 - 132) at x 130, y 31, to the right of the image square. The
            // website button sits 3 pixels below it at y 95 and ends at 156, inside the 158-pixel
            // box.
            HotFavButton = new Rectangle(130, HotSize.Height - 127, HotSize.Width - 132, HotSize.Width - 132);
            HotWebButton = new Rectangle(HotFavButton.Left, HotFavButton.Bottom + 3, HotFavButton.Width, HotFavButton.Height);
            HotPictureBox.MouseMove += new MouseEventHandler(HotBox_MouseMove);
            HotPictureBox.MouseLeave += new EventHandler(HotBox_MouseLeave);
            HotPictureBox.MouseClick += new MouseEventHandler(HotBox_MouseClick);
            HotPictureBox.Size = HotSize;
            HotPictureBox.Location = new Point(12, 32);
            DisplayPanel[1].Controls.Add(HotPictureBox);

            // The banner shares the box's left edge and sits at the panel top; the box at y 32
            // leaves room for this 32-pixel strip.
            BannerSize = new Size(HotSize.Width, 32);
            HotBanner = new PictureBox();
            HotBanner.Left = HotPictureBox.Left;
            HotBanner.Size = BannerSize;
            DisplayPanel[1].Controls.Add(HotBanner);

            // The top-listened list lives in the same panel and is built here so Paint_All_Panels
            // can call it.
            Listened = new TopListened(this, 4);
        }
        /// <summary>
        /// Draws the What's Hot panel. PaintBanner redraws the red title strip. The box is redrawn
        /// only when CheckMStat is false or MStat differs from HotMStatus. With no HotStation only
        /// the background fill is drawn.
        /// </summary>
        public void Paint_WhatsHot_Elements(MouseStatus MStat, bool CheckMStat = true, bool PaintBanner = false)
        {
            Brush b = new SolidBrush(Color.Bisque);
            Brush bb;
            if (PaintBanner == true)
            {
                Size s = BannerSize;
                Image image = new Bitmap(s.Width, s.Height);
                Graphics g = Graphics.FromImage(image);

                string str = "Hot Right Now";
                Font f = new Font("Verdana", 20, FontStyle.Bold, GraphicsUnit.Pixel);
                g.DrawString(str, f, new SolidBrush(Color.Red), 10, 3);

                HotBanner.Image = image;
            }

            // Storing MStat before drawing means the next mouse move with the same classification
            // skips the repaint.
            if ((CheckMStat == true && MStat != HotMStatus) || CheckMStat == false)
            {
                HotMStatus = MStat;
                Size s = HotPictureBox.Size;
                Image image = new Bitmap(s.Width, s.Height);
                Graphics g = Graphics.FromImage(image);

                // The fill is greyer when the mouse is out and bluer while it is anywhere over the
                // box.
                if (MStat == MouseStatus.Out)
                    bb = new SolidBrush(Color.FromArgb(100, 135, 125, 170));
                else
                    bb = new SolidBrush(Color.FromArgb(100, 90, 90, 170));

                g.FillRectangle(bb, 0, 0, s.Width, s.Height);
                if (MainForm.CalleNixData.HotStation != null)
                {
                    g.FillRectangle(new SolidBrush(Color.White), 2, s.Height - 127, 125, 125);

                    // The 31-pixel corner icon shows what a click would do: the Hot badge when the
                    // mouse is out, Play over the box, or the favorite or website icon over those
                    // buttons.
                    Image irect = MainForm.BannerImages.Images["Hot"];
                    switch (MStat)
                    {
                        case MouseStatus.Over:
                            irect = MainForm.PlayStopImages.Images["Play"];
                            break;
                        case MouseStatus.OverFavorites:
                            irect = MainForm.CalleNixButtons.Images["AddFav"];
                            break;
                        case MouseStatus.OverWebsite:
                            irect = MainForm.CalleNixButtons.Images["VisitWeb"];
                            break;
                    }
                    g.DrawImage(irect, 0, 0, s.Height - 127, s.Height - 127);
                    if (MStat == MouseStatus.OverFavorites)
                        g.FillRectangle(new SolidBrush(Color.AliceBlue), HotFavButton);
                    else
                        g.FillRectangle(new SolidBrush(Color.Gray), HotFavButton);
                    g.DrawImage(MainForm.CalleNixButtons.Images["AddFav"], HotFavButton);
                    if (MStat == MouseStatus.OverWebsite)
                        g.FillRectangle(new SolidBrush(Color.AliceBlue), HotWebButton);
                    else
                        g.FillRectangle(new SolidBrush(Color.FromArgb(128, 96, 96)), HotWebButton);

                    g.DrawImage(MainForm.CalleNixButtons.Images["VisitWeb"], HotWebButton);
                    string str = MainForm.CalleNixData.HotStation.Name;
                    Font f = new Font("Verdana", 22);
                    SizeF size;
                    // Shrinks the name until it fits beside the corner icon. The first pass turns
                    // the 22-point start into a 21-pixel bold font, and each pass drops one pixel
                    // until the width is at most 193 - 31 - 2 = 160.
                    do
                    {
                        f = new Font("Verdana", f.Size - 1, FontStyle.Bold, GraphicsUnit.Pixel);
                        size = g.MeasureString(str, f);
                    } while (size.Width > s.Width - (s.Height - 127) - 2);
                    // Centres the name horizontally in the space right of the icon, and vertically
                    // within the top 33 pixels (158 - 125).
                    g.DrawString(str, f, b, s.Height - 127 + (s.Width - (s.Height - 127) - size.Width) / 2, (s.Height - 125 - size.Height) / 2);

                    // The station image, if any, is scaled to 125 by 125 and covers the white
                    // square; without one the square stays white.
                    if (MainForm.CalleNixData.HotStationImage != null)
                        g.DrawImage(new Bitmap(MainForm.CalleNixData.HotStationImage, 125, 125), 2, s.Height - 127);
                }
                HotPictureBox.Image = image;
            }
        }
        /// <summary>
        /// Classifies the pointer against the two button rectangles, favorites first, and asks for
        /// a repaint. Paint_WhatsHot_Elements skips the work when the classification has not
        /// changed.
        /// </summary>
        private void HotBox_MouseMove(object sender, MouseEventArgs e)
        {
            MouseStatus MStat;
            if (HotFavButton.Contains(new Point(e.X, e.Y)))
                MStat = MouseStatus.OverFavorites;
            else if (HotWebButton.Contains(new Point(e.X, e.Y)))
                MStat = MouseStatus.OverWebsite;
            else
                MStat = MouseStatus.Over;
            Paint_WhatsHot_Elements(MStat, true, false);

        }
        private void HotBox_MouseLeave(object sender, EventArgs e)
        {
            Paint_WhatsHot_Elements(MouseStatus.Out, true, false);
        }
        /// <summary>
        /// Acts on left clicks only, and only when there is a HotStation. The click position picks
        /// the action: add to favorites, open the website, or anywhere else play the station.
        /// MainForm gets focus when adding or playing returns true.
        /// </summary>
        private void HotBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            if (MainForm.CalleNixData.HotStation == null)
                return;

            if (HotFavButton.Contains(new Point(e.X, e.Y)))
            {
                if (MainForm.FavoriteMenu.Add_Favorite(MainForm.CalleNixData.HotStation, MainForm.CalleNixData.HotStationImage) == true)
                {
                    MainForm.Focus();
                }
            }
            else if (HotWebButton.Contains(new Point(e.X, e.Y)))
            {
                MainForm.CalleNixData.HotStation.Visit_Website();
            }
            else
            {
                if (MainForm.Set_Active_Station(MainForm.CalleNixData.HotStation, MainForm.CalleNixData.HotStationImage))
                    MainForm.Focus();
            }

                       
        }

        #endregion
        #region Featured
        private void Create_Featured_Elements()
        {
            // Rectangle(87, 23, 40, 40): the shift sums are 16 + 4 + 2 + 1 and 32 + 8. The website
            // button sits 1 pixel below at y 64 and ends at 104, inside the 107-pixel box.
            FavoritesButton = new Rectangle(87, (1<<4)+(1<<2)+(1<<1)+(1<<0), (1<<5)+(1<<3), (1 << 5) + (1 << 3));
            WebsiteButton = new Rectangle(FavoritesButton.Left, FavoritesButton.Bottom + (1 << 0), FavoritesButton.Width, FavoritesButton.Height);
            FeaturedBox = new PictureBox[6];
            // Box width is the button's right edge plus 3: 127 + 3 = 130.
            FeaturedSize = new Size(FavoritesButton.Right + (1<<1)+(1<<0), 107);
            MStatus = new MouseStatus[6];
            for (int i = 0; i < 6; i++)
            {
                FeaturedBox[i] = new PictureBox();
                FeaturedBox[i].Size = FeaturedSize;
                // Two rows of three with 3-pixel gaps. Tops are 1 and 111 (1 + 110 * row); lefts
                // are 60, 193 and 326 (60 + 133 * column).
                FeaturedBox[i].Top = (1 << 0) + (FeaturedSize.Height + (1 << 1) + (1 << 0)) * (i / 3);
                FeaturedBox[i].Left = 60 + (FeaturedSize.Width + (1 << 1) + (1 << 0)) * (i % 3);
                FeaturedBox[i].MouseMove += new MouseEventHandler(FeaturedBox_MouseMove);
                FeaturedBox[i].MouseLeave += new EventHandler(FeaturedBox_MouseLeave);
                FeaturedBox[i].MouseClick += new MouseEventHandler(FeaturedBox_MouseClick);

                // Seeded with Over so the first paint with Out is not skipped as unchanged.
                MStatus[i] = MouseStatus.Over;
            }
            DisplayPanel[2].Controls.AddRange(FeaturedBox);
        }

        /// <summary>
        /// Paints all six boxes in their resting state.
        /// </summary>
        private void Paint_Featured_Elements()
        {
            for (int i = 0; i < 6; i++)
            {
                Update_Featured_Interface(i, MouseStatus.Out);
            }
        }
        /// <summary>
        /// Redraws box Index unless CheckMStat is true and its stored state already equals MStat.
        /// The background and both buttons are always drawn; the name, image and corner icon need a
        /// station at that index. Index must be 0 to 5 to match the arrays.
        /// </summary>
        public void Update_Featured_Interface(int Index, MouseStatus MStat, bool CheckMStat = true)
        {
            if (MStatus == null || (CheckMStat == true && MStat == MStatus[Index]))
                return;
            MStatus[Index] = MStat;
            int p = 3;
            Brush b = new SolidBrush(Color.FromArgb(255, 255, 255));
            Size s = FeaturedSize;
            Image image = new Bitmap(s.Width, s.Height);
            Graphics g = Graphics.FromImage(image);

            // Alpha is 128 (120 + 8) in both cases; the colour changes from grey-blue to a deeper
            // blue while hovered.
            Brush bb = new SolidBrush(Color.FromArgb(120+(1<<3), 156, 156, 192));
            if (MStat != MouseStatus.Out)
                bb = new SolidBrush(Color.FromArgb(120 + (1 << 3), 96, 96, 192));
            g.FillRectangle(bb, 0, 0, s.Width, s.Height);

            if (MStat == MouseStatus.OverFavorites)
                g.FillRectangle(new SolidBrush(Color.AliceBlue), FavoritesButton);
            else
                g.FillRectangle(new SolidBrush(Color.Gray), FavoritesButton);
            g.DrawImage(MainForm.CalleNixButtons.Images["AddFav"], FavoritesButton);
            if (MStat == MouseStatus.OverWebsite)
                g.FillRectangle(new SolidBrush(Color.AliceBlue), WebsiteButton);
            else
                g.FillRectangle(new SolidBrush(Color.FromArgb(128, 96, 96)), WebsiteButton);
            g.DrawImage(MainForm.CalleNixButtons.Images["VisitWeb"], WebsiteButton);

            if (MainForm.CalleNixData.FeaturedStation[Index] != null)
            {
                string str = MainForm.CalleNixData.FeaturedStation[Index].Name;

                Font f = new Font("Verdana", 16);
                SizeF size;
                // Same shrink-to-fit as the What's Hot name. It starts at 15 pixels bold and drops
                // one pixel at a time until the width is at most 130 - 3 - 24 = 103, the space
                // right of the corner icon.
                do
                {
                    f = new Font("Verdana", f.Size - 1, FontStyle.Bold, GraphicsUnit.Pixel);
                    size = g.MeasureString(str, f);
                } while (size.Width > FeaturedSize.Width - p - 24);
                // Drawn at x 25, just right of the 23-pixel corner icon, and vertically centred on
                // y 12.
                g.DrawString(str, f, b, 22 + p, 12 - (int)(size.Height / 2));

                if (MainForm.CalleNixData.FeaturedStationImage[Index] != null)
                {
                    // The image square's side is 107 - 6 - 20 = 81; it is drawn at (3, 23), under
                    // the name row, on a white backing.
                    g.FillRectangle(new SolidBrush(Color.White), p, p + 20, s.Height - 2 * p - 20, s.Height - 2 * p - 20);
                    g.DrawImage(new Bitmap(MainForm.CalleNixData.FeaturedStationImage[Index], s.Height - 2 * p - 20, s.Height - 2 * p - 20), p, p + 20);
                }

                // The 23-pixel corner icon shows the click action, or the Featured badge when the
                // mouse is out.
                switch (MStat)
                {
                    case MouseStatus.Over:
                        g.DrawImage(MainForm.PlayStopImages.Images["Play"], 0, 0, 20 + p, 20 + p);
                        break;
                    case MouseStatus.OverWebsite:
                        g.DrawImage(MainForm.CalleNixButtons.Images["VisitWeb"], 0, 0, 20 + p, 20 + p);
                        break;
                    case MouseStatus.OverFavorites:
                        g.DrawImage(MainForm.CalleNixButtons.Images["AddFav"], 0, 0, 20 + p, 20 + p);
                        break;
                    default:
                        g.DrawImage(MainForm.BannerImages.Images["Featured"], 0, 0, 20 + p, 20 + p);
                        break;
                }
            }
            // Skips assigning when no box exists at that index.
            if (FeaturedBox[Index] != null)
                FeaturedBox[Index].Image = image;
        }
        /// <summary>
        /// Finds the sending box by reference, returning -1 if it is none of the six.
        /// </summary>
        private int Get_FeaturedBox_Index(object sender)
        {
            for (int i = 0; i < 6; i++)
            {
                if (sender == FeaturedBox[i])
                    return i;
            }
            return -1;
        }
        private void FeaturedBox_MouseLeave(object sender, EventArgs e)
        {
            Update_Featured_Interface(Get_FeaturedBox_Index(sender), MouseStatus.Out);
        }
        /// <summary>
        /// Favorites is tested before website; any other point in the box counts as Over.
        /// </summary>
        private void FeaturedBox_MouseMove(object sender, MouseEventArgs e)
        {
            MouseStatus MStat = MouseStatus.Over;
            if (FavoritesButton.Contains(new Point(e.X, e.Y)))
                MStat = MouseStatus.OverFavorites;
            else if (WebsiteButton.Contains(new Point(e.X, e.Y)))
                MStat = MouseStatus.OverWebsite;

            Update_Featured_Interface(Get_FeaturedBox_Index(sender), MStat);
        }
        /// <summary>
        /// Acts on left clicks only, and does nothing when the featured list or its entry at this
        /// index is null. Otherwise it works like the What's Hot click: favorite, website or play
        /// by position, focusing MainForm when the call returns true.
        /// </summary>
        private void FeaturedBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            int i = Get_FeaturedBox_Index(sender);

            if (MainForm.CalleNixData.FeaturedStation == null || MainForm.CalleNixData.FeaturedStation[i] == null)
                return;

            if (FavoritesButton.Contains(new Point(e.X, e.Y)))
            {
                if (MainForm.FavoriteMenu.Add_Favorite(MainForm.CalleNixData.FeaturedStation[i],MainForm.CalleNixData.FeaturedStationImage[i]) == true)
                {
                    MainForm.Focus();
                }
            }
            else if (WebsiteButton.Contains(new Point(e.X, e.Y)))
            {
                MainForm.CalleNixData.FeaturedStation[i].Visit_Website();
            }
            else
            {
                if (MainForm.Set_Active_Station(MainForm.CalleNixData.FeaturedStation[i], MainForm.CalleNixData.FeaturedStationImage[i]))
                    MainForm.Focus();
            }
        }
        #endregion

        #region Browse
        /// <summary>
        /// Both browsers are created first because the search box and its background are sized from
        /// CatBrowser.BBar and CatBrowser.ShowingBox[0].
        /// </summary>
        private void Create_Browse_Elements()
        {
            CatBrowser = new CategoryPane(this, 6);
            StatBrowser = new StationsPane(this, 6);

            InputBox = new TextBox();
            InputBox.BorderStyle = BorderStyle.None;
            InputBox.Font = new Font("Verdana", 12, FontStyle.Italic);
            // Leaves room for the square search button, as wide as the box is tall, plus 6 pixels
            // of margins inside the background, which is BBar.Right wide.
            InputBox.Size = new Size(CatBrowser.BBar.Right - (1 << 2) - (1 << 1) - InputBox.Height, 13);
            InputBox.Location = new Point((1 << 1), (1 << 1));
            InputBox.KeyDown += new KeyEventHandler(InputBox_KeyDown);
            InputBox.GotFocus += new EventHandler(InputBox_GotFocus);
            InputBox.LostFocus += new EventHandler(InputBox_LostFocus);
            // Italic grey text marks the placeholder. Other handlers test the font style, not the
            // text, to tell the placeholder from user input.
            InputBox.MaxLength = 14;
            InputBox.ForeColor = Color.Gray;
            InputBox.Text = "Search V-Net";
            DisplayPanel[3].Controls.Add(InputBox);


            SearchMStatus = MouseStatus.Out;
            InputBoxBackground = new PictureBox();
            // Covers the strip above the first category row, starting at the panel corner because
            // the text box sits 2 pixels in.
            InputBoxBackground.Size = new Size(CatBrowser.BBar.Right, CatBrowser.ShowingBox[0].Top - 1);
            InputBoxBackground.Location = new Point(InputBox.Left - (1 << 1), InputBox.Top - (1 << 1));
            InputBoxBackground.MouseMove += new MouseEventHandler(InputBoxBackground_MouseMove);
            InputBoxBackground.MouseLeave += new EventHandler(InputBoxBackground_MouseLeave);
            InputBoxBackground.MouseClick += new MouseEventHandler(InputBoxBackground_MouseClick);
            // A square button 2 pixels right of the text box, at the same top.
            SearchButton = new Rectangle(InputBox.Right + (1 << 1), (1 << 1), InputBox.Height, InputBox.Height);

            // The list and result buttons split the row under the text box. Each is (width - 6) /
            // 2 wide with 2-pixel margins and gap, and their height fills the rest of the
            // background less 6 pixels.
            ListButton = new Rectangle((1 << 1), InputBox.Bottom + (1 << 1), (InputBoxBackground.Width - (1 << 2) - (1 << 1)) / 2, InputBoxBackground.Height - InputBox.Height - (1 << 2) - (1 << 1));
            ResultButton = new Rectangle(ListButton.Right + (1 << 1), ListButton.Top, ListButton.Width, ListButton.Height);

            DisplayPanel[3].Controls.Add(InputBoxBackground);
        }
        /// <summary>
        /// Redraws the whole search strip bitmap. The search button darkens when hovered. Of the
        /// two mode buttons, the one for the current mode gets the light inner fill and the other
        /// shows a hover or idle shade.
        /// </summary>
        private void Paint_Browse_Elements()
        {
            Image image;
            Graphics g;
            Brush b = new SolidBrush(Color.FromArgb(100, 225, 200, 200));
            image = new Bitmap(InputBoxBackground.Width, InputBoxBackground.Height);
            g = Graphics.FromImage(image);
            g.FillRectangle(b, 0, 0, image.Width, image.Height);
            if (SearchMStatus == MouseStatus.Over)
                g.FillRectangle(new SolidBrush(Color.LightGray), SearchButton);
            else
                g.FillRectangle(new SolidBrush(Color.White), SearchButton);
            g.DrawImage(MainForm.PaneImages.Images["search"], SearchButton);
            g.FillRectangle(new SolidBrush(Color.LavenderBlush), ListButton);
            // The list button is lit when not in search mode. Otherwise it uses alpha 110 when
            // hovered and 175 at rest. Inner fills are inset 2 pixels on every side.
            if (CatBrowser.is_Search_Mode == false)
                g.FillRectangle(new SolidBrush(Color.FromArgb(110, 205, 180, 155)), ListButton.Left + (1 << 1), ListButton.Top+(1 << 1), ListButton.Width - (1 << 2), ListButton.Height- (1 << 2));
            else if(SearchMStatus==MouseStatus.OverFavorites)
                g.FillRectangle(new SolidBrush(Color.FromArgb(110, 155, 140, 155)), ListButton.Left + (1 << 1), ListButton.Top + (1 << 1), ListButton.Width - (1 << 2), ListButton.Height- (1 << 2));
            else
                g.FillRectangle(new SolidBrush(Color.FromArgb(175, 155, 140, 155)), ListButton.Left + (1 << 1), ListButton.Top + (1 << 1), ListButton.Width - (1 << 2), ListButton.Height - (1 << 2));
            g.DrawImage(MainForm.CalleNixPaneImages.Images["list"], (ListButton.Width - ListButton.Height) / 2, ListButton.Top, ListButton.Height, ListButton.Height);
            g.FillRectangle(new SolidBrush(Color.LavenderBlush), ResultButton);
            // Mirror of the list button: lit in search mode.
            if (CatBrowser.is_Search_Mode == true)
                g.FillRectangle(new SolidBrush(Color.FromArgb(110, 205, 180, 155)), ResultButton.Left  + (1 << 1), ResultButton.Top + (1 << 1), ResultButton.Width - (1 << 2), ResultButton.Height- (1 << 2));
            else if(SearchMStatus==MouseStatus.OverWebsite)
                g.FillRectangle(new SolidBrush(Color.FromArgb(110, 155, 140, 155)), ResultButton.Left + (1 << 1), ResultButton.Top + (1 << 1), ResultButton.Width - (1 << 2), ResultButton.Height - (1 << 2));
            else
                g.FillRectangle(new SolidBrush(Color.FromArgb(175, 155, 140, 155)), ResultButton.Left + (1 << 1), ResultButton.Top + (1 << 1), ResultButton.Width - (1 << 2), ResultButton.Height - (1 << 2));
            g.DrawImage(MainForm.CalleNixPaneImages.Images["result"], ResultButton.Left + (ResultButton.Width - ResultButton.Height) / 2, ResultButton.Top, ResultButton.Height, ResultButton.Height);

            InputBoxBackground.Image = image;
        }

        /// <summary>
        /// Starts a search from the text box. It declines while StatBrowser.RemainingImages[1] is
        /// non-zero, which is read under StateMutex, and the mutex is released on both paths.
        /// Square brackets are stripped because the request is sent framed as [search ...]. Blank
        /// input sends nothing but still switches to search mode.
        /// </summary>
        private void Search()
        {
            StatBrowser.StateMutex.WaitOne();
            if (StatBrowser.RemainingImages[1] != 0)
            {
                StatBrowser.StateMutex.ReleaseMutex();
                return;
            }
            StatBrowser.StateMutex.ReleaseMutex();
            String InputStr = "";
            int j = -1;
            // Builds the text one character at a time, skipping '[' and ']', so a[b] becomes ab.
            while (++j < InputBox.Text.Length)
            {
                if (InputBox.Text[j] != ']' && InputBox.Text[j] != '[')
                    InputStr = InputStr + InputBox.Text[j];
            }

            if (!String.IsNullOrWhiteSpace(InputStr))
                MainForm.Send("[search " + InputStr + "]");

            Change_Mode(1);
        }

        /// <summary>
        /// Mode 0 shows the category list and mode 1 the search results; asking for the mode
        /// already active does nothing. A switch flips is_Search_Mode and swaps each browser's
        /// curPosition with OtherCurPosition, so each mode returns at the scroll position it was
        /// left at.
        /// </summary>
        private void Change_Mode(int mode)
        {
            if ((mode == 0 && CatBrowser.is_Search_Mode == true) || (mode == 1 && CatBrowser.is_Search_Mode == false))
            {
                CatBrowser.is_Search_Mode = !CatBrowser.is_Search_Mode;

                int temp = CatBrowser.curPosition;
                CatBrowser.curPosition = CatBrowser.OtherCurPosition;
                CatBrowser.OtherCurPosition = temp;

                // The category count is at least ShowingBoxN. In list mode with RlistName null the
                // count is left unchanged; in search mode the categories just fill the visible
                // rows.
                if (mode == 0 && MainForm.CalleNixData.RlistName != null)
                    CatBrowser.ItemsN = Math.Max(MainForm.CalleNixData.RlistName.Length, CatBrowser.ShowingBoxN);
                else if (mode == 1)
                    CatBrowser.ItemsN = CatBrowser.ShowingBoxN;

                CatBrowser.Paint_Bars();
                CatBrowser.Update_Interface();
                CatBrowser.Scroll_List(0);

                temp = StatBrowser.curPosition;
                StatBrowser.curPosition = StatBrowser.OtherCurPosition;
                StatBrowser.OtherCurPosition = temp;
                // The station count defaults to the visible rows, then takes the relevant list's
                // StationsCount, and is raised back to ShowingBoxN if smaller: with 6 rows and 2
                // results, ItemsN is 6.
                StatBrowser.ItemsN = StatBrowser.ShowingBoxN;

                if (mode == 0 && MainForm.CalleNixData.CurRlist != null)
                    StatBrowser.ItemsN = MainForm.CalleNixData.CurRlist.StationsCount;
                else if (mode == 1 && MainForm.CalleNixData.SearchRlist != null)
                    StatBrowser.ItemsN = MainForm.CalleNixData.SearchRlist.StationsCount;

                if (StatBrowser.ItemsN < StatBrowser.ShowingBoxN)
                    StatBrowser.ItemsN = StatBrowser.ShowingBoxN;

                StatBrowser.Paint_Bars();
                StatBrowser.Scroll_List(0);
                StatBrowser.Update_Interface();

                // Repaints the search strip so the lit mode button matches the new mode.
                Paint_Browse_Elements();
            }
        }
        /// <summary>
        /// Enter searches even when the box is empty; Search itself sends nothing for blank text.
        /// </summary>
        private void InputBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                Search();
        }

        /// <summary>
        /// On first focus the italic placeholder is cleared and the font switched to regular black,
        /// so the user starts typing into an empty box.
        /// </summary>
        private void InputBox_GotFocus(object sender, EventArgs e)
        {
            if (InputBox.Font.Style == FontStyle.Italic)
            {
                InputBox.Text = "";
                InputBox.Font = new Font(InputBox.Font, FontStyle.Regular);
                InputBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Leaving the box blank brings back the placeholder and the italic style that the other
        /// handlers check for.
        /// </summary>
        private void InputBox_LostFocus(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(InputBox.Text))
            {
                InputBox.Font = new Font(InputBox.Font, FontStyle.Italic);
                InputBox.ForeColor = Color.Gray;
                InputBox.Text = "Search V-Net";
            }
        }

        /// <summary>
        /// Hit-tests the three strip buttons and repaints only when the result changes, so ordinary
        /// movement inside one area causes no redraw.
        /// </summary>
        private void InputBoxBackground_MouseMove(object sender, MouseEventArgs e)
        {
            MouseStatus respMStatus;
            if (SearchButton.Contains(e.Location))
                respMStatus = MouseStatus.Over;
            else if (ListButton.Contains(e.Location))
                respMStatus = MouseStatus.OverFavorites;
            else if (ResultButton.Contains(e.Location))
                respMStatus = MouseStatus.OverWebsite;
            else
                respMStatus = MouseStatus.Out;

            if (SearchMStatus != respMStatus)
            {
                SearchMStatus = respMStatus;
                Paint_Browse_Elements();
            }
        }

        private void InputBoxBackground_MouseLeave(object sender, EventArgs e)
        {
            if (SearchMStatus != MouseStatus.Out)
            {
                SearchMStatus = MouseStatus.Out;
                Paint_Browse_Elements();
            }
        }

        /// <summary>
        /// Acts on the stored hover state rather than the click point. The search button searches
        /// only when the box holds real text, shown by the regular font; the other two buttons
        /// switch modes.
        /// </summary>
        private void InputBoxBackground_MouseClick(object sender, MouseEventArgs e)
        {
            switch(SearchMStatus)
            {
                case MouseStatus.Over:
                    if (InputBox.Font.Style == FontStyle.Regular)
                        Search();
                    break;
                case MouseStatus.OverFavorites:
                    Change_Mode(0);
                    break;
                case MouseStatus.OverWebsite:
                    Change_Mode(1);
                    break;
            }
        }
        #endregion

        #region Help

        /// <summary>
        /// Lays out the contact form. With the shown sizes the name box spans x 10 to 230 and the
        /// email box 240 to 510 (width 270). The message box is 500 wide (510 - 10) and 130 tall.
        /// The two buttons span 10 to 210 and 220 to 510, so all right edges line up at 510.
        /// </summary>
        private void Create_Help_Elements()
        {
            NameBox = new TextBox();
            NameBox.Location = new Point((1 << 3) + (1 << 1), (1 << 3) + (1 << 1));
            NameBox.Width = 220;
            // 13-point italic (8 + 4 + 1); as in the search box, the italic style marks the
            // placeholder.
            NameBox.Font = new Font("Verdana", (1 << 3) + (1 << 2) + (1 << 0), FontStyle.Italic);
            NameBox.ForeColor = Color.Gray;
            NameBox.Text = "Your Name";
            NameBox.MaxLength=25;
            NameBox.GotFocus += new EventHandler(HelpBox_GotFocus);
            NameBox.LostFocus += new EventHandler(HelpBox_LostFocus);
            DisplayPanel[4].Controls.Add(NameBox);

            EmailBox = new TextBox();
            EmailBox.Location = new Point(NameBox.Right + (1 << 3) + (1 << 1), NameBox.Top);
            EmailBox.Width = (1 << 8) + (1 << 3) + (1 << 2)+(1<<1);
            EmailBox.Font = NameBox.Font;
            EmailBox.ForeColor = Color.Gray;
            EmailBox.Text = "Your Email";
            EmailBox.MaxLength = 50;
            EmailBox.GotFocus += new EventHandler(HelpBox_GotFocus);
            EmailBox.LostFocus += new EventHandler(HelpBox_LostFocus);
            DisplayPanel[4].Controls.Add(EmailBox);

            MsgBox = new TextBox();
            MsgBox.Location = new Point(NameBox.Left, NameBox.Bottom + (1 << 2) + (1 << 0));
            MsgBox.Multiline = true;
            MsgBox.Font = NameBox.Font;
            MsgBox.ForeColor = Color.Gray;
            MsgBox.Text = "Your Message";
            MsgBox.MaxLength = 300;
            MsgBox.Size = new Size(EmailBox.Right - (1 << 3) - (1 << 1), (1 << 7) + (1 << 1));
            MsgBox.GotFocus += new EventHandler(HelpBox_GotFocus);
            MsgBox.LostFocus += new EventHandler(HelpBox_LostFocus);
            DisplayPanel[4].Controls.Add(MsgBox);

            ClearAllBox = new PictureBox();
            ClearAllBox.Location = new Point(NameBox.Left, MsgBox.Bottom + (1 << 2) + (1 << 0));
            ClearAllBox.Size = new Size((1 << 7) + (1 << 6) + (1 << 3), 30);
            ClearAllBox.MouseClick += new MouseEventHandler(HelpButtonBox_MouseClick);
            ClearAllBox.MouseEnter += new EventHandler(HelpButtonBox_MouseEnter);
            ClearAllBox.MouseLeave += new EventHandler(HelpButtonBox_MouseLeave);
            DisplayPanel[4].Controls.Add(ClearAllBox);

            SendMsgBox = new PictureBox();
            SendMsgBox.Location = new Point(ClearAllBox.Right + (1 << 3) + (1 << 1), ClearAllBox.Top);
            SendMsgBox.Size = new Size((1 << 8) + (1 << 5)+(1<<1), 30);
            SendMsgBox.MouseClick += new MouseEventHandler(HelpButtonBox_MouseClick);
            SendMsgBox.MouseEnter += new EventHandler(HelpButtonBox_MouseEnter);
            SendMsgBox.MouseLeave += new EventHandler(HelpButtonBox_MouseLeave);
            DisplayPanel[4].Controls.Add(SendMsgBox);
        }
        private void Paint_Help_Elements(int I=2, bool over0=false, bool over1=false)
        {
            Image image;
            Graphics g;
            if(I==0 || I ==2)
            {
                image = new Bitmap(ClearAllBox.Width, ClearAllBox.Height);
                g = Graphics.FromImage(image);
                if(over0)
                    g.FillRectangle(new SolidBrush(Color.FromArgb(65, 55, 100)), 0, 0, image.Width, image.Height);
                else
                    g.FillRectangle(new SolidBrush(Color.FromArgb(50, 45, 70)), 0, 0, image.Width, image.Height);
                g.DrawString("Clear All", new Font("Verdana", (1<<3)+(1<<2)+(1<<0)), new SolidBrush(Color.White), 56, (1<<2));

                ClearAllBox.Image = image;
            }
            if(I == 1 || I==2)
            {
                image = new Bitmap(SendMsgBox.Width, SendMsgBox.Height);
                g = Graphics.FromImage(image);
                if (over1)
                    g.FillRectangle(new SolidBrush(Color.FromArgb(65, 55, 100)), 0, 0, image.Width, image.Height);
                else
                    g.FillRectangle(new SolidBrush(Color.FromArgb(50, 45, 70)), 0, 0, image.Width, image.Height);
                g.DrawString("Send Message", new Font("Verdana", (1<<3) + (1 << 2) + (1 << 0)), new SolidBrush(Color.White), 81, (1<<2));

                SendMsgBox.Image = image;
            }
        }
        /// <summary>
        /// Shared by all three boxes. A font built from family and size alone is regular, which
        /// makes the box count as filled in from then on.
        /// </summary>
        private void HelpBox_GotFocus(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (tb.Font.Style == FontStyle.Italic)
            {
                tb.Text = "";
                tb.Font = new Font(tb.Font.FontFamily, tb.Font.Size);
                tb.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// Restores the placeholder for whichever box lost focus while blank; the text is chosen by
        /// comparing the sender with each box.
        /// </summary>
        private void HelpBox_LostFocus(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (String.IsNullOrWhiteSpace(tb.Text))
            {
                tb.Font = new Font(tb.Font.FontFamily, tb.Font.Size, FontStyle.Italic);
                tb.ForeColor = Color.Gray;
                if(tb==NameBox)
                    tb.Text = "Your Name";
                else if(tb==EmailBox)
                    tb.Text = "Your Email";
                else if(tb==MsgBox)
                    tb.Text = "Your Message";
            }
        }

        /// <summary>
        /// Clear All asks for confirmation, empties all three boxes, and restores placeholders in
        /// the unfocused ones, leaving the focused box empty for typing. Send Message validates
        /// name, email and message in that order and shows the first failure.
        /// </summary>
        private void HelpButtonBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (sender == ClearAllBox)
            {
                if (DialogResult.No == MessageBox.Show("Are you sure you want to clear everything?", "V-Radio", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return;
                NameBox.Text = "";
                EmailBox.Text = "";
                MsgBox.Text = "";
                if (!NameBox.Focused)
                    HelpBox_LostFocus(NameBox, null);
                if (!EmailBox.Focused)
                    HelpBox_LostFocus(EmailBox, null);
                if (!MsgBox.Focused)
                    HelpBox_LostFocus(MsgBox, null);
            }
            else if (sender == SendMsgBox)
            {
                String Result = "";
                // The name fails if it is still the placeholder or shorter than 2 characters. The
                // message fails under 20 characters, so the 12-character placeholder Your Message
                // always fails.
                if (NameBox.Font.Style == FontStyle.Italic || NameBox.Text.Length < 2)
                    Result = "Please enter a valid name!";
                else if (Email_Is_Valid() == false)
                    Result = "The email address seems to be invalid!";
                else if (MsgBox.Text.Length < 20)
                    Result = "The message you are trying to send is too short!";
                else
                {
                    // The message loses '[' and ']', and the name also loses ',', because the
                    // request is sent as [ name,email,message] with commas between fields and
                    // brackets around it. The email is not stripped because Email_Is_Valid already
                    // rejects those characters.
                    String OutMsg = "";
                    for (int i = 0; i < MsgBox.Text.Length; i++)
                    {
                        if (MsgBox.Text[i] != '[' && MsgBox.Text[i] != ']')
                            OutMsg = OutMsg + MsgBox.Text[i];
                    }
                    String OutName = "";
                    for (int i = 0; i < NameBox.Text.Length; i++)
                    {
                        if (NameBox.Text[i] != '[' && NameBox.Text[i] != ']' && NameBox.Text[i] != ',')
                            OutName = OutName + NameBox.Text[i];
                    }

                    // When Send returns false, the handler returns without showing a dialog.
                    if (MainForm.Send("[ " + OutName + "," + EmailBox.Text + "," + OutMsg + "]") == true)
                        Result = "Your message has been sent successfully! You will get an answer (if needed) on the email address you provided as soon as possible.";
                    else
                        return;
                }
                MessageBox.Show(Result, "V-Radio", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Repaints only the button entered, highlighted.
        /// </summary>
        private void HelpButtonBox_MouseEnter(object sender, EventArgs e)
        {
            if (sender == ClearAllBox)
                Paint_Help_Elements(0, true, false);
            else
                Paint_Help_Elements(1, false, true);
        }
        private void HelpButtonBox_MouseLeave(object sender, EventArgs e)
        {
            if (sender == ClearAllBox)
                Paint_Help_Elements(0, false, false);
            else
                Paint_Help_Elements(1, false, false);
        }
        /// <summary>
        /// Checks the email text with a small state machine: atMode 0 is before '@', 1 is the first
        /// label after it, 2 is any later label, and cnt counts characters in the current part. The
        /// part before '@' needs 2 or more characters (letters, digits, '-', '_', single dots, not
        /// first or last). Each domain label needs 2 or more letters or digits, with at least one
        /// dot. Two letters, '@', two letters, '.', two letters passes; one letter before '@' fails
        /// there.
        /// </summary>
        private bool Email_Is_Valid()
        {
            int atMode = 0;
            int cnt = 0;
            for (int i = 0; i < EmailBox.Text.Length; i++)
            {
                if (EmailBox.Text[i] == '.')
                {
                    // A dot after '@' closes a domain label of at least 2 characters and moves to
                    // mode 2.
                    if (atMode != 0 && cnt > 1)
                    {
                        atMode = 2;
                        cnt = 0;
                    }
                    else if (atMode == 0 && cnt > 0 && EmailBox.Text[i - 1] != '.')
                        cnt++;
                    else
                        return false;
                }
                else if (EmailBox.Text[i] == '@')
                {
                    if (atMode == 0 && cnt > 1 && EmailBox.Text[i - 1] != '.')
                    {
                        atMode = 1;
                        cnt = 0;
                    }
                    else
                        return false;
                }
                else if (atMode == 0 && (EmailBox.Text[i] == '-' || EmailBox.Text[i] == '_'))
                    cnt++;
                else if (EmailBox.Text[i] >= 'a' && EmailBox.Text[i] <= 'z')
                    cnt++;
                else if (EmailBox.Text[i] >= 'A' && EmailBox.Text[i] <= 'Z')
                    cnt++;
                else if (EmailBox.Text[i] >= '0' && EmailBox.Text[i] <= '9')
                    cnt++;
                else
                    return false;
            }
            // The last label must also have at least 2 characters, and mode 2 confirms a dot came
            // after '@'.
            if (atMode == 2 && cnt > 1)
                return true;
            return false;
        }
        #endregion

    }
}
