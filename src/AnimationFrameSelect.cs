/*
 * Modal dialog of the Animation Editor's + and Edit buttons: picks a sprite frame, counted from 1
 * up to the owner's frame count, and a wait in ticks. OK (or Enter) closes with DialogResult.OK,
 * Cancel (or Esc) with DialogResult.Cancel; the editor reads both boxes afterwards.
 */
using System;
using System.Windows.Forms;

namespace OnyxCE
{
    public class AnimationFrameSelect : Form
    {
        private // variables
        Label frameSelectLabel;
        Label tickWaitLabel;
        Button okButton;
        Button cancelButton;
        public NumericUpDown frameSelectNud;
        /// <summary>
        /// The wait box accepts 10 to 100 ticks and starts at 10, so a frame added without touching
        /// it gets W10.
        /// </summary>
        public NumericUpDown tickWaitNud;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.frameSelectLabel = new System.Windows.Forms.Label();
            this.frameSelectNud = new System.Windows.Forms.NumericUpDown();
            this.tickWaitLabel = new System.Windows.Forms.Label();
            this.tickWaitNud = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.frameSelectNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tickWaitNud)).BeginInit();
            this.SuspendLayout();
            // 
            // frameSelectLabel
            // 
            this.frameSelectLabel.AutoSize = true;
            this.frameSelectLabel.Location = new System.Drawing.Point(12, 14);
            this.frameSelectLabel.Name = "frameSelectLabel";
            this.frameSelectLabel.Size = new System.Drawing.Size(39, 13);
            this.frameSelectLabel.TabIndex = 0;
            this.frameSelectLabel.Text = "Frame:";
            // 
            // frameSelectNud
            // 
            this.frameSelectNud.Location = new System.Drawing.Point(80, 12);
            this.frameSelectNud.Minimum = new decimal(1);
            this.frameSelectNud.Name = "frameSelectNud";
            this.frameSelectNud.Size = new System.Drawing.Size(70, 20);
            this.frameSelectNud.TabIndex = 1;
            this.frameSelectNud.Value = new decimal(1);
            // 
            // tickWaitLabel
            // 
            this.tickWaitLabel.AutoSize = true;
            this.tickWaitLabel.Location = new System.Drawing.Point(12, 40);
            this.tickWaitLabel.Name = "tickWaitLabel";
            this.tickWaitLabel.Size = new System.Drawing.Size(58, 13);
            this.tickWaitLabel.TabIndex = 2;
            this.tickWaitLabel.Text = "Wait (ticks):";
            // 
            // tickWaitNud
            // 
            this.tickWaitNud.Location = new System.Drawing.Point(80, 38);
            this.tickWaitNud.Maximum = new decimal(100);
            this.tickWaitNud.Minimum = new decimal(10);
            this.tickWaitNud.Name = "tickWaitNud";
            this.tickWaitNud.Size = new System.Drawing.Size(70, 20);
            this.tickWaitNud.TabIndex = 3;
            this.tickWaitNud.Value = new decimal(10);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(12, 70);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(66, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(84, 70);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(66, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AnimationFrameSelect
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(162, 105);
            this.Controls.Add(this.frameSelectLabel);
            this.Controls.Add(this.frameSelectNud);
            this.Controls.Add(this.tickWaitLabel);
            this.Controls.Add(this.tickWaitNud);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnimationFrameSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Frame";
            ((System.ComponentModel.ISupportInitialize)(this.frameSelectNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tickWaitNud)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public AnimationFrameSelect(OnyxCEMain mainWindow)
        {
            // InitializeComponent has to run first, because it creates the box whose Maximum is
            // set below.
            InitializeComponent();
            // The frame number can go no further than the sprite's last frame.
            if (mainWindow != null && mainWindow.Sprite != null)
            {
                // NumFrames converts to decimal here; with 3 frames the box accepts 1 to 3, the
                // frame numbers the rows show.
                frameSelectNud.Maximum = mainWindow.Sprite.NumFrames;
            }
        }
    }
}
