/*
 * Holds data shown by a network browser: news, current and search radiolists, featured and
 * top-listened stations, radiolist names with countries derived from them, and their images.
 * Calculate_Countries builds a deduplicated country list from RlistName and calls Load_Flags,
 * which loads each flag from a local cache or downloads it asynchronously; the completion handler
 * caches the file, marks the slot loaded and refreshes the category browser through the main form.
 * Load_TopListened parses comma-separated lines into one of three top-listened tables and starts
 * an image download per station. Downloads finish in any order, and each handler finds its slot
 * through the user state passed when the download started.
 */
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Drawing;

namespace V_Radio_II
{
    public class VNetworkData
    {
        public enum SortType { Country, Radiolists };
        public SortType CurSortType;

        public string News;
        public Radiolist CurRlist;
        public Radiolist SearchRlist;
        public Station HotStation;
        public Station[] FeaturedStation;
        public string[] RlistName;
        public string[] Country;
        public int[] RlistCountry;
        public Image HotStationImage;
        public Image[] FeaturedStationImage;
        public Image[] CountryFlag;
        public Image[] BrowserStationImage;
        public Image[] SearchBrowserStationImage;
        public bool[] FlagLoaded;
        public bool[] Installed;

        /// <summary>
        /// Used to reach the category browser for a refresh after each flag download.
        /// </summary>
        private Form1 MainForm;
        
        public string[] RecentlyAddedRlist;
        public string[] MostDownloadedRlist;
        /// <summary>
        /// Indexed first by mode (0 to 2), then by position within that mode's list; each inner
        /// array stays null until Load_TopListened fills that mode.
        /// </summary>
        public Station[][] TopListenedStation;
        public string[][] TopListenedPercentage;
        public Image[][] TopListenedImage;

        public VNetworkData(Form1 mform)
        {
            MainForm = mform;

            News = "";
            CurRlist = null;
            SearchRlist = null;
            HotStation = null;
            HotStationImage = null;

            FeaturedStation = new Station[6];
            FeaturedStationImage = new Image[6];
            BrowserStationImage = new Image[50];
            SearchBrowserStationImage = new Image[50];
            for (int i = 0; i < 6; i++)
            {
                FeaturedStation[i] = null;
                FeaturedStationImage[i] = null;
                BrowserStationImage[i] = null;
                SearchBrowserStationImage[i] = null;
            }
            RlistName = new string[0];
            Installed = new bool[0];

            RecentlyAddedRlist = new string[0];
            MostDownloadedRlist = new string[0];

            TopListenedStation = new Station[3][];
            TopListenedPercentage = new string[3][];
            TopListenedImage = new Image[3][];

            CurSortType = SortType.Radiolists;
        }

        /// <summary>
        /// Calculates countries from the Radiolist name
        /// The country is taken from the text after the last comma
        /// </summary>
        public void Calculate_Countries()
        {
            int RN_Length = RlistName.Length;
            Country = new string[0];
            RlistCountry = new int[RN_Length];

            for (int i = 0; i < RN_Length; i++)
            {
                string Ln = "";
                RlistCountry[i] = -1;
                int j;
                // Ln restarts at each comma and the character right after the comma is dropped, so
                // "Pop, Germany" yields "Germany", and a name without a comma yields the whole
                // name.
                for (j = 0; j < RlistName[i].Length; j++)
                {
                    if (RlistName[i][j] != ',')
                    {
                        Ln += RlistName[i][j];
                    }
                    else
                    {
                        Ln = "";
                        j++;
                    }
                }
                // A blank last part leaves RlistCountry at -1, meaning no country.
                if (!string.IsNullOrWhiteSpace(Ln))
                {
                    // j ends at the index of an existing match or at Country.Length, which becomes
                    // the index of the newly appended country: with Country = {"Germany"},
                    // "France" gets 1 and is appended.
                    for (j = 0; j < Country.Length; j++)
                    {
                        if (Ln == Country[j])
                        {
                            break;
                        }
                    }
                    RlistCountry[i] = j;
                    if (j == Country.Length)
                    {
                        Array.Resize(ref Country, Country.Length + 1);
                        Country[Country.Length - 1] = Ln;
                    }
                }
            }
            // Load_Flags replaces CountryFlag and FlagLoaded with arrays sized to the new country
            // list.
            Load_Flags();
        }

