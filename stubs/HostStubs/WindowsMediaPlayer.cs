/*
 * STAND-IN for Windows Media Player's ActiveX control (AxWMPLib.AxWindowsMediaPlayer and
 * WMPLib.WMPPlayState), a device that does not exist on these machines. It holds the members the
 * program calls and nothing more. It plays no sound: play() really opens the stream URL over HTTP
 * and moves through Transitioning, Buffering and Playing (Ready when the stream cannot be opened),
 * raising StatusChange on the UI thread at each change; stop() gives Stopped.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPlaying = 3,
        wmppsBuffering = 6,
        wmppsTransitioning = 9,
        wmppsReady = 10
    }
}

namespace AxWMPLib
{
    using WMPLib;

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public class PlayerControls
        {
            private readonly AxWindowsMediaPlayer Player;
            public PlayerControls(AxWindowsMediaPlayer player) { Player = player; }
            public void play() { Player.Play(); }
            public void stop() { Player.Change_State(++Player.Session, WMPPlayState.wmppsStopped); }
        }

        public class PlayerSettings
        {
            public int volume = 50;
            public bool mute = false;
        }

        public AxHost.State OcxState { get; set; }
        public string URL { get; set; }
        public PlayerControls Ctlcontrols { get; private set; }
        public PlayerSettings settings { get; private set; }
        public WMPPlayState playState { get; private set; }
        public event EventHandler StatusChange;

        private int Session;
        private SynchronizationContext UIContext;

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new PlayerControls(this);
            settings = new PlayerSettings();
            playState = WMPPlayState.wmppsUndefined;
        }

        public void BeginInit() { }
        public void EndInit() { }

        private void Play()
        {
            UIContext = SynchronizationContext.Current;
            int session = ++Session;
            string url = URL;
            Change_State(session, WMPPlayState.wmppsTransitioning);
            new Thread(() => Open_Stream(session, url)) { IsBackground = true }.Start();
        }

        private void Open_Stream(int session, string url)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                request.Timeout = 10000;
                using (WebResponse response = request.GetResponse())
                {
                    Change_State(session, WMPPlayState.wmppsBuffering);
                    if (response.GetResponseStream().Read(new byte[4096], 0, 4096) <= 0)
                        throw new WebException("The stream is empty.");
                }
                Change_State(session, WMPPlayState.wmppsPlaying);
            }
            catch (Exception)
            {
                Change_State(session, WMPPlayState.wmppsReady);
            }
        }

        private void Change_State(int session, WMPPlayState state)
        {
            if (session != Session)
                return;
            playState = state;
            SynchronizationContext context = UIContext;
            if (context != null && context != SynchronizationContext.Current)
                context.Post(_ => Raise_StatusChange(session), null);
            else
                Raise_StatusChange(session);
        }

        private void Raise_StatusChange(int session)
        {
            if (session == Session && StatusChange != null)
                StatusChange(this, EventArgs.Empty);
        }
    }
}
