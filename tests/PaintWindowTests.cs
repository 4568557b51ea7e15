/*
 * Exercises the paint window's brushes on a frame of the opened sprite: pixel edit with both
 * colours and a dragged line, flood fill, eraser, colour dropper, hot spot dragging, and zoom from
 * the View menu, the mouse wheel and the plus key. Colours are compared by ToArgb because a named
 * colour such as Color.Blue does not Equal the same value made with Color.FromArgb.
 */
using System.Drawing;
using System.Windows.Forms;
using OnyxCE;
using Xunit;

public class PaintWindowTests
{
    [Fact]
    public void PixelEditPaintsTheChosenColoursAndDragsALine()
    {
        using (OnyxCEMain main = Ui.Open(2))
        {
            // CurColor's setter writes the owner's Color1, as the next assertion checks; Color2 is
            // set on the main window directly.
            main.colors.CurColor = Color.FromArgb(0, 0, 255);
            main.Color2 = Color.FromArgb(255, 255, 0);
            Assert.Equal(Color.FromArgb(0, 0, 255), main.Color1);
            using (Bitmap swatches = new Bitmap(main.colors.Width, main.colors.Height))
            {
                main.colors.DrawToBitmap(swatches, new Rectangle(Point.Empty, swatches.Size));
                Assert.Equal(Color.Blue.ToArgb(), swatches.GetPixel(24, 30).ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), swatches.GetPixel(64, 30).ToArgb());
            }

            Ui.Paint(main, MouseButtons.Left, 0, 0);
            // A right-button paint is expected to use Color2.
            Ui.Paint(main, MouseButtons.Right, 1, 0);
            Assert.Equal(Color.Blue.ToArgb(), Ui.Pixel(main, 0, 0).ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), Ui.Pixel(main, 1, 0).ToArgb());
            Assert.EndsWith("*", main.Text);

            Ui.Mouse(main, "MouseDown", MouseButtons.Left, 0, 2);
            // A drag from (0, 2) to (3, 5) steps one pixel each way, so (0, 2), (1, 3), (2, 4) and
            // (3, 5) turn blue while a corner such as (3, 2) stays red.
            Ui.Mouse(main, "MouseMove", MouseButtons.Left, 3, 5);
            Ui.Mouse(main, "MouseUp", MouseButtons.Left, 3, 5);
            for (int i = 0; i < 4; i++)
                Assert.Equal(Color.Blue.ToArgb(), Ui.Pixel(main, i, 2 + i).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Ui.Pixel(main, 3, 2).ToArgb());

