/*
 * Starts the player as a single instance. The first launch checks that the player ActiveX control
 * is registered, registers it from HMMediaPlayer.ocx if not, and runs FormMain with the
 * command-line arguments. A later launch opens no window: if its first argument is an existing
 * file, it sends that path to the running window in a WM_COPYDATA message and then exits.
 * Exceptions on the UI thread are shown in a message box.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VideoPlayer
{
	internal static class Program
	{
		#region Win32 API

		[DllImport("user32")]
		internal static extern int RegisterWindowMessage(string lpString);

		[DllImport("user32")]
		internal static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		[DllImport("user32")]
		internal static extern int PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32")]
		internal static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

		[DllImport("User32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		[DllImport("HMMediaPlayer.ocx")]
		private static extern int DllRegisterServer();

		[DllImport("HMMediaPlayer.ocx")]
		private static extern void DllUnregisterServer();

		#endregion

		#region Private

		/// <summary>
		/// Name of the mutex that marks a running instance.
		/// </summary>
		private static readonly string mName	= "See1000_VideoPlayer";

		/// <summary>
		/// CLSID looked up under HKEY_CLASSES_ROOT\CLSID to tell whether the player control is
		/// registered.
		/// </summary>
		private static readonly string OcxID	= "{672237EB-2F31-4B24-9A0E-11D18BCC6BC5}";

		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			bool allowRun;
			// allowRun is true only when this call creates the named mutex. The mutex stays in
			// existence while the using block holds it, so releasing ownership at once still lets
			// later launches see it.
			using(System.Threading.Mutex main = new System.Threading.Mutex(true, mName, out allowRun))
			{
				if(allowRun)
				{
					main.ReleaseMutex();

					Application.ThreadException += OnApplicationThreadException;
					AppDomain.CurrentDomain.UnhandledException += OnAppDomainUnhandledException;

					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);

					if(!OcxCheck())
					{
						try
						{
							// A failed HRESULT is thrown, so it shows the message as a missing DLL does.
							Marshal.ThrowExceptionForHR(DllRegisterServer());
						}
						catch
						{
							MessageBox.Show("控件注册失败，程序可能不能正常运行。\r\n请重新运行安装程序。");
						}
					}

					Application.Run(new FormMain(args));
				}
				else if(args.Length > 0)
				{
					string cmd = args[0];

					if(!string.IsNullOrEmpty(cmd) && File.Exists(cmd))
					{
						// The running window is found by the title stored in FormMain's resources,
						// so the window's title must stay equal to that resource.
						IntPtr hMain	= FindWindow(null, new System.ComponentModel.ComponentResourceManager(typeof(FormMain)).GetString("$this.Text"));
						// If no window with FormMain's title is found, nothing is sent and the path is
						// dropped.
						if(hMain != IntPtr.Zero)
						{
							// The path is sent as UTF-8 bytes with no terminator, so the receiver
							// must rely on Length.
							byte[] buffer	= Encoding.UTF8.GetBytes(cmd);
							int bufferLen	= buffer.Length;
							IntPtr ptr		= Marshal.AllocHGlobal(bufferLen);
							try
							{
								Marshal.Copy(buffer, 0, ptr, bufferLen);
								COPYDATASTRUCT cs = new COPYDATASTRUCT();
								cs.dwData		= IntPtr.Zero;
								cs.Length		= bufferLen;
								cs.lpData		= ptr;

								// SendMessage waits until the window has handled the message, so
								// the buffer is freed only after the receiver has read it.
								SendMessage(hMain, Message.WM_COPYDATA, IntPtr.Zero, ref cs);
							}
							catch(Exception)
							{
							}
							finally
							{
								Marshal.FreeHGlobal(ptr);
							}
						}
					}
				}
			}
		}

		private static bool OcxCheck()
		{
			RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID");
			RegistryKey subKey = key.OpenSubKey(OcxID);
			if (subKey == null)
			{
				return false;
			}
			// The control counts as registered only when the CLSID key exists and has an
			// InprocServer32 subkey.
			RegistryKey subSubKey = subKey.OpenSubKey(@"InprocServer32");
			if (subSubKey == null)
			{
				return false;
			}

			return true;
		}

		private static void OnAppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
		}

		private static void OnApplicationThreadException(object sender, ThreadExceptionEventArgs e)
		{
			MessageBox.Show(e.Exception.Message, Resources.Language.Error);
		}
	}
}
