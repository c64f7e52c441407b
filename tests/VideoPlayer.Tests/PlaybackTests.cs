/*
 * Exercises FormMain's playback the way a user would: shortcuts go through ProcessCmdKey, button
 * and mouse handlers are called by reflection, and private fields are read back to check state.
 * Each test writes zero-filled .hmv files of a chosen length into its own folder. It then starts
 * the form either with that folder as the video folder or with a file argument. Waits on progress
 * go through Ui.Until, which pumps messages so the player's tick events reach the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VideoPlayer;
using Xunit;

public class PlaybackTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own fresh folder.
    /// </summary>
    private readonly string dir = Ui.NewFolder();

    /// <summary>
    /// Five speed-up clicks reach the top speed that SpeedStaysWithinFiveStepsEachWay pins at 5, so
    /// the waits below end quickly.
    /// </summary>
    private static void Faster(FormMain form)
    {
        for (int i = 0; i < 5; i++) Ui.Call(form, "btnSpeedUp_Click", null, EventArgs.Empty);
    }

    [Fact]
    public void OpenPicksAFileInTheDialogAndPlaysIt()
    {
        string file = Ui.Hmv(dir, "door", 5);
        using (FormMain form = Ui.Start(""))
        {
            // Alt+O opens the open-file dialog; the answer types the path into its empty file-name
            // combo box and clicks Open.
            Ui.Dialogs(() => Ui.Key(form, Keys.O | Keys.Alt), d =>
            {
                Ui.Find<ComboBox>(d, c => c.Text == "").Text = file;
                Ui.Find<Button>(d, b => b.Text == "Open").PerformClick();
            });
            Assert.Equal(file, Ui.Get<string>(form, "_lastFile"));
            Assert.Equal("正在播放", Ui.Get<Label>(form, "txtStatus").Text);
            Assert.Equal("00:00:05", Ui.Get<Label>(form, "lbTotalTime").Text);
            Assert.True(Ui.Get<Button>(form, "btnStop").Enabled && Ui.Get<TrackBar>(form, "tbPosition").Enabled);
        }
    }

    [Fact]
    public void PlayPausesAndResumesAndStopEndsPlayback()
    {
        Ui.Hmv(dir, "a", 5);
        using (FormMain form = Ui.Start(dir))
        {
            Button play = Ui.Get<Button>(form, "btnPlay");
            // Ctrl+P, Alt+P and Enter all toggle the one play/pause state, and the play button's
            // caption flips with each press.
            Ui.Key(form, Keys.P | Keys.Control);
            Assert.True(Ui.Get<bool>(form, "_playing"));
            Assert.Equal("暂停", play.Text);
            Ui.Key(form, Keys.P | Keys.Alt);
            Assert.Equal(": 下面将开始播放视频文件。", play.Text);
            Ui.Key(form, Keys.Enter);
            Assert.Equal("暂停", play.Text);

            // Stopping clears the status text and disables both Stop and the position bar.
            Ui.Key(form, Keys.T | Keys.Control);
            Assert.False(Ui.Get<bool>(form, "_playing"));
            Assert.Equal("", Ui.Get<Label>(form, "txtStatus").Text);
            Assert.False(Ui.Get<Button>(form, "btnStop").Enabled || Ui.Get<TrackBar>(form, "tbPosition").Enabled);
        }
    }

    [Fact]
    public void ProgressFollowsThePlayerAndTheEndStops()
    {
        string file = Ui.Hmv(dir, "short", 3);
        using (FormMain form = Ui.Start("", file))
        {
            Faster(form);
            // The player reports each second through its GetVideoPos event; on the 3-second file
            // the time reaches 00:00:02 and then playback ends by itself.
            Assert.True(Ui.Until(() => Ui.Get<Label>(form, "lbCurrentTime").Text == "00:00:02"));
            Assert.True(Ui.Until(() => !Ui.Get<bool>(form, "_playing")));
            Assert.False(Ui.Get<Button>(form, "btnStop").Enabled);
        }
    }

    [Fact]
    public void SeekByArrowKeysAndByDraggingTheBar()
    {
        string file = Ui.Hmv(dir, "long", 100);
        using (FormMain form = Ui.Start("", file))
        {
            TrackBar bar = Ui.Get<TrackBar>(form, "tbPosition");
            // From 0, one Right and one Ctrl+Right together move the bar 40 seconds.
            Ui.Key(form, Keys.Right);
            Ui.Key(form, Keys.Right | Keys.Control);
            Assert.Equal(40, bar.Value);
            Faster(form);
            Assert.True(Ui.Until(() => bar.Value > 40));

            // Mouse down starts a drag, so the value set next is only sought on mouse up; playback
            // keeps going, as the pause caption shows.
            Ui.Call(form, "tbPosition_MouseDown", bar, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            bar.Value = 70;
            Ui.Call(form, "tbPosition_MouseUp", bar, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(Ui.Until(() => bar.Value > 70));
            Assert.Equal("暂停", Ui.Get<Button>(form, "btnPlay").Text);

            Ui.Key(form, Keys.Left | Keys.Control);
            Ui.Key(form, Keys.Left);
            // Both back steps from just past 70 cover 40 seconds, so the result is near 30; the
            // upper limit of 45 allows for seconds played at top speed in the meantime.
            Assert.InRange(bar.Value, 30, 45);
        }
    }

    [Fact]
    public void ArrowKeysStopShortOfTheBarsEnds()
    {
        string file = Ui.Hmv(dir, "mid", 50);
        using (FormMain form = Ui.Start("", file))
        {
            TrackBar bar = Ui.Get<TrackBar>(form, "tbPosition");
            // The test expects a step that would reach or pass an end to be skipped while the key
            // still counts as handled: at 10 neither Left step moves, and at 40 of 50 neither
            // Right step does.
            bar.Value = 10;
            Assert.True(Ui.Key(form, Keys.Left));
            Assert.True(Ui.Key(form, Keys.Left | Keys.Control));
            Assert.Equal(10, bar.Value);
            bar.Value = 40;
            Ui.Key(form, Keys.Right);
            Ui.Key(form, Keys.Right | Keys.Control);
            Assert.Equal(40, bar.Value);
        }
    }

    [Fact]
    public void SpeedStaysWithinFiveStepsEachWay()
    {
        string file = Ui.Hmv(dir, "speed", 5);
        using (FormMain form = Ui.Start("", file))
        {
            for (int i = 0; i < 7; i++) Ui.Call(form, "btnSpeedUp_Click", null, EventArgs.Empty);
            Assert.Equal(5, Ui.Get<short>(form, "_playSpeed"));
            for (int i = 0; i < 12; i++) Ui.Call(form, "btnSpeedDown_Click", null, EventArgs.Empty);
            Assert.Equal(-5, Ui.Get<short>(form, "_playSpeed"));
        }
    }

    [Fact]
    public void PlaylistKeysDoubleClickAndShowHide()
    {
        string a = Ui.Hmv(dir, "a", 5);
        string b = Ui.Hmv(dir, "b", 5);
        using (FormMain form = Ui.Start(dir))
        {
            ListBox list = Ui.Get<ListBox>(form, "playList");
            // With nothing selected, Up selects the last of the two items; Down on the last item
            // and Up on the first stay put.
            Ui.Key(form, Keys.Up);
            Assert.Equal(1, list.SelectedIndex);
            Ui.Key(form, Keys.Down);
            Assert.Equal(1, list.SelectedIndex);
            Ui.Key(form, Keys.Up);
            Ui.Key(form, Keys.Up);
            Assert.Equal(0, list.SelectedIndex);

            var item = list.GetItemRectangle(0);
            // A point 40 pixels below the first item lies past both items, so nothing plays; a
            // point inside the first item plays it.
            Ui.Call(form, "listBox1_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, item.Left + 5, item.Bottom + 40, 0));
            Assert.False(Ui.Get<bool>(form, "_playing"));
            Ui.Call(form, "listBox1_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, item.Left + 5, item.Top + 5, 0));
            Assert.Equal(list.Items[0].ToString(), Path.GetFileNameWithoutExtension(Ui.Get<string>(form, "_lastFile")));

            Ui.Get<Button>(form, "btnShowPlayList").PerformClick();
            Assert.False(Ui.Get<Panel>(form, "panel2").Visible);
            Ui.Get<Button>(form, "btnShowPlayList").PerformClick();
            Assert.True(Ui.Get<Panel>(form, "panel2").Visible);
        }
    }

    [Fact]
    public void PlayFallsBackFromSelectionToLastFileToFirstItem()
    {
        Ui.Hmv(dir, "a", 5);
        Ui.Hmv(dir, "b", 5);
        using (FormMain form = Ui.Start(dir))
        {
            ListBox list = Ui.Get<ListBox>(form, "playList");
            // Reads the full path that the selected list item carries, not its displayed name.
            Func<string> played = () => ((ListItem)list.Items[list.Items.IndexOf(list.SelectedItem)]).Value.ToString();
            Ui.Key(form, Keys.P | Keys.Control);
            Assert.Equal(0, list.SelectedIndex);
            Assert.Equal(played(), Ui.Get<string>(form, "_lastFile"));

            Ui.Key(form, Keys.T | Keys.Control);
            list.SelectedIndex = 1;
            string second = played();
            Ui.Key(form, Keys.P | Keys.Control);
            Assert.Equal(second, Ui.Get<string>(form, "_lastFile"));

            Ui.Key(form, Keys.T | Keys.Control);
            list.SelectedIndex = -1;
            // With no selection, Play replays _lastFile and leaves the selection empty; once that
            // file is gone, it falls back to the first item.
            Ui.Key(form, Keys.P | Keys.Control);
            Assert.Equal(second, Ui.Get<string>(form, "_lastFile"));
            Assert.Equal(-1, list.SelectedIndex);

            Ui.Key(form, Keys.T | Keys.Control);
            list.SelectedIndex = -1;
            File.Delete(second);
            Ui.Key(form, Keys.P | Keys.Control);
            Assert.Equal(0, list.SelectedIndex);
        }
    }

    [Fact]
    public void AMissingFileShowsFileNotExistAndPlaysNothing()
    {
        string gone = Ui.Hmv(dir, "gone", 5);
        using (FormMain form = Ui.Start(dir))
        {
            File.Delete(gone);
            // Enter on the missing file shows exactly one message box and starts nothing.
            var said = Ui.Dialogs(() => Ui.Key(form, Keys.Enter), d => d.Close());
            Assert.Equal(new[] { "指定的视频文件不存在。" }, said);
            Assert.False(Ui.Get<bool>(form, "_playing"));
        }
    }

    [Fact]
    public void QuitStopsPlaybackAndClosesTheWindow()
    {
        string file = Ui.Hmv(dir, "q", 5);
        // No using here, because quitting is expected to dispose the form itself.
        FormMain form = Ui.Start("", file);
        Assert.True(Ui.Key(form, Keys.Q | Keys.Control));
        Assert.False(Ui.Get<bool>(form, "_playing"));
        Assert.True(form.IsDisposed);
    }
}