            // One Undo is expected to clear (3, 5), the end of the drag, while (0, 2), where the
            // press began, stays blue.
            Ui.Click(main, "undoToolStripMenuItem");
            Assert.Equal(Color.Red.ToArgb(), Ui.Pixel(main, 3, 5).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), Ui.Pixel(main, 0, 2).ToArgb());
        }
    }

    [Fact]
    public void EraserFloodFillAndDropper()
    {
        using (OnyxCEMain main = Ui.Open(1))
        {
            // a black wall down column 1 splits the red frame
            Ui.Mouse(main, "MouseDown", MouseButtons.Left, 1, 0);
            Ui.Mouse(main, "MouseMove", MouseButtons.Left, 1, 5);
            Ui.Mouse(main, "MouseUp", MouseButtons.Left, 1, 5);

            Ui.Click(main.brushToolbar, "floodFillButton");
            // The right button fills with Color2, expected white; the black wall in column 1 stops
            // the fill, so column 3 keeps its red.
            Ui.Paint(main, MouseButtons.Right, 0, 3);
            for (int y = 0; y < 6; y++)
            {
                Assert.Equal(Color.White.ToArgb(), Ui.Pixel(main, 0, y).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), Ui.Pixel(main, 1, y).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), Ui.Pixel(main, 3, y).ToArgb());
            }
            // filling a black dot with black (the named Color.Black) is no edit: Undo takes the dot
            Ui.Click(main.brushToolbar, "pixelEditButton");
            Ui.Paint(main, MouseButtons.Left, 3, 0);
            Ui.Click(main.brushToolbar, "floodFillButton");
            Ui.Paint(main, MouseButtons.Left, 3, 0);
            Ui.Click(main, "undoToolStripMenuItem");
            Assert.Equal(Color.Red.ToArgb(), Ui.Pixel(main, 3, 0).ToArgb());

            Ui.Click(main.brushToolbar, "eraserButton");
            Ui.Paint(main, MouseButtons.Left, 3, 3);
            Assert.Equal(0, Ui.Pixel(main, 3, 3).A);

            Ui.Click(main.brushToolbar, "colorDropperButton");
            // The dropper stores the colour as Color1, and CurColor reads Color1 from the owner,
            // so both checks see one value.
            Ui.Paint(main, MouseButtons.Left, 2, 0);
            Assert.Equal(Color.Red.ToArgb(), main.colors.CurColor.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), main.Color1.ToArgb());
            // a click beside the frame keeps the current colour
            Ui.Paint(main, MouseButtons.Left, 40, 40);
            Assert.Equal(Color.Red.ToArgb(), main.Color1.ToArgb());
        }
    }

    [Fact]
    public void HotSpotDragIsStoredAndUndoable()
    {
        using (OnyxCEMain main = Ui.Open(1))
        {
            Ui.Click(main.brushToolbar, "hotSpotButton");
            // Dragging from (3, 4) to (1, 1) should give the rectangle at the smaller coordinates,
            // (1, 1), sized by the differences, 3 - 1 = 2 and 4 - 1 = 3.
            Ui.Mouse(main, "MouseDown", MouseButtons.Left, 3, 4);
            Ui.Mouse(main, "MouseMove", MouseButtons.Left, 1, 1);
            Ui.Mouse(main, "MouseUp", MouseButtons.Left, 1, 1);
            // A move with no button after MouseUp must leave the stored hot spot alone.
            Ui.Mouse(main, "MouseMove", MouseButtons.None, 2, 2);
            Assert.Equal(new Rectangle(1, 1, 2, 3), main.Sprite.HotSpot);
            Assert.EndsWith("*", main.Text);
            Ui.Click(main, "undoToolStripMenuItem");
            // Undo restores the previous hot spot and, back at the saved state, the title without
            // its star.
            Assert.Equal(new Rectangle(0, 3, 4, 3), main.Sprite.HotSpot);
            Assert.DoesNotContain("*", main.Text);
        }
    }

    [Fact]
    public void ZoomFromMenuAndWheelStaysBetween1And16()
    {
        using (OnyxCEMain main = Ui.Open(1))
        {
            // Zoom is clamped: zooming in at 16 stays 16 and zooming out at 1 stays 1.
            Ui.Click(main, "viewZoom1600");
            Ui.Click(main, "viewZoomIn");
            Assert.Equal(16, main.pWin.Zoom);
            Ui.Click(main, "viewZoom100");
            Ui.Click(main, "viewZoomOut");
            Assert.Equal(1, main.pWin.Zoom);
            // A wheel delta of 120, one notch, zooms in one step.
            Ui.Raise(main.pWin, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 1, 1, 120));
            Assert.Equal(2, main.pWin.Zoom);
            Ui.Key(main.pWin, Keys.Oemplus);
            Assert.Equal(3, main.pWin.Zoom);
            // 12 by 18 is a 4 by 6 frame at zoom 3.
            Assert.Equal(new Size(12, 18), ((Control)Ui.Get(main.pWin, "paintPanel")).Size);

            Ui.Raise(Ui.Get(main, "viewToolStripMenuItem"), "OnPaint", new PaintEventArgs(main.CreateGraphics(), Rectangle.Empty));
            Assert.True(((ToolStripMenuItem)Ui.Get(main, "viewZoom300")).Checked);
            Assert.False(((ToolStripMenuItem)Ui.Get(main, "viewZoom200")).Checked);

            // scrolled down, the pixel under the pointer is still the one painted
            main.pWin.ClientSize = new Size(30, 30);
            Ui.Click(main, "viewZoom1600");
            // At zoom 16, pixel row 4 starts at y 64 in the panel; scrolled by 40 it appears at
            // 24, inside the 30-high view.
            main.pWin.AutoScrollPosition = new Point(0, 40);
            Application.DoEvents();
            Ui.Paint(main, MouseButtons.Left, 1, 4);
            Assert.Equal(Color.Black.ToArgb(), Ui.Pixel(main, 1, 4).ToArgb());
        }
    }
}
