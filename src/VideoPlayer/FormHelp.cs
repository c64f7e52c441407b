/*
 * Shows the shortcut list in a fixed dialog whose single button is both accept and cancel button,
 * so Enter or Escape closes it with OK.
 */
namespace VideoPlayer
{
	/// <summary>
	/// Lists the keyboard shortcuts that FormMain.ProcessCmdKey handles.
	/// </summary>
	public class FormHelp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbKeys;
		private System.Windows.Forms.Button btnClose;

		public FormHelp()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbKeys = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbKeys
			// 
			this.lbKeys.Location = new System.Drawing.Point(12, 12);
			this.lbKeys.Name = "lbKeys";
			this.lbKeys.Size = new System.Drawing.Size(300, 180);
			this.lbKeys.Text = "播放/暂停\tCtrl + P，Alt + P，Enter\r\n"
				+ "停止\t\tCtrl + T，Alt + T\r\n"
				+ "打开\t\tCtrl + O，Alt + O\r\n"
				+ "退出\t\tCtrl + Q，Alt + Q\r\n"
				+ "前进\t\t→\r\n"
				+ "后退\t\t←\r\n"
				+ "快进\t\tCtrl + →\r\n"
				+ "快退\t\tCtrl + ←\r\n"
				+ "播放列表\t↑，↓\r\n"
				+ "帮助\t\tF1";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(237, 200);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 25);
			this.btnClose.Text = "关闭";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// FormHelp
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(324, 237);
			this.Controls.Add(this.lbKeys);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormHelp";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "快捷键";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
