// Stand-in for the maker's HMMediaPlayer ActiveX video control (AxHMMediaPlayerLib), a COM
// renderer that no registry serves. It renders nothing: it is a plain control with the members
// FormMain calls, and a clock that plays an opened file's length (its size at BytesPerSecond)
// one second per tick, reporting each position through GetVideoPos.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxHMMediaPlayerLib
{
    public delegate void _DHMMediaPlayerEvents_GetVideoPosEventHandler(object sender, _DHMMediaPlayerEvents_GetVideoPosEvent e);

    public class _DHMMediaPlayerEvents_GetVideoPosEvent
    {
        public uint nPos;

        public _DHMMediaPlayerEvents_GetVideoPosEvent(uint nPos)
        {
            this.nPos = nPos;
        }
    }

    public class AxHMMediaPlayer : Control, ISupportInitialize
    {
        /// <summary>
        /// Byte rate of a recording: a file's size over this is its length in seconds.
        /// </summary>
        public const int BytesPerSecond = 64 * 1024;

        /// <summary>
        /// The player's video folder on this machine.
        /// </summary>
        public const string VideoDirVariable = "HMV_VIDEO_DIR";

        private readonly Timer clock = new Timer();
        private int totalSeconds;
        private uint position;

        public AxHMMediaPlayer()
        {
            BackColor = System.Drawing.Color.Black;
            clock.Interval = 1000;
            clock.Tick += OnTick;
        }

        public AxHost.State OcxState { get; set; }

        public event _DHMMediaPlayerEvents_GetVideoPosEventHandler GetVideoPos;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void OpenFile(string file)
        {
            totalSeconds = (int)(new FileInfo(file).Length / BytesPerSecond);
            position = 0;
            PlaySpeed(0);
            clock.Start();
        }

        public void ExitFile()
        {
            clock.Stop();
            totalSeconds = 0;
            position = 0;
        }

        public void Pause()
        {
            clock.Stop();
        }

        public void Resume()
        {
            clock.Start();
        }

        /// <summary>
        /// Each step above 0 halves the tick, each step below doubles it.
        /// </summary>
        public void PlaySpeed(short speed)
        {
            clock.Interval = (int)(1000 * Math.Pow(2, -speed));
        }

        public void MovePos(short seconds)
        {
            position = (uint)seconds;
        }

        public int GetTotalSecond()
        {
            return totalSeconds;
        }

        public string GetVideoDocFilePath()
        {
            return Environment.GetEnvironmentVariable(VideoDirVariable) ?? string.Empty;
        }

        private void OnTick(object sender, EventArgs e)
        {
            position++;
            // Past the end the position is still reported, once, and the clock stops.
            if (position > totalSeconds) clock.Stop();
            GetVideoPos?.Invoke(this, new _DHMMediaPlayerEvents_GetVideoPosEvent(position));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) clock.Dispose();
            base.Dispose(disposing);
        }
    }
}
