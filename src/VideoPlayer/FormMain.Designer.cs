namespace VideoPlayer
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.skin = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.lbTotalTime = new System.Windows.Forms.Label();
            this.lbCurrentTime = new System.Windows.Forms.Label();
            this.tbVolume = new System.Windows.Forms.TrackBar();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnSpeedUp = new System.Windows.Forms.Button();
            this.btnSpeedDown = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnShowPlayList = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tbPosition = new System.Windows.Forms.TrackBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.playList = new System.Windows.Forms.ListBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listResult = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.axHMMediaPlayer1 = new AxHMMediaPlayerLib.AxHMMediaPlayer();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbVolume)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPosition)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axHMMediaPlayer1)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // skin
            // 
            this.skin.SerialNumber = "";
            this.skin.SkinDialogs = false;
            this.skin.SkinFile = null;
            this.skin.SkinStreamMain = ((System.IO.Stream)(resources.GetObject("skin.SkinStreamMain")));
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.toolTip1.SetToolTip(this.btnOpen, resources.GetString("btnOpen.ToolTip"));
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnPlay
            // 
            resources.ApplyResources(this.btnPlay, "btnPlay");
            this.btnPlay.Name = "btnPlay";
            this.toolTip1.SetToolTip(this.btnPlay, resources.GetString("btnPlay.ToolTip"));
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.toolTip1.SetToolTip(this.btnStop, resources.GetString("btnStop.ToolTip"));
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lbTotalTime
            // 
            resources.ApplyResources(this.lbTotalTime, "lbTotalTime");
            this.lbTotalTime.Name = "lbTotalTime";
            // 
            // lbCurrentTime
            // 
            resources.ApplyResources(this.lbCurrentTime, "lbCurrentTime");
            this.lbCurrentTime.Name = "lbCurrentTime";
            // 
            // tbVolume
            // 
            resources.ApplyResources(this.tbVolume, "tbVolume");
            this.tbVolume.Maximum = MAX_SYS_VOLUME;
            this.tbVolume.Name = "tbVolume";
            this.tbVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbVolume.Value = 6553;
            this.tbVolume.Scroll += new System.EventHandler(this.tbVolume_Scroll);
            this.tbVolume.Enter += new System.EventHandler(this.trackBar2_Enter);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.toolTip1.SetToolTip(this.btnSearch, resources.GetString("btnSearch.ToolTip"));
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnSpeedUp
            // 
            resources.ApplyResources(this.btnSpeedUp, "btnSpeedUp");
            this.btnSpeedUp.Name = "btnSpeedUp";
            this.toolTip1.SetToolTip(this.btnSpeedUp, resources.GetString("btnSpeedUp.ToolTip"));
            this.btnSpeedUp.UseVisualStyleBackColor = true;
            this.btnSpeedUp.Click += new System.EventHandler(this.btnSpeedUp_Click);
            // 
            // btnSpeedDown
            // 
            resources.ApplyResources(this.btnSpeedDown, "btnSpeedDown");
            this.btnSpeedDown.Name = "btnSpeedDown";
            this.toolTip1.SetToolTip(this.btnSpeedDown, resources.GetString("btnSpeedDown.ToolTip"));
            this.btnSpeedDown.UseVisualStyleBackColor = true;
            this.btnSpeedDown.Click += new System.EventHandler(this.btnSpeedDown_Click);
            // 
            // btnShowPlayList
            // 
            resources.ApplyResources(this.btnShowPlayList, "btnShowPlayList");
            this.btnShowPlayList.FlatAppearance.BorderSize = 0;
            this.btnShowPlayList.Image = global::VideoPlayer.Properties.Resources.show;
            this.btnShowPlayList.Name = "btnShowPlayList";
            this.btnShowPlayList.Tag = "9999";
            this.toolTip1.SetToolTip(this.btnShowPlayList, resources.GetString("btnShowPlayList.ToolTip"));
            this.btnShowPlayList.UseVisualStyleBackColor = false;
            this.btnShowPlayList.Click += new System.EventHandler(this.btnShowPlayList_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.btnShowPlayList);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.btnSearch);
            this.panel3.Controls.Add(this.tbVolume);
            this.panel3.Controls.Add(this.btnOpen);
            this.panel3.Controls.Add(this.btnStop);
            this.panel3.Controls.Add(this.lbCurrentTime);
            this.panel3.Controls.Add(this.btnSpeedDown);
            this.panel3.Controls.Add(this.btnSpeedUp);
            this.panel3.Controls.Add(this.lbTotalTime);
            this.panel3.Controls.Add(this.btnPlay);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.Tag = "";
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Image = global::VideoPlayer.Properties.Resources.png_0003_24;
            this.button1.Name = "button1";
            this.button1.Tag = "9999";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tbPosition);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // tbPosition
            // 
            resources.ApplyResources(this.tbPosition, "tbPosition");
            this.tbPosition.LargeChange = 30;
            this.tbPosition.Maximum = 1000;
            this.tbPosition.Name = "tbPosition";
            this.tbPosition.SmallChange = 10;
            this.tbPosition.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbPosition.ValueChanged += new System.EventHandler(this.tbPosition_ValueChanged);
            this.tbPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbPosition_MouseDown);
            this.tbPosition.Enter += new System.EventHandler(this.trackBar1_Enter);
            this.tbPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbPosition_MouseUp);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.playList);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // playList
            // 
            this.playList.AllowDrop = true;
            this.playList.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.playList, "playList");
            this.playList.ForeColor = System.Drawing.Color.White;
            this.playList.FormattingEnabled = true;
            this.playList.Name = "playList";
            this.playList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDoubleClick);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listResult);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listResult
            // 
            this.listResult.AllowDrop = true;
            this.listResult.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.listResult, "listResult");
            this.listResult.ForeColor = System.Drawing.Color.White;
            this.listResult.FormattingEnabled = true;
            this.listResult.Name = "listResult";
            this.listResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDoubleClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.axHMMediaPlayer1);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // axHMMediaPlayer1
            // 
            this.axHMMediaPlayer1.AllowDrop = true;
            this.axHMMediaPlayer1.CausesValidation = false;
            resources.ApplyResources(this.axHMMediaPlayer1, "axHMMediaPlayer1");
            this.axHMMediaPlayer1.Name = "axHMMediaPlayer1";
            this.axHMMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axHMMediaPlayer1.OcxState")));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtStatus);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // txtStatus
            // 
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Name = "txtStatus";
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel3);
            this.DoubleBuffered = true;
            this.HelpButton = true;
            this.Name = "FormMain";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResizeBegin += new System.EventHandler(this.FormMain_ResizeBegin);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            ((System.ComponentModel.ISupportInitialize)(this.tbVolume)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPosition)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axHMMediaPlayer1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Sunisoft.IrisSkin.SkinEngine skin;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lbTotalTime;
        private System.Windows.Forms.Label lbCurrentTime;
        private System.Windows.Forms.TrackBar tbVolume;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnSpeedUp;
        private System.Windows.Forms.Button btnSpeedDown;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TrackBar tbPosition;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListBox playList;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private AxHMMediaPlayerLib.AxHMMediaPlayer axHMMediaPlayer1;
        private System.Windows.Forms.Label txtStatus;
        private System.Windows.Forms.ListBox listResult;
        private System.Windows.Forms.Button btnShowPlayList;
        private System.Windows.Forms.Button button1;
    }
}
