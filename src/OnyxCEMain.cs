/*
 * Sets up the main editor window and keeps five floating tool windows (colour picker, paint
 * window, frame selector, brush toolbar, animation editor) in step with it and with the sprite
 * being edited. The constructor creates and shows the children, then places them inside a capture
 * rectangle derived from the form's client area. Move, resize and minimize handlers use that
 * rectangle and per-child lock flags to snap children to its edges and carry locked ones along.
 * Menu and keyboard handlers load, save, undo and redo the shared sprite, then refresh the paint
 * window, frame selector, animation editor and title bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OnyxCE
{
    public partial class OnyxCEMain : Form
    {
        /// <summary>
        /// The five child windows are public and owned by this form through Show(this); they are
        /// created once in the constructor and reused, only hidden and shown afterwards.
        /// </summary>
        public ColorPicker colors;
        public PaintWindow pWin;
        public FrameSelector frameSelector;
        public BrushToolbar brushToolbar;
        public AnimationEditor animEditor;
        /// <summary>
        /// Backing fields for Color1 and Color2; writing them directly skips the colour picker
        /// redraw that the properties trigger.
        /// </summary>
        public Color primaryColor = Color.Black;
        public Color secondaryColor = Color.White;

        /// <summary>
        /// Screen-space rectangle that child windows snap to: the form location offset by (10, 56)
        /// with the client size shrunk by (10, 50). It is the baseline OnyxCEMain_Move compares
        /// against to work out how far the form moved.
        /// </summary>
        private Rectangle toolbarCapture;
        /// <summary>
        /// Children that the minimize branch of OnyxCEMain_SizeChanged hid, so that restoring shows
        /// only those and not windows the user had closed.
        /// </summary>
        private System.Collections.Generic.List<Form> hiddenByMinimize = new System.Collections.Generic.List<Form>();

        /// <summary>
        /// True only while OnyxCEMain_Move is moving children, so that their own Move events do not
        /// run the snapping logic in OnyxCEChild_Move.
        /// </summary>
        private bool mainMoving;
        /// <summary>
        /// Lock flags are set by OnyxCEChild_Move when a child snaps to a capture edge and read by
        /// OnyxCEMain_Move to decide which children travel with the form.
        /// </summary>
        private bool colorsLocked;
        private bool pWinLocked;
        private bool frameSelectorLocked;
        private bool brushToolbarLocked;
        private bool animEditorLocked;

        private Sprite sprite;
        /// <summary>
        /// Empty until a file is loaded; "Sprite" is the only value set, and the save handlers act
        /// only when it is set.
        /// </summary>
        private String editingType;
        /// <summary>
        /// Empty means untitled; SetTitleBar then shows "Untitled" and Save routes to Save As.
        /// </summary>
        private String filename = "";

        public OnyxCEMain()
        {
            // Must run first: the designer creates the menu items that SetTitleBar and the
            // handlers below refer to.
            InitializeComponent();

            //Initialize the child windows
            colors = new ColorPicker();
            // Each child's Move event feeds OnyxCEChild_Move, which is how dragging a child snaps
            // it and records its lock flag.
            colors.Move += new EventHandler(OnyxCEChild_Move);

            // The paint window is created with 8.0 as its constructor argument.
            pWin = new PaintWindow(8.0);
            pWin.Move += new EventHandler(OnyxCEChild_Move);

            frameSelector = new FrameSelector();
            frameSelector.Move += new EventHandler(OnyxCEChild_Move);

            brushToolbar = new BrushToolbar();
            brushToolbar.Move += new EventHandler(OnyxCEChild_Move);

            animEditor = new AnimationEditor();
            animEditor.Move += new EventHandler(OnyxCEChild_Move);

            // Children are shown before being positioned so that their Width and Height are the
            // ones used in the placement below.
            colors.Show(this);
            pWin.Show(this);
            frameSelector.Show(this);
            brushToolbar.Show(this);
            animEditor.Show(this);

            // Example: a form at (100, 100) with client size 732x526 gives a rectangle at (110,
            // 156) of 722x476, so Right is 832 and Bottom is 632.
            toolbarCapture = new Rectangle(this.Location.X + 10, this.Location.Y + 56, 
                this.ClientSize.Width - 10, this.ClientSize.Height - 50);
            // Colour picker at bottom-left, paint window at bottom-right, brush toolbar at
            // top-left, frame selector 60 pixels right of it, animation editor at top-right.
            colors.SetDesktopLocation(toolbarCapture.Left, toolbarCapture.Bottom - colors.Height);
            pWin.SetDesktopLocation(toolbarCapture.Right - pWin.Width, toolbarCapture.Bottom - pWin.Height);
            frameSelector.SetDesktopLocation(toolbarCapture.Left + 60, toolbarCapture.Top);
            brushToolbar.SetDesktopLocation(toolbarCapture.Left, toolbarCapture.Top);
            animEditor.SetDesktopLocation(toolbarCapture.Right - animEditor.Width, toolbarCapture.Top);

            // No sprite is open yet, so SetTitleBar shows just the program name and disables Undo
            // and Redo.
            this.editingType = "";
            this.SetTitleBar();
        }



        //********      Properties      ********\\
        public Sprite Sprite
        {
            // Swapping the sprite refreshes every view that draws it; the open handler assigns the
            // field directly and repeats the same three refresh calls itself.
            set
            {
                sprite = value;
                pWin.Repaint();
                frameSelector.Repaint();
                animEditor.Setup();
            }
            get
            {
                return sprite;
            }
        }

        /// <summary>
        /// Reads and writes the colour held by the colour picker window rather than a field of this
        /// form.
        /// </summary>
        public Color CurColor
        {
            get
            {
                return colors.CurColor;
            }
            set
            {
                colors.CurColor = value;
            }
        }

        public Color Color1
        {
            get
            {
                return primaryColor;
            }
            // Invalidate makes the colour picker redraw so it shows the new primary colour.
            set
            {
                primaryColor = value;
                colors.Invalidate();
            }
        }

        public Color Color2
        {
            get
            {
                return secondaryColor;
            }
            // Same as Color1: the picker is invalidated so its display of the secondary colour
            // updates.
            set
            {
                secondaryColor = value;
                colors.Invalidate();
            }
        }

        //********      Methods      ********\\
        public void SetTitleBar()
        {
            // All three parts stay empty with no sprite, giving a title of "Onyx CE" followed by
            // blank spaces.
            String fname = "";
            String changed = "";
            String dash = "";

            if (sprite != null)
            {
                dash = "-";

                if (this.filename == "")
                {
                    fname = String.Format("Untitled {0}", this.editingType);
                }
                else
                {
                    // Keeps only the part after the last backslash; for a file hero.png in a
                    // folder named art the title reads "Onyx CE - hero.png", with a trailing "*"
                    // while unsaved.
                    fname = filename.Substring(filename.LastIndexOf("\\") + 1);
                }

                // Reads through the Sprite property; sprite is known non-null here.
                if (!this.Sprite.Saved)
                {
                    changed = "*";
                }
            }

            // SetTitleBar is called after every load, save, undo and redo, so the "*" marker
            // tracks the sprite's Saved flag.
            this.Text = String.Format("Onyx CE {0} {1}{2}", dash, fname, changed);

            // Undo and Redo (and so Ctrl+Z and Ctrl+Y) follow the sprite, not the last menu paint.
            editToolStripMenuItem_Paint(this, null);
        }

        //Make sure child windows dont move with the form when it is minimized/restored
        private void OnyxCEMain_SizeChanged(object sender, EventArgs e)
        {
            // A second SizeChanged while minimized finds the children already hidden, so none is
            // added to the list twice.
            if (this.WindowState == FormWindowState.Minimized)
            {
                if (colors.Visible)
                {
                    colors.Hide();
                    hiddenByMinimize.Add(colors);
                }

                if (pWin.Visible)
                {
                    pWin.Hide();
                    hiddenByMinimize.Add(pWin);
                }

                if (frameSelector.Visible)
                {
                    frameSelector.Hide();
                    hiddenByMinimize.Add(frameSelector);
                }

                if (brushToolbar.Visible)
                {
                    brushToolbar.Hide();
                    hiddenByMinimize.Add(brushToolbar);
                }

                if (animEditor.Visible)
                {
                    animEditor.Hide();
                    hiddenByMinimize.Add(animEditor);
                }
            }
            else
            {
                //Bring back the windows that minimizing hid
                foreach (Form child in hiddenByMinimize)
                {
                    // Only children hidden by minimizing come back; one the user had hidden from
                    // the View menu stays hidden.
                    child.Show(this);
                }
                // Cleared so a later restore does not show the same windows again.
                hiddenByMinimize.Clear();

                // Realigns locked children and refreshes toolbarCapture for the restored position
                // and size.
                OnyxCEMain_Move(sender, e);
            }
        }

        //Move the child windows with the form
        private void OnyxCEMain_Move(object sender, EventArgs e)
        {
            // Set before any SetDesktopLocation below, because each child move raises that child's
            // Move event and OnyxCEChild_Move must ignore it.
            mainMoving = true;

            // The handler is wired to Resize as well as Move and does nothing until all five
            // children exist.
            if ((colors != null) && (pWin != null) && (frameSelector != null) && (brushToolbar != null) && (animEditor != null))
            {
                Rectangle newToolbarCapture = new Rectangle(this.Location.X + 10, this.Location.Y + 56, 
                    this.ClientSize.Width - 10, this.ClientSize.Height - 50);

                // Offset of the new rectangle from the stored one; moving the form from (100, 100)
                // to (130, 90) gives moveX 30 and moveY -10. On a pure resize the location is
                // unchanged, so both are 0 and only the stored rectangle changes size.
                int moveX = newToolbarCapture.Left - toolbarCapture.Left;
                int moveY = newToolbarCapture.Top - toolbarCapture.Top;

                // Only visible children locked to an edge follow the form; free-floating ones stay
                // where they are on screen.
                if ((colors.Visible) && (colorsLocked))
                {
                    colors.SetDesktopLocation(colors.Location.X + moveX, colors.Location.Y + moveY);
                }

                if ((pWin.Visible) && (pWinLocked))
                {
                    pWin.SetDesktopLocation(pWin.Location.X + moveX, pWin.Location.Y + moveY);
                }

                if ((frameSelector.Visible) && (frameSelectorLocked))
                {
                    frameSelector.SetDesktopLocation(frameSelector.Location.X + moveX, frameSelector.Location.Y + moveY);
                }

                if ((brushToolbar.Visible) && (brushToolbarLocked))
                {
                    brushToolbar.SetDesktopLocation(brushToolbar.Location.X + moveX, brushToolbar.Location.Y + moveY);
                }

                if ((animEditor.Visible) && (animEditorLocked))
                {
                    animEditor.SetDesktopLocation(animEditor.Location.X + moveX, animEditor.Location.Y + moveY);
                }

                // Becomes the baseline for the next move; without it every later move would apply
                // the total offset again.
                toolbarCapture = newToolbarCapture;
            }

            mainMoving = false;
        }

        //Move the other toolbars with each other (if locked to each other)
        private void OnyxCEChild_Move(object sender, EventArgs e)
        {
            // Skipped while the main form is moving children, and until all five children have
            // been created.
            if ((colors != null) && (pWin != null) && (frameSelector != null) && (brushToolbar != null) && (animEditor != null) && (!mainMoving))
            {
                // Every lock is cleared and then recomputed from the current positions, so a child
                // dragged away from the edges stops following the form.
                this.colorsLocked = false;
                this.pWinLocked = false;
                this.frameSelectorLocked = false;
                this.brushToolbarLocked = false;
                this.animEditorLocked = false;

                // Snap distance in pixels: an edge within 20 pixels of a capture edge, on either
                // side, is pulled onto it.
                int precision = 20;

                // Recomputed from the form's current location and size rather than trusting the
                // stored value.
                this.toolbarCapture = new Rectangle(this.Location.X + 10, this.Location.Y + 56,
                    this.ClientSize.Width - 10, this.ClientSize.Height - 50);

                // The capture rectangle grown by 20 pixels on every side; a child is considered
                // for snapping only if its whole bounds fit inside this.
                Rectangle expandedToolbarCapture = new Rectangle(this.toolbarCapture.Left - precision, 
                    this.toolbarCapture.Top - precision, this.toolbarCapture.Width + 2 * precision, 
                    this.toolbarCapture.Height + 2 * precision);

                if ((colors.Visible) && (expandedToolbarCapture.Contains(colors.Bounds)))
                {
                    int newColorsX = colors.Location.X;
                    int newColorsY = colors.Location.Y;

                    // Example: capture Left 110 and picker X 95, inside the range 90 to 130, so X
                    // becomes 110 and the picker is locked.
                    if ((colors.Location.X <= this.toolbarCapture.Left + precision) && (colors.Location.X >= this.toolbarCapture.Left - precision))
                    {
                        newColorsX = toolbarCapture.Left;
                        this.colorsLocked = true;
                    }

                    // The right-edge test runs after the left one, so when both match, as with a
                    // child nearly as wide as the rectangle, the right edge wins.
                    if ((colors.Location.X + colors.Width <= this.toolbarCapture.Right + precision) && 
                        (colors.Location.X + colors.Width >= this.toolbarCapture.Right - precision))
                    {
                        newColorsX = toolbarCapture.Right - colors.Width;
                        this.colorsLocked = true;
                    }

                    if ((colors.Location.Y <= this.toolbarCapture.Top + precision) && (colors.Location.Y >= this.toolbarCapture.Top - precision))
                    {
                        newColorsY = toolbarCapture.Top;
                        this.colorsLocked = true;
                    }

                    // Likewise the bottom-edge test overrides the top-edge test when both match.
                    if ((colors.Location.Y + colors.Height <= this.toolbarCapture.Bottom + precision) && 
                        (colors.Location.Y + colors.Height >= this.toolbarCapture.Bottom - precision))
                    {
                        newColorsY = toolbarCapture.Bottom - colors.Height;
                        this.colorsLocked = true;
                    }

                    // For a child other than the one being dragged, a snap that would move it on
                    // both axes is dropped and the child is neither moved nor locked; moving it
                    // along one axis is still allowed.
                    if (sender != colors)
                    {
                        if ((newColorsX != colors.Location.X) && (newColorsY != colors.Location.Y))
                        {
                            this.colorsLocked = false;
                        }
                    }

                    if (colorsLocked)
                    {
                        // This move raises the child's own Move event and re-enters this handler;
                        // after snapping the child sits on the capture edges, so the recomputed
                        // position matches the one it already has.
                        colors.SetDesktopLocation(newColorsX, newColorsY);
                    }
                }

                // The paint window follows the same edge tests, override order and sender rule as
                // the colour picker block above.
                if ((pWin.Visible) && (expandedToolbarCapture.Contains(pWin.Bounds)))
                {
                    int newpWinX = pWin.Location.X;
                    int newpWinY = pWin.Location.Y;

                    if ((pWin.Location.X <= this.toolbarCapture.Left + precision) && (pWin.Location.X >= this.toolbarCapture.Left - precision))
                    {
                        newpWinX = toolbarCapture.Left;
                        this.pWinLocked = true;
                    }

                    if ((pWin.Location.X + pWin.Width <= this.toolbarCapture.Right + precision) && 
                        (pWin.Location.X + pWin.Width >= this.toolbarCapture.Right - precision))
                    {
                        newpWinX = toolbarCapture.Right - pWin.Width;
                        this.pWinLocked = true;
                    }

                    if ((pWin.Location.Y <= this.toolbarCapture.Top + precision) && (pWin.Location.Y >= this.toolbarCapture.Top - precision))
                    {
                        newpWinY = toolbarCapture.Top;
                        this.pWinLocked = true;
                    }

                    if ((pWin.Location.Y + pWin.Height <= this.toolbarCapture.Bottom + precision) && 
                        (pWin.Location.Y + pWin.Height >= this.toolbarCapture.Bottom - precision))
                    {
                        newpWinY = toolbarCapture.Bottom - pWin.Height;
                        this.pWinLocked = true;
                    }

                    if (sender != pWin)
                    {
                        if ((newpWinX != pWin.Location.X) && (newpWinY != pWin.Location.Y))
                        {
                            pWinLocked = false;
                        }
                    }
                    if (pWinLocked)
                    {
                        pWin.SetDesktopLocation(newpWinX, newpWinY);
                    }
                }

                // The frame selector uses the same snapping rules as the colour picker.
                if ((frameSelector.Visible) && (expandedToolbarCapture.Contains(frameSelector.Bounds)))
                {
                    int newframeSelectorX = frameSelector.Location.X;
                    int newframeSelectorY = frameSelector.Location.Y;

                    if ((frameSelector.Location.X <= this.toolbarCapture.Left + precision) && 
                        (frameSelector.Location.X >= this.toolbarCapture.Left - precision))
                    {
                        newframeSelectorX = toolbarCapture.Left;
                        this.frameSelectorLocked = true;
                    }

                    if ((frameSelector.Location.X + frameSelector.Width <= this.toolbarCapture.Right + precision) && 
                        (frameSelector.Location.X + frameSelector.Width >= this.toolbarCapture.Right - precision))
                    {
                        newframeSelectorX = toolbarCapture.Right - frameSelector.Width;
                        this.frameSelectorLocked = true;
                    }

                    if ((frameSelector.Location.Y <= this.toolbarCapture.Top + precision) && 
                        (frameSelector.Location.Y >= this.toolbarCapture.Top - precision))
                    {
                        newframeSelectorY = toolbarCapture.Top;
                        this.frameSelectorLocked = true;
                    }

                    if ((frameSelector.Location.Y + frameSelector.Height <= this.toolbarCapture.Bottom + precision) && 
                        (frameSelector.Location.Y + frameSelector.Height >= this.toolbarCapture.Bottom - precision))
                    {
                        newframeSelectorY = toolbarCapture.Bottom - frameSelector.Height;
                        this.frameSelectorLocked = true;
                    }

                    if (sender != frameSelector)
                    {
                        if ((newframeSelectorX != frameSelector.Location.X) && (newframeSelectorY != frameSelector.Location.Y))
                        {
                            this.frameSelectorLocked = false;
                        }
                    }

                    if (frameSelectorLocked)
                    {
                        frameSelector.SetDesktopLocation(newframeSelectorX, newframeSelectorY);
                    }
                }

                // The brush toolbar uses the same snapping rules as the colour picker.
                if ((brushToolbar.Visible) && (expandedToolbarCapture.Contains(brushToolbar.Bounds)))
                {
                    int newbrushToolbarX = brushToolbar.Location.X;
                    int newbrushToolbarY = brushToolbar.Location.Y;

                    if ((brushToolbar.Location.X <= this.toolbarCapture.Left + precision) && 
                        (brushToolbar.Location.X >= this.toolbarCapture.Left - precision))
                    {
                        newbrushToolbarX = toolbarCapture.Left;
                        this.brushToolbarLocked = true;
                    }

                    if ((brushToolbar.Location.X + brushToolbar.Width <= this.toolbarCapture.Right + precision) && 
                        (brushToolbar.Location.X + brushToolbar.Width >= this.toolbarCapture.Right - precision))
                    {
                        newbrushToolbarX = toolbarCapture.Right - brushToolbar.Width;
                        this.brushToolbarLocked = true;
                    }

                    if ((brushToolbar.Location.Y <= this.toolbarCapture.Top + precision) && 
                        (brushToolbar.Location.Y >= this.toolbarCapture.Top - precision))
                    {
                        newbrushToolbarY = toolbarCapture.Top;
                        this.brushToolbarLocked = true;
                    }

                    if ((brushToolbar.Location.Y + brushToolbar.Height <= this.toolbarCapture.Bottom + precision) && 
                        (brushToolbar.Location.Y + brushToolbar.Height >= this.toolbarCapture.Bottom - precision))
                    {
                        newbrushToolbarY = toolbarCapture.Bottom - brushToolbar.Height;
                        this.brushToolbarLocked = true;
                    }

                    if (sender != brushToolbar)
                    {
                        if ((newbrushToolbarX != brushToolbar.Location.X) && (newbrushToolbarY != brushToolbar.Location.Y))
                        {
                            this.brushToolbarLocked = false;
                        }
                    }

                    if (brushToolbarLocked)
                    {
                        brushToolbar.SetDesktopLocation(newbrushToolbarX, newbrushToolbarY);
                    }
                }

                // The animation editor uses the same snapping rules as the colour picker.
                if ((animEditor.Visible) && (expandedToolbarCapture.Contains(animEditor.Bounds)))
                {
                    int newanimEditorX = animEditor.Location.X;
                    int newanimEditorY = animEditor.Location.Y;

                    if ((animEditor.Location.X <= this.toolbarCapture.Left + precision) && 
                        (animEditor.Location.X >= this.toolbarCapture.Left - precision))
                    {
                        newanimEditorX = toolbarCapture.Left;
                        this.animEditorLocked = true;
                    }

                    if ((animEditor.Location.X + animEditor.Width <= this.toolbarCapture.Right + precision) && 
                        (animEditor.Location.X + animEditor.Width >= this.toolbarCapture.Right - precision))
                    {
                        newanimEditorX = toolbarCapture.Right - animEditor.Width;
                        this.animEditorLocked = true;
                    }

                    if ((animEditor.Location.Y <= this.toolbarCapture.Top + precision) && 
                        (animEditor.Location.Y >= this.toolbarCapture.Top - precision))
                    {
                        newanimEditorY = toolbarCapture.Top;
                        this.animEditorLocked = true;
                    }

                    if ((animEditor.Location.Y + animEditor.Height <= this.toolbarCapture.Bottom + precision) && 
                        (animEditor.Location.Y + animEditor.Height >= this.toolbarCapture.Bottom - precision))
                    {
                        newanimEditorY = toolbarCapture.Bottom - animEditor.Height;
                        this.animEditorLocked = true;
                    }

                    if (sender != animEditor)
                    {
                        if ((newanimEditorX != animEditor.Location.X) && (newanimEditorY != animEditor.Location.Y))
                        {
                            this.animEditorLocked = false;
                        }
                    }

                    if (animEditorLocked)
                    {
                        animEditor.SetDesktopLocation(newanimEditorX, newanimEditorY);
                    }
                }
            }
        }

        //Show/hide menu commands
        private void colorChooserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark is flipped together with visibility; the else-if repeats the negation
            // and amounts to a plain else.
            if (colorChooserToolStripMenuItem.Checked)
            {
                colorChooserToolStripMenuItem.Checked = false;
                colors.Hide();
            }
            else if (!colorChooserToolStripMenuItem.Checked)
            {
                colorChooserToolStripMenuItem.Checked = true;
                colors.Show(this);
            }
        }

        /// <summary>
        /// Runs when the View menu item paints and resets every toolbar check mark from the
        /// window's actual visibility, since a child can be hidden without this menu, for example
        /// by minimizing.
        /// </summary>
        private void viewToolStripMenuItem_Paint(object sender, PaintEventArgs e)
        {
            if (colors.Visible)
            {
                colorChooserToolStripMenuItem.Checked = true;
            }
            else
            {
                colorChooserToolStripMenuItem.Checked = false;
            }

            if (pWin.Visible)
            {
                paintWindowToolStripMenuItem.Checked = true;
            }
            else
            {
                paintWindowToolStripMenuItem.Checked = false;
            }

            if (frameSelector.Visible)
            {
                frameSelectorToolStripMenuItem.Checked = true;
            }
            else
            {
                frameSelectorToolStripMenuItem.Checked = false;
            }

            if (brushToolbar.Visible)
            {
                brushToolbarToolStripMenuItem.Checked = true;
            }
            else
            {
                brushToolbarToolStripMenuItem.Checked = false;
            }

            if (animEditor.Visible)
            {
                animationEditorToolStripMenuItem.Checked = true;
            }
            else
            {
                animationEditorToolStripMenuItem.Checked = false;
            }

            // A check mark appears only when Zoom equals one of the whole numbers 1 to 16; any
            // other value leaves every zoom entry unchecked.
            viewZoom100.Checked = (pWin.Zoom == 1) ? true : false;
            viewZoom200.Checked = (pWin.Zoom == 2) ? true : false;
            viewZoom300.Checked = (pWin.Zoom == 3) ? true : false;
            viewZoom400.Checked = (pWin.Zoom == 4) ? true : false;
            viewZoom500.Checked = (pWin.Zoom == 5) ? true : false;
            viewZoom600.Checked = (pWin.Zoom == 6) ? true : false;
            viewZoom700.Checked = (pWin.Zoom == 7) ? true : false;
            viewZoom800.Checked = (pWin.Zoom == 8) ? true : false;
            viewZoom900.Checked = (pWin.Zoom == 9) ? true : false;
            viewZoom1000.Checked = (pWin.Zoom == 10) ? true : false;
            viewZoom1100.Checked = (pWin.Zoom == 11) ? true : false;
            viewZoom1200.Checked = (pWin.Zoom == 12) ? true : false;
            viewZoom1300.Checked = (pWin.Zoom == 13) ? true : false;
            viewZoom1400.Checked = (pWin.Zoom == 14) ? true : false;
            viewZoom1500.Checked = (pWin.Zoom == 15) ? true : false;
            viewZoom1600.Checked = (pWin.Zoom == 16) ? true : false;
        }

        private void paintWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (paintWindowToolStripMenuItem.Checked)
            {
                paintWindowToolStripMenuItem.Checked = false;
                pWin.Hide();
            }
            else if (!paintWindowToolStripMenuItem.Checked)
            {
                paintWindowToolStripMenuItem.Checked = true;
                pWin.Show(this);
            }
        }

        //Save the current sprite
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With nothing loaded, Save does nothing at all.
            if (this.editingType != "")
            {
                if (this.filename == "")
                {
                    // An untitled sprite has no path yet, so the Save As dialog is used to pick
                    // one.
                    this.saveAsToolStripMenuItem_Click(sender, e);
                }
                else
                {
                    if (this.editingType == "Sprite")
                    {
                        // A sprite that is already saved is not written again.
                        if ((sprite != null) && (!sprite.Saved))
                        {
                            int extStart = filename.LastIndexOf(".");
                            // The extension starts at the last dot, so "a.b.png" yields ".png";
                            // the comparisons are lower-cased so ".PNG" matches too.
                            string extension = filename.Substring(extStart);

                            if (extension.ToLower() == ".png")
                            {
                                // Any extension other than these two writes nothing, yet
                                // SetTitleBar still runs.
                                sprite.SavePNG(4, filename);
                            }
                            else if (extension.ToLower() == ".ika-sprite")
                            {
                                sprite.SaveAsIkaSprite(filename);
                            }

                            this.SetTitleBar();
                        }
                    }
                }
            }
        }

        //Save the current sprite as
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.editingType != "")
            {
                // The filter lists ika-sprite first, so that format is the dialog's default
                // choice.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "ika Sprite (*.ika-sprite)|*.ika-sprite" +
                    "|PNG File (*.png)|*.png";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The chosen path is stored before writing, so the title shows the new name
                    // even if its extension matches neither format.
                    this.filename = sfd.FileName;

                    if (this.editingType == "Sprite")
                    {
                        // Unlike Save, this writes whether or not the sprite has unsaved changes.
                        if (sprite != null)
                        {
                            int extStart = filename.LastIndexOf(".");
                            string extension = filename.Substring(extStart);

                            if (extension.ToLower() == ".png")
                            {
                                sprite.SavePNG(4, filename);
                            }
                            else if (extension.ToLower() == ".ika-sprite")
                            {
                                sprite.SaveAsIkaSprite(filename);
                            }

                            this.SetTitleBar();
                        }
                    }
                }
            }
        }

        //View/set paint window zoom menu commands
        private void viewZoom100_Click(object sender, EventArgs e)
        {
            // Each fixed zoom entry sets the paint window's Zoom to the factor named by its menu
            // text, from 100% (1) to 1600% (16).
            pWin.Zoom = 1;
        }

        private void viewZoom200_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 2;
        }

        private void viewZoom300_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 3;
        }

        private void viewZoom400_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 4;
        }

        private void viewZoom500_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 5;
        }

        private void viewZoom600_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 6;
        }

        private void viewZoom700_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 7;
        }

        private void viewZoom800_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 8;
        }

        private void viewZoom900_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 9;
        }

        private void viewZoom1000_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 10;
        }

        private void viewZoom1100_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 11;
        }

        private void viewZoom1200_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 12;
        }

        private void viewZoom1300_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 13;
        }

        private void viewZoom1400_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 14;
        }

        private void viewZoom1500_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 15;
        }

        private void viewZoom1600_Click(object sender, EventArgs e)
        {
            pWin.Zoom = 16;
        }

        //Show/hide the frame selector
        private void frameSelectorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (frameSelectorToolStripMenuItem.Checked)
            {
                frameSelectorToolStripMenuItem.Checked = false;
                frameSelector.Hide();
            }
            else if (!frameSelectorToolStripMenuItem.Checked)
            {
                frameSelectorToolStripMenuItem.Checked = true;
                frameSelector.Show(this);
            }
        }

        //Load a sprite
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first filter entry accepts both supported extensions at once.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Supported Files|*.ika-sprite;*.png|ika Sprites (*.ika-sprite)|*.ika-sprite" +
                "|PNG Files (*.png)|*.png";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The save prompt comes after a file has been chosen, so cancelling the open
                // dialog never asks.
                if ((sprite != null) && (!sprite.Saved))
                {
                    DialogResult dResult = MessageBox.Show(this, "Would you like to save your sprite?", "Save?", MessageBoxButtons.YesNoCancel);

                    if (dResult == DialogResult.Yes)
                    {
                        // For an untitled sprite this opens the Save As dialog; the load below
                        // continues whatever that save did.
                        saveToolStripMenuItem.PerformClick();
                    }
                    else if (dResult == DialogResult.Cancel)
                    {
                        // Cancel leaves the current sprite and file name untouched.
                        return;
                    }
                }

                int extStart = ofd.FileName.LastIndexOf(".");
                string extension = ofd.FileName.Substring(extStart);

                // A throwaway 1x1x1 sprite that the loader fills in; the current sprite is
                // replaced only if loading reports success.
                Sprite loaded = new Sprite(1, 1, 1);

                // If FromIkaSprite returns false, nothing changes and no message is shown; the PNG
                // test below fails on the extension.
                if ((extension.ToLower() == ".ika-sprite") && (loaded.FromIkaSprite(ofd.FileName)))
                {
                    // Assigns the field instead of the Sprite property, so the refresh calls below
                    // are repeated here.
                    sprite = loaded;
                    editingType = "Sprite";
                    filename = ofd.FileName;
                    pWin.Repaint();
                    frameSelector.Repaint();
                    animEditor.Setup();
                    SetTitleBar();
                }
                // An independent if rather than else-if; only one branch can match because the
                // extension cannot be both.
                if ((extension.ToLower() == ".png") && (loaded.FromPNG(ofd.FileName)))
                {
                    sprite = loaded;
                    editingType = "Sprite";
                    filename = ofd.FileName;
                    pWin.Repaint();
                    frameSelector.Repaint();
                    animEditor.Setup();
                    SetTitleBar();
                }
            }
        }

        //Undo the last paint operation
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a sprite there is no history to undo, so nothing is refreshed.
            if (sprite == null)
            {
                return;
            }

            sprite.UndoLast();
            pWin.Repaint();
            frameSelector.Repaint();
            animEditor.Setup();
            // Refreshes the "*" marker and re-enables or disables Undo and Redo for the new
            // history position.
            SetTitleBar();
        }

        //Redo the last paint operation
        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sprite == null)
            {
                return;
            }

            // Mirrors undo: after stepping forward in the history, all three views and the title
            // bar are refreshed.
            sprite.RedoLast();
            pWin.Repaint();
            frameSelector.Repaint();
            animEditor.Setup();
            SetTitleBar();
        }

        //Edit menu paint
        private void editToolStripMenuItem_Paint(object sender, PaintEventArgs e)
        {
            // Called from SetTitleBar with a null PaintEventArgs, which is harmless because e is
            // never read.
            if (sprite != null)
            {
                undoToolStripMenuItem.Enabled = sprite.CanUndo;
                redoToolStripMenuItem.Enabled = sprite.CanRedo;
            }
            else
            {
                undoToolStripMenuItem.Enabled = false;
                redoToolStripMenuItem.Enabled = false;
            }
        }

        private void brushToolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same check-and-toggle pattern as the colour chooser entry.
            if (brushToolbarToolStripMenuItem.Checked)
            {
                brushToolbarToolStripMenuItem.Checked = false;
                brushToolbar.Hide();
            }
            else if (!brushToolbarToolStripMenuItem.Checked)
            {
                brushToolbarToolStripMenuItem.Checked = true;
                brushToolbar.Show(this);
            }
        }

        //Paint window zoom in/out
        private void viewZoomIn_Click(object sender, EventArgs e)
        {
            // Steps the zoom by one; any limit on the range is left to the paint window's Zoom
            // setter.
            pWin.Zoom = pWin.Zoom + 1;
        }

        private void viewZoomOut_Click(object sender, EventArgs e)
        {
            pWin.Zoom = pWin.Zoom - 1;
        }

        private void OnyxCEMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Only key presses with Control held are passed on; plain keys are ignored here.
            if (e.Control == true)
            {
                ProcessKeyPress(e);
            }
        }

        /// <summary>
        /// Public so other code can forward Control key presses here; each action goes through
        /// PerformClick so it runs the same handler as its menu item.
        /// </summary>
        public void ProcessKeyPress(KeyEventArgs e)
        {
            // Keys are matched by their enum name; O and S are tested by separate ifs, while the
            // later tests form one else-if chain.
            if ((e.Control == true) && (e.KeyCode.ToString() == "O"))
            {
                openToolStripMenuItem.PerformClick();
            }

            if ((e.Control == true) && (e.KeyCode.ToString() == "S"))
            {
                saveToolStripMenuItem.PerformClick();
            }

            if ((e.Control == true) && (e.KeyCode.ToString() == "Z"))
            {
                undoToolStripMenuItem.PerformClick();
            }
            else if ((e.Control == true) && (e.KeyCode.ToString() == "Y"))
            {
                redoToolStripMenuItem.PerformClick();
            }
            else if ((e.Control == true) && ((e.KeyCode.ToString() == "Add") || (e.KeyCode.ToString() == "Oemplus")))
            {
                viewZoomIn.PerformClick();
            }
            else if ((e.Control == true) && ((e.KeyCode.ToString() == "Subtract") || (e.KeyCode.ToString() == "OemMinus")))
            {
                viewZoomOut.PerformClick();
            }
        }

        private void OnyxCEMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing for any other reason, such as the system shutting down, skips the prompt.
            if ((e.CloseReason == CloseReason.UserClosing) && (sprite != null))
            {
                if (!sprite.Saved)
                {
                    DialogResult dR = MessageBox.Show(this, "Would you like to save your sprite?", "Save?", MessageBoxButtons.YesNoCancel);

                    if (dR == DialogResult.Yes)
                    {
                        // After Yes the form still closes once Save returns, even if an untitled
                        // sprite's Save As dialog was cancelled.
                        saveToolStripMenuItem.PerformClick();
                    }
                    else if (dR == DialogResult.Cancel)
                    {
                        // Cancel keeps the form open; No lets it close and discards the changes.
                        e.Cancel = true;
                    }
                }
            }
        }

        private void animationEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same check-and-toggle pattern as the other toolbar entries; the animation editor is
            // re-shown with this form as owner.
            if (animationEditorToolStripMenuItem.Checked)
            {
                animationEditorToolStripMenuItem.Checked = false;
                animEditor.Hide();
            }
            else if (!animationEditorToolStripMenuItem.Checked)
            {
                animationEditorToolStripMenuItem.Checked = true;
                animEditor.Show(this);
            }
        }
    }
}
