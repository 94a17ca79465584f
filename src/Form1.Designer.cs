namespace V_Radio_II
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        public System.Windows.Forms.PictureBox FB;
        public System.Windows.Forms.ImageList StationBorderBig;
        public System.Windows.Forms.Label ActiveStationName;
        public System.Windows.Forms.Timer PTimer;
        public System.Windows.Forms.Label PlayedTime;
        public System.Windows.Forms.ImageList StationImages;
        public System.Windows.Forms.Timer MotionTimer;
        public System.Windows.Forms.PictureBox ActiveStationImage;
        public System.Windows.Forms.ContextMenuStrip StationImageMenu;
        public System.Windows.Forms.ToolStripMenuItem PlayStationButton;
        public System.Windows.Forms.ToolStripMenuItem Add2FavsButton;
        public System.Windows.Forms.ToolStripMenuItem ReportLinkButton;
        public System.Windows.Forms.ToolStripMenuItem VisitWebsiteButton;
        public System.Windows.Forms.ToolStripMenuItem EditStationButton;
        public System.Windows.Forms.Label InfoLabel;
        public System.Windows.Forms.ImageList SlideButtons;
        public System.Windows.Forms.PictureBox SlideNext;
        public System.Windows.Forms.PictureBox SlidePrevious;
        public System.Windows.Forms.ImageList StarList;
        public System.Windows.Forms.Label Status;
        public System.Windows.Forms.Timer StatusUpdater;
        public System.Windows.Forms.NotifyIcon NotifyIcon;
        public System.Windows.Forms.ContextMenuStrip TrayMenu;
        public System.Windows.Forms.ToolStripMenuItem restoreWindowButton;
        public System.Windows.Forms.ToolStripMenuItem minimizeWindowButton;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripMenuItem TrayFavoritesMenu;
        public System.Windows.Forms.ToolStripMenuItem TrayStationListMenu;
        public System.Windows.Forms.ToolStripMenuItem TrayRadiolistMenu;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        public System.Windows.Forms.ToolStripMenuItem TrayOptionsButton;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        public System.Windows.Forms.ToolStripMenuItem TrayMuteButton;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        public System.Windows.Forms.ToolStripMenuItem TrayExitButton;
        public System.Windows.Forms.PictureBox OptionsButton;
        public System.Windows.Forms.PictureBox InfoButton;
        public System.Windows.Forms.ImageList ButtonImages;
        public System.Windows.Forms.ImageList FavoriteBorders;
        public System.Windows.Forms.ContextMenuStrip FavoriteBoxMenu;
        public System.Windows.Forms.ToolStripMenuItem PlayFavButton;
        public System.Windows.Forms.ToolStripMenuItem RemoveFavButton;
        public System.Windows.Forms.ToolStripMenuItem WebsiteFavButton;
        public System.Windows.Forms.ToolStripMenuItem EditFavButton;
        public System.Windows.Forms.ImageList StationBorderSmall;
        public System.Windows.Forms.ImageList ActiveStationImageList;
        public System.Windows.Forms.PictureBox VolumeBall;
        public System.Windows.Forms.ImageList VolumeBarImages;
        public System.Windows.Forms.ImageList VolumeBallImages;
        public System.Windows.Forms.PictureBox VolumeBar;
        public System.Windows.Forms.PictureBox VolumeButton;
        public System.Windows.Forms.ImageList VolumeImages;
        public System.Windows.Forms.ContextMenuStrip FBStrip;
        public System.Windows.Forms.ToolStripMenuItem LoginFBButton;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        public System.Windows.Forms.ToolStripMenuItem PostFBButton;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        public System.Windows.Forms.ToolStripMenuItem VisitFBButton;
        public System.Windows.Forms.PictureBox CallenixButton;
        public System.Windows.Forms.ContextMenuStrip CalleNixMenu;
        public System.Windows.Forms.ToolStripMenuItem ConnectButton;
        public System.Windows.Forms.ToolStripMenuItem ConnectingButton;
        public System.Windows.Forms.ToolStripMenuItem DisconnectButton;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        public System.Windows.Forms.ToolStripMenuItem VRadioWebsiteButton;
        public System.Windows.Forms.Timer ReconnectTimer;
        public System.Windows.Forms.TextBox SearchBox;
        public System.Windows.Forms.ImageList PaneImages;
        public System.Windows.Forms.ImageList BannerImages;
        public System.Windows.Forms.ImageList PlayStopImages;
        public System.Windows.Forms.ImageList CalleNixPaneImages;
        public System.Windows.Forms.ImageList CalleNixRlistImages;
        public System.Windows.Forms.ImageList CalleNixButtons;
        public System.Windows.Forms.Label ListeningSong;
    }
}
