/*
 * Floating tool palette that picks the active drawing tool for the owning main window. Every tool
 * button handler runs the same steps: clear all checks, store a tool name string, check its own
 * button, then pass that string to the owner's pWin.SetBrush. The owner is looked up on every
 * event, so the handlers reach nothing outside the palette until the form has an owner. Closing by
 * the user only hides the palette, and Ctrl key presses are forwarded to the main window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ToolStripExtensions;

namespace OnyxCE
{
    public class BrushToolbar : Form
    {
        private // variables
        System.ComponentModel.IContainer components;
        ToolStripEx toolStrip;
        ToolStripButton pixelEditButton;
        ToolStripButton brushButton;
        ToolStripButton colorDropperButton;
        ToolStripButton eraserButton;
        ToolStripButton floodFillButton;
        ToolStripButton hotSpotButton;

        /// <summary>
        /// Read again from Owner in each handler rather than set once; it stays null while the
        /// palette has no owner.
        /// </summary>
        OnyxCEMain mainWindow;

        /// <summary>
        /// Tool name sent to SetBrush; always one of the strings assigned in the click handlers
        /// below, such as "pixelEdit" or "floodFill".
        /// </summary>
        string curBrush;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // layout hell
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrushToolbar));
            this.toolStrip = new ToolStripExtensions.ToolStripEx();
            this.pixelEditButton = new System.Windows.Forms.ToolStripButton();
            this.brushButton = new System.Windows.Forms.ToolStripButton();
            this.colorDropperButton = new System.Windows.Forms.ToolStripButton();
            this.eraserButton = new System.Windows.Forms.ToolStripButton();
            this.floodFillButton = new System.Windows.Forms.ToolStripButton();
            this.hotSpotButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.ClickThrough = true;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pixelEditButton,
            this.brushButton,
            this.colorDropperButton,
            this.eraserButton,
            this.floodFillButton,
            this.hotSpotButton});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(48, 74);
            this.toolStrip.SuppressHighlighting = false;
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // pixelEditButton
            // 
            this.pixelEditButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pixelEditButton.Image = ((System.Drawing.Image)(resources.GetObject("pixelEditButton.Image")));
            this.pixelEditButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pixelEditButton.Name = "pixelEditButton";
            this.pixelEditButton.Size = new System.Drawing.Size(23, 20);
            this.pixelEditButton.Text = "Pixel Edit";
            this.pixelEditButton.Click += new System.EventHandler(this.pixelEditButton_Click);
            // 
            // brushButton
            // 
            this.brushButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.brushButton.Enabled = false;
            this.brushButton.Image = ((System.Drawing.Image)(resources.GetObject("brushButton.Image")));
            this.brushButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.brushButton.Name = "brushButton";
            this.brushButton.Size = new System.Drawing.Size(23, 20);
            this.brushButton.Text = "Brush";
            // 
            // colorDropperButton
            // 
            this.colorDropperButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.colorDropperButton.Image = ((System.Drawing.Image)(resources.GetObject("colorDropperButton.Image")));
            this.colorDropperButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.colorDropperButton.Name = "colorDropperButton";
            this.colorDropperButton.Size = new System.Drawing.Size(23, 20);
            this.colorDropperButton.Text = "Color Dropper";
            this.colorDropperButton.Click += new System.EventHandler(this.colorDropperButton_Click);
            // 
            // eraserButton
            // 
            this.eraserButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.eraserButton.Image = ((System.Drawing.Image)(resources.GetObject("eraserButton.Image")));
            this.eraserButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.eraserButton.Name = "eraserButton";
            this.eraserButton.Size = new System.Drawing.Size(23, 20);
            this.eraserButton.Text = "Eraser";
            this.eraserButton.Click += new System.EventHandler(this.eraserButton_Click);
            // 
            // floodFillButton
            // 
            this.floodFillButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.floodFillButton.Image = ((System.Drawing.Image)(resources.GetObject("floodFillButton.Image")));
            this.floodFillButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.floodFillButton.Name = "floodFillButton";
            this.floodFillButton.Size = new System.Drawing.Size(23, 20);
            this.floodFillButton.Text = "Paint Bucket";
            this.floodFillButton.Click += new System.EventHandler(this.floodFillButton_Click);
            // 
            // hotSpotButton
            // 
            this.hotSpotButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hotSpotButton.Image = ((System.Drawing.Image)(resources.GetObject("hotSpotButton.Image")));
            this.hotSpotButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.hotSpotButton.Name = "hotSpotButton";
            this.hotSpotButton.Size = new System.Drawing.Size(23, 20);
            this.hotSpotButton.Text = "Hot Spot Edit";
            this.hotSpotButton.Click += new System.EventHandler(this.hotSpotButton_Click);
            // 
            // BrushToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(48, 74);
            this.Controls.Add(this.toolStrip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrushToolbar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Tools";
            this.TransparencyKey = System.Drawing.Color.FromArgb(0xC0, 0, 0xC0);
            this.FormClosing += new FormClosingEventHandler(this.BrushToolbar_FormClosing);
            this.KeyDown += new KeyEventHandler(this.BrushToolbar_KeyDown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public BrushToolbar()
        {
            InitializeComponent();
            // Makes pixel edit the starting tool; Owner is still null at this point, so only the
            // button state changes and no brush is sent.
            pixelEditButton.PerformClick();
        }

        // pressing the X, just hides it until we close the parent form
        void BrushToolbar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user becomes a hide; closes for other reasons, such as
            // the owner form closing, go through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        // for the buttons
        void UncheckAll()
        {
            // inefficient kind of but it's only 6 buttons 
            foreach (ToolStripItem b in toolStrip.Items)
            {
                // Matches on the exact runtime type name, so only plain ToolStripButton items are
                // unchecked.
                if (b.GetType().Name == "ToolStripButton")
                {
                    ((ToolStripButton)b).Checked = false;
                }
            }
        }

        private void pixelEditButton_Click(object sender, EventArgs e)
        {
            UncheckAll();
            curBrush = "pixelEdit";
            pixelEditButton.Select();
            pixelEditButton.Checked = true;

            // Casting a null Owner yields null, so the check below skips SetBrush when no owner is
            // attached.
            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null)
            {
                mainWindow.pWin.SetBrush(curBrush);
            }
        }


        private void eraserButton_Click(object sender, EventArgs e)
        {
            UncheckAll();
            curBrush = "eraser";
            eraserButton.Select();
            eraserButton.Checked = true;

            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null)
            {
                mainWindow.pWin.SetBrush(curBrush);
            }
        }

        private void BrushToolbar_KeyDown(object sender, KeyEventArgs e)
        {
            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null)
            {
                // Only Ctrl combinations are passed on, so shortcuts keep working while the
                // palette has focus; other keys are ignored here.
                if (e.Control){
                    mainWindow.ProcessKeyPress(e);
                }
            }

        }

        private void colorDropperButton_Click(object sender, EventArgs e)
        {
            UncheckAll();
            curBrush = "colorDropper";
            colorDropperButton.Select();
            colorDropperButton.Checked = true;

            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null)
            {
                mainWindow.pWin.SetBrush(curBrush);
            }
        }

        private void floodFillButton_Click(object sender, EventArgs e)
        {
            UncheckAll();
            curBrush = "floodFill";
            floodFillButton.Select();
            floodFillButton.Checked = true;

            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null)
            {
                mainWindow.pWin.SetBrush(curBrush);
            }
        }

        private void hotSpotButton_Click(object sender, EventArgs e)
        {
            UncheckAll();
            curBrush = "hotSpot";
            hotSpotButton.Select();
            hotSpotButton.Checked = true;

            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null)
            {
                mainWindow.pWin.SetBrush(curBrush);
            }
        }

    }

}