        private void Load_Flags()
        {
            string countrydir = "Stations/Countries";
            if (!Directory.Exists(countrydir))
            {
                Directory.CreateDirectory(countrydir);
            }

            CountryFlag = new Image[Country.Length];
            FlagLoaded = new bool[Country.Length];

            for (int i = 0; i < Country.Length; i++)
            {
                FlagLoaded[i] = false;
            }

            for (int i = 0; i < Country.Length; i++)
            {
                // A cached flag is stored as "<country>.png", the same file name the download
                // handler writes.
                if (File.Exists(countrydir + "/" + Country[i] + ".png"))
                {
                    CountryFlag[i] = Image.FromFile(countrydir + "/" + Country[i] + ".png");
                    FlagLoaded[i] = true;
                }
                else
                {
                    // One WebClient per missing flag; the country index travels as user state so
                    // the handler knows which slot to fill.
                    WebClient wc = new WebClient();
                    wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(FlagDownloader_DownloadDataCompleted);
                    wc.DownloadDataAsync(new Uri("http://www.stationdirectory.example/Country/" + Country[i] + ".png"), i);
                }
            }
        }

        private void FlagDownloader_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            int i = (int)e.UserState;
            if (e.Error == null && e.Result != null && e.Result.Length > 0)
            {
                File.WriteAllBytes("Stations/Countries/" + Country[i] + ".png", e.Result);
                CountryFlag[i] = Image.FromStream(new MemoryStream(e.Result));
            }
            // Set even when the download failed, so the slot counts as settled with a null flag
            // image.
            FlagLoaded[i] = true;
            MainForm.CalleNix.CatBrowser.Update_Interface();
        }
        
        public void Load_TopListened(int mode, string[] Input, TopListened Listened)
        {
            int NL = Input.Length - 1;
            TopListenedStation[mode] = new Station[NL];
            TopListenedPercentage[mode] = new string[NL];
            TopListenedImage[mode] = new Image[NL];

            for (int i = 0; i < NL; i++)
            {
                TopListenedStation[mode][i] = new Station();
                string Ln = "";
                int j = 0;
                while (j < Input[i].Length && Input[i][j] != ',')
                {
                    Ln += Input[i][j++];
                }
                TopListenedStation[mode][i].Name = Ln;
                Ln = "";
                // The pre-increment steps past the comma that ended the previous field.
                while (++j < Input[i].Length && Input[i][j] != ',')
                {
                    Ln += Input[i][j];
                }
                TopListenedStation[mode][i].Stream = Ln;
                Ln = "";
                while (++j < Input[i].Length && Input[i][j] != ',')
                {
                    Ln += Input[i][j];
                }
                TopListenedStation[mode][i].Website = Ln;
                Ln = "";
                while (++j < Input[i].Length)
                {
                    Ln += Input[i][j];
                }
                TopListenedPercentage[mode][i] = Ln;

                WebClient wc = new WebClient();
                wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(ImageDl_DownloadDataCompleted);
                ImageArgs ia;
                ia.ImageID = i;
                ia.Mode = mode;
                ia.Listened = Listened;
                wc.DownloadDataAsync(new Uri("http://www.stationdirectory.example/Stations/" + TopListenedStation[mode][i].Name + ".png"), ia);
            }
            // Refreshes at once so names and percentages appear before any image arrives.
            if (Listened.curMode == mode)
            {
                Listened.Update_Interface(true, true);
            }
        }

        /// <summary>
        /// Carried as user state so the handler knows which table, which slot and which view to
        /// refresh.
        /// </summary>
        private struct ImageArgs
        {
            public int ImageID;
            public int Mode;
            public TopListened Listened;
        }
        
        private void ImageDl_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Error == null && e.Result != null && e.Result.Length > 0)
            {
                // A failed or empty download leaves that image slot null.
                TopListenedImage[((ImageArgs)e.UserState).Mode][((ImageArgs)e.UserState).ImageID] = Image.FromStream(new MemoryStream(e.Result));
            }
            // Refreshes even after a failed download, but only when the view still shows the mode
            // this image belongs to.
            if (((ImageArgs)e.UserState).Listened.curMode == ((ImageArgs)e.UserState).Mode)
            {
                ((ImageArgs)e.UserState).Listened.Update_Interface(true, true);
            }
        }
    }
}
