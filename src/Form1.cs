/*
 * Creates and configures the window's controls, image lists, timers and menus, wiring their events
 * to Form1 handlers while layout stays suspended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Threading;
namespace V_Radio_II
{
    public partial class Form1 : Form
    {
        #region VISUAL_HANDLE
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.FB = new System.Windows.Forms.PictureBox();
            this.StationBorderBig = new System.Windows.Forms.ImageList(this.components);
            this.ActiveStationName = new System.Windows.Forms.Label();
            this.PTimer = new System.Windows.Forms.Timer(this.components);
            this.PlayedTime = new System.Windows.Forms.Label();
            this.StationImages = new System.Windows.Forms.ImageList(this.components);
            this.MotionTimer = new System.Windows.Forms.Timer(this.components);
            this.ActiveStationImage = new System.Windows.Forms.PictureBox();
            this.StationImageMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PlayStationButton = new System.Windows.Forms.ToolStripMenuItem();
            this.Add2FavsButton = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportLinkButton = new System.Windows.Forms.ToolStripMenuItem();
            this.VisitWebsiteButton = new System.Windows.Forms.ToolStripMenuItem();
            this.EditStationButton = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.SlideButtons = new System.Windows.Forms.ImageList(this.components);
            this.SlideNext = new System.Windows.Forms.PictureBox();
            this.SlidePrevious = new System.Windows.Forms.PictureBox();
            this.StarList = new System.Windows.Forms.ImageList(this.components);
            this.Status = new System.Windows.Forms.Label();
            this.StatusUpdater = new System.Windows.Forms.Timer(this.components);
            this.NotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.TrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restoreWindowButton = new System.Windows.Forms.ToolStripMenuItem();
            this.minimizeWindowButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TrayFavoritesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.TrayStationListMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.TrayRadiolistMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TrayOptionsButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TrayMuteButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.TrayExitButton = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionsButton = new System.Windows.Forms.PictureBox();
            this.InfoButton = new System.Windows.Forms.PictureBox();
            this.ButtonImages = new System.Windows.Forms.ImageList(this.components);
            this.FavoriteBorders = new System.Windows.Forms.ImageList(this.components);
            this.FavoriteBoxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PlayFavButton = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveFavButton = new System.Windows.Forms.ToolStripMenuItem();
            this.WebsiteFavButton = new System.Windows.Forms.ToolStripMenuItem();
            this.EditFavButton = new System.Windows.Forms.ToolStripMenuItem();
            this.StationBorderSmall = new System.Windows.Forms.ImageList(this.components);
            this.ActiveStationImageList = new System.Windows.Forms.ImageList(this.components);
            this.VolumeBall = new System.Windows.Forms.PictureBox();
            this.VolumeBarImages = new System.Windows.Forms.ImageList(this.components);
            this.VolumeBallImages = new System.Windows.Forms.ImageList(this.components);
            this.VolumeBar = new System.Windows.Forms.PictureBox();
            this.VolumeButton = new System.Windows.Forms.PictureBox();
            this.VolumeImages = new System.Windows.Forms.ImageList(this.components);
            this.FBStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.LoginFBButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.PostFBButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.VisitFBButton = new System.Windows.Forms.ToolStripMenuItem();
            this.CallenixButton = new System.Windows.Forms.PictureBox();
            this.CalleNixMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ConnectButton = new System.Windows.Forms.ToolStripMenuItem();
            this.ConnectingButton = new System.Windows.Forms.ToolStripMenuItem();
            this.DisconnectButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.VRadioWebsiteButton = new System.Windows.Forms.ToolStripMenuItem();
            this.ReconnectTimer = new System.Windows.Forms.Timer(this.components);
            this.SearchBox = new System.Windows.Forms.TextBox();
            this.PaneImages = new System.Windows.Forms.ImageList(this.components);
            this.BannerImages = new System.Windows.Forms.ImageList(this.components);
            this.PlayStopImages = new System.Windows.Forms.ImageList(this.components);
            this.CalleNixPaneImages = new System.Windows.Forms.ImageList(this.components);
            this.CalleNixRlistImages = new System.Windows.Forms.ImageList(this.components);
            this.CalleNixButtons = new System.Windows.Forms.ImageList(this.components);
            this.ListeningSong = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActiveStationImage)).BeginInit();
            this.StationImageMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SlideNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlidePrevious)).BeginInit();
            this.TrayMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoButton)).BeginInit();
            this.FavoriteBoxMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeBall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeButton)).BeginInit();
            this.FBStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CallenixButton)).BeginInit();
            this.CalleNixMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(45, 136);
            this.axWindowsMediaPlayer1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(59, 33);
            this.axWindowsMediaPlayer1.TabIndex = 0;
            this.axWindowsMediaPlayer1.Visible = false;
            this.axWindowsMediaPlayer1.StatusChange += new System.EventHandler(this.axWindowsMediaPlayer1_StatusChange);
            // 
            // FB
            // 
            this.FB.Location = new System.Drawing.Point(7, 45);
            this.FB.Margin = new System.Windows.Forms.Padding(5);
            this.FB.Name = "FB";
            this.FB.Size = new System.Drawing.Size(32, 32);
            this.FB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.FB.TabIndex = 1;
            this.FB.TabStop = false;
            this.FB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FB_MouseClick);
            this.FB.MouseEnter += new System.EventHandler(this.FB_MouseEnter);
            this.FB.MouseLeave += new System.EventHandler(this.FB_MouseLeave);
            // 
            // StationBorderBig
            // 
            this.StationBorderBig.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StationBorderBig.ImageStream")));
            this.StationBorderBig.TransparentColor = System.Drawing.Color.Transparent;
            this.StationBorderBig.Images.SetKeyName(0, "ActiveStationBorder");
            this.StationBorderBig.Images.SetKeyName(1, "ASNC");
            this.StationBorderBig.Images.SetKeyName(2, "ASCon");
            this.StationBorderBig.Images.SetKeyName(3, "ASBuf");
            // 
            // ActiveStationName
            // 
            this.ActiveStationName.BackColor = System.Drawing.Color.Transparent;
            this.ActiveStationName.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActiveStationName.ForeColor = System.Drawing.Color.White;
            this.ActiveStationName.Location = new System.Drawing.Point(50, 54);
            this.ActiveStationName.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ActiveStationName.Name = "ActiveStationName";
            this.ActiveStationName.Size = new System.Drawing.Size(266, 27);
            this.ActiveStationName.TabIndex = 2;
            this.ActiveStationName.Text = "Select a Station";
            this.ActiveStationName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PTimer
            // 
            this.PTimer.Interval = 1000;
            this.PTimer.Tick += new System.EventHandler(this.PTimer_Tick);
            // 
            // PlayedTime
            // 
            this.PlayedTime.BackColor = System.Drawing.Color.Transparent;
            this.PlayedTime.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PlayedTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.PlayedTime.Location = new System.Drawing.Point(47, 78);
            this.PlayedTime.Name = "PlayedTime";
            this.PlayedTime.Size = new System.Drawing.Size(269, 16);
            this.PlayedTime.TabIndex = 3;
            this.PlayedTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PlayedTime.MouseEnter += new System.EventHandler(this.PlayedTime_MouseEnter);
            this.PlayedTime.MouseLeave += new System.EventHandler(this.PlayedTime_MouseLeave);
            // 
            // StationImages
            // 
            this.StationImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.StationImages.ImageSize = new System.Drawing.Size(125, 125);
            this.StationImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // MotionTimer
            // 
            this.MotionTimer.Interval = 25;
            this.MotionTimer.Tag = "";
            this.MotionTimer.Tick += new System.EventHandler(this.MotionTimer_Tick);
            // 
            // ActiveStationImage
            // 
            this.ActiveStationImage.ContextMenuStrip = this.StationImageMenu;
            this.ActiveStationImage.Location = new System.Drawing.Point(315, 28);
            this.ActiveStationImage.Name = "ActiveStationImage";
            this.ActiveStationImage.Size = new System.Drawing.Size(110, 110);
            this.ActiveStationImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ActiveStationImage.TabIndex = 4;
            this.ActiveStationImage.TabStop = false;
            this.ActiveStationImage.Visible = false;
            this.ActiveStationImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ActiveStationImage_MouseClick);
            this.ActiveStationImage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ActiveStationImage_MouseDoubleClick);
            this.ActiveStationImage.MouseLeave += new System.EventHandler(this.ActiveStationImage_MouseLeave);
            this.ActiveStationImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ActiveStationImage_MouseMove);
            // 
            // StationImageMenu
            // 
            this.StationImageMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PlayStationButton,
            this.Add2FavsButton,
            this.ReportLinkButton,
            this.EditStationButton,
            this.VisitWebsiteButton});
            this.StationImageMenu.Name = "StationImageMenu";
            this.StationImageMenu.Size = new System.Drawing.Size(175, 136);
            this.StationImageMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.StationImageMenu_Closing);
            this.StationImageMenu.Opening += new System.ComponentModel.CancelEventHandler(this.StationImageMenu_Opening);
            // 
            // PlayStationButton
            // 
            this.PlayStationButton.Name = "PlayStationButton";
            this.PlayStationButton.Size = new System.Drawing.Size(174, 22);
            this.PlayStationButton.Click += new System.EventHandler(this.PlayStationButton_Click);
            // 
            // Add2FavsButton
            // 
            this.Add2FavsButton.Name = "Add2FavsButton";
            this.Add2FavsButton.Size = new System.Drawing.Size(174, 22);
            this.Add2FavsButton.Text = "Add to Favorites";
            this.Add2FavsButton.Click += new System.EventHandler(this.Add2FavsButton_Click);
            // 
            // ReportLinkButton
            // 
            this.ReportLinkButton.Name = "ReportLinkButton";
            this.ReportLinkButton.Size = new System.Drawing.Size(174, 22);
            this.ReportLinkButton.Text = "Report Broken Link";
            this.ReportLinkButton.Click += new System.EventHandler(this.ReportLinkButton_Click);
            // 
            // VisitWebsiteButton
            // 
            this.VisitWebsiteButton.Name = "VisitWebsiteButton";
            this.VisitWebsiteButton.Size = new System.Drawing.Size(174, 22);
            this.VisitWebsiteButton.Text = "Visit Website";
            this.VisitWebsiteButton.Click += new System.EventHandler(this.VisitWebsiteButton_Click);
            // 
            // EditStationButton
            // 
            this.EditStationButton.Name = "EditStationButton";
            this.EditStationButton.Size = new System.Drawing.Size(174, 22);
            this.EditStationButton.Text = "Edit Station";
            this.EditStationButton.Click += new System.EventHandler(this.EditStationButton_Click);
            // 
            // InfoLabel
            // 
            this.InfoLabel.BackColor = System.Drawing.Color.Moccasin;
            this.InfoLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InfoLabel.ForeColor = System.Drawing.Color.Black;
            this.InfoLabel.Location = new System.Drawing.Point(472, 0);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(200, 25);
            this.InfoLabel.TabIndex = 8;
            this.InfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.InfoLabel.Visible = false;
            // 
            // SlideButtons
            // 
            this.SlideButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SlideButtons.ImageStream")));
            this.SlideButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.SlideButtons.Images.SetKeyName(0, "Next");
            this.SlideButtons.Images.SetKeyName(1, "Previous");
            // 
            // SlideNext
            // 
            this.SlideNext.Location = new System.Drawing.Point(432, 145);
            this.SlideNext.Name = "SlideNext";
            this.SlideNext.Size = new System.Drawing.Size(32, 62);
            this.SlideNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.SlideNext.TabIndex = 9;
            this.SlideNext.TabStop = false;
            this.SlideNext.MouseLeave += new System.EventHandler(this.SlideNext_MouseLeave);
            this.SlideNext.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SlideNext_MouseMove);
            // 
            // SlidePrevious
            // 
            this.SlidePrevious.Location = new System.Drawing.Point(7, 145);
            this.SlidePrevious.Name = "SlidePrevious";
            this.SlidePrevious.Size = new System.Drawing.Size(32, 62);
            this.SlidePrevious.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.SlidePrevious.TabIndex = 10;
            this.SlidePrevious.TabStop = false;
            this.SlidePrevious.MouseLeave += new System.EventHandler(this.SlidePrevious_MouseLeave);
            this.SlidePrevious.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SlidePrevious_MouseMove);
            // 
            // StarList
            // 
            this.StarList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StarList.ImageStream")));
            this.StarList.TransparentColor = System.Drawing.Color.Transparent;
            this.StarList.Images.SetKeyName(0, "OverStar");
            this.StarList.Images.SetKeyName(1, "Star");
            this.StarList.Images.SetKeyName(2, "WhiteStar");
            // 
            // Status
            // 
            this.Status.BackColor = System.Drawing.Color.Transparent;
            this.Status.Font = new System.Drawing.Font("Verdana", 10F);
            this.Status.ForeColor = System.Drawing.Color.Red;
            this.Status.Location = new System.Drawing.Point(61, 39);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(254, 18);
            this.Status.TabIndex = 13;
            this.Status.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // StatusUpdater
            // 
            this.StatusUpdater.Interval = 20;
            this.StatusUpdater.Tick += new System.EventHandler(this.StatusUpdater_Tick);
            // 
            // NotifyIcon
            // 
            this.NotifyIcon.BalloonTipText = "You are listening to!";
            this.NotifyIcon.ContextMenuStrip = this.TrayMenu;
            this.NotifyIcon.Tag = "";
            this.NotifyIcon.Text = "V-Radio";
            this.NotifyIcon.Visible = true;
            this.NotifyIcon.DoubleClick += new System.EventHandler(this.NotifyIcon_DoubleClick);
            this.NotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_MouseDoubleClick);
            // 
            // TrayMenu
            // 
            this.TrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreWindowButton,
            this.minimizeWindowButton,
            this.toolStripSeparator1,
            this.TrayFavoritesMenu,
            this.TrayStationListMenu,
            this.TrayRadiolistMenu,
            this.toolStripSeparator2,
            this.TrayOptionsButton,
            this.toolStripSeparator3,
            this.TrayMuteButton,
            this.toolStripSeparator4,
            this.TrayExitButton});
            this.TrayMenu.Name = "TrayMenu";
            this.TrayMenu.Size = new System.Drawing.Size(171, 204);
            // 
            // restoreWindowButton
            // 
            this.restoreWindowButton.Name = "restoreWindowButton";
            this.restoreWindowButton.Size = new System.Drawing.Size(170, 22);
            this.restoreWindowButton.Text = "Restore Window";
            this.restoreWindowButton.Visible = false;
            this.restoreWindowButton.Click += new System.EventHandler(this.restoreWindowButton_Click);
            // 
            // minimizeWindowButton
            // 
            this.minimizeWindowButton.Name = "minimizeWindowButton";
            this.minimizeWindowButton.Size = new System.Drawing.Size(170, 22);
            this.minimizeWindowButton.Text = "Minimize Window";
            this.minimizeWindowButton.Click += new System.EventHandler(this.minimizeWindowButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // TrayFavoritesMenu
            // 
            this.TrayFavoritesMenu.Name = "TrayFavoritesMenu";
            this.TrayFavoritesMenu.Size = new System.Drawing.Size(170, 22);
            this.TrayFavoritesMenu.Text = "Favorites";
            // 
            // TrayStationListMenu
            // 
            this.TrayStationListMenu.Name = "TrayStationListMenu";
            this.TrayStationListMenu.Size = new System.Drawing.Size(170, 22);
            this.TrayStationListMenu.Text = "StationList";
            this.TrayStationListMenu.Visible = false;
            // 
            // TrayRadiolistMenu
            // 
            this.TrayRadiolistMenu.Name = "TrayRadiolistMenu";
            this.TrayRadiolistMenu.Size = new System.Drawing.Size(170, 22);
            this.TrayRadiolistMenu.Text = "Choose Radiolist";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // TrayOptionsButton
            // 
            this.TrayOptionsButton.Name = "TrayOptionsButton";
            this.TrayOptionsButton.Size = new System.Drawing.Size(170, 22);
            this.TrayOptionsButton.Text = "Settings";
            this.TrayOptionsButton.Click += new System.EventHandler(this.TrayOptionsButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(167, 6);
            // 
            // TrayMuteButton
            // 
            this.TrayMuteButton.Name = "TrayMuteButton";
            this.TrayMuteButton.Size = new System.Drawing.Size(170, 22);
            this.TrayMuteButton.Text = "Mute";
            this.TrayMuteButton.Click += new System.EventHandler(this.TrayMuteButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(167, 6);
            // 
            // TrayExitButton
            // 
            this.TrayExitButton.Name = "TrayExitButton";
            this.TrayExitButton.Size = new System.Drawing.Size(170, 22);
            this.TrayExitButton.Text = "Quit";
            this.TrayExitButton.Click += new System.EventHandler(this.TrayExitButton_Click);
            // 
            // OptionsButton
            // 
            this.OptionsButton.Location = new System.Drawing.Point(432, 88);
            this.OptionsButton.Margin = new System.Windows.Forms.Padding(5);
            this.OptionsButton.Name = "OptionsButton";
            this.OptionsButton.Size = new System.Drawing.Size(32, 32);
            this.OptionsButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.OptionsButton.TabIndex = 18;
            this.OptionsButton.TabStop = false;
            this.OptionsButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OptionsButton_MouseClick);
            this.OptionsButton.MouseEnter += new System.EventHandler(this.OptionsButton_MouseEnter);
            this.OptionsButton.MouseLeave += new System.EventHandler(this.OptionsButton_MouseLeave);
            // 
            // InfoButton
            // 
            this.InfoButton.Location = new System.Drawing.Point(7, 88);
            this.InfoButton.Margin = new System.Windows.Forms.Padding(5);
            this.InfoButton.Name = "InfoButton";
            this.InfoButton.Size = new System.Drawing.Size(32, 32);
            this.InfoButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.InfoButton.TabIndex = 21;
            this.InfoButton.TabStop = false;
            this.InfoButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.InfoButton_MouseClick);
            this.InfoButton.MouseEnter += new System.EventHandler(this.InfoButton_MouseEnter);
            this.InfoButton.MouseLeave += new System.EventHandler(this.InfoButton_MouseLeave);
            // 
            // ButtonImages
            // 
            this.ButtonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ButtonImages.ImageStream")));
            this.ButtonImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ButtonImages.Images.SetKeyName(0, "Facebook");
            this.ButtonImages.Images.SetKeyName(1, "Facebook2");
            this.ButtonImages.Images.SetKeyName(2, "Next");
            this.ButtonImages.Images.SetKeyName(3, "Next2");
            this.ButtonImages.Images.SetKeyName(4, "Previous");
            this.ButtonImages.Images.SetKeyName(5, "Previous2");
            this.ButtonImages.Images.SetKeyName(6, "Info");
            this.ButtonImages.Images.SetKeyName(7, "Info2");
            this.ButtonImages.Images.SetKeyName(8, "Settings");
            this.ButtonImages.Images.SetKeyName(9, "Settings2");
            this.ButtonImages.Images.SetKeyName(10, "CalleNixConnecting");
            this.ButtonImages.Images.SetKeyName(11, "CalleNixConnecting2");
            this.ButtonImages.Images.SetKeyName(12, "CalleNixNC");
            this.ButtonImages.Images.SetKeyName(13, "CalleNixNC2");
            this.ButtonImages.Images.SetKeyName(14, "CalleNix");
            this.ButtonImages.Images.SetKeyName(15, "CalleNix2");
            // 
            // FavoriteBorders
            // 
            this.FavoriteBorders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FavoriteBorders.ImageStream")));
            this.FavoriteBorders.TransparentColor = System.Drawing.Color.Transparent;
            this.FavoriteBorders.Images.SetKeyName(0, "Selected");
            this.FavoriteBorders.Images.SetKeyName(1, "Add");
            this.FavoriteBorders.Images.SetKeyName(2, "NotSelected");
            // 
            // FavoriteBoxMenu
            // 
            this.FavoriteBoxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PlayFavButton,
            this.RemoveFavButton,
            this.EditFavButton,
            this.WebsiteFavButton});
            this.FavoriteBoxMenu.Name = "FavoriteBoxMenu";
            this.FavoriteBoxMenu.Size = new System.Drawing.Size(199, 92);
            this.FavoriteBoxMenu.Opening += new System.ComponentModel.CancelEventHandler(this.FavoriteBoxMenu_Opening);
            // 
            // PlayFavButton
            // 
            this.PlayFavButton.Name = "PlayFavButton";
            this.PlayFavButton.Size = new System.Drawing.Size(198, 22);
            this.PlayFavButton.Text = "Play Station";
            this.PlayFavButton.Click += new System.EventHandler(this.PlayFavButton_Click);
            // 
            // RemoveFavButton
            // 
            this.RemoveFavButton.Name = "RemoveFavButton";
            this.RemoveFavButton.Size = new System.Drawing.Size(198, 22);
            this.RemoveFavButton.Text = "Remove From Favorites";
            this.RemoveFavButton.Click += new System.EventHandler(this.RemoveFavButton_Click);
            // 
            // WebsiteFavButton
            // 
            this.WebsiteFavButton.Name = "WebsiteFavButton";
            this.WebsiteFavButton.Size = new System.Drawing.Size(198, 22);
            this.WebsiteFavButton.Text = "Visit Website";
            this.WebsiteFavButton.Click += new System.EventHandler(this.WebsiteFavButton_Click);
            // 
            // EditFavButton
            // 
            this.EditFavButton.Name = "EditFavButton";
            this.EditFavButton.Size = new System.Drawing.Size(198, 22);
            this.EditFavButton.Text = "Edit Station";
            this.EditFavButton.Click += new System.EventHandler(this.EditFavButton_Click);
            // 
            // StationBorderSmall
            // 
            this.StationBorderSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StationBorderSmall.ImageStream")));
            this.StationBorderSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.StationBorderSmall.Images.SetKeyName(0, "StationBorder");
            this.StationBorderSmall.Images.SetKeyName(1, "StationBorder2");
            // 
            // ActiveStationImageList
            // 
            this.ActiveStationImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.ActiveStationImageList.ImageSize = new System.Drawing.Size(125, 125);
            this.ActiveStationImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // VolumeBall
            // 
            this.VolumeBall.BackColor = System.Drawing.Color.Transparent;
            this.VolumeBall.Location = new System.Drawing.Point(369, 4);
            this.VolumeBall.Margin = new System.Windows.Forms.Padding(5);
            this.VolumeBall.Name = "VolumeBall";
            this.VolumeBall.Size = new System.Drawing.Size(20, 20);
            this.VolumeBall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.VolumeBall.TabIndex = 23;
            this.VolumeBall.TabStop = false;
            this.VolumeBall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VolumeBall_MouseDown);
            this.VolumeBall.MouseEnter += new System.EventHandler(this.VolumeBall_MouseEnter);
            this.VolumeBall.MouseLeave += new System.EventHandler(this.VolumeBall_MouseLeave);
            this.VolumeBall.MouseMove += new System.Windows.Forms.MouseEventHandler(this.VolumeBall_MouseMove);
            this.VolumeBall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VolumeBall_MouseUp);
            // 
            // VolumeBarImages
            // 
            this.VolumeBarImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("VolumeBarImages.ImageStream")));
            this.VolumeBarImages.TransparentColor = System.Drawing.Color.Transparent;
            this.VolumeBarImages.Images.SetKeyName(0, "VolumeBar");
            // 
            // VolumeBallImages
            // 
            this.VolumeBallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("VolumeBallImages.ImageStream")));
            this.VolumeBallImages.TransparentColor = System.Drawing.Color.Transparent;
            this.VolumeBallImages.Images.SetKeyName(0, "VolumeBall");
            this.VolumeBallImages.Images.SetKeyName(1, "VolumeBall2");
            this.VolumeBallImages.Images.SetKeyName(2, "VolumeBall3");
            // 
            // VolumeBar
            // 
            this.VolumeBar.Location = new System.Drawing.Point(353, 12);
            this.VolumeBar.Name = "VolumeBar";
            this.VolumeBar.Size = new System.Drawing.Size(58, 5);
            this.VolumeBar.TabIndex = 24;
            this.VolumeBar.TabStop = false;
            this.VolumeBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VolumeBar_MouseClick);
            // 
            // VolumeButton
            // 
            this.VolumeButton.BackColor = System.Drawing.Color.Transparent;
            this.VolumeButton.Location = new System.Drawing.Point(326, 4);
            this.VolumeButton.Margin = new System.Windows.Forms.Padding(5);
            this.VolumeButton.Name = "VolumeButton";
            this.VolumeButton.Size = new System.Drawing.Size(20, 20);
            this.VolumeButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.VolumeButton.TabIndex = 25;
            this.VolumeButton.TabStop = false;
            this.VolumeButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.VolumeButton_MouseClick);
            this.VolumeButton.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.VolumeButton_MouseClick);
            this.VolumeButton.MouseEnter += new System.EventHandler(this.VolumeButton_MouseEnter);
            this.VolumeButton.MouseLeave += new System.EventHandler(this.VolumeButton_MouseLeave);
            // 
            // VolumeImages
            // 
            this.VolumeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("VolumeImages.ImageStream")));
            this.VolumeImages.TransparentColor = System.Drawing.Color.White;
            this.VolumeImages.Images.SetKeyName(0, "Volume0");
            this.VolumeImages.Images.SetKeyName(1, "Volume0Over");
            this.VolumeImages.Images.SetKeyName(2, "Volume1");
            this.VolumeImages.Images.SetKeyName(3, "Volume1Over");
            this.VolumeImages.Images.SetKeyName(4, "Volume2");
            this.VolumeImages.Images.SetKeyName(5, "Volume2Over");
            this.VolumeImages.Images.SetKeyName(6, "Volume3");
            this.VolumeImages.Images.SetKeyName(7, "Volume3Over");
            this.VolumeImages.Images.SetKeyName(8, "VolumeMute");
            this.VolumeImages.Images.SetKeyName(9, "VolumeMuteOver");
            // 
            // FBStrip
            // 
            this.FBStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LoginFBButton,
            this.toolStripSeparator5,
            this.PostFBButton,
            this.toolStripSeparator7,
            this.VisitFBButton});
            this.FBStrip.Name = "contextMenuStrip1";
            this.FBStrip.Size = new System.Drawing.Size(221, 82);
            // 
            // LoginFBButton
            // 
            this.LoginFBButton.Name = "LoginFBButton";
            this.LoginFBButton.Size = new System.Drawing.Size(220, 22);
            this.LoginFBButton.Text = "Login";
            this.LoginFBButton.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(217, 6);
            this.toolStripSeparator5.Visible = false;
            // 
            // PostFBButton
            // 
            this.PostFBButton.Name = "PostFBButton";
            this.PostFBButton.Size = new System.Drawing.Size(220, 22);
            this.PostFBButton.Text = "Post on Facebook";
            this.PostFBButton.Click += new System.EventHandler(this.PostFBButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(217, 6);
            // 
            // VisitFBButton
            // 
            this.VisitFBButton.Name = "VisitFBButton";
            this.VisitFBButton.Size = new System.Drawing.Size(220, 22);
            this.VisitFBButton.Text = "Visit Official Facebook Page";
            this.VisitFBButton.Click += new System.EventHandler(this.VisitFBButton_Click);
            // 
            // CallenixButton
            // 
            this.CallenixButton.Location = new System.Drawing.Point(432, 45);
            this.CallenixButton.Margin = new System.Windows.Forms.Padding(5);
            this.CallenixButton.Name = "CallenixButton";
            this.CallenixButton.Size = new System.Drawing.Size(32, 32);
            this.CallenixButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.CallenixButton.TabIndex = 26;
            this.CallenixButton.TabStop = false;
            this.CallenixButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CallenixButton_MouseClick);
            this.CallenixButton.MouseEnter += new System.EventHandler(this.CallenixButton_MouseEnter);
            this.CallenixButton.MouseLeave += new System.EventHandler(this.CallenixButton_MouseLeave);
            // 
            // CalleNixMenu
            // 
            this.CalleNixMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConnectButton,
            this.ConnectingButton,
            this.DisconnectButton,
            this.toolStripSeparator6,
            this.VRadioWebsiteButton});
            this.CalleNixMenu.Name = "CalleNixMenu";
            this.CalleNixMenu.Size = new System.Drawing.Size(187, 98);
            // 
            // ConnectButton
            // 
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(186, 22);
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // ConnectingButton
            // 
            this.ConnectingButton.Enabled = false;
            this.ConnectingButton.Name = "ConnectingButton";
            this.ConnectingButton.Size = new System.Drawing.Size(186, 22);
            this.ConnectingButton.Text = "Connecting";
            // 
            // DisconnectButton
            // 
            this.DisconnectButton.Name = "DisconnectButton";
            this.DisconnectButton.Size = new System.Drawing.Size(186, 22);
            this.DisconnectButton.Text = "Disconnect";
            this.DisconnectButton.Click += new System.EventHandler(this.DisconnectButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(183, 6);
            // 
            // VRadioWebsiteButton
            // 
            this.VRadioWebsiteButton.Name = "VRadioWebsiteButton";
            this.VRadioWebsiteButton.Size = new System.Drawing.Size(186, 22);
            this.VRadioWebsiteButton.Text = "Visit V-Radio Website";
            this.VRadioWebsiteButton.Click += new System.EventHandler(this.VRadioWebsiteButton_Click);
            // 
            // ReconnectTimer
            // 
            this.ReconnectTimer.Interval = 12500;
            this.ReconnectTimer.Tick += new System.EventHandler(this.ReconnectTimer_Tick);
            // 
            // SearchBox
            // 
            this.SearchBox.Font = new System.Drawing.Font("Verdana", 11.25F, ((System.Drawing.FontStyle.Italic)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SearchBox.ForeColor = System.Drawing.Color.Gray;
            this.SearchBox.Location = new System.Drawing.Point(471, 28);
            this.SearchBox.Name = "SearchBox";
            this.SearchBox.Size = new System.Drawing.Size(199, 26);
            this.SearchBox.TabIndex = 27;
            this.SearchBox.Text = "Local Search";
            this.SearchBox.Visible = false;
            this.SearchBox.TextChanged += new System.EventHandler(this.SearchBox_TextChanged);
            this.SearchBox.GotFocus += new System.EventHandler(this.SearchBox_GotFocus);
            this.SearchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchBox_KeyDown);
            this.SearchBox.LostFocus += new System.EventHandler(this.SearchBox_LostFocus);
            // 
            // PaneImages
            // 
            this.PaneImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PaneImages.ImageStream")));
            this.PaneImages.TransparentColor = System.Drawing.Color.Transparent;
            this.PaneImages.Images.SetKeyName(0, "favorites");
            this.PaneImages.Images.SetKeyName(1, "rlists");
            this.PaneImages.Images.SetKeyName(2, "history");
            this.PaneImages.Images.SetKeyName(3, "search");
            // 
            // BannerImages
            // 
            this.BannerImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("BannerImages.ImageStream")));
            this.BannerImages.TransparentColor = System.Drawing.Color.Transparent;
            this.BannerImages.Images.SetKeyName(0, "Hot");
            this.BannerImages.Images.SetKeyName(1, "Featured");
            // 
            // PlayStopImages
            // 
            this.PlayStopImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PlayStopImages.ImageStream")));
            this.PlayStopImages.TransparentColor = System.Drawing.Color.Black;
            this.PlayStopImages.Images.SetKeyName(0, "Play");
            this.PlayStopImages.Images.SetKeyName(1, "Stop");
            this.PlayStopImages.Images.SetKeyName(2, "International");

            // 
            // CalleNixPaneImages
            // 
            this.CalleNixPaneImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CalleNixPaneImages.ImageStream")));
            this.CalleNixPaneImages.TransparentColor = System.Drawing.Color.Transparent;
            this.CalleNixPaneImages.Images.SetKeyName(0, "News");
            this.CalleNixPaneImages.Images.SetKeyName(1, "Hot");
            this.CalleNixPaneImages.Images.SetKeyName(2, "Featured");
            this.CalleNixPaneImages.Images.SetKeyName(3, "Browse");
            this.CalleNixPaneImages.Images.SetKeyName(4, "Help");
            this.CalleNixPaneImages.Images.SetKeyName(5, "ArrowDown");
            this.CalleNixPaneImages.Images.SetKeyName(6, "ArrowUp");
            this.CalleNixPaneImages.Images.SetKeyName(7, "List");
            this.CalleNixPaneImages.Images.SetKeyName(8, "Result");
            // 
            // CalleNixRlistImages
            // 
            this.CalleNixRlistImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CalleNixRlistImages.ImageStream")));
            this.CalleNixRlistImages.TransparentColor = System.Drawing.Color.Transparent;
            this.CalleNixRlistImages.Images.SetKeyName(0, "DOWNLOAD");
            this.CalleNixRlistImages.Images.SetKeyName(1, "UPDATE");
            // 
            // CalleNixButtons
            // 
            this.CalleNixButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CalleNixButtons.ImageStream")));
            this.CalleNixButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.CalleNixButtons.Images.SetKeyName(0, "AddFav");
            this.CalleNixButtons.Images.SetKeyName(1, "VisitWeb");
            // 
            // ListeningSong
            // 
            this.ListeningSong.BackColor = System.Drawing.Color.Transparent;
            this.ListeningSong.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListeningSong.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.ListeningSong.Location = new System.Drawing.Point(7, 125);
            this.ListeningSong.Name = "ListeningSong";
            this.ListeningSong.Size = new System.Drawing.Size(309, 16);
            this.ListeningSong.TabIndex = 29;
            this.ListeningSong.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(671, 219);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.SlideNext);
            this.Controls.Add(this.SlidePrevious);
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.Controls.Add(this.VolumeButton);
            this.Controls.Add(this.VolumeBall);
            this.Controls.Add(this.VolumeBar);
            this.Controls.Add(this.Status);
            this.Controls.Add(this.SearchBox);
            this.Controls.Add(this.InfoButton);
            this.Controls.Add(this.ActiveStationImage);
            this.Controls.Add(this.FB);
            this.Controls.Add(this.OptionsButton);
            this.Controls.Add(this.ActiveStationName);
            this.Controls.Add(this.CallenixButton);
            this.Controls.Add(this.PlayedTime);
            this.Controls.Add(this.ListeningSong);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "V-Radio";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(Form_MouseWheel);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActiveStationImage)).EndInit();
            this.StationImageMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SlideNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlidePrevious)).EndInit();
            this.TrayMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoButton)).EndInit();
            this.FavoriteBoxMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VolumeBall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeButton)).EndInit();
            this.FBStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CallenixButton)).EndInit();
            this.CalleNixMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
