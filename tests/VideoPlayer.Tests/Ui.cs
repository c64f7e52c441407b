/*
 * Starts FormMain the way a launch does and drives it from tests. Start sets the player's
 * video-folder variable before constructing the form. Pump and Until keep the message loop running
 * so timers and player ticks fire. Call and Get reach private handlers and fields by reflection,
 * and Key feeds ProcessCmdKey. Dialogs answers modal dialogs from a timer while the code that
 * opened them is blocked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxHMMediaPlayerLib;
using VideoPlayer;

/// <summary>
/// Starts FormMain as Program does and drives it as a user would: keys, clicks, dialogs.
/// </summary>
static class Ui
{
    static Ui()
    {
        // Runs once before Ui is first used, pointing WINMM_LEVEL_FILE at a file in a fresh
        // folder.
        Environment.SetEnvironmentVariable("WINMM_LEVEL_FILE", Path.Combine(NewFolder(), "level"));
    }

    public static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "hmv-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>A recording of the given length: its size at the player's byte rate.</summary>
    public static string Hmv(string dir, string name, int seconds)
    {
        string file = Path.Combine(dir, name + ".hmv");
        // The player takes a file's length as its size over BytesPerSecond, so 5 seconds is 5 ×
        // 65,536 = 327,680 bytes.
        File.WriteAllBytes(file, new byte[seconds * AxHMMediaPlayer.BytesPerSecond]);
        return file;
    }

    public static FormMain Start(string videoFolder, params string[] args)
    {
        Environment.SetEnvironmentVariable(AxHMMediaPlayer.VideoDirVariable, videoFolder);
        FormMain form = new FormMain(args);
        form.Show();
        Pump(100);
        return form;
    }

    public static void Pump(int ms)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(5);
        }
    }

    public static bool Until(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!done() && DateTime.Now < end) Pump(20);
        return done();
    }

    public static object Call(object target, string method, params object[] args)
    {
        // Takes the first method with that name and argument count, so overloads of equal arity
        // are not told apart.
        MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
            .First(x => x.Name == method && x.GetParameters().Length == args.Length);
        return m.Invoke(target, args);
    }

    public static T Get<T>(object target, string field)
    {
        // Only fields declared on the target's runtime type are found; private fields of a base
        // class are not.
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    public static bool Key(Form form, Keys keys)
    {
        return (bool)Call(form, "ProcessCmdKey", new System.Windows.Forms.Message(), keys);
    }

    /// <summary>
    /// Runs action; each modal dialog it opens is handed to answer, which must close it.
    /// Returns what each dialog said (a message box's message, another form's caption) in order.
    /// </summary>
    public static List<string> Dialogs(Action action, Action<Form> answer)
    {
        List<string> seen = new List<string>();
        HashSet<Form> handled = new HashSet<Form>();
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            // A modal dialog runs its own message loop, which still fires this timer, so the
            // newest unanswered visible modal form is found while action is blocked.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
            if (dialog == null) return;
            handled.Add(dialog);
            // A form with a private msgbox_text field is read for its message, and any other form
            // for its caption.
            FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            seen.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
            answer(dialog);
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            // Disposed even when action throws, so it answers no later dialogs.
            timer.Dispose();
        }
        return seen;
    }

    public static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
    {
        foreach (Control c in parent.Controls)
        {
            // Depth first: each child is tested and then searched before its next sibling; the
            // result is null when nothing matches.
            if (c is T t && (match == null || match(t))) return t;
            T inner = Find(c, match);
            if (inner != null) return inner;
        }
        return null;
    }
}
