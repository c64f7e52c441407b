/*
 * Checks the help shortcut, the WM_COPYDATA path by which a file path reaches a running window,
 * and the registry helpers that tie .hmv to the player.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using VideoPlayer;
using Xunit;

public class ShellTests
{
    [Fact]
    public void F1OpensTheHelpDialogOnce()
    {
        using (FormMain form = Ui.Start(""))
        {
            bool handled = false;
            // handled is captured inside the action because Key only returns after the modal help
            // dialog has closed.
            var said = Ui.Dialogs(() => handled = Ui.Key(form, Keys.F1), d =>
            {
                Assert.IsType<FormHelp>(d);
                Assert.Contains("Ctrl + P", Ui.Get<Label>(d, "lbKeys").Text);
                Ui.Get<Button>(d, "btnClose").PerformClick();
            });
            Assert.True(handled);
            Assert.Equal(new[] { "快捷键" }, said);
        }
    }

    /// <summary>
    /// Builds a COPYDATASTRUCT over the path's UTF-8 bytes in unmanaged memory and hands a
    /// WM_COPYDATA message to DefWndProc. Message is passed by reference, so args[0] carries back
    /// the result the handler set. Both blocks are freed once the call returns, and Math.Max gives
    /// an empty path a one-byte block.
    /// </summary>
    private static IntPtr CopyData(FormMain form, string path)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(path);
        IntPtr data = Marshal.AllocHGlobal(Math.Max(1, bytes.Length));
        IntPtr cds = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COPYDATASTRUCT)));
        try
        {
            Marshal.Copy(bytes, 0, data, bytes.Length);
            Marshal.StructureToPtr(new COPYDATASTRUCT { Length = bytes.Length, lpData = data }, cds, false);
            object[] args = { System.Windows.Forms.Message.Create(form.Handle, VideoPlayer.Message.WM_COPYDATA, IntPtr.Zero, cds) };
            Ui.Call(form, "DefWndProc", args);
            return ((System.Windows.Forms.Message)args[0]).Result;
        }
        finally
        {
            Marshal.FreeHGlobal(cds);
            Marshal.FreeHGlobal(data);
        }
    }

    [Fact]
    public void ASecondLaunchsPathArrivingByCopyDataPlays()
    {
        string file = Ui.Hmv(Ui.NewFolder(), "视频 1", 5);
        using (FormMain form = Ui.Start(""))
        {
            form.WindowState = FormWindowState.Minimized;
            // An empty path is answered with 0 and plays nothing; a real path, with a non-ASCII
            // name, is answered with 1, plays, and restores the minimized window.
            Assert.Equal(IntPtr.Zero, CopyData(form, ""));
            Assert.False(Ui.Get<bool>(form, "_playing"));

            Assert.Equal(new IntPtr(1), CopyData(form, file));
            Assert.Equal(file, Ui.Get<string>(form, "_lastFile"));
            Assert.Equal(FormWindowState.Normal, form.WindowState);
        }
    }

    [Fact]
    public void RegisterFileLinkReplacesAnOldVerbAndUnRegisterLinkRemovesExec()
    {
        // A verb left under hmvfile should be gone after registration, which writes the
        // description and a quoted open command.
        Registry.ClassesRoot.CreateSubKey(@"hmvfile\shell\edit\command").SetValue("", "old");
        FormMain.RegisterFileLink("/opt/player.exe", ".hmv", "hmvfile", "视频文件。");
        Assert.Null(Registry.ClassesRoot.OpenSubKey(@"hmvfile\shell\edit"));
        Assert.Equal("视频文件。", Registry.ClassesRoot.OpenSubKey("hmvfile").GetValue(""));
        Assert.Equal("\"/opt/player.exe\" \"%1\"", Registry.ClassesRoot.OpenSubKey(@"hmvfile\shell\open\command").GetValue(""));

        // UnRegisterLink is expected to delete Exec and point .hmv back at hmvfile.
        Registry.ClassesRoot.OpenSubKey(".hmv", true).SetValue("", "otherfile");
        Registry.ClassesRoot.CreateSubKey(@"Exec\shell");
        FormMain.UnRegisterLink(".hmv");
        Assert.Null(Registry.ClassesRoot.OpenSubKey("Exec"));
        Assert.Equal("hmvfile", Registry.ClassesRoot.OpenSubKey(".hmv").GetValue(""));
    }
}
