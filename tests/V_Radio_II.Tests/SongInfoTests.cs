/*
 * Tests how Form1 finds the song now playing: end to end by setting an active station and waiting
 * for ListeningSong's text, and one reader at a time by calling each Get_..._Info method on the
 * form's SongInfo field and reading NowPlaying from the status it returns. Start gives each test a
 * work folder, the web data and a new Form1, which is closed in finally. An empty expected song
 * covers a website or stream that yields no song.
 */
using Xunit;

namespace V_Radio_II.Tests
{
    /// <summary>
    /// The song now playing (NowPlaying, the form's SongInfo), read from the web stand-in's data:
    /// the named stations' pages, a website's NowOnAir.xml and a stream's Shoutcast status line.
    /// </summary>
    public class SongInfoTests
    {
        private static Form1 Start()
        {
            // The work folder is set up first, then the web, then the form that reads from both.
            TestEnv.Work_Folder();
            TestEnv.Start_Web();
            return TestEnv.Start_Form();
        }

        /// <summary>
        /// Each row gives a station name, its stream path under streams.stationdirectory.example,
        /// its website and the expected song; Kiss 92.9 has no website yet shows the same song as
        /// Get_Kiss929_Info.
        /// </summary>
        [Theory]
        [InlineData("Kiss 92.9", "acropolisrock", "", "Silver Lining - Summer Static")]
        [InlineData("Meltemi Radio", "meltemi", "http://www.meltemi.example", "Kalliope Rae - Blue Shutters")]
        [InlineData("Seine Pop", "seinepop", "http://www.seinepop.example", "Lune Bleue - Sur Le Pont")]
        public void Playing_A_Station_Shows_Its_Song(string name, string stream, string website, string song)
        {
            Form1 form = Start();
            try
            {
                Station station = new Station(name, "http://streams.stationdirectory.example/" + stream, website);
                Assert.True(form.Set_Active_Station(station, null));
                // The song text is filled in after Set_Active_Station returns, so the test pumps
                // until it is no longer empty.
                Assert.True(TestEnv.Pump_Until(() => form.ListeningSong.Text != ""));
                Assert.Equal(song, form.ListeningSong.Text);
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }

        /// <summary>
        /// Readers with a null url take no argument; the others get the website or stream URL.
        /// Seine Pop's website gives "" from Get_NowOnAirXml_Info, but its stream gives the song
        /// through Get_Shoutcast_Info, which matches the end-to-end row above.
        /// </summary>
        [Theory]
        [InlineData("Get_Kiss929_Info", null, "Silver Lining - Summer Static")]
        [InlineData("Get_SongOnYes_Info", null, "Paper Planes Over Athens - The Daydreamers")]
        [InlineData("Get_SongDataHtml_Info", null, "Northern Lights - Glass Harbour")]
        [InlineData("Get_LastSong_Info", null, "Velvet Roads - Midnight Drive")]
        [InlineData("Get_JazPhp_Info", null, "Iron Lanterns - Thunder Road Trip")]
        [InlineData("Get_Hot1046_Info", null, "Luna Park - Dancing In Neon")]
        [InlineData("Get_OnAirAsp_Info", null, "Dimitra Sol - Aegean Nights")]
        [InlineData("Get_FunRadio_Info", null, "Mademoiselle Ete - Soleil De Minuit")]
        [InlineData("Get_NowOnAirXml_Info", "http://www.meltemi.example", "Kalliope Rae - Blue Shutters")]
        [InlineData("Get_NowOnAirXml_Info", "http://www.seinepop.example", "")]
        [InlineData("Get_Shoutcast_Info", "http://streams.stationdirectory.example/seinepop", "Lune Bleue - Sur Le Pont")]
        [InlineData("Get_Shoutcast_Info", "http://streams.stationdirectory.example/nosuchstream", "")]
        public void Reader_Gives_The_Song_Or_Nothing(string reader, string url, string song)
        {
            Form1 form = Start();
            try
            {
                object songInfo = TestEnv.Field(form, "SongInfo");
                // The reader is called with the URL only when the row supplies one.
                object status = url == null ? TestEnv.Call(songInfo, reader) : TestEnv.Call(songInfo, reader, url);
                Assert.Equal(song, TestEnv.Field(status, "NowPlaying"));
            }
            finally
            {
                TestEnv.Close_Form(form);
            }
        }
    }
}
