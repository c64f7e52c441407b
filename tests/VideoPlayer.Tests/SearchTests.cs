/*
 * Checks FormSearch's filter over .hmv headers by case-sensitive name keyword, inclusive
 * start-time range and record-type boxes, and the hand-off of results to FormMain. Record writes
 * headers with FormSearch's own writer, so the test and the reader share one layout. Fill sets
 * every search field. Found runs one search, closes the message box that ends it, and returns the
 * matched names sorted.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VideoPlayer;
using VideoPlayer.HMV;
using Xunit;

public class SearchTests
{
    /// <summary>
    /// Bounds of the search window; test records sit on them, one second outside them, or a day
    /// past them.
    /// </summary>
    private static readonly DateTime From = new DateTime(2026, 3, 1, 8, 0, 0);
    private static readonly DateTime To = new DateTime(2026, 3, 31, 18, 0, 0);
    private readonly string dir = Ui.NewFolder();

    /// <summary>A recording whose header FormSearch's own WriteHMVideoHeader writes.</summary>
    private string Record(string name, DateTime start, RecordType type)
    {
        // The time bytes go at offset 0 of a zero-filled 32-byte array, so the rest is NUL padding
        // and the array length matches the header's SizeConst.
        HmVideoFileHeadStruct header = new HmVideoFileHeadStruct { startTime = new byte[32], recordType = type };
        Encoding.ASCII.GetBytes(start.ToString(Const.DateTimeFormat)).CopyTo(header.startTime, 0);
        string file = Path.Combine(dir, name + ".hmv");
        Ui.Call(new FormSearch(), "WriteHMVideoHeader", file, header);
        return file;
    }

    private static void Fill(FormSearch search, string folder, string keyword, params bool[] boxes)
    {
        Ui.Get<TextBox>(search, "txtFolder").Text = folder;
        Ui.Get<TextBox>(search, "txtKeyword").Text = keyword;
        Ui.Get<DateTimePicker>(search, "dtpStartTime").Value = From;
        Ui.Get<DateTimePicker>(search, "dtpEndTime").Value = To;
        // With no flags all four type boxes are checked; otherwise box i+1 follows boxes[i], so
        // callers pass exactly four.
        for (int i = 0; i < 4; i++) Ui.Get<CheckBox>(search, "cbRecordType" + (i + 1)).Checked = boxes.Length == 0 || boxes[i];
    }

    private string[] Found(string keyword, params bool[] boxes)
    {
        FormSearch search = new FormSearch();
        Fill(search, dir, keyword, boxes);
        Ui.Dialogs(() => Ui.Call(search, "btnSearch_Click", null, EventArgs.Empty), d => d.Close());
        return search.SearchedFiles.Keys.Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
    }

    [Fact]
    public void SearchListsTheMatchingFilesInTheResultsTabAndPlayPlaysTheFirst()
    {
        string hit = Record("gate1", From.AddDays(1), RecordType.VIDEO_RECORD_TYPE_ALARM);
        Record("gate2", To.AddDays(1), RecordType.VIDEO_RECORD_TYPE_ALARM);
        Record("yard", From.AddDays(1), RecordType.VIDEO_RECORD_TYPE_ALARM);
        using (FormMain form = Ui.Start(dir))
        {
            var said = Ui.Dialogs(() => Ui.Get<Button>(form, "btnSearch").PerformClick(), d =>
            {
                FormSearch search = d as FormSearch;
                if (search == null) { d.Close(); return; }
                Assert.Equal(dir, Ui.Get<TextBox>(search, "txtFolder").Text);
                Fill(search, dir, "gate");
                // Posted with BeginInvoke so the search runs after this tick returns, letting a
                // later tick of Ui.Dialogs find and close the result message box.
                search.BeginInvoke((Action)(() => Ui.Get<Button>(search, "btnSearch").PerformClick()));
            });
            // said[0] is the search dialog's caption; only gate1 matches, since gate2 starts after
            // To and yard lacks the keyword.
            Assert.Equal("已计算完成，找到 1 个视频文件记录", said[1]);
            // Results land on the second tab, and Ctrl+P then plays the first result.
            Assert.Equal(1, Ui.Get<TabControl>(form, "tabControl1").SelectedIndex);
            Assert.Equal(new[] { "gate1" }, Ui.Get<ListBox>(form, "listResult").Items.Cast<object>().Select(i => i.ToString()));

            Ui.Key(form, Keys.P | Keys.Control);
            Assert.Equal(hit, Ui.Get<string>(form, "_lastFile"));
        }
    }

    [Fact]
    public void KeywordIsCaseSensitiveAndBothTimeBoundsAreInclusive()
    {
        Record("Cam01", From, RecordType.VIDEO_RECORD_TYPE_HAND);
        Record("cam02", From, RecordType.VIDEO_RECORD_TYPE_HAND);
        Record("cam03", To, RecordType.VIDEO_RECORD_TYPE_HAND);
        Record("cam04", From.AddSeconds(-1), RecordType.VIDEO_RECORD_TYPE_HAND);
        Record("cam05", To.AddSeconds(1), RecordType.VIDEO_RECORD_TYPE_HAND);
        // Cam01 fails the case-sensitive keyword, cam02 and cam03 sit exactly on the bounds, and
        // cam04 and cam05 lie one second outside them.
        Assert.Equal(new[] { "cam02", "cam03" }, Found("cam"));
    }

    [Fact]
    public void EachRecordTypeBoxAdmitsItsTypeAndMaskIsNeverListed()
    {
        Record("hand", From, RecordType.VIDEO_RECORD_TYPE_HAND);
        Record("timer", From, RecordType.VIDEO_RECORD_TYPE_TIMER);
        Record("alarm", From, RecordType.VIDEO_RECORD_TYPE_ALARM);
        Record("mask", From, RecordType.VIDEO_RECORD_TYPE_MASK);
        // A value outside the enum; the fourth box admits it, while MASK is never listed.
        Record("other", From, (RecordType)7);
        Assert.Equal(new[] { "hand" }, Found("", true, false, false, false));
        Assert.Equal(new[] { "timer" }, Found("", false, true, false, false));
        Assert.Equal(new[] { "alarm" }, Found("", false, false, true, false));
        Assert.Equal(new[] { "other" }, Found("", false, false, false, true));
        Assert.Equal(new[] { "alarm", "hand", "other", "timer" }, Found(""));
    }

    [Fact]
    public void ShortFilesAndBadTimesAreSkipped()
    {
        Record("good", From, RecordType.VIDEO_RECORD_TYPE_HAND);
        // Ten bytes are too few for a header, so the file is skipped.
        File.WriteAllBytes(Path.Combine(dir, "short.hmv"), new byte[10]);
        string bad = Record("bad", From, RecordType.VIDEO_RECORD_TYPE_HAND);
        // Overwrites the start of a valid header's time with text that does not parse as a date.
        using (FileStream f = File.OpenWrite(bad)) f.Write(Encoding.ASCII.GetBytes("2026-13-45"), 0, 10);
        Assert.Equal(new[] { "good" }, Found(""));
    }

    [Fact]
    public void AMissingFolderShowsDirNotExistAndNoHitsKeepTheDialogOpen()
    {
        FormSearch search = new FormSearch();
        Fill(search, Path.Combine(dir, "none"), "");
        var said = Ui.Dialogs(() => Ui.Call(search, "btnSearch_Click", null, EventArgs.Empty), d => d.Close());
        Assert.Equal(new[] { ": 文件夹不存在。" }, said);
        // A missing folder shows one message and leaves SearchedFiles null.
        Assert.Null(search.SearchedFiles);

        // Shown modelessly so the test can see that zero hits leave the form open with no
        // DialogResult.
        search.Show();
        Fill(search, dir, "");
        said = Ui.Dialogs(() => Ui.Call(search, "btnSearch_Click", null, EventArgs.Empty), d => d.Close());
        Assert.Equal(new[] { "已计算完成，找到 0 个视频文件记录" }, said);
        Assert.True(search.Visible);
        Assert.Equal(DialogResult.None, search.DialogResult);
        search.Dispose();
    }
}
