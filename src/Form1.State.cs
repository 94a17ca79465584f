/*
 * The main window's own state and jobs: creating its runtime parts, playing a station, the active
 * station's image, played time and rating, and the slide bar's motion.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WMPLib;

namespace V_Radio_II
{
    public partial class Form1 : Form
    {
        public static class PanesEnum
        {
            // PaneManager's panes, in its own order
            public const int E_FavoritesPane = 0;
        }

        public class StateArgs
        {
            /// <summary>
            /// An image index carried together with the radiolist it belongs to.
            /// </summary>
            public int ImageID;
            public Radiolist Rlist;
        }

        /// <summary>
        /// Stays null until Set_Active_Station first succeeds, which is why the star, timer and
        /// info handlers test it before use.
        /// </summary>
        public Station ActiveStation;
        public Radiolist ActiveRlist;
        public Image InfoImage;
        /// <summary>
        /// Five star boxes; a star's index in this array plus one is the rating it stands for.
        /// </summary>
        public PictureBox[] StationStar;

        public FavoritesMenu FavoriteMenu;
        public RadiolistMenu RlistMenu;
        public HistoryMenu History;
        public SearchMenu Search;
        public PaneManager Manager;
        public SlideBar Slidebar;
        public CalleNixBanner Banner;
        public VNetworkData CalleNixData;
        public VNetwork CalleNix;
        public Form3 SettingsForm;
        public Form5 AboutForm;
        private NowPlaying SongInfo;

        /// <summary>
        /// While true, Update_Station_Info skips its unforced updates, so the per-second
        /// played-time text does not overwrite the info text shown on hover.
        /// </summary>
        public bool Info_Mouse_Over;
        private bool is_Active_Station_Mouse_Over;
        private bool Star_Mouse_Over;
        private bool is_CalleNix_Mouse_Over;
        /// <summary>
        /// In MotionTimer_Tick these flags override Slide_Speed, and the right arrow wins when both
        /// are set.
        /// </summary>
        private bool RightArrowPushed, LeftArrowPushed;
        /// <summary>
        /// Signed step for the slide bar on each motion tick: negative from SlideNext, positive
        /// from SlidePrevious, and zero stops it.
        /// </summary>
        private int Slide_Speed;
        private int VolumeBallX;
        /// <summary>
        /// StatusUpdater retries the search box text on every tick until Search reports success.
        /// </summary>
        private bool Retry_Search;
        private bool has_Checked_for_Updates;

        public bool RememberPosition = true;
        public bool ShowInTaskbarWhenMinimized = false;
        public bool NowPlaying = true;

        private string AppId = "vradio";
        private string extendedPermissions = "publish_stream";

        public Form1()
        {
            InitializeComponent();

            // Both folders are relative to the working directory, and CreateDirectory does nothing
            // when a folder already exists, so every later read and write under Settings and
            // Stations has a parent to use.
            Directory.CreateDirectory("Settings");
            Directory.CreateDirectory("Stations");

            CalleNixData = new VNetworkData(this);

            // The stars must exist before Form1_Load calls Update_Stars.
            StationStar = new PictureBox[5];
            for (int i = 0; i < 5; i++)
            {
                StationStar[i] = new PictureBox();
                StationStar[i].Size = StarList.ImageSize;
                // Stars are right-aligned under PlayedTime, each one image width plus 2 pixels
                // apart; with 16-pixel images, star 0 sits at Right - 90 and star 4 at Right - 18,
                // ending 2 pixels short of Right.
                StationStar[i].Location = new Point(PlayedTime.Right - (5 - i) * (StarList.ImageSize.Width + 2), PlayedTime.Bottom + 3);
                StationStar[i].BackColor = Color.Transparent;
                StationStar[i].MouseEnter += new EventHandler(StationStar_MouseEnter);
                StationStar[i].MouseLeave += new EventHandler(StationStar_MouseLeave);
                StationStar[i].MouseClick += new MouseEventHandler(StationStar_MouseClick);
            }
            Controls.AddRange(StationStar);

            FavoriteMenu = new FavoritesMenu(this);
            RlistMenu = new RadiolistMenu(this);
            History = new HistoryMenu(this);
            Search = new SearchMenu(this);
            Manager = new PaneManager(this);
            Slidebar = new SlideBar(this);
            Banner = new CalleNixBanner(this);
            CalleNix = new VNetwork(this, this);
            SongInfo = new NowPlaying(this);

            encoder = Encoding.GetEncoding(28591);
            // 1 << 22 gives a buffer of 4,194,304 bytes.
            ReceivedBytes = new byte[1 << 22];
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            FB.Image = ButtonImages.Images["Facebook"];
            OptionsButton.Image = ButtonImages.Images["Settings"];
            InfoButton.Image = ButtonImages.Images["Info"];
            SlideNext.Image = SlideButtons.Images["Next"];
            SlidePrevious.Image = SlideButtons.Images["Previous"];
            VolumeBar.Image = VolumeBarImages.Images["VolumeBar"];
            VolumeBall.Image = VolumeBallImages.Images["VolumeBall"];
            NotifyIcon.Icon = Icon;
            // A null station with Over 0 shows all five stars white.
            Update_Stars(null, 0);

            Load_General_Settings();
            // The default of 50 holds only when LV.txt is missing or empty; a non-numeric first
            // line makes TryParse set Volume to 0.
            int Volume = 50;
            string[] Setting = Read_Setting("LV.txt");
            if (Setting.Length > 0)
                int.TryParse(Setting[0], out Volume);
            Set_Volume(Volume, true);
            Setting = Read_Setting("VC.txt");
            // Convert.ToString(true) is "True", and the comparison is case-sensitive; the pane
            // handler is called with null arguments as though it were clicked.
            if (Setting.Length > 0 && Setting[0] == Convert.ToString(true))
                CalleNix.CalleNixPaneButton_MouseClick(null, null);
            Setting = Read_Setting("WP.txt");
            // With no WP.txt, XY is the empty array, so the Length == 2 test fails; a line
            // "120,80" gives X = 120 and Y = 80.
            string[] XY = Setting.Length > 0 ? Setting[0].Split(',') : Setting;
            int X, Y;
            if (RememberPosition && XY.Length == 2 && int.TryParse(XY[0], out X) && int.TryParse(XY[1], out Y))
            {
                // Location is honoured at startup only when StartPosition is Manual.
                StartPosition = FormStartPosition.Manual;
                Location = new Point(X, Y);
            }
            Setting = Read_Setting("LRL.txt");
            if (Setting.Length > 0)
                RlistMenu.Choose_Radiolist(RlistMenu.Get_Rlist_Index(Setting[0]), false);

            Update_CalleNix();
            PTimer.Start();
            MotionTimer.Start();
            StatusUpdater.Start();
            ReconnectTimer.Start();
            // Calling the tick directly makes the first reconnect run now instead of after one
            // timer interval.
            ReconnectTimer_Tick(null, null);
        }

        /// <summary>
        /// Any failure, such as a missing file, yields an empty array, so callers only need to
        /// check Length.
        /// </summary>
        private static string[] Read_Setting(string File)
        {
            try
            {
                return System.IO.File.ReadAllLines("Settings/" + File);
            }
            catch
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Plays the station at Index of the active radiolist or of the favourites, if its name is
        /// still Name there; otherwise the station of that name is looked up in the list.
        /// </summary>
        public void Choose_Station(int Index, string Name, bool fromFavorites)
        {
            Radiolist List = fromFavorites ? FavoriteMenu.Favorite : ActiveRlist;
            if (List == null)
                return;
            // A stale index is caught by bounds and name: if slot 3 now holds another station, the
            // station is found again by Name, and a failed lookup below that zero ends the call.
            if (Index < 0 || Index >= List.StationsCount || List.Station_List[Index] == null || List.Station_List[Index].Name != Name)
                Index = List.Locate_Station(Name);
            if (Index < 0)
                return;

            // The ImageList string indexer returns null for an unknown key, and Set_Active_Station
            // then draws a generated image instead.
            Image StationImage = fromFavorites ? FavoriteMenu.Images.Images[Name] : StationImages.Images[Name];
            // The last-played file is written only for radiolist plays that actually started; file
            // errors are ignored.
            if (!Set_Active_Station(List.Station_List[Index], StationImage) || fromFavorites)
                return;

            string Dir = "Stations/Radiolists/LastPlayedStation/";
            try
            {
                Directory.CreateDirectory(Dir);
                File.WriteAllText(Dir + List.Name + ".lps", Name);
            }
            catch { }
        }

        public bool Set_Active_Station(Station NewStation, Image StationImage)
        {
            // A station with no stream is refused before any state changes, so the current station
            // keeps playing.
            if (NewStation == null || string.IsNullOrWhiteSpace(NewStation.Stream))
                return false;

            // The old station's statistics are saved before it is replaced; the new one's are
            // loaded first, so the added hit counts on top of its stored total.
            Save_Statistics(ActiveStation);
            ActiveStation = NewStation;
            ActiveStation.Load_Statistics();
            ActiveStation.Hits++;

            if (StationImage == null)
                StationImage = Make_Station_Image(new Size(125, 125), ActiveStation.Name);
            // Clearing first keeps the active image at index 0, where Paint_ActiveStation and the
            // history entry read it.
            ActiveStationImageList.Images.Clear();
            ActiveStationImageList.Images.Add(ActiveStation.Name, StationImage);

            axWindowsMediaPlayer1.URL = ActiveStation.Stream;
            axWindowsMediaPlayer1.Ctlcontrols.play();

            History.Add(ActiveStation, ActiveStationImageList.Images[0], Get_Time());
            SongInfo.Init_New_Worker();
            Remove_Info();
            ActiveStationImage.Visible = true;
            return true;
        }

        public void Paint_ActiveStation(WMPPlayState State)
        {
            // An info image, when set, takes priority over the station's own image.
            Image StationImage = InfoImage;
            if (StationImage == null && ActiveStation != null && ActiveStationImageList.Images.Count > 0)
                StationImage = ActiveStationImageList.Images[0];
            if (StationImage == null)
            {
                ActiveStationImage.Visible = false;
                return;
            }

            // Play states other than playing, buffering and transitioning keep the "ASNC" border.
            string Border = "ASNC";
            if (State == WMPPlayState.wmppsPlaying)
                Border = "ActiveStationBorder";
            else if (State == WMPPlayState.wmppsBuffering)
                Border = "ASBuf";
            else if (State == WMPPlayState.wmppsTransitioning)
                Border = "ASCon";

            // Drawing on a new Bitmap leaves the border image in the list unchanged.
            Image Img = new Bitmap(StationBorderBig.Images[Border]);
            Graphics g = Graphics.FromImage(Img);
            // The station image fills the border minus a 5-pixel margin on each side.
            Rectangle Inner = new Rectangle(5, 5, Img.Width - 10, Img.Height - 10);
            g.FillRectangle(new SolidBrush(Color.White), Inner);
            g.DrawImage(StationImage, Inner);
            // The play or stop overlay appears only on hover with no info image; stop is shown
            // unless the player is ready or stopped.
            if (is_Active_Station_Mouse_Over && InfoImage == null)
            {
                Image Button = PlayStopImages.Images["Stop"];
                if (State == WMPPlayState.wmppsReady || State == WMPPlayState.wmppsStopped)
                    Button = PlayStopImages.Images["Play"];
                g.FillRectangle(new SolidBrush(Color.FromArgb(70, Color.Gray)), Inner);
                g.DrawImage(Button, (Img.Width - Button.Width) / 2, (Img.Height - Button.Height) / 2);
            }
            ActiveStationImage.Image = Img;
            ActiveStationImage.Visible = true;
        }

        public string Get_PTime(int playTime, int hits)
        {
            // For example, 3725 and 1 give "Played 1h 2m 5s, 1 hit".
            return "Played " + playTime / 3600 + "h " + (playTime / 60) % 60 + "m " + playTime % 60 + "s, " +
                   hits + (hits == 1 ? " hit" : " hits");
        }

        private void Update_Station_Info(bool Forced)
        {
            if (Info_Mouse_Over && !Forced)
                return;
            if (ActiveStation == null)
                PlayedTime.Text = "";
            else
                PlayedTime.Text = Get_PTime(ActiveStation.PlayTime, ActiveStation.Hits);
        }

        private void PTimer_Tick(object sender, EventArgs e)
        {
            // Play time grows by one per tick only while the player is actually playing; the
            // banner's time is reduced on every tick.
            if (ActiveStation != null && axWindowsMediaPlayer1.playState == WMPPlayState.wmppsPlaying)
            {
                ActiveStation.PlayTime++;
                Update_Station_Info(false);
            }
            Banner.Reduce_Time();
        }

        /// <summary>
        /// Shows the rating of Stat on the five stars, or the first Over stars lit while the mouse
        /// is over a star.
        /// </summary>
        private void Update_Stars(Station Stat, int Over)
        {
            // With Rating 3 and Over 0 this gives Star, Star, Star, WhiteStar, WhiteStar; with
            // Over 2, stars 0 and 1 are OverStar and the rest white, whatever the rating.
            for (int i = 0; i < 5; i++)
            {
                string Key = "WhiteStar";
                if (Over > 0 && i < Over)
                    Key = "OverStar";
                else if (Over == 0 && Stat != null && i < Stat.Rating)
                    Key = "Star";
                StationStar[i].Image = StarList.Images[Key];
            }
        }

        private void StationStar_MouseEnter(object sender, EventArgs e)
        {
            if (ActiveStation == null)
                return;
            // The hovered star's index plus one is the rating it offers, from 1 to 5.
            int Rating = Array.IndexOf(StationStar, sender) + 1;
            Set_Info("Rate " + ActiveStation.Name + ": " + Rating + "/5", InfoStyle.Rate);
            Update_Stars(ActiveStation, Rating);
        }

        private void StationStar_MouseLeave(object sender, EventArgs e)
        {
            if (ActiveStation != null)
                Remove_Info();
        }

        private void StationStar_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || ActiveStation == null)
                return;
            // The rating is saved at once; passing it as Over shows the chosen count in the hover
            // style.
            ActiveStation.Rating = Array.IndexOf(StationStar, sender) + 1;
            Save_Statistics(ActiveStation);
            Update_Stars(ActiveStation, ActiveStation.Rating);
        }

        private void SlideNext_MouseMove(object sender, MouseEventArgs e)
        {
            // Speed grows toward the right edge: at X 0 the step is -2, at X 20 it is -7.
            Slide_Speed = -(2 + e.X / 4);
        }

        private void SlideNext_MouseLeave(object sender, EventArgs e)
        {
            Slide_Speed = 0;
        }

        private void SlidePrevious_MouseMove(object sender, MouseEventArgs e)
        {
            // Speed grows toward the left edge: on a 40-pixel button, X 0 gives 12 and X 40 gives
            // 2.
            Slide_Speed = 2 + (SlidePrevious.Width - e.X) / 4;
        }

        private void SlidePrevious_MouseLeave(object sender, EventArgs e)
        {
            Slide_Speed = 0;
        }

        private void MotionTimer_Tick(object sender, EventArgs e)
        {
            int Step = Slide_Speed;
            if (RightArrowPushed)
                Step = -10;
            else if (LeftArrowPushed)
                Step = 10;
            // Nothing moves unless a radiolist is selected.
            if (Step != 0 && RlistMenu.SelectedIndex >= 0)
                Slidebar.StepStationImages(Step);
        }

        private void StatusUpdater_Tick(object sender, EventArgs e)
        {
            CheckForMessages();
            Update_CalleNix();
            if (Retry_Search && Search.Search(SearchBox.Text))
                Retry_Search = false;
        }
    }
}
