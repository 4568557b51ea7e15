/*
 * Zoomed pixel editor for the current frame of the owner's sprite. The mouse handlers pick an
 * action by the curBrush string. Each edit copies CurFrameImage, changes the copy, stores it with
 * SetFrame, then redraws here and tells the frame selector and animation editor to refresh.
 * DrawPaintPanel stacks a zoom-scaled checkerboard, a cached zoomed copy of the frame (rebuilt
 * only when repaint is set or the frame changes) and, for the hot-spot tool, rectangle overlays.
 * Panel points map to image pixels by dividing by zoomLevel and truncating.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Collections;
using ICSharpCode.SharpZipLib;
using System.Windows.Forms;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;

namespace OnyxCE
{
	public class PaintWindow : System.Windows.Forms.Form
	{
		private OnyxCEMain mainWindow;
		/// <summary>
		/// Kept between 1 and maxZoom by the Zoom setter.
		/// </summary>
		private double zoomLevel;
		private double maxZoom = 16;
		/// <summary>
		/// True from MouseDown until MouseUp; drags only paint or select while it is set.
		/// </summary>
		private bool shouldPaint;
		private System.Windows.Forms.Panel paintPanel;
		/// <summary>
		/// Panel coordinates of the previous mouse point: the start of the next line segment, or
		/// the fixed corner of a hot-spot drag.
		/// </summary>
		private System.Drawing.Point lastPos;
		private Bitmap transBuffer;
		private Bitmap bgBuffer;
		/// <summary>
		/// Frame index bgBuffer was last built for.
		/// </summary>
		private int curframe;
		private string curBrush;
		/// <summary>
		/// Selection in image pixels while dragging; copied to Sprite.HotSpot on MouseUp.
		/// </summary>
		private Rectangle HotSpotSelection;
		private bool repaint = true;
		private System.ComponentModel.IContainer components;
		private System.ComponentModel.ComponentResourceManager resources;
		/// <summary>
		/// InitializeComponent must run first because it creates resources and paintPanel, which
		/// Zoom and SetBrush use.
		/// </summary>
		public PaintWindow(double zoom)
		{
			InitializeComponent();
			Zoom = zoom;
			SetBrush("pixelEdit");

		}
		public Sprite Sprite
		{
			get
			{
				mainWindow=(OnyxCEMain) this.Owner;
				if(mainWindow!=null)
					return mainWindow.Sprite;
				return null;
			}
		}
		public System.Drawing.Color LColor
		{
			get
			{
				mainWindow=(OnyxCEMain) this.Owner;
				if(mainWindow!=null)
					return mainWindow.Color1;
				return System.Drawing.Color.White;
			}
		}
		public System.Drawing.Color RColor
		{
			get
			{
				mainWindow=(OnyxCEMain) this.Owner;
				if(mainWindow!=null)
					return mainWindow.Color2;
				return System.Drawing.Color.White;
			}
		}
		public double Zoom
		{
			get
			{
				return zoomLevel;
			}
			set
			{
				// Clamps the value, so 20 becomes 16 and 0.5 becomes 1. The panel is then sized to
				// the truncated image size times zoom: 24 pixels at zoom 3 give 72.
				if(value>maxZoom)
					zoomLevel=maxZoom;
				else if(value<1)
					zoomLevel=1;
				else
					zoomLevel=value;

				if(this.Sprite!=null)
				{
					this.paintPanel.Width=(int) (this.Sprite.CurFrameImage.Width*zoomLevel);
					this.paintPanel.Height=(int) (this.Sprite.CurFrameImage.Height*zoomLevel);
				}
				else
				{
					this.paintPanel.Width=0;
					this.paintPanel.Height=0;
				}
				this.repaint=true;
				DrawPaintPanel();
			}
		}
		/// <summary>
		/// Builds a 32x32 cursor with the tool's icon in the top-right corner, inset 3 pixels (x =
		/// 32 - width - 3). The brush name must have a matching resource named brush+"Image".
		/// </summary>
		public void SetBrush(string brush)
		{
			Bitmap drawnImage=new Bitmap(32,32);
			Graphics cursorgraph=Graphics.FromImage(drawnImage);

			Image image=(System.Drawing.Image)(this.resources.GetObject(brush+"Image"));

			cursorgraph.DrawImage(image,32-image.Width-3,3);
			cursorgraph.Dispose();


			IntPtr hicon = drawnImage.GetHicon();
			Cursor c = new Cursor(hicon);
			drawnImage.Dispose();
			this.Cursor=c;
			this.curBrush=brush;
			DrawPaintPanel();
		}
		private void paintPanel_OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawPaintPanel();
		}
		private void PaintWindow_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.Sprite!=null)
			{
				mainWindow=(OnyxCEMain) this.Owner;
				shouldPaint=true;
				// Pen and eraser set one pixel, the dropper copies the pixel under the pointer
				// into the main window's current colour, and the hot-spot tool anchors a new
				// selection.
				if(curBrush=="pixelEdit")
					this.PaintPixel(e);
				else if(curBrush=="eraser")
					this.PaintPixel(e);
				else if(curBrush=="colorDropper")
				{
					if(mainWindow!=null)
					{
						Color col=GetPixel(e);
						mainWindow.CurColor=col;
					}
				}
				else if(curBrush=="floodFill")
					this.PaintFill(e);
				else if(curBrush=="hotSpot")
				{
					// lastPos is set before HotSpotSelect, so the selection starts with zero size
					// at the clicked pixel.
					this.lastPos.X=e.X;
					this.lastPos.Y=e.Y;
					HotSpotSelect(e);
				}
				// Every tool records this point, so a following drag starts from it.
				this.lastPos.X=e.X;
				this.lastPos.Y=e.Y;
				if(mainWindow!=null)
					mainWindow.SetTitleBar();
			}
		}
		private void PaintWindow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.shouldPaint=false;
			// A click without dragging stores the zero-size selection made in MouseDown.
			if(curBrush=="hotSpot")
				this.Sprite.HotSpot=this.HotSpotSelection;
			this.DrawPaintPanel();
		}
		private void PaintWindow_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.Sprite!=null)
			{
				if(shouldPaint)
				{
					// Pen and eraser draw a segment from the previous point to here, then move the
					// start forward.
					if(curBrush=="pixelEdit" || curBrush=="eraser")
					{
						this.PaintLine(lastPos,e);
						this.lastPos.X=e.X;
						this.lastPos.Y=e.Y;
					}
					else if(curBrush=="hotSpot")
						HotSpotSelect(e);
				}
				mainWindow=(OnyxCEMain) this.Owner;
				if(mainWindow!=null)
					mainWindow.SetTitleBar();
			}
		}
		/// <summary>
		/// Returns the image pixel under the pointer; outside the image it returns the main
		/// window's current colour, or Black with no owner. At zoom 4, e.X=13 maps to x=3.
		/// </summary>
		private Color GetPixel(System.Windows.Forms.MouseEventArgs e)
		{
			if(this.Sprite!=null)
			{
				int x=(int) (e.X/zoomLevel);
				int y=(int) (e.Y/zoomLevel);
				if(x<this.Sprite.CurFrameImage.Width && y<this.Sprite.CurFrameImage.Height && x>=0 && y>=0)
				{
					return this.Sprite.CurFrameImage.GetPixel(x,y);
				}
			}
			mainWindow=(OnyxCEMain) this.Owner;
			if(mainWindow!=null)
				return mainWindow.CurColor;
			else
				return System.Drawing.Color.Black;

		}
		private void PaintPixel(System.Windows.Forms.MouseEventArgs e)
		{
			if(this.Sprite!=null)
			{
				Color col=Color.Black;
				if(curBrush=="pixelEdit")
				{
					if(e.Button==MouseButtons.Left)
						col=this.LColor;
					else if(e.Button==MouseButtons.Right)
						col=this.RColor;
				}
				else if(curBrush=="eraser")
					col=Color.FromArgb(0,Color.Black);
				else
					return;

				int x=(int) (e.X/zoomLevel);
				int y=(int) (e.Y/zoomLevel);
				if(x<this.Sprite.CurFrameImage.Width && y<this.Sprite.CurFrameImage.Height && x>=0 && y>=0)
				{
					// The frame is edited on a copy and stored back with SetFrame, which the frame
					// selector and animation editor then redraw from.
					Bitmap map=new Bitmap(this.Sprite.CurFrameImage);
					map.SetPixel(x,y,col);
					this.Sprite.SetFrame(this.Sprite.CurFrame,map);
					this.repaint=true;
					DrawPaintPanel();
					mainWindow=(OnyxCEMain) this.Owner;
					if(mainWindow!=null)
					{
						mainWindow.frameSelector.Repaint();
						mainWindow.animEditor.Setup();
					}
				}
			}
		}
		private void PaintLine(System.Drawing.Point Last, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.Sprite!=null)
			{
				Color col=Color.Black;
				if(curBrush=="pixelEdit")
				{
					if(e.Button==MouseButtons.Left)
						col=this.LColor;
					else if(e.Button==MouseButtons.Right)
						col=this.RColor;
				}
				else if(curBrush=="eraser")
					col=Color.FromArgb(0,Color.Black);
				else
					return;

				int curx=(int) (e.X/zoomLevel);
				int cury=(int) (e.Y/zoomLevel);
				int lastx=(int) (Last.X/zoomLevel);
				int lasty=(int) (Last.Y/zoomLevel);

				// Both ends must lie inside the image; otherwise the whole segment is skipped.
				if(curx<this.Sprite.CurFrameImage.Width && cury<this.Sprite.CurFrameImage.Height && curx>=0 && cury>=0 && 
					lastx<this.Sprite.CurFrameImage.Width && lasty<this.Sprite.CurFrameImage.Height && lastx>=0 && lasty>=0)
				{
					int n;
					int Dx=lastx-curx;
					int Dy=lasty-cury;
					int x=curx;
					int y=cury;
					{
						int adx;
						if(Dx<0)
							adx=-Dx;
						else
							adx=Dx;
						int ady;
						if(Dy<0)
							ady=-Dy;
						else
							ady=Dy;
						// n is the longer axis distance, one step per pixel along it.
						if(adx>ady)
							n=adx;
						else
							n=ady;
					}
					// Both points fall on the same image pixel, which earlier calls already
					// painted.
					if(n==0)
						return;

					int i;
					Bitmap map=new Bitmap(this.Sprite.CurFrameImage);
					// Steps i=0..n-1 cover the current point but not the last one, which was
					// painted by the previous call. From (2,5) to last (6,7): Dx=4, Dy=2, n=4
					// gives (2,5), (3,5), (4,6) and (5,6).
					for(i=0;i<n;i++)
					{
						x=curx+Dx*i/n;
						y=cury+Dy*i/n;
						map.SetPixel(x,y,col);
					}
					this.Sprite.SetFrame(this.Sprite.CurFrame,map);
					this.repaint=true;
					DrawPaintPanel();
					mainWindow=(OnyxCEMain) this.Owner;
					if(mainWindow!=null)
					{
						mainWindow.frameSelector.Repaint();
						mainWindow.animEditor.Setup();
					}
				}
			}
		}
		private void PaintFill(System.Windows.Forms.MouseEventArgs e)
		{
			if(this.Sprite!=null)
			{
				Color col=Color.Black;
				if(curBrush=="floodFill")
				{
					if(e.Button==MouseButtons.Left)
						col=this.LColor;
					else if(e.Button==MouseButtons.Right)
						col=this.RColor;
				}
				else
					return;

				int x=(int) (e.X/zoomLevel);
				int y=(int) (e.Y/zoomLevel);
				if(x<this.Sprite.CurFrameImage.Width && y<this.Sprite.CurFrameImage.Height && x>=0 && y>=0)
				{
					Point pt=new Point(x,y);
					Bitmap map=new Bitmap(this.Sprite.CurFrameImage);
					
					int width=this.Sprite.CurFrameImage.Width;
					int height=this.Sprite.CurFrameImage.Height;

					Color target = map.GetPixel(x,y);
					// If the fill colour equals the target, filled pixels would still match and be
					// pushed again forever.
					if(col.ToArgb()==target.ToArgb())
						return;

					Stack st = new System.Collections.Stack(32);
					st.Push(pt);

					// Four-way fill with an explicit stack. A pixel is recoloured when it is
					// pushed, so it no longer matches and is never pushed twice.
					while(st.Count > 0) 
					{
						Point p = (Point) st.Pop();
						if(p.Y-1 >= 0 &&  map.GetPixel(p.X, p.Y-1).Equals(target))
						{
							map.SetPixel(p.X, p.Y-1, col);
							st.Push(new Point (p.X, p.Y-1));
						}
						if(p.Y+1 < height && map.GetPixel(p.X, p.Y+1).Equals(target))
						{
							map.SetPixel(p.X, p.Y+1, col);
							st.Push(new Point(p.X, p.Y+1));
						}
						if(p.X-1 >= 0 && map.GetPixel(p.X-1, p.Y).Equals(target)) 
						{
							map.SetPixel(p.X-1, p.Y, col);
							st.Push(new Point(p.X-1, p.Y));
						}
						if(p.X+1 < width && map.GetPixel(p.X+1, p.Y).Equals(target)) 
						{
							map.SetPixel(p.X+1, p.Y, col);
							st.Push(new Point(p.X+1, p.Y));
						}
					}
					this.Sprite.SetFrame(this.Sprite.CurFrame,map);
					this.repaint=true;
					DrawPaintPanel();
					mainWindow=(OnyxCEMain) this.Owner;
					if(mainWindow!=null)
					{
						mainWindow.frameSelector.Repaint();
						mainWindow.animEditor.Setup();
					}
				}
			}
		}
		private void HotSpotSelect(System.Windows.Forms.MouseEventArgs e)
		{
			if(this.Sprite!=null)
			{
				if(curBrush!="hotSpot")
					return;

				int curx=(int) (e.X/zoomLevel);
				int cury=(int) (e.Y/zoomLevel);
				int lastx=(int) (this.lastPos.X/zoomLevel);
				int lasty=(int) (this.lastPos.Y/zoomLevel);
				// The current point is clamped to 0..size inclusive, because a selection's far
				// edge may lie on the image border. The anchor is not clamped, so the selection
				// updates only while the anchor is inside.
				if(curx>this.Sprite.CurFrameImage.Width)
					curx=this.Sprite.CurFrameImage.Width;
				if(cury>this.Sprite.CurFrameImage.Height)
					cury=this.Sprite.CurFrameImage.Height;
				if(curx<0)
					curx=0;
				if(cury<0)
					cury=0;
				if(curx<=this.Sprite.CurFrameImage.Width && cury<=this.Sprite.CurFrameImage.Height && curx>=0 && cury>=0 && 
					lastx<=this.Sprite.CurFrameImage.Width && lasty<=this.Sprite.CurFrameImage.Height && lastx>=0 && lasty>=0)
				{
					// Min and Abs let the drag go in any direction: anchor (10,8) and current
					// (4,12) give X=4, Y=8, W=6, H=4.
					this.HotSpotSelection=new Rectangle(Math.Min(curx,lastx),Math.Min(cury,lasty),Math.Abs(curx-lastx),Math.Abs(cury-lasty));
					this.DrawPaintPanel();
				}
			}
		}
		public void DrawPaintPanel()
		{
			if(this.Sprite!=null)
			{
				this.Text="Frame "+(this.Sprite.CurFrame+1);
				int PaintPanelWidth=(int) (this.Sprite.CurFrameImage.Width*this.zoomLevel);
				int PaintPanelHeight=(int) (this.Sprite.CurFrameImage.Height*this.zoomLevel);
				this.paintPanel.Size=new Size(PaintPanelWidth,PaintPanelHeight);
				// The checkerboard is rebuilt when the zoom or frame size changes the panel width;
				// its squares cover 2 image pixels, so zoom 3 gives 6-pixel squares.
				if(transBuffer==null || this.paintPanel.Width!=transBuffer.Width)
				{
					if(transBuffer!=null)
						transBuffer.Dispose();
					transBuffer=new Bitmap(PaintPanelWidth,PaintPanelHeight);
					Graphics trans=Graphics.FromImage(transBuffer);
					trans.Clear(Color.White);
					int blockSize=(int) (zoomLevel*2);
					int x, y;
					int xinc=0;
					int yinc=0;
					for(y=0;y<transBuffer.Height;y+=blockSize)
					{
						if(yinc%2==0)
							xinc=0;
						else
							xinc=1;
						for(x=0;x<transBuffer.Width;x+=blockSize)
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
				// The zoomed copy is rebuilt after edits, zoom changes, a new checkerboard or a
				// frame switch.
				if(repaint || curframe!=this.Sprite.CurFrame)
				{
					curframe=this.Sprite.CurFrame;
					if(this.bgBuffer!=null)
						this.bgBuffer.Dispose();
					this.bgBuffer=new Bitmap(transBuffer.Width,transBuffer.Height);
					Graphics graph=Graphics.FromImage(bgBuffer);
					
					if(zoomLevel==1)
						graph.DrawImage(this.Sprite.CurFrameImage,0,0);
					else
					{
						// Each image pixel becomes a solid square barwidth wide, so pixels stay
						// sharp at every zoom.
						int barwidth=(int) zoomLevel;
						for(int i=0;i<bgBuffer.Height;i+=barwidth)
						{
							for(int j=0;j<bgBuffer.Width;j+=barwidth)
							{
								Color col=this.Sprite.CurFrameImage.GetPixel(j/barwidth,i/barwidth);
								using(SolidBrush b=new SolidBrush(col))
									graph.FillRectangle(b,j,i,barwidth,barwidth);
							}
						}
					}
					graph.Dispose();
					repaint=false;
				}
				Bitmap finalImage=new Bitmap(PaintPanelWidth,PaintPanelHeight);
				Graphics finalGraph=Graphics.FromImage(finalImage);
				// The frame is drawn over the checkerboard, so transparent pixels show the
				// pattern.
				finalGraph.DrawImage(this.transBuffer,0,0);
				finalGraph.DrawImage(this.bgBuffer,0,0);
				if(curBrush=="hotSpot")
				{
					// The stored hot spot is shown in half-transparent white; during a drag the
					// new selection is shown in half-transparent blue. Outlines use width-1 so
					// they stay inside the rectangle.
					Rectangle rec=new Rectangle((int) (this.Sprite.HotSpot.X*zoomLevel),(int) (this.Sprite.HotSpot.Y*zoomLevel),(int) (this.Sprite.HotSpot.Width*zoomLevel),(int) (this.Sprite.HotSpot.Height*zoomLevel));
					finalGraph.FillRectangle(new SolidBrush(Color.FromArgb(127,Color.White)),rec);
					finalGraph.DrawRectangle(new Pen(new SolidBrush(Color.Black)),rec.X,rec.Y,rec.Width-1,rec.Height-1);
					if(shouldPaint)
					{
						Rectangle rec2=new Rectangle((int) (HotSpotSelection.X*zoomLevel),(int) (HotSpotSelection.Y*zoomLevel),(int) (HotSpotSelection.Width*zoomLevel),(int) (HotSpotSelection.Height*zoomLevel));
						finalGraph.FillRectangle(new SolidBrush(Color.FromArgb(127,Color.Blue)),rec2);
						finalGraph.DrawRectangle(new Pen(new SolidBrush(Color.Black)),rec2.X,rec2.Y,rec2.Width-1,rec2.Height-1);
					}

				}
				this.paintPanel.Size=new Size(PaintPanelWidth,PaintPanelHeight);
				Graphics g=this.paintPanel.CreateGraphics();
				g.DrawImage(finalImage,0,0);
				finalGraph.Dispose();
				finalImage.Dispose();
				g.Dispose();
			}
			else
				this.Text="Paint Window";
		}

		#region Component Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.resources = new System.ComponentModel.ComponentResourceManager(typeof(PaintWindow));
			this.paintPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// paintPanel
			// 
			this.paintPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.paintPanel.Location = new System.Drawing.Point(0, 0);
			this.paintPanel.Name = "paintPanel";
			this.paintPanel.Size = new System.Drawing.Size(262, 230);
			this.paintPanel.TabIndex = 0;
			this.paintPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PaintWindow_MouseDown);
			this.paintPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PaintWindow_MouseMove);
			this.paintPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.paintPanel_OnPaint);
			this.paintPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PaintWindow_MouseUp);
			// 
			// PaintWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(262, 230);
			this.Controls.Add(this.paintPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PaintWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "PaintWindow";
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.PaintWindow_MouseWheel);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PaintWindow_FormClosing);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.paintPanel_OnPaint);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PaintWindow_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
		private void PaintWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A close by the user only hides the window, so it can be shown again.
			if(e.CloseReason==CloseReason.UserClosing)
			{
				e.Cancel=true;
				this.Hide();
			}
		}

		private void PaintWindow_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Each wheel notch changes the zoom by one whole step, within 1 and maxZoom.
			if(e.Delta>0 && this.zoomLevel<this.maxZoom)
				this.Zoom=this.Zoom+1;
			else if(e.Delta<0 && this.zoomLevel>1)
				this.Zoom=this.Zoom-1;

		}

		public void Repaint()
		{
			this.repaint=true;
			this.DrawPaintPanel();
		}

		private void PaintWindow_KeyDown(object sender, KeyEventArgs e)
		{
			mainWindow=(OnyxCEMain) this.Owner;
			if(mainWindow!=null && e.Control)
				mainWindow.ProcessKeyPress(e);
		}
	}
}
