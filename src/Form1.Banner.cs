/*
 * Draws and drives a rotating station banner at the top of the main window, alternating between
 * the hot station and a list of featured stations. The constructor builds two 23-pixel arrow tabs
 * and a banner PictureBox and adds them to the owning form. Every visual change comes from
 * Update_Interface, which redraws a fresh bitmap from the shared fields is_Hot, Featured_Index,
 * is_Expanded and MStatus, plus the form's CalleNixData. Mouse handlers change those fields and then
 * redraw. Reduce_Time, called repeatedly from outside, counts Time down and advances the rotation
 * through the same path as a click on the right tab. Clicks on the expanded banner pass the
 * current station to the form to play it, add it to favourites or open its website.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Facebook;
using AxWMPLib;



namespace V_Radio_II
{
    public partial class Form1
    {
        public enum ConnectionState
        {
            Disconnected,
            Connecting,
            Connected
        }

        public enum InfoStyle
        {
            ListenTo,
            Open,
            Rate,
            Playback
        }

        public enum Panes
        {
            Radiolists,
            Favorites,
            History,
            Search
        }

        #region " V-Net Banner "

        public partial class CalleNixBanner
        {
            /// <summary>
            /// Update_Interface runs at the end of this constructor and reads MainForm.CalleNixData,
            /// BannerImages and the other image lists, so the form must have those ready before it
            /// creates the banner.
            /// </summary>
            public CalleNixBanner(Form1 mform)
            {
                MainForm = mform;

                //Default Time on any Page = 15 Seconds
                TotalTime = 15;
                // Time counts down from TotalTime, and Change_Mode sets it back to TotalTime after
                // every tab change.
                Time = TotalTime;

                //We Start at Hot Station
                is_Hot = true;

                //Update Default Sizes
                BannerSize = new Size(266, 30);
                ChangeTabBoxSize = new Size(23, 30);
                // The expanded height of 126 leaves room below the 30-pixel strip for the 90-pixel
                // logo and the 61-pixel buttons defined further down.
                ExpandedBannerSize = new Size(BannerSize.Width, 126);

                //Create the Tab Buttons
                ChangeTabBox = new PictureBox[2];
                for (int i = 0; i < 2; i++)
                {
                    ChangeTabBox[i] = new PictureBox();
                    ChangeTabBox[i].Size = ChangeTabBoxSize;
                    // The tabs sit side by side at x=0 and x=23, which is why the banner below
                    // starts at x=46.
                    ChangeTabBox[i].Location = new System.Drawing.Point(i * ChangeTabBoxSize.Width, 0);
                    ChangeTabBox[i].MouseClick += ChangeTabBox_MouseClick;
                    // A fast second click arrives as a double click rather than a click, so
                    // handling both events makes every click step the rotation.
                    ChangeTabBox[i].MouseDoubleClick += ChangeTabBox_MouseClick;
                    ChangeTabBox[i].MouseEnter += ChangeTabBox_MouseEnter;
                    ChangeTabBox[i].MouseLeave += ChangeTabBox_MouseLeave;
                }
                MainForm.Controls.AddRange(ChangeTabBox);
                // -1 matches neither tab index, so both tabs are drawn without a highlight.
                Update_ChangeButtonsInterface(-1); //-1 is Out

                //For Picking the right button if we are in expanded mode
                FavButton = new Rectangle(120, 55, 61, 61);
                // These rectangles use expanded-banner coordinates. Favourites spans x 120–181 and
                // Website x 191–252, both at y 55–116, and the logo spans x 5–95, y 31–121. None
                // of them reaches the top 30 rows, so in the compact strip no click or hover can
                // hit a button.
                WebButton = new Rectangle(FavButton.Right + 10, FavButton.Top, FavButton.Width, FavButton.Height);
                LogoButton = new Rectangle(5, 31, 90, 90);

                Box = new PictureBox();
                Box.Size = BannerSize;
                Box.Location = new System.Drawing.Point(46, 0);
                Box.MouseClick += Box_MouseClick;
                Box.MouseMove += Box_MouseMove;
                Box.MouseLeave += Box_MouseLeave;
                MainForm.Controls.Add(Box);
                // The banner starts compact, and the first mouse move over it expands it.
                is_Expanded = false;

                MStatus = MouseStatus.Out;
                Update_Interface();
            }

            /// <summary>
            /// Rebuilds the whole banner image on each call rather than patching it. It picks the
            /// compact or expanded layout, then the hot or featured content. When the selected
            /// station is null, only the translucent background is drawn.
            /// </summary>
            public void Update_Interface()
            {
                // When the form's Info_Mouse_Over flag is set, the compact strip is drawn even if
                // is_Expanded is true.
                Image OutImg;
                Graphics OutImgGraphics;

                //In Banner Mode, Or We Are Currently Hovering Over the Info!
                if (!is_Expanded || MainForm.Info_Mouse_Over)
                {

                    //If Changed To Banner Mode
                    if (Box.Size != BannerSize)
                    {
                        // The box shrinks from 126 back to 30 rows here once the banner is no
                        // longer expanded.
                        Box.Size = BannerSize;
                    }
                    OutImg = new Bitmap(BannerSize.Width, BannerSize.Height);
                    OutImgGraphics = Graphics.FromImage(OutImg);
                    //Background
                    OutImgGraphics.FillRectangle(new SolidBrush(Color.FromArgb(80, 100, 100, 160)), 0, 0, OutImg.Width, OutImg.Height);

                    if (is_Hot && MainForm.CalleNixData.HotStation != null)
                    {
                        //Draw Icon
                        OutImgGraphics.DrawImage(MainForm.BannerImages.Images["Hot"], 5, 0, BannerSize.Height - 2, BannerSize.Height - 2);

                        //Draw Text
                        string HotStationName = MainForm.CalleNixData.HotStation.Name;
                        // Without a unit this font is measured in points, but only its numeric
                        // Size is reused, so the first loop pass yields a 16-pixel bold font.
                        Font DrawFont = new Font("Verdana", 17.0f);
                        SizeF MeasuredF;
                        // Shrinks the font one pixel at a time until the name fits in 242 pixels
                        // (266 − 30 + 6). For example, a name measuring 250 at 16 px and 238 at 15
                        // px is drawn at 15 px.
                        do
                        {
                            DrawFont = new Font("Verdana", DrawFont.Size - 1.0f, FontStyle.Bold, GraphicsUnit.Pixel);
                            MeasuredF = OutImgGraphics.MeasureString(HotStationName, DrawFont);
                        } while (MeasuredF.Width > BannerSize.Width - BannerSize.Height + 6);
                        // The text starts at x=40, ten pixels past the square icon, and is centred
                        // vertically in the 30-pixel strip.
                        OutImgGraphics.DrawString(HotStationName, DrawFont, new SolidBrush(Color.Salmon), BannerSize.Height + 10, (BannerSize.Height - MeasuredF.Height) / 2);
                    }
                    else if (!is_Hot && MainForm.CalleNixData.FeaturedStation != null && MainForm.CalleNixData.FeaturedStation[Featured_Index] != null)
                    {
                        //Draw Icon
                        OutImgGraphics.DrawImage(MainForm.BannerImages.Images["Featured"], 5, 0, BannerSize.Height - 2, BannerSize.Height - 2);

                        //Draw Text
                        string FeaturedStationName = MainForm.CalleNixData.FeaturedStation[Featured_Index].Name;
                        // Same fitting as the hot branch, but using the featured station at
                        // Featured_Index with a yellow tint.
                        Font DrawFont = new Font("Verdana", 17.0f);
                        SizeF MeasuredF;
                        do
                        {
                            DrawFont = new Font("Verdana", DrawFont.Size - 1.0f, FontStyle.Bold, GraphicsUnit.Pixel);
                            MeasuredF = OutImgGraphics.MeasureString(FeaturedStationName, DrawFont);
                        }
                        while (MeasuredF.Width > BannerSize.Width - BannerSize.Height + 6);
                        OutImgGraphics.DrawString(FeaturedStationName, DrawFont, new SolidBrush(Color.LightGoldenrodYellow), BannerSize.Height + 10, (BannerSize.Height - MeasuredF.Height) / 2);
                    }
                }
                else
                {
                    //Expanded Mode It Is :)
                    if (Box.Size != ExpandedBannerSize)
                    {
                        Box.Size = ExpandedBannerSize;
                        // Bringing the box to the front keeps the enlarged 126-pixel banner above
                        // any controls it now overlaps.
                        Box.BringToFront();
                    }
                    OutImg = new Bitmap(ExpandedBannerSize.Width, ExpandedBannerSize.Height);
                    OutImgGraphics = Graphics.FromImage(OutImg);
                    //Background
                    OutImgGraphics.FillRectangle(new SolidBrush(Color.FromArgb(80, 100, 100, 160)), 0, 0, OutImg.Width, OutImg.Height);

                    if (is_Hot && MainForm.CalleNixData.HotStation != null)
                    {
                        //Draw Icon
                        OutImgGraphics.DrawImage(MainForm.BannerImages.Images["Hot"], 5, 0, BannerSize.Height - 2, BannerSize.Height - 2);
                        // The heading sits at y=4 inside the top strip, and the larger station
                        // name is drawn below it.
                        OutImgGraphics.DrawString("Hot Right Now", new Font("Verdana", 12.0f, FontStyle.Bold), new SolidBrush(Color.Salmon), BannerSize.Height + 10, 4);

                        //Draw Text
                        string HotStationName = MainForm.CalleNixData.HotStation.Name;
                        // The first loop pass gives an 18-pixel bold font.
                        Font DrawFont = new Font("Verdana", 19.0f);
                        SizeF MeasuredF;
                        do
                        {
                            DrawFont = new Font("Verdana", DrawFont.Size - 1.0f, FontStyle.Bold, GraphicsUnit.Pixel);
                            MeasuredF = OutImgGraphics.MeasureString(HotStationName, DrawFont);
                        } while (MeasuredF.Width > BannerSize.Width - 102);
                        // The name must fit in 164 pixels (266 − 102) and is centred in the area
                        // right of the logo column at x=100. A 120-pixel name starts at 100 + (166
                        // − 120) / 2 = 123, with its vertical middle at y=40.
                        OutImgGraphics.DrawString(HotStationName, DrawFont, new SolidBrush(Color.OrangeRed), 100 + (BannerSize.Width - 100 - MeasuredF.Width) / 2, 40 - MeasuredF.Height / 2);

                        //Buttons
                        //Draw the Logo
                        if (MainForm.CalleNixData.HotStationImage != null)
                        {
                            // Draws a 2-pixel coloured frame, then a white fill, so a logo with
                            // transparent parts shows on white.
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.IndianRed), LogoButton.Left - 2, LogoButton.Top - 2, LogoButton.Width + 4, LogoButton.Height + 4);
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.White), LogoButton);
                            OutImgGraphics.DrawImage(MainForm.CalleNixData.HotStationImage, LogoButton); //Logo
                        }

                        // Only one hover effect is drawn at a time, matching the single MStatus
                        // value chosen in Box_MouseMove.
                        if (MStatus == MouseStatus.OverFavorites)
                        {
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.AliceBlue), FavButton);
                        }
                        else if (MStatus == MouseStatus.OverWebsite)
                        {
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.AliceBlue), WebButton);
                        }
                        else if (MStatus == MouseStatus.Over)
                        {
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.FromArgb(70, Color.Gray)), LogoButton);
                            // Centres the play icon on the 90-by-90 logo. A 32-pixel icon gets an
                            // offset of (90 − 32) / 2 = 29, which places it at (34, 60).
                            OutImgGraphics.DrawImage(MainForm.PlayStopImages.Images["Play"], LogoButton.Left + (LogoButton.Width - MainForm.PlayStopImages.Images["Play"].Width) / 2, LogoButton.Top + (LogoButton.Width - MainForm.PlayStopImages.Images["Play"].Width) / 2);
                        }
                        // The button images are drawn after any highlight fill, so the fill stays
                        // behind them.
                        OutImgGraphics.DrawImage(MainForm.CalleNixButtons.Images["AddFav"], FavButton); //Favorites
                        OutImgGraphics.DrawImage(MainForm.CalleNixButtons.Images["VisitWeb"], WebButton); //Website
                    }
                    else if (!is_Hot && MainForm.CalleNixData.FeaturedStation != null && MainForm.CalleNixData.FeaturedStation[Featured_Index] != null)
                    {
                        //Draw Icon
                        OutImgGraphics.DrawImage(MainForm.BannerImages.Images["Featured"], 5, 0, BannerSize.Height - 2, BannerSize.Height - 2);
                        // The featured branch mirrors the hot branch and differs only in images,
                        // colours and the indexed station data.
                        OutImgGraphics.DrawString("Featured Station", new Font("Verdana", 12.0f, FontStyle.Bold), new SolidBrush(Color.LightGoldenrodYellow), BannerSize.Height + 10, 4);

                        //Draw Text
                        string FeaturedStationName = MainForm.CalleNixData.FeaturedStation[Featured_Index].Name;
                        Font DrawFont = new Font("Verdana", 19.0f);
                        SizeF MeasuredF;
                        do
                        {
                            DrawFont = new Font("Verdana", DrawFont.Size - 1.0f, FontStyle.Bold, GraphicsUnit.Pixel);
                            MeasuredF = OutImgGraphics.MeasureString(FeaturedStationName, DrawFont);
                        } while (MeasuredF.Width > BannerSize.Width - 102);
                        OutImgGraphics.DrawString(FeaturedStationName, DrawFont, new SolidBrush(Color.Gold), 100 + (BannerSize.Width - 100 - MeasuredF.Width) / 2, 40 - MeasuredF.Height / 2);

                        //Buttons
                        //Draw the Logo
                        if (MainForm.CalleNixData.FeaturedStationImage[Featured_Index] != null)
                        {
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.Gold), LogoButton.Left - 2, LogoButton.Top - 2, LogoButton.Width + 4, LogoButton.Height + 4);
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.White), LogoButton);
                            // Both the logo image and the station come from the arrays at the same
                            // Featured_Index, so the two arrays are read in parallel.
                            OutImgGraphics.DrawImage(MainForm.CalleNixData.FeaturedStationImage[Featured_Index], LogoButton); //Logo
                        }

                        if (MStatus == MouseStatus.OverFavorites)
                        {
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.AliceBlue), FavButton);
                        }
                        else if (MStatus == MouseStatus.OverWebsite)
                        {
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.AliceBlue), WebButton);
                        }
                        else if (MStatus == MouseStatus.Over)
                        {
                            OutImgGraphics.FillRectangle(new SolidBrush(Color.FromArgb(70, Color.Gray)), LogoButton);
                            OutImgGraphics.DrawImage(MainForm.PlayStopImages.Images["Play"], LogoButton.Left + (LogoButton.Width - MainForm.PlayStopImages.Images["Play"].Width) / 2, LogoButton.Top + (LogoButton.Width - MainForm.PlayStopImages.Images["Play"].Width) / 2);
                        }
                        OutImgGraphics.DrawImage(MainForm.CalleNixButtons.Images["AddFav"], FavButton); //Favorites
                        OutImgGraphics.DrawImage(MainForm.CalleNixButtons.Images["VisitWeb"], WebButton); //Website
                    }
                }

                OutImgGraphics.Dispose();
                //For Repainting Purposes Only (Get rid of the Banner Selection Stuff lol)
                Replace_Image(Box, OutImg);
            }

            /// <summary>
            /// Redraws both arrow tabs. The tab matching OverIndex gets alpha 125 instead of 80,
            /// and any value other than 0 or 1 highlights neither.
            /// </summary>
            public void Update_ChangeButtonsInterface(int OverIndex = -1)
            {
                //Update the Change Tab Buttons
                Image OutImg;
                Graphics OutImgGraphics;
                for (int i = 0; i < 2; i++)
                {
                    OutImg = new Bitmap(ChangeTabBoxSize.Width, ChangeTabBoxSize.Height);
                    OutImgGraphics = Graphics.FromImage(OutImg);

                    int AlphaValue = 80; //Default
                    if (i == OverIndex) AlphaValue = 125; //Mouse Over

                    OutImgGraphics.FillRectangle(new SolidBrush(Color.FromArgb(AlphaValue, 100, 100, 160)), 0, 0, OutImg.Width, OutImg.Height);

                    string INDICATOR = "<";
                    if (i == 1) INDICATOR = ">";

                    // Index 0 is the backward tab "<" and index 1 is the forward tab ">".
                    OutImgGraphics.DrawString(INDICATOR, new Font("Verdana", 17, FontStyle.Regular), new SolidBrush(Color.FromArgb(128, 180, 160, 160)), -2, -1);

                    OutImgGraphics.Dispose();
                    Replace_Image(ChangeTabBox[i], OutImg);
                }
            }

            /// <summary>
            /// Moves the hot/featured rotation forward or back. Forward from hot shows the featured
            /// station at the current index without moving the index. Forward from a featured
            /// station increments the index, switches to hot whenever the new index is a multiple
            /// of 3, and then wraps at the list length. With 5 featured stations the forward order
            /// is Hot, F0, F1, F2, Hot, F3, F4, F0, F1, F2, Hot, because index 5 is not a multiple
            /// of 3 and the wrap goes straight to F0.
            /// </summary>
            private void Change_Mode(bool is_Forward = true)
            {
                //No Featured Radio Stations.. Lol
                if (MainForm.CalleNixData.FeaturedStation == null || MainForm.CalleNixData.FeaturedStation.Length == 0)
                {
                    // Returning here leaves is_Hot unchanged, so with a null or empty featured
                    // list the banner never leaves the hot station. Time is not reset on this
                    // path.
                    return;
                }

                if (is_Forward) //Left to Right Click
                {
                    //Change Tab Next
                    if (is_Hot)
                    {
                        is_Hot = false;
                    }
                        //3 Featured Stations Pass, Time to Go to Hot Station
                    else
                    {
                        Featured_Index++;
                        // This check runs before the wrap, so hot is shown whenever the
                        // incremented index is 3, 6 and so on, even when that index equals the
                        // length and is then reset to 0.
                        if (Featured_Index % 3 == 0) is_Hot = true;
                        //If We are at the End of Our List, We Go Back to First.. :)
                        if (Featured_Index == MainForm.CalleNixData.FeaturedStation.Length) Featured_Index = 0;
                    }
                }
                else //Right to Left Click
                {
                    //Change Tab Previous
                    if (is_Hot)
                    {
                        // Going back from hot steps to the previous featured station, wrapping
                        // from index 0 to the last one.
                        is_Hot = false;
                        if (Featured_Index == 0)
                        {
                            Featured_Index = MainForm.CalleNixData.FeaturedStation.Length - 1;
                        }
                        else
                        {
                            Featured_Index--;
                        }
                    }
                        //3 Featured Stations Pass, Time to Go to Hot Station
                    else
                    {
                        // Going back from a featured index that is a multiple of 3 returns to hot
                        // without changing the index, which undoes where the forward step left
                        // off. Any other index simply decrements.
                        if (Featured_Index % 3 == 0) is_Hot = true;
                        else Featured_Index--;
                    }

                }
                // Every tab change, manual or automatic, restarts the 15-tick countdown.
                Time = TotalTime;
                Update_Interface();
            }

            /// <summary>
            /// Each call decrements Time, and when it reaches zero the rotation moves forward.
            /// </summary>
            public void Reduce_Time()
            {
                //Stop Countdown When Mouse is Over!
                //Reset if Going to Change Time. lol
                if (is_Expanded && Time < 6)
                {
                    // While the banner is expanded, the count is pushed back up to 6. It then
                    // alternates between 5 and 6 and cannot reach zero. For example, expanding at
                    // Time 2 gives 3, 4, 5, 6, 5, 6 and so on.
                    Time++;
                    return;
                }


                if (--Time <= 0)
                {
                    // Reuses the forward tab's click path. That handler only compares sender and
                    // never reads the event args, so passing null is fine.
                    ChangeTabBox_MouseClick(ChangeTabBox[1], null); //Simulate Clicking on Go Forward
                }

            }

            //The MainBox/Banner
            private void Box_MouseClick(object sender, MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Left) return;
                //Empty!
                if (is_Hot && MainForm.CalleNixData.HotStation == null) return;
                // is_Hot can only be false after Change_Mode has found a non-empty featured array,
                // so that array is not null here.
                if (!is_Hot && MainForm.CalleNixData.FeaturedStation[Featured_Index] == null) return;

                // The hit tests use expanded-layout coordinates. A click outside all three
                // rectangles only triggers the redraw below.
                if (LogoButton.Contains(e.Location))
                {
                    if (is_Hot)
                    {
                        MainForm.Set_Active_Station(MainForm.CalleNixData.HotStation, MainForm.CalleNixData.HotStationImage);
                    }
                    else
                    {
                        MainForm.Set_Active_Station(MainForm.CalleNixData.FeaturedStation[Featured_Index], MainForm.CalleNixData.FeaturedStationImage[Featured_Index]);
                    }
                }
                else if (FavButton.Contains(e.Location))
                {
                    if (is_Hot)
                    {
                        MainForm.FavoriteMenu.Add_Favorite(MainForm.CalleNixData.HotStation, MainForm.CalleNixData.HotStationImage);
                    }
                    else
                    {
                        MainForm.FavoriteMenu.Add_Favorite(MainForm.CalleNixData.FeaturedStation[Featured_Index], MainForm.CalleNixData.FeaturedStationImage[Featured_Index]);
                    }
                }
                else if (WebButton.Contains(e.Location))
                {
                    if (is_Hot)
                    {
                        MainForm.CalleNixData.HotStation.Visit_Website();
                    }
                    else
                    {
                        MainForm.CalleNixData.FeaturedStation[Featured_Index].Visit_Website();
                    }
                }

                // The redraw shows any state the action above changed.
                Update_Interface();
            }

            private void Box_MouseMove(object sender, MouseEventArgs e)
            {
                // The first move only expands the banner and returns, so hit testing starts with
                // the next move.
                if (!is_Expanded)
                {
                    is_Expanded = true;
                    Update_Interface();
                    return;
                }

                // The status is picked in the order Favourites, Website, logo, and anything else
                // counts as Out.
                MouseStatus CorrectStatus;

                //Pick a New Correct Status!
                if (FavButton.Contains(e.Location))
                {
                    CorrectStatus = MouseStatus.OverFavorites;
                }
                else if (WebButton.Contains(e.Location))
                {
                    CorrectStatus = MouseStatus.OverWebsite;
                }
                else if (LogoButton.Contains(e.Location))
                {
                    CorrectStatus = MouseStatus.Over;
                }
                else
                {
                    CorrectStatus = MouseStatus.Out;
                }

                // Redrawing only when the status changes avoids building a new bitmap for every
                // pixel of pointer movement.
                if (CorrectStatus != MStatus)
                {
                    MStatus = CorrectStatus;
                    Update_Interface();
                }
            }

            private void Box_MouseLeave(object sender, EventArgs e)
            {

                // Leaving the banner shrinks it back to the 30-pixel strip and clears any hover
                // highlight, so the next expansion doesn't show a stale one.
                is_Expanded = false;
                MStatus = MouseStatus.Out;
                Update_Interface();
            }

            //For Change Tabs
            private void ChangeTabBox_MouseClick(object sender, MouseEventArgs e)
            {
                // Tells the tabs apart by reference: the left tab goes back and anything else goes
                // forward. Reduce_Time relies on this when it passes ChangeTabBox[1].
                if (ChangeTabBox[0] == sender) Change_Mode(false);
                else Change_Mode();
            }

            /// <summary>
            /// Hovering a tab also expands the banner, so the station's buttons stay visible while
            /// the user browses with the arrows. Because is_Expanded is true, Reduce_Time also
            /// holds the countdown.
            /// </summary>
            private void ChangeTabBox_MouseEnter(object sender, EventArgs e)
            {
                //Enable Expanded Mode, Highlight Button
                is_Expanded = true;
                Update_Interface();
                int S;
                if (ChangeTabBox[0] == sender)
                {
                    S = 0;
                }
                else
                {
                    S = 1;
                }

                Update_ChangeButtonsInterface(S);

            }

            private void ChangeTabBox_MouseLeave(object sender, EventArgs e)
            {
                //Disables Expanded Mode, Stops Highlight from Selecting the Button
                is_Expanded = false;
                Update_Interface();
                // Called with no argument, OverIndex defaults to -1, so both tabs lose their
                // highlight.
                Update_ChangeButtonsInterface();
            }
        }

        #endregion
    }
}
