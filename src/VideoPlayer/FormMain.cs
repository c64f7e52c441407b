/*
 * Runs the main window of a video player built around an ActiveX media player control. Files reach
 * PlayFile from the command line, from a WM_COPYDATA message sent by another process, from the
 * open dialog, or from a double-click in the folder playlist or the search results. PlayFile stops
 * any current file, opens the new one and rescales the position bar so that its value equals
 * seconds. From then on the player's GetVideoPos events move the bar, and bar drags or arrow keys
 * seek back through MoveTo. The _playing and _pause flags are shared by PlayFile, Stop and
 * TogglePlay, so the play button either starts a file or flips pause. Volume goes to the system
 * mixer through a wrapper, and every start associates the .hmv extension with this executable in
 * the registry.
 */
#region Using directives

using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using VideoPlayer.HMV;
using VideoPlayer.Resources;
using VideoPlayer.Properties;
using PC_VolumeControl;
using AxHMMediaPlayerLib;

#endregion

namespace VideoPlayer
{
    /// <summary>
    /// 超吧播放器主界面
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// 最大音量
        /// </summary>
        private const Int32 MAX_SYS_VOLUME = 65535;

        /// <summary>
        /// 最小音量
        /// </summary>
        private const Int32 MIN_SYS_VOLUME = 0;

        /// <summary>
        /// 播放总时间
        /// </summary>
        private int _totalTime = 0;

        /// <summary>
        /// 上次播放的视频文件
        /// </summary>
        private string _lastFile = null;

        /// <summary>
        /// 当前播放速度
        /// </summary>
        private Int16 _playSpeed = 0;

        /// <summary>
        /// 参数
        /// </summary>
        private string[] _args = null;

        /// <summary>
        /// Kept as a field so the handler subscribed in the constructor can be detached on the
        /// position bar's MouseDown and attached again on MouseUp.
        /// </summary>
        private AxHMMediaPlayerLib._DHMMediaPlayerEvents_GetVideoPosEventHandler _VideoProgressChangeCallBack = null;
        /// <summary>
        /// True from PlayFile's OpenFile call until Stop; btnPlay_Click uses it to choose between
        /// starting a file and toggling pause.
        /// </summary>
        private bool _playing = false;
        /// <summary>
        /// TogglePlay reads this flag to choose between Resume and Pause; tbPosition_MouseDown also
        /// sets it when it pauses for a drag.
        /// </summary>
        private bool _pause = false;

        /// <summary>
        /// Created once in the constructor and reused, so every search opens the same dialog
        /// instance, and its SearchedFiles are read after it closes.
        /// </summary>
        private FormSearch search;

        #region Contructor and Initialization

        /// <summary>
        /// Sets up the form, hooks the progress event, reads the system volume and registers the
        /// .hmv association. Failures in the icon, volume and registry steps are caught, so the
        /// window still opens.
        /// </summary>
        public FormMain(string[] args)
        {
            // Stored for FormMain_Load, which plays the first argument after the playlist is
            // filled.
            _args = args;

            this.InitializeComponent();

            this.SuspendLayout();

            txtStatus.Text = string.Empty;

            // Any failure to extract the icon is ignored and the icon is left as it was.
            try
            {
                this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);//加载图标
            }
            catch
            {
            }

            _VideoProgressChangeCallBack = new AxHMMediaPlayerLib._DHMMediaPlayerEvents_GetVideoPosEventHandler(axHMMediaPlayer1_GetVideoPos);
            axHMMediaPlayer1.GetVideoPos += _VideoProgressChangeCallBack;

            this.ResizeBegin += FormMain_ResizeBegin;

            #region 加载配置信息
            try
            {
                int volume = GetVolume();
                // Scales the 0..65535 system volume into the bar's range. With the designer's
                // Maximum of MAX_SYS_VOLUME and a minimum of 0 the value is unchanged: 32768 stays
                // 32768. The long cast matters because 65535 × 65535 exceeds int.
                if (volume >= 0) this.tbVolume.Value = (int)((long)volume * (tbVolume.Maximum - tbVolume.Minimum) / MAX_SYS_VOLUME);
            }
            catch (Exception)
            {
                // If the volume cannot be read, the bar is disabled so tbVolume_Scroll is never
                // reached.
                this.tbVolume.Enabled = false;
            }
            #endregion

