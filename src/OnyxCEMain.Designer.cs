using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ToolStripExtensions;

namespace OnyxCE
{
    partial class OnyxCEMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private MenuStripEx mainMenuStrip;
        private StatusStrip mainStatusStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem toolbarsToolStripMenuItem;
        private ToolStripMenuItem colorChooserToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem spriteToolStripMenuItem;
        private ToolStripMenuItem ikaspriteToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem paintWindowToolStripMenuItem;
        private ToolStripMenuItem zoomToolStripMenuItem;
        private ToolStripMenuItem viewZoom100;
        private ToolStripMenuItem viewZoom200;
        private ToolStripMenuItem viewZoom300;
        private ToolStripMenuItem viewZoom400;
        private ToolStripMenuItem viewZoom500;
        private ToolStripMenuItem viewZoom600;
        private ToolStripMenuItem viewZoom700;
        private ToolStripMenuItem viewZoom800;
        private ToolStripMenuItem viewZoom900;
        private ToolStripMenuItem viewZoom1000;
        private ToolStripMenuItem viewZoom1100;
        private ToolStripMenuItem viewZoom1200;
        private ToolStripMenuItem viewZoom1300;
        private ToolStripMenuItem viewZoom1400;
        private ToolStripMenuItem viewZoom1500;
        private ToolStripMenuItem viewZoom1600;
        private ToolStripMenuItem frameSelectorToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripMenuItem brushToolbarToolStripMenuItem;
        private ToolStripMenuItem viewZoomIn;
        private ToolStripMenuItem viewZoomOut;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem animationEditorToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnyxCEMain));
            this.mainMenuStrip = new MenuStripEx();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.spriteToolStripMenuItem = new ToolStripMenuItem();
            this.ikaspriteToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.undoToolStripMenuItem = new ToolStripMenuItem();
            this.redoToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.toolbarsToolStripMenuItem = new ToolStripMenuItem();
            this.colorChooserToolStripMenuItem = new ToolStripMenuItem();
            this.paintWindowToolStripMenuItem = new ToolStripMenuItem();
            this.frameSelectorToolStripMenuItem = new ToolStripMenuItem();
            this.brushToolbarToolStripMenuItem = new ToolStripMenuItem();
            this.zoomToolStripMenuItem = new ToolStripMenuItem();
            this.viewZoomIn = new ToolStripMenuItem();
            this.viewZoomOut = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.viewZoom100 = new ToolStripMenuItem();
            this.viewZoom200 = new ToolStripMenuItem();
            this.viewZoom300 = new ToolStripMenuItem();
            this.viewZoom400 = new ToolStripMenuItem();
            this.viewZoom500 = new ToolStripMenuItem();
            this.viewZoom600 = new ToolStripMenuItem();
            this.viewZoom700 = new ToolStripMenuItem();
            this.viewZoom800 = new ToolStripMenuItem();
            this.viewZoom900 = new ToolStripMenuItem();
            this.viewZoom1000 = new ToolStripMenuItem();
            this.viewZoom1100 = new ToolStripMenuItem();
            this.viewZoom1200 = new ToolStripMenuItem();
            this.viewZoom1300 = new ToolStripMenuItem();
            this.viewZoom1400 = new ToolStripMenuItem();
            this.viewZoom1500 = new ToolStripMenuItem();
            this.viewZoom1600 = new ToolStripMenuItem();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.animationEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.ClickThrough = true;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mainMenuStrip.Size = new System.Drawing.Size(732, 24);
            this.mainMenuStrip.SuppressHighlighting = false;
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "mainMenuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spriteToolStripMenuItem});
            this.newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.newToolStripMenuItem.Text = "&New";
            // 
            // spriteToolStripMenuItem
            // 
            this.spriteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ikaspriteToolStripMenuItem});
            this.spriteToolStripMenuItem.Name = "spriteToolStripMenuItem";
            this.spriteToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.spriteToolStripMenuItem.Text = "&Sprite";
            // 
            // ikaspriteToolStripMenuItem
            // 
            this.ikaspriteToolStripMenuItem.Enabled = false;
            this.ikaspriteToolStripMenuItem.Name = "ikaspriteToolStripMenuItem";
            this.ikaspriteToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.ikaspriteToolStripMenuItem.Text = "&ika-sprite";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
            this.openToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAsToolStripMenuItem.Image")));
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Control)));
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.saveAsToolStripMenuItem.Text = "Save As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            this.editToolStripMenuItem.Paint += new System.Windows.Forms.PaintEventHandler(this.editToolStripMenuItem_Paint);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("undoToolStripMenuItem.Image")));
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control;
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.undoToolStripMenuItem.Text = "&Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("redoToolStripMenuItem.Image")));
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control;
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.redoToolStripMenuItem.Text = "&Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarsToolStripMenuItem,
            this.zoomToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            this.viewToolStripMenuItem.Paint += new System.Windows.Forms.PaintEventHandler(this.viewToolStripMenuItem_Paint);
            // 
            // toolbarsToolStripMenuItem
            // 
            this.toolbarsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.colorChooserToolStripMenuItem,
            this.paintWindowToolStripMenuItem,
            this.frameSelectorToolStripMenuItem,
            this.brushToolbarToolStripMenuItem,
            this.animationEditorToolStripMenuItem});
            this.toolbarsToolStripMenuItem.Name = "toolbarsToolStripMenuItem";
            this.toolbarsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.toolbarsToolStripMenuItem.Text = "&Toolbars";
            // 
            // colorChooserToolStripMenuItem
            // 
            this.colorChooserToolStripMenuItem.Checked = true;
            this.colorChooserToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.colorChooserToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("colorChooserToolStripMenuItem.Image")));
            this.colorChooserToolStripMenuItem.Name = "colorChooserToolStripMenuItem";
            this.colorChooserToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.colorChooserToolStripMenuItem.Text = "Color Chooser";
            this.colorChooserToolStripMenuItem.Click += new System.EventHandler(this.colorChooserToolStripMenuItem_Click);
            // 
            // paintWindowToolStripMenuItem
            // 
            this.paintWindowToolStripMenuItem.Checked = true;
            this.paintWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.paintWindowToolStripMenuItem.Name = "paintWindowToolStripMenuItem";
            this.paintWindowToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.paintWindowToolStripMenuItem.Text = "Paint Window";
            this.paintWindowToolStripMenuItem.Click += new System.EventHandler(this.paintWindowToolStripMenuItem_Click);
            // 
            // frameSelectorToolStripMenuItem
            // 
            this.frameSelectorToolStripMenuItem.Checked = true;
            this.frameSelectorToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.frameSelectorToolStripMenuItem.Name = "frameSelectorToolStripMenuItem";
            this.frameSelectorToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.frameSelectorToolStripMenuItem.Text = "Frame Selector";
            this.frameSelectorToolStripMenuItem.Click += new System.EventHandler(this.frameSelectorToolStripMenuItem_Click);
            // 
            // brushToolbarToolStripMenuItem
            // 
            this.brushToolbarToolStripMenuItem.Checked = true;
            this.brushToolbarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.brushToolbarToolStripMenuItem.Name = "brushToolbarToolStripMenuItem";
            this.brushToolbarToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.brushToolbarToolStripMenuItem.Text = "Brush Toolbar";
            this.brushToolbarToolStripMenuItem.Click += new System.EventHandler(this.brushToolbarToolStripMenuItem_Click);
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewZoomIn,
            this.viewZoomOut,
            this.toolStripSeparator1,
            this.viewZoom100,
            this.viewZoom200,
            this.viewZoom300,
            this.viewZoom400,
            this.viewZoom500,
            this.viewZoom600,
            this.viewZoom700,
            this.viewZoom800,
            this.viewZoom900,
            this.viewZoom1000,
            this.viewZoom1100,
            this.viewZoom1200,
            this.viewZoom1300,
            this.viewZoom1400,
            this.viewZoom1500,
            this.viewZoom1600});
            this.zoomToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zoomToolStripMenuItem.Image")));
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            this.zoomToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.zoomToolStripMenuItem.Text = "&Zoom";
            // 
            // viewZoomIn
            // 
            this.viewZoomIn.Name = "viewZoomIn";
            this.viewZoomIn.ShortcutKeyDisplayString = "Ctrl++";
            this.viewZoomIn.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.F17)
                        | System.Windows.Forms.Keys.Control)));
            this.viewZoomIn.Size = new System.Drawing.Size(168, 22);
            this.viewZoomIn.Text = "Zoom In";
            this.viewZoomIn.Click += new System.EventHandler(this.viewZoomIn_Click);
            // 
            // viewZoomOut
            // 
            this.viewZoomOut.Name = "viewZoomOut";
            this.viewZoomOut.ShortcutKeyDisplayString = "Ctrl+-";
            this.viewZoomOut.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.F17)
                        | System.Windows.Forms.Keys.Control)));
            this.viewZoomOut.Size = new System.Drawing.Size(168, 22);
            this.viewZoomOut.Text = "Zoom Out";
            this.viewZoomOut.Click += new System.EventHandler(this.viewZoomOut_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(165, 6);
            // 
            // viewZoom100
            // 
            this.viewZoom100.Name = "viewZoom100";
            this.viewZoom100.Size = new System.Drawing.Size(168, 22);
            this.viewZoom100.Text = "100%";
            this.viewZoom100.Click += new System.EventHandler(this.viewZoom100_Click);
            // 
            // viewZoom200
            // 
            this.viewZoom200.Name = "viewZoom200";
            this.viewZoom200.Size = new System.Drawing.Size(168, 22);
            this.viewZoom200.Text = "200%";
            this.viewZoom200.Click += new System.EventHandler(this.viewZoom200_Click);
            // 
            // viewZoom300
            // 
            this.viewZoom300.Name = "viewZoom300";
            this.viewZoom300.Size = new System.Drawing.Size(168, 22);
            this.viewZoom300.Text = "300%";
            this.viewZoom300.Click += new System.EventHandler(this.viewZoom300_Click);
            // 
            // viewZoom400
            // 
            this.viewZoom400.Name = "viewZoom400";
            this.viewZoom400.Size = new System.Drawing.Size(168, 22);
            this.viewZoom400.Text = "400%";
            this.viewZoom400.Click += new System.EventHandler(this.viewZoom400_Click);
            // 
            // viewZoom500
            // 
            this.viewZoom500.Name = "viewZoom500";
            this.viewZoom500.Size = new System.Drawing.Size(168, 22);
            this.viewZoom500.Text = "500%";
            this.viewZoom500.Click += new System.EventHandler(this.viewZoom500_Click);
            // 
            // viewZoom600
            // 
            this.viewZoom600.Name = "viewZoom600";
            this.viewZoom600.Size = new System.Drawing.Size(168, 22);
            this.viewZoom600.Text = "600%";
            this.viewZoom600.Click += new System.EventHandler(this.viewZoom600_Click);
            // 
            // viewZoom700
            // 
            this.viewZoom700.Name = "viewZoom700";
            this.viewZoom700.Size = new System.Drawing.Size(168, 22);
            this.viewZoom700.Text = "700%";
            this.viewZoom700.Click += new System.EventHandler(this.viewZoom700_Click);
            // 
            // viewZoom800
            // 
            this.viewZoom800.Name = "viewZoom800";
            this.viewZoom800.Size = new System.Drawing.Size(168, 22);
            this.viewZoom800.Text = "800%";
            this.viewZoom800.Click += new System.EventHandler(this.viewZoom800_Click);
            // 
            // viewZoom900
            // 
            this.viewZoom900.Name = "viewZoom900";
            this.viewZoom900.Size = new System.Drawing.Size(168, 22);
            this.viewZoom900.Text = "900%";
            this.viewZoom900.Click += new System.EventHandler(this.viewZoom900_Click);
            // 
            // viewZoom1000
            // 
            this.viewZoom1000.Name = "viewZoom1000";
            this.viewZoom1000.Size = new System.Drawing.Size(168, 22);
            this.viewZoom1000.Text = "1000%";
            this.viewZoom1000.Click += new System.EventHandler(this.viewZoom1000_Click);
            // 
            // viewZoom1100
            // 
            this.viewZoom1100.Name = "viewZoom1100";
            this.viewZoom1100.Size = new System.Drawing.Size(168, 22);
            this.viewZoom1100.Text = "1100%";
            this.viewZoom1100.Click += new System.EventHandler(this.viewZoom1100_Click);
            // 
            // viewZoom1200
            // 
            this.viewZoom1200.Name = "viewZoom1200";
            this.viewZoom1200.Size = new System.Drawing.Size(168, 22);
            this.viewZoom1200.Text = "1200%";
            this.viewZoom1200.Click += new System.EventHandler(this.viewZoom1200_Click);
            // 
            // viewZoom1300
            // 
            this.viewZoom1300.Name = "viewZoom1300";
            this.viewZoom1300.Size = new System.Drawing.Size(168, 22);
            this.viewZoom1300.Text = "1300%";
            this.viewZoom1300.Click += new System.EventHandler(this.viewZoom1300_Click);
            // 
            // viewZoom1400
            // 
            this.viewZoom1400.Name = "viewZoom1400";
            this.viewZoom1400.Size = new System.Drawing.Size(168, 22);
            this.viewZoom1400.Text = "1400%";
            this.viewZoom1400.Click += new System.EventHandler(this.viewZoom1400_Click);
            // 
            // viewZoom1500
            // 
            this.viewZoom1500.Name = "viewZoom1500";
            this.viewZoom1500.Size = new System.Drawing.Size(168, 22);
            this.viewZoom1500.Text = "1500%";
            this.viewZoom1500.Click += new System.EventHandler(this.viewZoom1500_Click);
            // 
            // viewZoom1600
            // 
            this.viewZoom1600.Name = "viewZoom1600";
            this.viewZoom1600.Size = new System.Drawing.Size(168, 22);
            this.viewZoom1600.Text = "1600%";
            this.viewZoom1600.Click += new System.EventHandler(this.viewZoom1600_Click);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 504);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(732, 22);
            this.mainStatusStrip.TabIndex = 1;
            this.mainStatusStrip.Text = "mainStatusStrip";
            // 
            // animationEditorToolStripMenuItem
            // 
            this.animationEditorToolStripMenuItem.Name = "animationEditorToolStripMenuItem";
            this.animationEditorToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.animationEditorToolStripMenuItem.Text = "Animation Editor";
            this.animationEditorToolStripMenuItem.Click += new System.EventHandler(this.animationEditorToolStripMenuItem_Click);
            // 
            // OnyxCEMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(732, 526);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "OnyxCEMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Onyx CE";
            this.SizeChanged += new System.EventHandler(this.OnyxCEMain_SizeChanged);
            this.Resize += new System.EventHandler(this.OnyxCEMain_Move);
            this.Move += new System.EventHandler(this.OnyxCEMain_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnyxCEMain_FormClosing);
            this.KeyDown += OnyxCEMain_KeyDown;
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
