/*
 * Floating Color Chooser window. It paints the owning main window's primary colour (Color1, the
 * left mouse button) and secondary colour (Color2, the right button) as two swatches, read from
 * the owner on every paint; a click on a swatch opens the standard colour dialog and stores the
 * choice on the owner. CurColor is the colour currently chosen for drawing, the primary one.
 * Closing by the user only hides the window, and Ctrl key presses are forwarded to the main window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OnyxCE
{
    public class ColorPicker : Form
    {
        private // variables
        Rectangle primaryRect = new Rectangle(8, 8, 32, 32);
        Rectangle secondaryRect = new Rectangle(48, 8, 32, 32);

        /// <summary>
        /// Read again from Owner on each use; it stays null while the window has no owner.
        /// </summary>
        OnyxCEMain mainWindow;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(88, 48);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorPicker";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Color Chooser";
            this.Paint += new PaintEventHandler(this.ColorPicker_Paint);
            this.MouseClick += new MouseEventHandler(this.ColorPicker_MouseClick);
            this.FormClosing += new FormClosingEventHandler(this.ColorPicker_FormClosing);
            this.KeyDown += new KeyEventHandler(this.ColorPicker_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion

        public ColorPicker()
        {
            InitializeComponent();
        }

        public Color CurColor
        {
            get
            {
                mainWindow = (OnyxCEMain)Owner;
                if (mainWindow != null)
                {
                    return mainWindow.Color1;
                }
                return Color.Black;
            }
            set
            {
                mainWindow = (OnyxCEMain)Owner;
                if (mainWindow != null)
                {
                    mainWindow.Color1 = value;
                }
            }
        }

        void ColorPicker_Paint(object sender, PaintEventArgs e)
        {
            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null)
            {
                e.Graphics.FillRectangle(new SolidBrush(mainWindow.Color1), primaryRect);
                e.Graphics.DrawRectangle(Pens.Black, primaryRect);
                e.Graphics.FillRectangle(new SolidBrush(mainWindow.Color2), secondaryRect);
                e.Graphics.DrawRectangle(Pens.Black, secondaryRect);
            }
        }

        void ColorPicker_MouseClick(object sender, MouseEventArgs e)
        {
            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null)
            {
                bool primary = primaryRect.Contains(e.Location);
                if (primary || secondaryRect.Contains(e.Location))
                {
                    ColorDialog cd = new ColorDialog();
                    cd.Color = primary ? mainWindow.Color1 : mainWindow.Color2;
                    if (cd.ShowDialog(this) == DialogResult.OK)
                    {
                        if (primary)
                        {
                            mainWindow.Color1 = cd.Color;
                        }
                        else
                        {
                            mainWindow.Color2 = cd.Color;
                        }
                    }
                }
            }
        }

        // pressing the X, just hides it until we close the parent form
        void ColorPicker_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        void ColorPicker_KeyDown(object sender, KeyEventArgs e)
        {
            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null && e.Control)
            {
                mainWindow.ProcessKeyPress(e);
            }
        }
    }
}