            this.ResumeLayout();

            #region 注册文件类型
            // Registration runs on every start; any registry error is swallowed so the player
            // still starts.
            try
            {
                string applicationFile = Application.ExecutablePath;//应用程序全路径   
                RegisterFileLink(applicationFile, ".hmv", "hmvfile", Language.VideoFile);
            }
            catch (Exception)
            {
            }
            #endregion

            search = new FormSearch();
        }

        private void FormMain_ResizeBegin(object sender, EventArgs e)
        {
            // The minimum size is applied only once a resize begins, not at construction.
            this.MinimumSize = new Size(912, 644);
        }

        /// <summary>
        /// 窗口装载
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            this.InitPlayList();

            try
            {
                // Only the first argument is used, as a file path; errors from it are shown in a
                // message box rather than stopping the form load.
                if (_args.Length > 0)
                {
                    PlayFile(_args[0]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Language.Error);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles WM_COPYDATA so another process can give this window a file path to play; every
        /// other message goes to the base handler.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case 0x004A://WM_COPYDATA
                    try
                    {
                        COPYDATASTRUCT cd = new COPYDATASTRUCT();
                        // The COPYDATASTRUCT is marshalled out of LParam, and its Length bytes at
                        // lpData are copied out while the message is still being processed.
                        cd = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                        byte[] bytes = new byte[cd.Length];
                        Marshal.Copy(cd.lpData, bytes, 0, bytes.Length);

                        // The bytes are read as UTF-8 text. An empty result plays nothing and
                        // leaves m.Result unchanged.
                        string path = System.Text.Encoding.UTF8.GetString(bytes);
                        if (!string.IsNullOrEmpty(path))
                        {
                            Activate();
                            WindowState = FormWindowState.Normal;
                            //加载视频播放地址
                            PlayFile(path);

                            // A result of 1 tells the sender the path was taken.
                            m.Result = new IntPtr(1);//相应消息
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while reading or playing reports 0 to the sender.
                        m.Result = new IntPtr(System.IntPtr.Zero.ToInt32());
                    }
                    // Returning here keeps WM_COPYDATA away from base.DefWndProc.
                    return;
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// 使用快捷键
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <remarks>
        /// -------------------------------------------
        /// | 播放 | Alt + P | Ctrl + P | Enter |   |
        /// | 前进 | →       |          |       |   |
        /// | 后退 | ←       |          |       |   |
        /// | 快进 | Ctrl + → |       |        |   |
        /// | 快退 | Ctrl + ← |       |        |   |
        /// | 停止 | Alt + T  | Ctrl + T |      |   |
        /// | 打开 | Alt + O  | Ctrl + O |      |   |
        /// | 退出 | Alt + Q | Ctrl + Q |      |   |
        /// | 帮助 | F1      |          |      |   |
        /// -------------------------------------------
        /// </remarks>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // existStep is set when a seek key really moved the bar; existKey is set whenever an
            // arrow seek key was pressed, so a key that cannot move the bar is still swallowed.
            bool existStep = false;
            bool existKey = false;

            switch (keyData)
            {
                #region 快退
                case Keys.Left | Keys.Control:
                    // The bar must be strictly above LargeChange (30) to step back: at 100 it goes
                    // to 70, at 25 nothing moves.
                    if (tbPosition.Enabled && tbPosition.Value > tbPosition.LargeChange)
                    {
                        this.tbPosition.Value -= this.tbPosition.LargeChange;
                        existStep = true;
                    }
                    existKey = true;
                    break;
                #endregion
                #region 快进
                case Keys.Right | Keys.Control:
                    // Steps forward only while more than LargeChange remains before Maximum. After
                    // PlayFile, Maximum is the length in seconds, so on a 600-second file the bar
                    // stays put at 580.
                    if (tbPosition.Enabled && tbPosition.Maximum - tbPosition.LargeChange > tbPosition.Value)
                    {
                        this.tbPosition.Value += this.tbPosition.LargeChange;
                        existStep = true;
                    }
                    existKey = true;
                    break;
                #endregion
                #region 打开文件
                case Keys.O | Keys.Control:
                case Keys.O | Keys.Alt:
                    // Shortcuts call the click handlers directly, so they behave exactly like the
                    // buttons, and returning true ends key processing.
                    this.btnOpen_Click(this.btnOpen, new EventArgs());
                    return true;
                #endregion

                #region 播放与暂停
                case Keys.P | Keys.Control:
                case Keys.P | Keys.Alt:
                // Enter is caught here, so it toggles play and never reaches the focused control.
                case Keys.Enter:
                    this.btnPlay_Click(this.btnPlay, new EventArgs());
                    return true;
                #endregion
                #region 停止
                case Keys.T | Keys.Control:
                case Keys.T | Keys.Alt:
                    this.btnStop_Click(this.btnStop, new EventArgs());
                    return true;
                #endregion
                #region 退出
                case Keys.Q | Keys.Control:
                case Keys.Q | Keys.Alt:
                    this.Close();
                    return true;
                #endregion
                #region 帮助
                case Keys.F1:
                    // Taken here, whatever control has the focus, so the key opens the help once.
                    this.OnHelpRequested(new HelpEventArgs(MousePosition));
                    return true;
                #endregion

                #region 前进、后退
                case Keys.Left://后退
                    // SmallChange is 10 from the designer; at 10 or below the key moves nothing
                    // but is still consumed.
                    if (tbPosition.Enabled && tbPosition.Value > tbPosition.SmallChange)
                    {
                        this.tbPosition.Value -= this.tbPosition.SmallChange;
                        existStep = true;
                    }
                    existKey = true;
                    break;
                case Keys.Right://前进
                    if (tbPosition.Enabled && tbPosition.Maximum - tbPosition.SmallChange > tbPosition.Value)
                    {
                        this.tbPosition.Value += this.tbPosition.SmallChange;
                        existStep = true;
                    }
                    existKey = true;
                    break;
                #endregion
                #region 播放列表操作
                // With nothing selected, Up jumps to the last item and Down to the first;
                // otherwise the selection moves one step and stops at either end. Only the folder
                // playlist is moved, never the search results.
                case Keys.Up:
                    if (playList.Items.Count > 0)
                    {
                        if (playList.SelectedIndex < 0)
                        {
                            playList.SelectedIndex = playList.Items.Count - 1;
                        }
                        else
                        {
                            if (playList.SelectedIndex > 0)
                                playList.SelectedIndex--;
                        }
                        return true;
                    }
                    // On an empty playlist the key falls through to the base handler.
                    break;
                case Keys.Down:
                    if (playList.Items.Count > 0)
                    {
                        if (playList.SelectedIndex < 0)
                        {
                            playList.SelectedIndex = 0;
                        }
                        else
                        {
                            if (playList.SelectedIndex < playList.Items.Count - 1)
                                playList.SelectedIndex++;
                        }
                        return true;
                    }
                    break;
                    #endregion
            }

            if (existStep)
            {
                int value = this.tbPosition.Value;
                // Turns the bar value back into seconds for the player. Because Maximum equals
                // _totalTime after PlayFile, this is the value itself: 70 on a 600-second file
                // gives 70.
                Int16 pos = (Int16)(value * _totalTime / (this.tbPosition.Maximum - this.tbPosition.Minimum));
                this.MoveTo(pos);
            }
            if (existKey)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            // The help dialog is shown modally and disposed when it closes.
            using (FormHelp helpDlg = new FormHelp())
                helpDlg.ShowDialog((IWin32Window)this);
            // Cancelling keeps the form from entering the context-help mode that the title-bar
            // help button starts by default.
            e.Cancel = true;
            base.OnHelpButtonClicked(e);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            using (FormHelp helpDlg = new FormHelp())
                helpDlg.ShowDialog((IWin32Window)this);
            // Setting Handled stops the request from being passed on to parent controls.
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Stopping first lets the player exit the open file before the form closes.
            this.Stop();
            base.OnClosing(e);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Fills the folder playlist with the .hmv files directly inside the player's video folder;
        /// subfolders are not searched. Each item shows the name without its extension and keeps
        /// the full path as its value.
        /// </summary>
        private void InitPlayList()
        {
            string folder = @"D:\TEMP\";

            folder = axHMMediaPlayer1.GetVideoDocFilePath();

            // When the player reports no folder, the current list is left untouched.
            if (!string.IsNullOrEmpty(folder))
            {
                string[] files = Directory.GetFiles(folder, "*.hmv", SearchOption.TopDirectoryOnly);
                playList.Items.Clear();
                if (files.Length > 0)
                {
                    foreach (string file in files)
                    {
                        ListItem item = new ListItem();
                        item.Name = Path.GetFileNameWithoutExtension(file);
                        item.Value = file;
                        playList.Items.Add(item);
                    }
                }
            }
        }

        private void trackBar2_Enter(object sender, EventArgs e)
        {
            // 让 form 重新获得焦点
            panel1.Focus();
        }

        private void trackBar1_Enter(object sender, EventArgs e)
        {
            // 让 form 重新获得焦点
            panel1.Focus();
        }

        /// <summary>
        /// 播放当前列表项目
        /// 如果当前列表项目为空，则播放最后一次播放记录
        /// 如果记录内容也为空，则播放列表第一个项目
        /// 如果列表也为空，就不执行操作了 
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // While a file is open the button only pauses or resumes; otherwise it chooses a file
            // to start.
            if (_playing)
            {
                TogglePlay();
                return;
            }

            #region 播放
            string file;
            ListBox currentList = playList;
            // Tab 1 holds the search results, so Play uses whichever list is on screen.
            if (tabControl1.SelectedIndex == 1) currentList = listResult;

            ListItem item = currentList.SelectedItem as ListItem;
            if (item != null)
            {
                file = item.Value.ToString();
            }
            else if (!string.IsNullOrEmpty(_lastFile) && File.Exists(_lastFile))
            {
                file = _lastFile;
            }
            else if (currentList.Items.Count > 0)
            {
                // Selecting the first item here means later clicks take the selected-item branch
                // above.
                currentList.SelectedIndex = 0;
                item = currentList.Items[0] as ListItem;
                file = item.Value.ToString();
            }
            else return;

            try
            {
                // Errors from PlayFile are shown in a message box instead of leaving the click
                // handler.
                this.PlayFile(file);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Language.Error);
            }
            #endregion
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                // Stop already catches errors from the player; any other exception during the
                // reset is ignored here.
                Stop();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 打开结束事件
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one .hmv file can be picked; cancelling the dialog does nothing.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.Filter = "*.hmv|*.hmv";//设置被打开的文件类别。
                DialogResult re = openFileDialog.ShowDialog(this);
                if (re == DialogResult.OK)
                {
                    string fileName = openFileDialog.FileName;
                    PlayFile(fileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Language.Error);
            }
        }

        private void btnSpeedDown_Click(object sender, EventArgs e)
        {
            // The check runs before the decrement, so the speed can reach -5 but go no lower. Each
            // step is sent to the player at once, and PlayFile and Stop reset it to 0.
            if (_playSpeed < -4) return;

            _playSpeed--;
            axHMMediaPlayer1.PlaySpeed(_playSpeed);
        }

        private void btnSpeedUp_Click(object sender, EventArgs e)
        {
            // Mirror of the down button: from 4 the speed goes to 5, and clicks at 5 are ignored.
            if (_playSpeed > 4) return;

            _playSpeed++;
            axHMMediaPlayer1.PlaySpeed(_playSpeed);
        }

        /// <summary>
        /// 双击播放文件
        /// </summary>
        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Both lists share this handler, so the sender decides which list's item plays.
            ListBox me = (ListBox)sender;

            if (me.SelectedItems.Count == 1)
            {
                Rectangle re = me.GetItemRectangle(me.SelectedIndex);

                int left = re.Left;
                int right = re.Right;
                int top = re.Top;
                int bottom = re.Bottom;

                // Plays only when the double-click lands inside the selected item's rectangle, so
                // double-clicking blank space below the items does not replay the last selection.
                // The strict comparisons leave out the rectangle's border pixels.
                if (e.X > left && e.X < right && e.Y > top && e.Y < bottom)
                {
                    try
                    {
                        ListItem item = me.SelectedItem as ListItem;
                        if (item != null)
                        {
                            string file = item.Value.ToString();
                            PlayFile(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Language.Error);
                    }
                }
            }
        }

        private void tbPosition_MouseDown(object sender, MouseEventArgs e)
        {
            // Detaching the progress handler stops player events from moving the thumb while the
            // user drags it.
            axHMMediaPlayer1.GetVideoPos -= _VideoProgressChangeCallBack;

            // The player is paused during the drag so playback does not run ahead of the chosen
            // position.
            this.axHMMediaPlayer1.Pause();
            _pause = true;
        }

        private void tbPosition_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Same value-to-seconds conversion as the keyboard seek in ProcessCmdKey.
                int value = this.tbPosition.Value;
                Int16 pos = (Int16)(value * _totalTime / (this.tbPosition.Maximum - this.tbPosition.Minimum));
                this.MoveTo(pos);
                // MouseDown marked the player paused, so TogglePlay resumes it.
                TogglePlay();
            }
            catch (Exception)
            {
            }

            // This is outside the try, so progress updates come back even if the seek or the
            // resume fails.
            axHMMediaPlayer1.GetVideoPos += _VideoProgressChangeCallBack;
        }

        private void tbPosition_ValueChanged(object sender, EventArgs e)
        {
            int value = this.tbPosition.Value;
            // Turns the bar value into seconds and formats it as hh:mm:ss; for example, 3725 gives
            // 01:02:05. This runs on every value change, so progress events and Stop's reset both
            // update the label.
            int time = value * _totalTime / (this.tbPosition.Maximum - this.tbPosition.Minimum);
            TimeSpan ts = new TimeSpan(0, 0, time);
            string hour = ts.Hours.ToString().PadLeft(2, '0');
            string min = ts.Minutes.ToString().PadLeft(2, '0');
            string sec = ts.Seconds.ToString().PadLeft(2, '0');
            this.lbCurrentTime.Text = string.Format("{0}:{1}:{2}", hour, min, sec);
        }

        private void tbVolume_Scroll(object sender, EventArgs e)
        {
            int value = this.tbVolume.Value;
            // Reverses the constructor's scaling; long arithmetic keeps value × 65535 within
            // range.
            int v = (int)((long)value * MAX_SYS_VOLUME / (this.tbVolume.Maximum - this.tbVolume.Minimum));
            this.SetVolume(v);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            string folder = @"D:\TEMP\";
            // The search dialog is pointed at the player's video folder before it opens.
            folder = axHMMediaPlayer1.GetVideoDocFilePath();
            search.SearchPath = folder;
            DialogResult re = search.ShowDialog(this);
            if (re == DialogResult.OK)
            {
                listResult.Items.Clear();
                // On OK the results tab is selected and refilled. Only the dictionary keys (file
                // paths) are used, each shown by name without its extension.
                tabControl1.SelectTab(1);

                Dictionary<string, HmVideoFileHeadStruct> files = search.SearchedFiles;

                foreach (string path in files.Keys)
                {
                    ListItem item = new ListItem();
                    item.Name = Path.GetFileNameWithoutExtension(path);
                    item.Value = path;
                    listResult.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Receives the player's current position, on the same scale as GetTotalSecond.
        /// </summary>
        void axHMMediaPlayer1_GetVideoPos(object sender, _DHMMediaPlayerEvents_GetVideoPosEvent e)
        {
            uint pos = e.nPos;
            // A position of 0, or one past the total length, is treated as the end of playback and
            // stops the file.
            if (pos <= 0 || pos > _totalTime)
            {
                this.Stop();
                return;
            }
            if (_totalTime == 0)
            {
                _totalTime = 0;
                return;
            }

            // Maps the position onto the bar. With the bar's range equal to _totalTime, 120 of 600
            // seconds puts the thumb at 120, and ValueChanged then refreshes the time label.
            tbPosition.Value = (int)(pos * (tbPosition.Maximum - tbPosition.Minimum) / _totalTime);
        }

        /// <summary>
        /// 文件播放
        /// </summary>
        private void PlayFile(string file)
        {
            // Calls from the buttons, the lists, the command line and WM_COPYDATA all open files
            // through this method, under a lock on the player control.
            lock (axHMMediaPlayer1)
            {
                if (string.IsNullOrEmpty(file))
                {
                    return;
                }

                // Stop runs first, so any open file is exited and the controls are reset before
                // the new file opens.
                Stop();

                try
                {
                    // Opens and closes the file only to probe it: a missing file shows a message
                    // and returns, while a general IOException is ignored and opening goes on.
                    using (FileStream fs = System.IO.File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read)) { fs.Close(); }
                }
                catch (FileNotFoundException)
                {
                    MessageBox.Show(this, string.Format(Language.FileNotExist, file), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show(this, string.Format(Language.FileReject, file), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (IOException)
                {
                }

                axHMMediaPlayer1.OpenFile(file);

                // Setting the state after OpenFile makes btnPlay_Click toggle pause from now on.
                _playing = true;
                _pause = false;
                btnPlay.Text = Language.Pause;

                txtStatus.Text = string.Format(Language.Playing, Path.GetFileName(file));
                this._playSpeed = 0;
                _lastFile = file;

                _totalTime = axHMMediaPlayer1.GetTotalSecond();
                // The bar's Maximum becomes the length in seconds, so from here a bar value is a
                // position in seconds.
                tbPosition.Maximum = _totalTime;
                tbPosition.Value = tbPosition.Minimum;

                // Formats the length as hh:mm:ss; 600 seconds shows 00:10:00.
                TimeSpan ts = new TimeSpan(0, 0, _totalTime);
                string hour = ts.Hours.ToString().PadLeft(2, '0');
                string min = ts.Minutes.ToString().PadLeft(2, '0');
                string sec = ts.Seconds.ToString().PadLeft(2, '0');
                lbTotalTime.Text = string.Format("{0}:{1}:{2}", hour, min, sec);

                // Stop disabled these controls above; they are enabled again only now that a file
                // is open.
                btnStop.Enabled = true;
                btnSpeedUp.Enabled = true;
                btnSpeedDown.Enabled = true;
                tbPosition.Enabled = true;
            }
        }

        /// <summary>
        /// 切换播放\暂停状态
        /// </summary>
        private void TogglePlay()
        {
            // Chooses Resume or Pause from _pause, and sets the button text to the action the next
            // click will take.
            if (_pause)
            {
                axHMMediaPlayer1.Resume();
                btnPlay.Text = Language.Pause;
                _pause = false;
            }
            else
            {
                axHMMediaPlayer1.Pause();
                btnPlay.Text = Language.Continue;
                _pause = true;
            }
        }

        // 停止播放视频
        private void Stop()
        {
            try
            {
                // ExitFile and the state reset run only while a file is open; errors from the
                // player are swallowed.
                if (_playing)
                {
                    axHMMediaPlayer1.ExitFile();
                    _playSpeed = 0;
                    // Restores the button's original text from the form resources, replacing the
                    // Pause or Continue text set during playback.
                    btnPlay.Text = new ComponentResourceManager(typeof(FormMain)).GetString("btnPlay.Text");
                    txtStatus.Text = string.Empty;
                    _playing = false;
                }
            }
            catch (Exception)
            {
            }

            // This reset runs every time, even when nothing was playing. Moving the bar to its
            // minimum also resets the current-time label through ValueChanged.
            btnStop.Enabled = false;
            btnSpeedUp.Enabled = false;
            btnSpeedDown.Enabled = false;
            this.tbPosition.Value = this.tbPosition.Minimum;
            this.tbPosition.Enabled = false;
        }

        /// <summary>
        /// 快进指定时间的视频
        /// </summary>
        /// <param name="pos">播放位置</param>
        private void MoveTo(Int16 pos)
        {
            // pos is a position on the same scale as GetTotalSecond.
            axHMMediaPlayer1.MovePos(pos);
        }

        #region 获得和设置音量
        /// <summary>
        /// 当前音量 取值0~65535
        /// </summary>
        private int GetVolume()
        {
            // Returns the system volume in 0..65535; if this throws, the constructor disables the
            // volume bar.
            return PC_VolumeControl.VolumeControl.GetVolume();
        }

        /// <summary>
        /// 设置音量
        /// </summary>
        /// <param name="value"></param>
        /// <remarks>value 取值0~65535</remarks>
        private void SetVolume(int value)
        {
            // Called from tbVolume_Scroll with a value already scaled to 0..65535.
            PC_VolumeControl.VolumeControl.SetVolume(value);
        }
        #endregion

        #region 注册文件关联
        /// <summary>
        /// RegisteFileLink  注册文件打开方式
        /// fileType  File Extend  e.g: ".txt"
        /// typeName  File Type Name e.g: "txtFile"
        /// typeDescription  File Description e.g: "Text File"
        /// 注册表FileExts，可以查看已注册的具体的文件类型
        /// </summary>
        public static void RegisterFileLink(string execFile, string fileType, string typeName, string typeDescription)
        {
            //e.g: RegisterFileLink("D:\Program Files\WindowsMediaPlayer\MPlayer2.exe ", ".mp3", "mp3file", "Mp3 File");
            //HKEY_CLASSES_ROOT\.mp3 "mp3File"
            //HKEY_CLASSES_ROOT\mp3File "Mp3 File"
            //HKEY_CLASSES_ROOT\mp3File\shell\open\command "D:\Program Files\WindowsMediaPlayer\MPlayer2.exe" "%1"
            RegistryKey root = Registry.ClassesRoot;

            // Points the extension key's default value at typeName, creating the key if it is
            // absent.
            RegistryKey key = root.OpenSubKey(fileType, true); //HKEY_CLASSES_ROOT
            if (key != null)
            {
                key.SetValue("", typeName);//设置为指定的类型名，同时示类型的文件的打开方式为当前应用程序打开，若为其他程序打开则设置为其他类型名。
            }
            else
            {
                key = root.CreateSubKey(fileType);
                key.SetValue("", typeName);
            }

            // An existing typeName tree is deleted and rebuilt, so no verbs or commands from an
            // earlier registration remain.
            if (root.OpenSubKey(typeName) != null)
            {
                root.DeleteSubKeyTree(typeName);
            }

            key = root.CreateSubKey(typeName);
            key.SetValue("", typeDescription);
            key = key.CreateSubKey("shell");
            key = key.CreateSubKey("open");
            key = key.CreateSubKey("command");

            //默认播放指令
            string command = "\"" + execFile + "\" \"%1\"";
            // The executable path and %1 are both quoted so that paths with spaces stay whole; for
            // an executable path P the value is "P" "%1".
            key.SetValue("", command);
        }

        /// <summary>
        /// UnRegisterLink  删除文件制定类型的打开方式
        /// Gives The Flexibility To Delete One Of Many Registered Extension File Types
        /// </summary>
        /// <param name="FileTypeName"></param>
        public static void UnRegisterLink(string FileTypeName)
        {
            // Opens the extension key writable and sets its default value to hmvfile, then deletes
            // the Exec tree under the root; DeleteSubKeyTree throws if that key does not exist.
            RegistryKey root = Registry.ClassesRoot.OpenSubKey("", true);
            RegistryKey key = root.OpenSubKey(FileTypeName, true);
            if (key != null)
            {
                key.SetValue("", "hmvfile");//设置为指定的类型名，同时示类型的文件的打开方式为当前应用程序打开，若为其他程序打开则设置为其他类型名。
            }

            root.DeleteSubKeyTree("Exec");
        }
        #endregion

        #endregion

        private void FormMain_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void btnShowPlayList_Click(object sender, EventArgs e)
        {
            // Shows or hides the panel holding the playlist and search tabs.
            panel2.Visible = !this.panel2.Visible;
        }
    }
}
