/*
 * Lets the user pick a folder, a file-name keyword, a start and end time and record types, then
 * finds the matching .hmv files. Clicking Search lists every .hmv file under the folder and reads
 * each file's fixed-size header by marshalling its first bytes into HmVideoFileHeadStruct. It
 * parses the start time from that header and keeps the files that pass the keyword, time and type
 * filters. Results go into SearchedFiles, keyed by path, and the dialog returns OK only when at
 * least one file matched. A caller can set SearchPath before showing the dialog so the folder box
 * starts filled.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VideoPlayer.HMV;
using System.Text;
using VideoPlayer.Resources;

using System.Runtime.InteropServices;

namespace VideoPlayer
{
	/// <summary>
	/// Summary description for FormSearch.
	/// </summary>
	public class FormSearch : System.Windows.Forms.Form
	{
		/// <summary>
		/// Folder the dialog starts from: set through SearchPath, shown in txtFolder on Load, and
		/// replaced when a folder is picked.
		/// </summary>
		private string _searchPath;

		/// <summary>
		/// Matches of the last search, keyed by full file path, each with its parsed header; null
		/// until Search is first clicked.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, HmVideoFileHeadStruct> searchedFiles;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cbRecordType1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtKeyword;
		private System.Windows.Forms.CheckBox cbRecordType3;
		private System.Windows.Forms.CheckBox cbRecordType2;
		private System.Windows.Forms.DateTimePicker dtpStartTime;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dtpEndTime;
		private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnSetFolder;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cbRecordType4;

		public System.Collections.Generic.Dictionary<string, HmVideoFileHeadStruct> SearchedFiles
		{
			get
			{
				return this.searchedFiles;
			}
		}

		public string SearchPath
		{
			get
			{
				return _searchPath;
			}
			set
			{
				_searchPath = value;
			}
		}

		public FormSearch()
		{
			InitializeComponent();

			DateTime now = DateTime.Now;

			// The range starts at midnight on the first day of the current month.
			dtpStartTime.Value = new DateTime(now.Year, now.Month, 1);
		}

		private void btnSetFolder_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if(! string.IsNullOrEmpty(_searchPath))
			{
				folderBrowserDialog.SelectedPath = _searchPath;
			}
			if(folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				_searchPath = folderBrowserDialog.SelectedPath;
				txtFolder.Text = _searchPath;
			}
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// The folder is taken from the text box, so a typed path is searched even if the
			// browse button was never used.
			string path					= txtFolder.Text;
			if(!Directory.Exists(path))
			{
				MessageBox.Show(Language.DirNotExist);
				return;
			}

			string keyword				= txtKeyword.Text.Trim();
			bool committedType	= cbRecordType1.Checked;
			bool timerType			= cbRecordType2.Checked;
			bool alarmType			= cbRecordType3.Checked;
			bool allTypes				= cbRecordType4.Checked;
			DateTime startTime	= dtpStartTime.Value;
			DateTime endTime		= dtpEndTime.Value;

			string[] files		= GetReadableFiles(path);
			searchedFiles			= new System.Collections.Generic.Dictionary<string,HmVideoFileHeadStruct>();
			Encoding encoding	= Encoding.ASCII;

			foreach(string file in files)
			{
				try
				{
					// The keyword is matched case-sensitively against the name without its
					// extension; an empty or blank keyword keeps every file.
					if(!string.IsNullOrEmpty(keyword))
					{
						string fileName = Path.GetFileNameWithoutExtension(file);
						if(!fileName.Contains(keyword))
						{
							continue;
						}
					}

					HmVideoFileHeadStruct fileHeader = ReadHMVideoHeader(file);

					string str						= encoding.GetString(fileHeader.startTime);
					// The header holds the start time as ASCII bytes padded with NUL characters,
					// which are trimmed off before parsing.
					string datetimeString = str.Trim(new char[]{'\0'});
					DateTime datetime  = DateTime.ParseExact(datetimeString, HMV.Const.DateTimeFormat, null);

					// Both bounds are inclusive: a start time equal to either picker value is
					// kept.
					if(datetime < startTime)
					{
						continue;
					}
					if(datetime > endTime)
					{
						continue;
					}

					// Only the first branch that matches adds the file, so each file is added at
					// most once.
					if(committedType && fileHeader.recordType == RecordType.VIDEO_RECORD_TYPE_HAND)
					{
						searchedFiles.Add(file, fileHeader);
					}
					else if(timerType && fileHeader.recordType == RecordType.VIDEO_RECORD_TYPE_TIMER)
					{
						searchedFiles.Add(file, fileHeader);
					}
					else if(alarmType && fileHeader.recordType == RecordType.VIDEO_RECORD_TYPE_ALARM)
					{
						searchedFiles.Add(file, fileHeader);
					}
					else if(allTypes)
					{
						// The fourth box adds only files whose type is none of the three above and
						// not MASK, so it does not add a MASK file.
						if(fileHeader.recordType != RecordType.VIDEO_RECORD_TYPE_HAND
							&& fileHeader.recordType != RecordType.VIDEO_RECORD_TYPE_TIMER
							&& fileHeader.recordType != RecordType.VIDEO_RECORD_TYPE_ALARM
							&& fileHeader.recordType != RecordType.VIDEO_RECORD_TYPE_MASK)
						{
							searchedFiles.Add(file, fileHeader);
						}
					}
				}
				catch
				{
					// A file whose header is short or unreadable, or whose start time does not
					// parse, is skipped without stopping the search.
					continue;
				}
			}

			MessageBox.Show(string.Format(Language.Finished, searchedFiles.Count), Language.Tips);
			// The dialog closes with OK only when something matched; with no matches it stays open
			// for another search.
			if(searchedFiles.Count > 0)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// The .hmv files in folder and all its subfolders. A subfolder that cannot be read is
		/// skipped, so the files that can be read are still listed.
		/// </summary>
		private static string[] GetReadableFiles(string folder)
		{
			System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();
			try
			{
				// Files are added before subfolders are listed, so if only the subfolder listing
				// is denied, this folder's files are still returned.
				files.AddRange(Directory.GetFiles(folder, "*.hmv"));
				foreach(string subFolder in Directory.GetDirectories(folder))
				{
					files.AddRange(GetReadableFiles(subFolder));
				}
			}
			catch(UnauthorizedAccessException)
			{
			}
			return files.ToArray();
		}

		/// <summary>
		/// Marshals the header to its raw bytes and writes them at the start of the file;
		/// OpenOrCreate does not truncate, so bytes past the header are kept.
		/// </summary>
		private void WriteHMVideoHeader(string file, HmVideoFileHeadStruct header)
		{
			int length	= Marshal.SizeOf(header);
			IntPtr ptr	= Marshal.AllocHGlobal(length);
			try
			{
				Marshal.StructureToPtr(header, ptr, false);

				byte[] buffer	= new byte[length];
				Marshal.Copy(ptr, buffer, 0, length);

				using(FileStream stream = new FileStream(file, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
				{
					try
					{
						stream.Write(buffer, 0, buffer.Length);
					}
					finally
					{
						stream.Close();
					}
				}
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}

		private HmVideoFileHeadStruct ReadHMVideoHeader(string file)
		{
			HmVideoFileHeadStruct header;
			// Exactly the marshalled size of the header is read, starting at the beginning of the
			// file.
			int length	= Marshal.SizeOf(typeof(HmVideoFileHeadStruct));

			using(FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				try
				{
					byte[] buffer	= new byte[length];
					int readCount	= stream.Read(buffer, 0, buffer.Length);
					// A file shorter than the header throws, and btnSearch_Click turns that into a
					// skipped file.
					if(readCount < length)
					{
						throw new Exception(Language.FileError);
					}

					IntPtr ptr		= Marshal.AllocHGlobal(length);
					try
					{
						// The bytes are copied into unmanaged memory so that PtrToStructure can
						// lay them out as the struct.
						Marshal.Copy(buffer, 0, ptr, length);
						object obj		= Marshal.PtrToStructure(ptr, typeof(HmVideoFileHeadStruct));
						header				= (HmVideoFileHeadStruct)obj;
					}
					finally
					{
						Marshal.FreeHGlobal(ptr);
					}
				}
				finally
				{
					stream.Close();
				}
			}

			return header;
		}

		private void FormSearch_Load(object sender, System.EventArgs e)
		{
			txtFolder.Text = _searchPath;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSearch));
			this.label1 = new System.Windows.Forms.Label();
			this.cbRecordType1 = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtKeyword = new System.Windows.Forms.TextBox();
			this.cbRecordType3 = new System.Windows.Forms.CheckBox();
			this.cbRecordType2 = new System.Windows.Forms.CheckBox();
			this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
			this.btnSearch = new System.Windows.Forms.Button();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnSetFolder = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbRecordType4 = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// cbRecordType1
			// 
			this.cbRecordType1.AccessibleDescription = null;
			this.cbRecordType1.AccessibleName = null;
			resources.ApplyResources(this.cbRecordType1, "cbRecordType1");
			this.cbRecordType1.BackgroundImage = null;
			this.cbRecordType1.Checked = true;
			this.cbRecordType1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbRecordType1.Font = null;
			this.cbRecordType1.Name = "cbRecordType1";
			this.cbRecordType1.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// txtKeyword
			// 
			this.txtKeyword.AccessibleDescription = null;
			this.txtKeyword.AccessibleName = null;
			resources.ApplyResources(this.txtKeyword, "txtKeyword");
			this.txtKeyword.BackgroundImage = null;
			this.txtKeyword.Font = null;
			this.txtKeyword.Name = "txtKeyword";
			// 
			// cbRecordType3
			// 
			this.cbRecordType3.AccessibleDescription = null;
			this.cbRecordType3.AccessibleName = null;
			resources.ApplyResources(this.cbRecordType3, "cbRecordType3");
			this.cbRecordType3.BackgroundImage = null;
			this.cbRecordType3.Checked = true;
			this.cbRecordType3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbRecordType3.Font = null;
			this.cbRecordType3.Name = "cbRecordType3";
			this.cbRecordType3.UseVisualStyleBackColor = true;
			// 
			// cbRecordType2
			// 
			this.cbRecordType2.AccessibleDescription = null;
			this.cbRecordType2.AccessibleName = null;
			resources.ApplyResources(this.cbRecordType2, "cbRecordType2");
			this.cbRecordType2.BackgroundImage = null;
			this.cbRecordType2.Checked = true;
			this.cbRecordType2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbRecordType2.Font = null;
			this.cbRecordType2.Name = "cbRecordType2";
			this.cbRecordType2.UseVisualStyleBackColor = true;
			// 
			// dtpStartTime
			// 
			this.dtpStartTime.AccessibleDescription = null;
			this.dtpStartTime.AccessibleName = null;
			resources.ApplyResources(this.dtpStartTime, "dtpStartTime");
			this.dtpStartTime.BackgroundImage = null;
			this.dtpStartTime.CalendarFont = null;
			this.dtpStartTime.Font = null;
			this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStartTime.Name = "dtpStartTime";
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			// 
			// label4
			// 
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Font = null;
			this.label4.Name = "label4";
			// 
			// dtpEndTime
			// 
			this.dtpEndTime.AccessibleDescription = null;
			this.dtpEndTime.AccessibleName = null;
			resources.ApplyResources(this.dtpEndTime, "dtpEndTime");
			this.dtpEndTime.BackgroundImage = null;
			this.dtpEndTime.CalendarFont = null;
			this.dtpEndTime.Font = null;
			this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEndTime.Name = "dtpEndTime";
			// 
			// btnSearch
			// 
			this.btnSearch.AccessibleDescription = null;
			this.btnSearch.AccessibleName = null;
			resources.ApplyResources(this.btnSearch, "btnSearch");
			this.btnSearch.BackgroundImage = null;
			this.btnSearch.Font = null;
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// txtFolder
			// 
			this.txtFolder.AccessibleDescription = null;
			this.txtFolder.AccessibleName = null;
			resources.ApplyResources(this.txtFolder, "txtFolder");
			this.txtFolder.BackgroundImage = null;
			this.txtFolder.Font = null;
			this.txtFolder.Name = "txtFolder";
			// 
			// label5
			// 
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Font = null;
			this.label5.Name = "label5";
			// 
			// btnSetFolder
			// 
			this.btnSetFolder.AccessibleDescription = null;
			this.btnSetFolder.AccessibleName = null;
			resources.ApplyResources(this.btnSetFolder, "btnSetFolder");
			this.btnSetFolder.BackgroundImage = null;
			this.btnSetFolder.Font = null;
			this.btnSetFolder.Name = "btnSetFolder";
			this.btnSetFolder.UseVisualStyleBackColor = true;
			this.btnSetFolder.Click += new System.EventHandler(this.btnSetFolder_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.cbRecordType4);
			this.groupBox1.Controls.Add(this.dtpStartTime);
			this.groupBox1.Controls.Add(this.btnSetFolder);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtFolder);
			this.groupBox1.Controls.Add(this.cbRecordType1);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtKeyword);
			this.groupBox1.Controls.Add(this.dtpEndTime);
			this.groupBox1.Controls.Add(this.cbRecordType3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.cbRecordType2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Font = null;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// cbRecordType4
			// 
			this.cbRecordType4.AccessibleDescription = null;
			this.cbRecordType4.AccessibleName = null;
			resources.ApplyResources(this.cbRecordType4, "cbRecordType4");
			this.cbRecordType4.BackgroundImage = null;
			this.cbRecordType4.Checked = true;
			this.cbRecordType4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbRecordType4.Font = null;
			this.cbRecordType4.Name = "cbRecordType4";
			this.cbRecordType4.UseVisualStyleBackColor = true;
			// 
			// FormSearch
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnSearch);
			this.DoubleBuffered = true;
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSearch";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormSearch_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
