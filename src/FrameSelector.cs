/*
 * Shows every frame of the owner's sprite as rows of thumbnails over a checkerboard, outlines the
 * current frame, and lets a click make another frame current. DrawFramesPanel rebuilds the cached
 * thumbnail image panelbgBuffer only when repaint is set. On every call it then adds the black
 * outline and draws the result straight onto the panel. The click handler walks the same row
 * layout as the two drawing loops, so a layout change must be made in all three.
 */
using System;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing;
using System.Drawing.Imaging;

namespace OnyxCE
{
	public class FrameSelector : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel framesPanel;
		private OnyxCEMain mainWindow;
		/// <summary>
		/// True while panelbgBuffer is stale and must be rebuilt on the next DrawFramesPanel call.
		/// </summary>
		private bool repaint=true;
		private Bitmap panelbgBuffer;
		private Bitmap transBuffer;
		private System.ComponentModel.IContainer components;


		public Sprite Sprite
		{
			get
			{
				// The owner is read again on every access, so this is null until the form has an
				// owner; an owner of another type makes the cast throw.
				mainWindow=(OnyxCEMain) this.Owner;
				if(mainWindow!=null)
					return mainWindow.Sprite;
				return null;
			}
		}
		private void framesPanel_OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawFramesPanel();
		}

		/// <summary>
		/// Returns a new bitmap the size of img, with the checkerboard underneath and img over it;
		/// the caller owns and disposes it.
		/// </summary>
		private Bitmap DrawSingleFrame(Bitmap img)
		{
			Bitmap bmp=new Bitmap(img.Width,img.Height);
			
			Graphics g=Graphics.FromImage(bmp);

			// The shared buffer is kept only while it matches the current frame's size; otherwise
			// it is rebuilt at the size of img.
			if(transBuffer!=null)
				if(this.Sprite.CurFrameImage.Width!=transBuffer.Width || this.Sprite.CurFrameImage.Height!=transBuffer.Height)
					transBuffer=null;
			if(transBuffer==null)
			{
				transBuffer=new Bitmap(img.Width,img.Height);
				Graphics trans=Graphics.FromImage(transBuffer);
				trans.Clear(Color.White);
				int blockSize=2;
				int x, y;
				int xinc=0;
				int yinc=0;
				// Squares are 2 pixels and alternate rows start on the other colour: row y=0 is
				// LightGray at x=0 and White at x=2, while row y=2 starts White.
				for(y=0;y<bmp.Height;y+=blockSize)
				{
					if(yinc%2==0)
						xinc=0;
					else
						xinc=1;
					for(x=0;x<bmp.Width;x+=blockSize)
					{
						if(xinc%2==0)
							trans.FillRectangle(Brushes.LightGray,x,y,blockSize,blockSize);
						else
							trans.FillRectangle(Brushes.White,x,y,blockSize,blockSize);
						xinc++;
					}
					yinc++;
				}
				trans.Dispose();
				repaint=true;

			}
			g.DrawImage(transBuffer,0,0);
			g.DrawImage(img,0,0);
			g.Dispose();
			return bmp;
		}
		public void DrawFramesPanel()
		{
			if(this.Sprite!=null)
			{
				int i;
				int curY=2;
				int maxY=this.Sprite.CurFrameImage.Height;
				// A row holds at least one frame, however narrow the window.
				int NumPerLine=Math.Max(1,this.ClientSize.Width/(this.Sprite.CurFrameImage.Width+2));
				// Rows needed times row height, plus a top margin: 10 frames of height 16 at 3 per
				// row give ceil(10/3)=4 rows, so 4*18+2=74.
				int totalHeight=(int) Math.Ceiling((decimal)this.Sprite.NumFrames/(decimal)NumPerLine)*(this.Sprite.CurFrameImage.Height+2)+2;
				if(panelbgBuffer==null || repaint)
				{
					if(panelbgBuffer!=null)
						panelbgBuffer.Dispose();
					panelbgBuffer=new Bitmap(this.Width,totalHeight);
					Graphics panelGraph=Graphics.FromImage(panelbgBuffer);
					panelGraph.Clear(this.BackColor);
					for(i=0;i<this.Sprite.NumFrames;)
					{
						Bitmap frm=this.Sprite.GetFrame(i);
						// j is each thumbnail's left edge, and j==2 forces at least one frame per
						// row. Frames are then added while they end before the panel's right edge:
						// a width of 100 with 30-pixel frames fits j=2, 34 and 66.
						for(int j=2;j==2 || j+frm.Width<framesPanel.Width;j+=frm.Width+2)
						{
							if(i<this.Sprite.NumFrames)
							{
								using(Bitmap single=DrawSingleFrame(frm))
									panelGraph.DrawImage(single,j,curY);
								if(frm.Height>maxY)
									maxY=frm.Height;
							}
							i++;
							if(i<this.Sprite.NumFrames)
								frm=this.Sprite.GetFrame(i);
						}
						// The next row starts below this row's tallest frame plus a 2-pixel gap.
						if(i<this.Sprite.NumFrames)
						{
							curY+=maxY+2;
							maxY=0;
						}
					}
					panelGraph.Dispose();
					repaint=false;
				}
				Bitmap finalImage=new Bitmap(framesPanel.Width,framesPanel.Height);
				Graphics finalGraph=Graphics.FromImage(finalImage);
				finalGraph.DrawImage(panelbgBuffer,0,0);
				// Walks the layout again only to find where the current frame sits; the outline
				// takes its size from CurFrameImage.
				for(i=0,curY=2;i<this.Sprite.NumFrames;)
				{
					Bitmap frm=this.Sprite.GetFrame(i);
					for(int j=2;j==2 || j+frm.Width<framesPanel.Width;j+=frm.Width+2)
					{
						if(i<this.Sprite.NumFrames && i==this.Sprite.CurFrame)
							finalGraph.DrawRectangle(Pens.Black,j-1,curY-1,this.Sprite.CurFrameImage.Width+2,this.Sprite.CurFrameImage.Height+2);
						i++;
						if(i<this.Sprite.NumFrames)
							frm=this.Sprite.GetFrame(i);
					}
					if(i<this.Sprite.NumFrames)
						curY+=maxY+2;
				}
				this.framesPanel.Size=new Size(this.ClientSize.Width,totalHeight);
				Graphics g=this.framesPanel.CreateGraphics();
				g.DrawImage(finalImage,0,0);
				finalGraph.Dispose();
				finalImage.Dispose();
				g.Dispose();
			}
		}

		private void FrameSelector_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// A close by the user is cancelled and the form only hidden; other close reasons go
			// ahead.
			if(e.CloseReason==System.Windows.Forms.CloseReason.UserClosing)
			{
				e.Cancel=true;
				this.Hide();
			}
		}

		private void framesPanel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.Sprite!=null)
			{
				int i;
				int curY=2;
				int maxY=this.Sprite.CurFrameImage.Height;
				for(i=0,curY=2;i<this.Sprite.NumFrames;)
				{
					Bitmap frm=this.Sprite.GetFrame(i);
					for(int j=2;j==2 || j+frm.Width<framesPanel.Width;j+=frm.Width+2)
					{
						if(i<this.Sprite.NumFrames)
						{
							if(frm.Height>maxY)
								maxY=frm.Height;
							// The hit area is the frame plus 1 pixel on each side, the same box
							// the outline is drawn around.
							Rectangle r=new Rectangle(j-1,curY-1,frm.Width+2,frm.Height+2);
							Point p=new Point(e.X,e.Y);
							if(r.Contains(p))
							{
								this.Sprite.CurFrame=i;
								// Setting i to NumFrames ends both loops after the i++ below.
								i=this.Sprite.NumFrames;
							}
						}
						i++;
						if(i<this.Sprite.NumFrames)
							frm=this.Sprite.GetFrame(i);
					}
					if(i<this.Sprite.NumFrames)
					{
						curY+=maxY+2;
						maxY=0;
					}
				}
				DrawFramesPanel();
				mainWindow=(OnyxCEMain) this.Owner;
				if(mainWindow!=null)
					mainWindow.pWin.DrawPaintPanel();
			}
		}

		/// <summary>
		/// MouseDown arrives before MouseClick, so this draw still shows the old frame. A double
		/// click also opens the hidden paint window, owned by the main window.
		/// </summary>
		private void framesPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mainWindow=(OnyxCEMain) this.Owner;
			if(mainWindow!=null)
			{
				mainWindow.pWin.DrawPaintPanel();
				if(e.Clicks>1 &&!mainWindow.pWin.Visible)
					mainWindow.pWin.Show(mainWindow);
			}
		}

		private void FrameSelector_Resize(object sender, System.EventArgs e)
		{
			this.repaint=true;
		}
		public FrameSelector()
		{
			InitializeComponent();

		}
		#region Component Designer generated code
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
		private void InitializeComponent()
		{
			this.framesPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// framesPanel
			// 
			this.framesPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.framesPanel.Location = new System.Drawing.Point(0, 0);
			this.framesPanel.Name = "framesPanel";
			this.framesPanel.Size = new System.Drawing.Size(272, 174);
			this.framesPanel.TabIndex = 0;
			this.framesPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.framesPanel_MouseClick);
			this.framesPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.framesPanel_MouseDown);
			this.framesPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.framesPanel_OnPaint);
			// 
			// FrameSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(272, 174);
			this.Controls.Add(this.framesPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrameSelector";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Frame Selector";
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.framesPanel_OnPaint);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrameSelector_FormClosing);
			this.Resize += new System.EventHandler(this.FrameSelector_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrameSelector_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion

		public void Repaint()
		{
			this.repaint=true;
			this.DrawFramesPanel();
		}

		private void FrameSelector_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			mainWindow=(OnyxCEMain) this.Owner;
			// Only Ctrl combinations are passed on to the main window.
			if(mainWindow!=null && e.Control)
				mainWindow.ProcessKeyPress(e);
		}

	}//class
}//namespace
