/*
 * Edits the frame sequence of one animation script of the sprite held by the owning main window,
 * and plays a live preview of it. Setup fills the script combo box from the sprite's script keys,
 * then loads that script's frames into animList, the image list and the list view. These three are
 * kept in step: each list item's ImageKey is its position as a string, and code reads it back to
 * find the matching AnimationFrame. Adding, removing, editing or drag-reordering frames rebuilds
 * all three, writes animList back with Sprite.SetAnimation and refreshes the main window's title
 * bar. A timer draws one frame per tick and sets its own interval from that frame's tick_wait.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace OnyxCE
{
    public partial class AnimationEditor : Form
    {
        public AnimationEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resolved through Owner on every read, so it is null until an owner is set. As a side
        /// effect it also refreshes mainWindow.
        /// </summary>
        public Sprite Sprite {
            get {
                mainWindow = (OnyxCEMain)Owner;
                if (mainWindow != null) {
                    return mainWindow.Sprite;
                }
                return null;
            }
        }

        /// <summary>
        /// Name of the selected script. While it is empty, PopulateAnimScriptBox picks the first
        /// sorted script.
        /// </summary>
        private string animString = "";
        private OnyxCEMain mainWindow;
        /// <summary>
        /// Cached checkerboard background. It is rebuilt when the sprite's current frame size
        /// changes.
        /// </summary>
        private Bitmap transBuffer = null;
        /// <summary>
        /// AnimationFrame items in the same order as the list view items after each rebuild.
        /// </summary>
        private ArrayList animList = new ArrayList();
        /// <summary>
        /// Position in animationFrameView.Items of the frame the timer draws next.
        /// </summary>
        private int curFrameIndex = 0;
        
        /// <summary>
        /// Returns a new bitmap with img drawn over the checkerboard. The caller owns the returned
        /// bitmap.
        /// </summary>
        private Bitmap DrawSingleFrame(Bitmap img) {
            Bitmap combined = new Bitmap(img.Width, img.Height);
            Graphics g = Graphics.FromImage(combined);

            if (transBuffer != null) {
                // The cache is checked against Sprite.CurFrameImage, not against img, so img is
                // expected to share that size.
                if (Sprite.CurFrameImage.Width != transBuffer.Width || Sprite.CurFrameImage.Height != transBuffer.Height) {
                    transBuffer = null;
                }
            }
            if (transBuffer == null) {
                transBuffer = new Bitmap(img.Width, img.Height);
                Graphics tg = Graphics.FromImage(transBuffer);
                tg.Clear(Color.White);
                // draw background pattern
                int gridSize = 2;
                int widthCount = 0;
                int heightCount = 0;
                // Uses 2-pixel cells, and row parity sets the starting column parity so rows
                // alternate. For example, row y=0 has light gray at x=0, while row y=2 has white
                // at x=0 and light gray at x=2.
                for (int y = 0; y < combined.Height; y += gridSize, heightCount++) {
                    if (heightCount % 2 == 0) {
                        widthCount = 0;
                    } else {
                        widthCount = 1;
                    }
                    for (int x = 0; x < combined.Width; x += gridSize, widthCount++) {
                        if (widthCount % 2 == 0) {
                            tg.FillRectangle(new SolidBrush(Color.LightGray), x, y, gridSize, gridSize);
                        } else {
                            tg.FillRectangle(new SolidBrush(Color.White), x, y, gridSize, gridSize);
                        }
                    }
                }
                tg.Dispose();
            }
            // The background is drawn first, so img's transparent pixels show the pattern.
            g.DrawImage(transBuffer, 0, 0);
            g.DrawImage(img, 0, 0);
            g.Dispose();

            return combined;
        }

        /// <summary>
        /// Discards the current list and image contents and reloads them from Sprite.GetAnimation
        /// for animString. Does nothing without a sprite.
        /// </summary>
        private void PopulateList() {
            // reset item list and image list
            if (Sprite != null) {
                animationFrameView.Items.Clear();
                animFrames.Images.Clear();
                // An image list holds no image over 256 pixels a side; larger frames are shrunk.
                animFrames.ImageSize = new Size(Math.Min(Sprite.CurFrameImage.Width, 256), Math.Min(Sprite.CurFrameImage.Height, 256));
                // animList becomes whatever GetAnimation returns for this script.
                animList = Sprite.GetAnimation(animString);
                // setup list with animation
                for (int i = 0; i < animList.Count; i++) {
                    // The key is the item's position; animTimer_Tick and animFrameFromListItem
                    // parse it back with Convert.ToInt32. The shown name is the 1-based sprite
                    // frame number, so sprite frame 0 appears as "Frame 1".
                    string keyValue = string.Format("{0}", i);
                    string nameValue = string.Format("Frame {0}", ((AnimationFrame)animList[i]).index + 1);
                    animFrames.Images.Add(keyValue, ((AnimationFrame)animList[i]).frame);
                    ListViewItem item = new ListViewItem(nameValue, keyValue);
                    animationFrameView.Items.Add(item);
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Refills the combo box with the sprite's script names in sorted order and tries to keep
        /// the previous selection.
        /// </summary>
        private void PopulateAnimScriptBox() {
            if (Sprite != null) {
                int curIndex = 0;
                if (animScriptBox.Items.Count > 0) {
                    curIndex = animScriptBox.SelectedIndex;
                }
                animScriptBox.Items.Clear();
                foreach (DictionaryEntry item in Sprite.Scripts) {
                        animScriptBox.Items.Add(item.Key);
                }
                // The adapter wraps the combo box's item collection, so this sort reorders the
                // box's own items.
                ArrayList list = ArrayList.Adapter(animScriptBox.Items);
                list.Sort();
                // On first use the first script is selected. Setting SelectedIndex raises
                // SelectedIndexChanged, which loads that script's frames.
                if (animString == "") {
                    animString = animScriptBox.Items[0].ToString();
                    animScriptBox.SelectedIndex = 0;
                }
                // The previous selection is restored by index. After a refill and sort, the same
                // position may hold a different script name.
                animScriptBox.SelectedIndex = curIndex;
            }
        }

        /// <summary>
        /// The script box is filled first so animString names a script before PopulateList reads
        /// it.
        /// </summary>
        public void Setup() {
            if (Sprite != null) {
                PopulateAnimScriptBox();
                PopulateList();
            }
        }

        /// <summary>
        /// A user close only hides the form, so the editor and its state survive for later use.
        /// Other close reasons go ahead.
        /// </summary>
        private void AnimationEditor_FormClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Ctrl combinations are forwarded so the main window's shortcuts still work while this
        /// window has focus.
        /// </summary>
        private void AnimationEditor_KeyDown(object sender, KeyEventArgs e) {
            mainWindow = (OnyxCEMain)Owner;
            if (mainWindow != null) {
                if (e.Control) {
                    mainWindow.ProcessKeyPress(e);
                }
            }
        }

        /// <summary>
        /// Finds the frame through the current item's ImageKey, so the drawn frame follows the
        /// visual order of the list.
        /// </summary>
        private void animTimer_Tick(object sender, EventArgs e) {
            if (animList != null && animationFrameView.Items.Count > 0) {
                ListViewItem item = animationFrameView.Items[curFrameIndex];
                string key = item.ImageKey;
                int i = Convert.ToInt32(key);
                AnimationFrame frame = (AnimationFrame)animList[i];
                // Each tick_wait unit is 10 ms; for example, tick_wait 5 gives a 50 ms delay
                // before the next frame. A wait of zero or less falls back to 500 ms.
                if (frame.tick_wait * 10 > 0) {
                    animTimer.Interval = frame.tick_wait * 10;
                } else {
                    animTimer.Interval = 500;
                }

                // Clearing to the form's BackColor makes transparent pixels show the form colour
                // in the preview.
                Bitmap buffer = new Bitmap(frame.frame.Width, frame.frame.Height);
                Graphics g = Graphics.FromImage(buffer);
                g.Clear(BackColor);
                g.DrawImage(frame.frame, 0, 0);
                
                Graphics gr = animPanel.CreateGraphics();
                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                // Scaled with nearest-neighbour by the zoom value (0.2 to 16.0 in steps of 0.2).
                // For example, a 32x32 frame at 1.5 is drawn 48x48 at (4,4). Drawing straight to
                // the panel is not retained, so a panel repaint clears it until the next tick.
                gr.DrawImage(buffer, 4, 4, (int)(buffer.Width * zoomNud.Value), (int)(buffer.Height * zoomNud.Value));
                g.Dispose();
                gr.Dispose();
                buffer.Dispose();
                // Wraps back to the first frame after the last one. The image count matches the
                // item count after every rebuild.
                if (curFrameIndex + 1 < animFrames.Images.Count) {
                    curFrameIndex++;
                } else {
                    curFrameIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reloads the frames of the chosen script and restarts at frame 0. An interval of 1 makes
        /// the next tick fire almost at once instead of waiting out the previous frame's delay.
        /// </summary>
        private void animScriptBox_SelectedIndexChanged(object sender, EventArgs e) {
            animString = animScriptBox.Items[animScriptBox.SelectedIndex].ToString();
            PopulateList();
            curFrameIndex = 0;
            animTimer.Interval = 1;
        }

        /// <summary>
        /// Set by a drag-drop reorder and cleared by the next Paint once the new order is saved.
        /// </summary>
        bool newScriptMade = false;
        /// <summary>
        /// Saving after a drag reorder waits until this paint, which the drop handler's Invalidate
        /// requests. It then captures the list's visual order into animList and stores it.
        /// </summary>
        private void AnimationEditor_Paint(object sender, PaintEventArgs e) {
            if (newScriptMade) {
                if (Sprite != null) {
                    ResetAnimList();
                    Sprite.SetAnimation(animScriptBox.SelectedItem.ToString(), animList);
                    mainWindow = (OnyxCEMain)Owner;
                    if (mainWindow != null) {
                        mainWindow.SetTitleBar();
                    }
                    newScriptMade = false;
                }
            }
        }

        /// <summary>
        /// Opens the frame picker and, on OK, appends the chosen sprite frame with its wait. The
        /// dialog's frame number is 1-based and is stored 0-based.
        /// </summary>
        private void addFrameButton_Click(object sender, EventArgs e) {
            if (Sprite != null) {
                AnimationFrameSelect select = new AnimationFrameSelect(mainWindow);
                DialogResult result = select.ShowDialog();
                if (result == DialogResult.OK) {
                    int nextIndex = animList.Count;
                    int fromSprite = (int)select.frameSelectNud.Value - 1;
                    int tick = (int)select.tickWaitNud.Value;
                    // When the only existing frame has tick_wait 0, it is replaced rather than
                    // appended to, and the new frame also gets wait 0. For example, [frame 3, wait
                    // 0] plus a choice of frame 5 with wait 20 gives [frame 5, wait 0].
                    if (nextIndex == 1) {
                        AnimationFrame test = (AnimationFrame)animList[0];
                        if (test.tick_wait == 0) {
                            tick = 0;
                            animList.Clear();
                            animFrames.Images.Clear();
                            animationFrameView.Items.Clear();
                            curFrameIndex = 0;
                            nextIndex = 0;
                        }
                    }
                    AnimationFrame newFrame = new AnimationFrame(Sprite.GetFrame(fromSprite), fromSprite, tick);
                    animList.Add(newFrame);
                    
                    // nextIndex equals the new item's position, which keeps the position-as-key
                    // rule.
                    string keyValue = string.Format("{0}", nextIndex);
                    string nameValue = string.Format("Frame {0}", ((AnimationFrame)animList[nextIndex]).index + 1);
                    animFrames.Images.Add(keyValue, ((AnimationFrame)animList[nextIndex]).frame);
                    ListViewItem item = new ListViewItem(nameValue, keyValue);
                    animationFrameView.Items.Add(item);
                }
                // The save and title bar refresh below also run when the dialog is cancelled.
                select.Dispose();
                animTimer.Interval = 1;
                Sprite.SetAnimation(animScriptBox.SelectedItem.ToString(), animList);
                mainWindow = (OnyxCEMain)Owner;
                if (mainWindow != null) {
                    mainWindow.SetTitleBar();
                }
            }
        }

        /// <summary>
        /// Does nothing unless more than one frame exists. Removing from the last selected index to
        /// the first keeps the indices still to be removed valid.
        /// </summary>
        private void removeFrameButton_Click(object sender, EventArgs e) {
            if (Sprite != null && animList.Count > 1) {
                ListView.SelectedIndexCollection list = animationFrameView.SelectedIndices;
                for (int i = list.Count - 1; i >= 0; i--) {
                    animList.RemoveAt(list[i]);
                }
                // Rebuilt with keys renumbered 0 to n-1 to match the shortened animList.
                animationFrameView.Items.Clear();
                animFrames.Images.Clear();
                for (int i = 0; i < animList.Count; i++) {
                    string keyValue = string.Format("{0}", i);
                    string nameValue = string.Format("Frame {0}", ((AnimationFrame)animList[i]).index + 1);
                    animFrames.Images.Add(keyValue, ((AnimationFrame)animList[i]).frame);
                    ListViewItem item = new ListViewItem(nameValue, keyValue);
                    animationFrameView.Items.Add(item);
                }
                // Rebuilds once more from the list items and restarts playback before saving.
                ResetAnimList();
                Sprite.SetAnimation(animScriptBox.SelectedItem.ToString(), animList);
                mainWindow = (OnyxCEMain)Owner;
                if (mainWindow != null) {
                    mainWindow.SetTitleBar();
                }
            }
        }

        /// <summary>
        /// Opens one prefilled dialog per selected item, and each OK replaces only that position.
        /// </summary>
        private void editFrameButton_Click(object sender, EventArgs e) {
            if (Sprite != null && animList.Count > 0) {
                AnimationFrameSelect select = new AnimationFrameSelect(mainWindow);
                ListView.SelectedIndexCollection list = animationFrameView.SelectedIndices;
                foreach (int i in list) {
                    select.Text = "Edit Frame";
                    // Skips the six characters of "Frame " to get the 1-based sprite frame number;
                    // for example, "Frame 12" gives 12.
                    string val = animationFrameView.Items[i].Text.Substring(6);
                    select.frameSelectNud.Value = Convert.ToDecimal(val);
                    for (int j = 0; j < animList.Count; j++) {
                        if (j == i) {
                            int tick_wait = ((AnimationFrame)animList[j]).tick_wait;
                            // The wait is clamped to 10 to 100 before being shown in the dialog.
                            // For example, 0 shows as 10 and 250 shows as 100.
                            if (tick_wait < 10) {
                                tick_wait = 10;
                            } else if (tick_wait > 100) {
                                tick_wait = 100;
                            }
                            select.tickWaitNud.Value = tick_wait;
                        }
                    }
                    if (select.ShowDialog(this) == DialogResult.OK) {
                        ArrayList temp = new ArrayList(animList.Count);
                        animationFrameView.Items.Clear();
                        animFrames.Images.Clear();
                        for (int j = 0; j < animList.Count; j++) {
                            int frameIndex = (int)select.frameSelectNud.Value - 1;
                            int tickWait = (int)select.tickWaitNud.Value;
                            // A frame whose stored wait is 0 keeps 0, whatever the dialog says.
                            // tickWait is only used for the edited position.
                            if (((AnimationFrame)animList[j]).tick_wait == 0) {
                                tickWait = 0;
                            }
                            if (j == i) {
                                AnimationFrame newFrame = new AnimationFrame(Sprite.GetFrame(frameIndex), frameIndex, tickWait);
                                temp.Add(newFrame);
                                string keyValue = string.Format("{0}", j);
                                string nameValue = string.Format("Frame {0}", newFrame.index + 1);
                                animFrames.Images.Add(keyValue, newFrame.frame);
                                ListViewItem item = new ListViewItem(nameValue, keyValue);
                                animationFrameView.Items.Add(item);
                            } else {
                                temp.Add(animList[j]);
                                string keyValue = string.Format("{0}", j);
                                string nameValue = string.Format("Frame {0}", ((AnimationFrame)animList[j]).index + 1);
                                animFrames.Images.Add(keyValue, ((AnimationFrame)animList[j]).frame);
                                ListViewItem item = new ListViewItem(nameValue, keyValue);
                                animationFrameView.Items.Add(item);
                            }
                        }
                        curFrameIndex = 0;
                        animTimer.Interval = 1;
                        // The rebuilt list replaces animList only after every position has been
                        // copied.
                        animList = temp;
                        Sprite.SetAnimation(animScriptBox.SelectedItem.ToString(), animList);
                        mainWindow = (OnyxCEMain)Owner;
                        if (mainWindow != null) {
                            mainWindow.SetTitleBar();
                        }
                    }
                }
                select.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds a frame from a list item: the sprite frame number comes from the item text and
        /// the bitmap from the image list. The wait is read from animList at the position stored in
        /// the ImageKey, so the original wait is still found after items have been reordered.
        /// </summary>
        private AnimationFrame animFrameFromListItem(ListViewItem item) {
            int frame = Convert.ToInt32(item.Text.Substring(6)) - 1;
            int tickWait = 0;
            for (int j = 0; j < animList.Count; j++) {
                if (j == Convert.ToInt32(item.ImageKey)) {
                    tickWait = ((AnimationFrame)animList[j]).tick_wait;
                }
            }
            return new AnimationFrame((Bitmap)animFrames.Images[item.ImageKey], frame, tickWait);
        }

        /// <summary>
        /// Copies the list view's current visual order into animList, then renumbers the keys so
        /// each one again equals its position. Does nothing on an empty list.
        /// </summary>
        private void ResetAnimList() {
            if (animList.Count > 0) {
                ArrayList temp = new ArrayList();
                foreach (ListViewItem item in animationFrameView.Items) {
                    AnimationFrame curFrame = animFrameFromListItem(item);
                    temp.Add(curFrame);
                }
                animationFrameView.Items.Clear();
                animFrames.Images.Clear();
                animList = temp;
                for (int i = 0; i < animList.Count; i++) {
                    string keyValue = string.Format("{0}", i);
                    string nameValue = string.Format("Frame {0}", ((AnimationFrame)animList[i]).index + 1);
                    animFrames.Images.Add(keyValue, ((AnimationFrame)animList[i]).frame);
                    ListViewItem item = new ListViewItem(nameValue, keyValue);
                    animationFrameView.Items.Add(item);
                }
                curFrameIndex = 0;
                animTimer.Interval = 1;
            }
        }

        /// <summary>
        /// Only marks the reorder and requests a repaint; the Paint handler does the saving.
        /// </summary>
        private void animationFrameView_DragDrop(object sender, DragEventArgs e) {
            newScriptMade = true;
            base.OnDragDrop(e);
            Invalidate();
        }
    }
}
