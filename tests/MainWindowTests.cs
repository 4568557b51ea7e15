/*
 * Checks the main window as a whole: the five tool windows it shows and owns at start, saving to a
 * PNG or an .ika-sprite file by the file name's type, closing at the saved state, the brush
 * toolbar's buttons, clicks in the Frame Selector, undo and redo through keys sent to any tool
 * window, the Toolbars menu, and tool windows that snap to the main window and follow it.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OnyxCE;
using Xunit;

public class MainWindowTests
{
    /// <summary>
    /// The order matches the title and menu item arrays of the tests below, which index them in
    /// parallel.
    /// </summary>
    static Form[] ToolWindows(OnyxCEMain main)
    {
        return new Form[] { main.colors, main.pWin, main.frameSelector, main.brushToolbar, main.animEditor };
    }

    static void PaintViewMenu(OnyxCEMain main)
    {
        // The tests expect the View menu's check marks to be set when it paints, so they raise
        // OnPaint before reading them.
        Ui.Raise(Ui.Get(main, "viewToolStripMenuItem"), "OnPaint", new PaintEventArgs(main.CreateGraphics(), Rectangle.Empty));
    }

    [Fact]
    public void StartShowsTheFiveToolWindowsOwnedByTheMainWindow()
    {
        using (OnyxCEMain main = new OnyxCEMain())
        {
            main.Show();
            Application.DoEvents();
            Assert.StartsWith("Onyx CE", main.Text);
            string[] titles = { "Color Chooser", "Paint Window", "Frame Selector", "Tools", "Animation Editor" };
            for (int i = 0; i < 5; i++)
            {
                Form f = ToolWindows(main)[i];
                Assert.True(f.Visible);
                Assert.Same(main, f.Owner);
                Assert.Equal(titles[i], f.Text);
            }
        }
    }

    [Fact]
    public void SaveWritesTheFourColumnGridOrTheIkaSpriteAndClearsTheStar()
    {
        using (OnyxCEMain main = Ui.Open(3))
        {
            // The first save goes to the window's own PNG file name; the second switches it to an
            // .ika-sprite path.
            string png = (string)Ui.Get(main, "filename");
            Ui.Paint(main, MouseButtons.Left, 0, 0);
            Ui.Key(main.frameSelector, Keys.S);
            Assert.DoesNotContain("*", main.Text);
            using (Bitmap b = new Bitmap(png))
                Assert.Equal(new Size(21, 8), b.Size);
            // A separate Sprite reads the file back, so the pixel check sees what was written, not
            // the window's state.
            Sprite back = new Sprite(1, 1, 1);
            back.FromPNG(png);
            Assert.Equal(Color.Black.ToArgb(), back.GetFrame(0).GetPixel(0, 0).ToArgb());

            string ika = Ui.Temp(".ika-sprite");
            Ui.Set(main, "filename", ika);
            Ui.Paint(main, MouseButtons.Left, 1, 0);
            Ui.Key(main.brushToolbar, Keys.S);
            Assert.DoesNotContain("*", main.Text);
            // FromIkaSprite returning true means the file was read back, and pixel (1, 0) shows
            // the second edit reached it.
            Assert.True(back.FromIkaSprite(ika));
            Assert.Equal(Color.Black.ToArgb(), back.GetFrame(0).GetPixel(1, 0).ToArgb());
        }
    }

    [Fact]
    public void ClosingAtTheSavedStateClosesWithoutAsking()
    {
        // Not in a using block: the test expects Close alone, with nothing answered, to dispose
        // the window once Undo has brought it back to the saved state.
        OnyxCEMain main = Ui.Open(1);
        Ui.Paint(main, MouseButtons.Left, 0, 0);
        Assert.False(main.Sprite.Saved);
        Ui.Click(main, "undoToolStripMenuItem");
        main.Close();
        Application.DoEvents();
        Assert.True(main.IsDisposed);
    }

    [Fact]
    public void ToolButtonsCheckOneAtATimeAndSetTheBrush()
    {
        using (OnyxCEMain main = Ui.Open(1))
        {
            // The two arrays pair by index; after each click exactly one button is checked and the
            // paint window's curBrush names the matching brush.
            string[] buttons = { "colorDropperButton", "eraserButton", "floodFillButton", "hotSpotButton", "pixelEditButton" };
            string[] brushes = { "colorDropper", "eraser", "floodFill", "hotSpot", "pixelEdit" };
            ToolStrip strip = (ToolStrip)Ui.Get(main.brushToolbar, "toolStrip");
            for (int i = 0; i < buttons.Length; i++)
            {
                Ui.Click(main.brushToolbar, buttons[i]);
                foreach (ToolStripButton b in strip.Items)
                    Assert.Equal(b.Name == buttons[i], b.Checked);
                Assert.Equal(brushes[i], Ui.Get(main.pWin, "curBrush"));
            }
        }
    }

    [Fact]
    public void FrameSelectorClickMakesTheFrameCurrentAndDoubleClickShowsThePaintWindow()
    {
        using (OnyxCEMain main = Ui.Open(3))
        {
            Control panel = (Control)Ui.Get(main.frameSelector, "framesPanel");
            // frames 4 wide stand at x = 2, 8, 14
            Ui.Raise(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 15, 4, 0));
            Assert.Equal(2, main.Sprite.CurFrame);
            Assert.Equal("Frame 3", main.pWin.Text);
            Assert.Equal(Color.Blue.ToArgb(), Ui.Pixel(main, 0, 0).ToArgb());

            main.pWin.Hide();
            // A click count of 2 makes this a double click; x = 9 lies in the second frame.
            Ui.Raise(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 9, 4, 0));
            Assert.True(main.pWin.Visible);

            // frames wider than the window stand one a row, 4 high at y = 2, 8, 14; scrolled down
            // by 6, a click still takes the frame under it
            Sprite wide = new Sprite(1, 1, 1);
            wide.FromPNG(Ui.Grid(3, 3, 300, 4));
            main.Sprite = wide;
            main.frameSelector.ClientSize = new Size(100, 12);
            main.frameSelector.Repaint();
            main.frameSelector.AutoScrollPosition = new Point(0, 6);
            Application.DoEvents();
            // Raised on the panel itself, y = 15 is in panel coordinates: inside the third frame,
            // 14 to 17, so index 2.
            Ui.Raise(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 15, 0));
            Assert.Equal(2, main.Sprite.CurFrame);
        }
    }

    [Fact]
    public void UndoAndRedoFromTheMenuAndEveryToolWindowFollowTheSavedState()
    {
        using (OnyxCEMain main = Ui.Open(1))
        {
            ToolStripMenuItem undo = (ToolStripMenuItem)Ui.Get(main, "undoToolStripMenuItem");
            ToolStripMenuItem redo = (ToolStripMenuItem)Ui.Get(main, "redoToolStripMenuItem");
            Assert.False(undo.Enabled);
            // Each pass paints again, which is expected to empty the redo list, then undoes
            // through a different tool window.
            foreach (Form f in ToolWindows(main))
            {
                Ui.Paint(main, MouseButtons.Left, 2, 2);
                Assert.True(undo.Enabled);
                Assert.False(redo.Enabled);
                Ui.Key(f, Keys.Z);
                Assert.Equal(Color.Red.ToArgb(), Ui.Pixel(main, 2, 2).ToArgb());
                // Equal to its own TrimEnd means no trailing star: Undo returned to the saved
                // state.
                Assert.Equal(main.Text.TrimEnd('*'), main.Text);
                Assert.False(undo.Enabled);
                Assert.True(redo.Enabled);
            }
            // Y through the Animation Editor redoes the last paint, so the pixel is black and the
            // star is back.
            Ui.Key(main.animEditor, Keys.Y);
            Assert.Equal(Color.Black.ToArgb(), Ui.Pixel(main, 2, 2).ToArgb());
            Assert.EndsWith("*", main.Text);
        }
    }

    [Fact]
    public void ToolbarsMenuShowsEachWindowsStateAndBringsItBack()
    {
        using (OnyxCEMain main = Ui.Open(1))
        {
            string[] items = { "colorChooserToolStripMenuItem", "paintWindowToolStripMenuItem", "frameSelectorToolStripMenuItem",
                "brushToolbarToolStripMenuItem", "animationEditorToolStripMenuItem" };
            for (int i = 0; i < 5; i++)
            {
                Form f = ToolWindows(main)[i];
                ToolStripMenuItem item = (ToolStripMenuItem)Ui.Get(main, items[i]);
                // Close called in code gives CloseReason.UserClosing; each window is expected to
                // hide rather than be disposed, as ColorPicker does in its FormClosing handler.
                f.Close();
                Application.DoEvents();
                Assert.False(f.IsDisposed);
                Assert.False(f.Visible);
                PaintViewMenu(main);
                Assert.False(item.Checked);
                Ui.Click(main, items[i]);
                Assert.True(f.Visible);
                PaintViewMenu(main);
                Assert.True(item.Checked);
            }
        }
    }

    [Fact]
    public void ToolWindowsSnapToTheEdgesAndMoveWithTheMainWindow()
    {
        using (OnyxCEMain main = Ui.Open(1))
        {
            Rectangle capture = (Rectangle)Ui.Get(main, "toolbarCapture");
            // Seven and nine pixels off the capture corner, the toolbar is expected to snap
            // exactly onto it.
            main.brushToolbar.Location = new Point(capture.Left + 7, capture.Top + 9);
            Application.DoEvents();
            Assert.Equal(capture.Location, main.brushToolbar.Location);
            // a window left in the middle is not docked
            Point middle = new Point(capture.Left + 150, capture.Top + 150);
            main.frameSelector.Location = middle;
            Application.DoEvents();

            // Moving the main window by (30, 20) should move the docked toolbar by the same amount
            // and leave the undocked Frame Selector where it was.
            main.Location = new Point(main.Left + 30, main.Top + 20);
            Application.DoEvents();
            Assert.Equal(new Point(capture.Left + 30, capture.Top + 20), main.brushToolbar.Location);
            Assert.Equal(middle, main.frameSelector.Location);
        }
    }
}
