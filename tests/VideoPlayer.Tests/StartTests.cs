/*
 * Runs the program from its start. One test has FormMain list the video folder, play a file given
 * on the command line and register .hmv. The other runs the entry point when a COM class's
 * InprocServer32 key is missing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using VideoPlayer;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartListsTheVideoFolderPlaysTheArgumentAndRegistersHmv()
    {
        string dir = Ui.NewFolder();
        string first = Ui.Hmv(dir, "cam01", 2);
        // 75 seconds shows as 00:01:15 and sets the bar's maximum to 75, one step per second.
        string second = Ui.Hmv(dir, "cam02", 75);

        using (FormMain form = Ui.Start(dir, second))
        {
            ListBox playList = Ui.Get<ListBox>(form, "playList");
            Assert.Equal(new[] { "cam01", "cam02" }, playList.Items.Cast<object>().Select(i => i.ToString()).OrderBy(n => n));
            Assert.Equal("正在播放", Ui.Get<Label>(form, "txtStatus").Text);
            Assert.Equal("00:01:15", Ui.Get<Label>(form, "lbTotalTime").Text);
            Assert.Equal(75, Ui.Get<TrackBar>(form, "tbPosition").Maximum);
        }

        // Checked after the form is disposed, so registration happened during start-up and stays.
        Assert.Equal("hmvfile", Registry.ClassesRoot.OpenSubKey(".hmv").GetValue(""));
        Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"",
            Registry.ClassesRoot.OpenSubKey(@"hmvfile\shell\open\command").GetValue(""));
    }

    /// <summary>
    /// Unsubscribes before throwing so the error fires on one paint only.
    /// </summary>
    private static void Fail(object sender, PaintEventArgs e)
    {
        ((Form)sender).Paint -= Fail;
        throw new InvalidOperationException("出错了");
    }

    [Fact]
    public void MainWithoutTheControlsRegistrationShowsItsMessageAndStillOpensTheWindowWhichReportsErrors()
    {
        RegistryKey clsid = Registry.ClassesRoot.CreateSubKey(@"CLSID\{672237EB-2F31-4B24-9A0E-11D18BCC6BC5}");
        // Removes the server key so the registration looks missing; the finally block recreates it
        // for later tests.
        clsid.DeleteSubKeyTree("InprocServer32", false);
        bool opened = false;
        Timer quit = new Timer { Interval = 100 };
        quit.Tick += delegate
        {
            // Waits while any modal box is open; the first pass makes the window throw while
            // painting, and the next pass closes it.
            if (Application.OpenForms.Cast<Form>().Any(f => f.Modal)) return;
            foreach (FormMain main in Application.OpenForms.OfType<FormMain>().ToArray())
            {
                // First an error on the window's thread, then quit.
                if (opened) main.Close();
                else { main.Paint += Fail; main.Invalidate(); }
                opened = true;
            }
        };
        quit.Start();
        try
        {
            var said = Ui.Dialogs(() => typeof(FormMain).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }), d => d.Close());
            // Expected: the registration warning first, then the painted exception's message in a
            // box, with the window opened between them.
            Assert.Equal(new[] { "控件注册失败，程序可能不能正常运行。\r\n请重新运行安装程序。", "出错了" }, said);
            Assert.True(opened);
        }
        finally
        {
            quit.Dispose();
            clsid.CreateSubKey("InprocServer32");
        }
    }
}
