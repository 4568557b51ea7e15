namespace OnyxCE
{
    partial class AnimationEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.animFrames = new System.Windows.Forms.ImageList(this.components);
            this.animPanel = new System.Windows.Forms.Panel();
            this.animTimer = new System.Windows.Forms.Timer(this.components);
            this.animScriptBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.addFrameButton = new System.Windows.Forms.Button();
            this.removeFrameButton = new System.Windows.Forms.Button();
            this.editFrameButton = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.animationFrameView = new ListViewEx();
            this.columnHeader = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.zoomNud = new System.Windows.Forms.NumericUpDown();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNud)).BeginInit();
            this.SuspendLayout();
            // 
            // animFrames
            // 
            this.animFrames.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.animFrames.ImageSize = new System.Drawing.Size(16, 16);
            this.animFrames.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // animPanel
            // 
            this.animPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.animPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.animPanel.Location = new System.Drawing.Point(3, 19);
            this.animPanel.Name = "animPanel";
            this.animPanel.Size = new System.Drawing.Size(161, 100);
            this.animPanel.TabIndex = 3;
            // 
            // animTimer
            // 
            this.animTimer.Enabled = true;
            this.animTimer.Interval = 10;
            this.animTimer.Tick += new System.EventHandler(this.animTimer_Tick);
            // 
            // animScriptBox
            // 
            this.animScriptBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.animScriptBox.FormattingEnabled = true;
            this.animScriptBox.Location = new System.Drawing.Point(104, 6);
            this.animScriptBox.Name = "animScriptBox";
            this.animScriptBox.Size = new System.Drawing.Size(121, 21);
            this.animScriptBox.TabIndex = 5;
            this.animScriptBox.SelectedIndexChanged += new System.EventHandler(this.animScriptBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Animation Frames:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Preview:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Animation Script:";
            // 
            // addFrameButton
            // 
            this.addFrameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addFrameButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addFrameButton.Location = new System.Drawing.Point(108, 124);
            this.addFrameButton.Name = "addFrameButton";
            this.addFrameButton.Size = new System.Drawing.Size(23, 23);
            this.addFrameButton.TabIndex = 6;
            this.addFrameButton.Text = "+";
            this.addFrameButton.UseVisualStyleBackColor = true;
            this.addFrameButton.Click += new System.EventHandler(this.addFrameButton_Click);
            // 
            // removeFrameButton
            // 
            this.removeFrameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.removeFrameButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.removeFrameButton.Location = new System.Drawing.Point(3, 124);
            this.removeFrameButton.Name = "removeFrameButton";
            this.removeFrameButton.Size = new System.Drawing.Size(23, 23);
            this.removeFrameButton.TabIndex = 7;
            this.removeFrameButton.Text = "-";
            this.removeFrameButton.UseVisualStyleBackColor = true;
            this.removeFrameButton.Click += new System.EventHandler(this.removeFrameButton_Click);
            // 
            // editFrameButton
            // 
            this.editFrameButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.editFrameButton.Location = new System.Drawing.Point(37, 124);
            this.editFrameButton.Name = "editFrameButton";
            this.editFrameButton.Size = new System.Drawing.Size(59, 23);
            this.editFrameButton.TabIndex = 8;
            this.editFrameButton.Text = "Edit";
            this.editFrameButton.UseVisualStyleBackColor = true;
            this.editFrameButton.Click += new System.EventHandler(this.editFrameButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(9, 33);
            this.splitContainer1.MinimumSize = new System.Drawing.Size(310, 150);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.animationFrameView);
            this.splitContainer1.Panel1.Controls.Add(this.addFrameButton);
            this.splitContainer1.Panel1.Controls.Add(this.editFrameButton);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.removeFrameButton);
            this.splitContainer1.Panel1MinSize = 136;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.zoomNud);
            this.splitContainer1.Panel2.Controls.Add(this.animPanel);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2MinSize = 160;
            this.splitContainer1.Size = new System.Drawing.Size(310, 150);
            this.splitContainer1.SplitterDistance = 136;
            this.splitContainer1.TabIndex = 9;
            // 
            // animationFrameView
            // 
            this.animationFrameView.AllowDrop = true;
            this.animationFrameView.AllowRowReorder = true;
            this.animationFrameView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.animationFrameView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader});
            this.animationFrameView.LargeImageList = this.animFrames;
            this.animationFrameView.Location = new System.Drawing.Point(3, 19);
            this.animationFrameView.Name = "animationFrameView";
            this.animationFrameView.Size = new System.Drawing.Size(128, 100);
            this.animationFrameView.SmallImageList = this.animFrames;
            this.animationFrameView.TabIndex = 2;
            this.animationFrameView.UseCompatibleStateImageBehavior = false;
            this.animationFrameView.View = System.Windows.Forms.View.Details;
            this.animationFrameView.DragDrop += new System.Windows.Forms.DragEventHandler(this.animationFrameView_DragDrop);
            // 
            // columnHeader
            // 
            this.columnHeader.Text = "Frames";
            this.columnHeader.Width = 97;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Zoom Preview:";
            // 
            // zoomNud
            // 
            this.zoomNud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.zoomNud.DecimalPlaces = 1;
            this.zoomNud.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.zoomNud.Location = new System.Drawing.Point(87, 127);
            this.zoomNud.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            65536});
            this.zoomNud.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.zoomNud.Name = "zoomNud";
            this.zoomNud.Size = new System.Drawing.Size(76, 20);
            this.zoomNud.TabIndex = 4;
            this.zoomNud.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // AnimationEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(328, 186);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.animScriptBox);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(336, 212);
            this.Name = "AnimationEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Animation Editor";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AnimationEditor_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AnimationEditor_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnimationEditor_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zoomNud)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ListViewEx animationFrameView;
        private System.Windows.Forms.ImageList animFrames;
        private System.Windows.Forms.Panel animPanel;
        private System.Windows.Forms.Timer animTimer;
        private System.Windows.Forms.ComboBox animScriptBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ColumnHeader columnHeader;
        private System.Windows.Forms.Button addFrameButton;
        private System.Windows.Forms.Button removeFrameButton;
        private System.Windows.Forms.Button editFrameButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.NumericUpDown zoomNud;
        private System.Windows.Forms.Label label4;
    }
}
