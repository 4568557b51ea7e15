/*
 * Holds a sprite set in memory: a list of frame bitmaps, a hot-spot rectangle, named animation
 * scripts and metadata, plus undo and redo history and a saved flag. Every change made through
 * SetFrame, the HotSpot setter or SetAnimation pushes the prior value onto the undo list and
 * clears redo; UndoLast and RedoLast move entries between the two lists, each time storing the
 * value they replace on the other list. Saving records both list lengths as a save point, so
 * stepping back to that same place marks the sprite saved again. Loading and New call Reset first,
 * then fill frames, hot spot and scripts from a grid image, the engine format or defaults.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace OnyxCE
{
    public class Sprite
    {
        /// <summary>
        /// One history stack whose last element is the top. savepoint holds the list length
        /// recorded by the last SavePoint call, or -1 once DropSavePoint finds it out of reach.
        /// </summary>
        private class UndoList
        {
            public ArrayList list;
            public int      savepoint;

            public UndoList()
            {
                this.list = new ArrayList();
                this.savepoint = 0;
            }

            public void Clear()
            {
                this.savepoint = 0;
                this.list.Clear();
            }
        }

        /// <summary>
        /// History entry holding the bitmap that sat at one frame index before it was replaced.
        /// </summary>
        private class UndoRedoFrame
        {
            public Bitmap frame;
            public int    index;

            public UndoRedoFrame(Bitmap f, int i)
            {
                this.frame = f;
                this.index = i;
            }
        }

        private class UndoRedoFrameList
        {
            public ArrayList frames;

            /// <summary>
            /// Copies the element references into a new list, so the snapshot keeps its own
            /// membership while the bitmaps themselves are shared with the source list.
            /// </summary>
            public UndoRedoFrameList(ArrayList list)
            {
                this.frames = new ArrayList();
                for (int i = 0; i < list.Count; i++)
                {
                    this.frames.Add(list[i]);
                }
            }
        }

        private class UndoRedoHotSpot
        {
            public Rectangle hotspot;

            public UndoRedoHotSpot(Rectangle hotspot)
            {
                this.hotspot = hotspot;
            }
        }

        /// <summary>
        /// History entry for one script key and its text before the change.
        /// </summary>
        private class UndoRedoScript
        {
            public string key;
            public string script;

            public UndoRedoScript(string key, string script)
            {
                this.key = key;
                this.script = script;
            }
        }

        private ArrayList frames;
        private Rectangle hotSpot;
        private UndoList undo;
        private UndoList redo;
        private int      curframe;
        private bool     saved;
        /// <summary>
        /// Animation scripts by name, each a string of space-separated tokens such as "F0 W10"
        /// (frame 0, wait 10), written by SetAnimation and read by GetAnimation.
        /// </summary>
        public StringDictionary Scripts = new StringDictionary();
        public StringDictionary Metadata = new StringDictionary();

        public Sprite(ArrayList frames)
        {
            // Reset clears this.frames, so a list has to exist before it runs.
            this.frames = new ArrayList();
            this.undo = new UndoList();
            this.redo = new UndoList();
            this.Reset();
            // Keeps the caller's list object itself, not a copy, so later changes made through
            // either reference are seen by both.
            this.frames = frames;
        }

        public Sprite(int w, int h, int numframes)
        {
            this.frames = new ArrayList();
            this.undo = new UndoList();
            this.redo = new UndoList();
            this.Reset();
            for (int i = 0; i < numframes; i++)
            {
                // Frames start as blank bitmaps of the given size; no hot spot or scripts are set
                // here.
                this.frames.Add(new Bitmap(w, h));
            }
        }

        public bool Saved      { get { return this.saved; } }
        public bool CanUndo    { get { return (this.undo.list.Count > 0); } }
        public bool CanRedo    { get { return (this.redo.list.Count > 0); } }
        public int  NumFrames  { get { return this.frames.Count; } }

        public int  CurFrame
        {
          get { return this.curframe; }
          set { this.curframe = value; }
        }

        public Bitmap GetFrame(int index)
        {
            return (Bitmap)this.frames[index];
        }

        public Bitmap CurFrameImage
        {
          // Indexes with the stored CurFrame as is, so callers must keep it between 0 and
          // NumFrames - 1.
          get { return (Bitmap)this.frames[this.curframe]; }
        }

        public Rectangle HotSpot
        {
            get
            {
                return this.hotSpot; 
            }
            set
            {
                // The old rectangle is recorded before it is overwritten; any new change clears
                // redo because those entries no longer follow from the current state.
                this.undo.list.Add(new UndoRedoHotSpot(this.hotSpot));
                this.redo.Clear();
                this.DropSavePoint();
                this.hotSpot = value;
                this.saved = false;
            }
        }

        public void SetFrame(int index, Bitmap newframe)
        {
            // The replaced bitmap is kept by reference in the undo entry, so it must stay usable
            // for undo to restore it.
            this.undo.list.Add(new UndoRedoFrame((Bitmap)this.frames[index], index));
            this.redo.Clear();
            this.DropSavePoint();
            this.frames[index] = newframe;
            this.saved = false;
        }

        public void SetAnimation(string key, ArrayList animList)
        {
            // Builds one token group per frame: "F" plus the frame index, then " W" plus the wait
            // only when it is above zero, with one space between groups. Example: frames 2 (wait
            // 0) and 3 (wait 10) give "F2 F3 W10".
            string tmps = "";
            int cnt = 0;

            foreach(AnimationFrame af in animList)
            {
                tmps = tmps + "F" + af.index;

                // meh, hacky.  
                if (af.tick_wait > 0) tmps = tmps + " W" + af.tick_wait;

                cnt++;
                if (cnt < animList.Count) tmps = tmps + " ";
            }

            // The key's previous text is stored before the new one is written, so UndoLast can put
            // it back.
            this.undo.list.Add(new UndoRedoScript(key, this.Scripts[key]));
            this.redo.Clear();
            this.DropSavePoint();
            this.Scripts[key] = tmps;
            this.saved = false;
        }

        /// <summary>
        /// Turns a script string back into AnimationFrame objects, each holding the bitmap for its
        /// index. The key must be present in Scripts and each index must be within the frame list.
        /// </summary>
        public ArrayList GetAnimation(string key)
        {
            ArrayList IL = new ArrayList();
            string chunk = this.Scripts[key];
            int index, wait;
            int idx = 0;
            bool done = false;

            // Each pass reads from idx: i is the next "F" and u the next space. With no space left,
            // or when the token after that space is not a "W", it reads the index alone and the
            // frame has no wait; otherwise it also reads the number of that "W" as the wait.
            // Tracing "F0 W10": i = 0, u = 2, wn = 3, wu = -1 so end = 6 and wu = 5; the index
            // reads "0 " as 0, since Convert.ToInt32 accepts surrounding whitespace, the wait reads
            // "10", and idx = 6 ends the loop.
            while (!done)
            {
                if (idx >= chunk.Length)
                {
                    done = true;
                    break;
                }
                int i = chunk.IndexOf("F", idx);
                int u = chunk.IndexOf(" ", idx);
                if (u == -1 || chunk.IndexOf("W", u) != u + 1)
                {
                    if (i != -1)
                    {
                        // end is where the next pass starts, just after the space; with no space
                        // it becomes the string length and u moves to the last character so the
                        // substring runs to the end. Example "F0": u becomes 1 and the substring
                        // from index 1 of length 1 is "0"; in "F2 F3" the first pass reads "2 ".
                        int end = u+1;
                        if (u == -1) { 
                            end = chunk.Length;
                            u = end-1;
                        }
                        try {
                            index = Convert.ToInt32(chunk.Substring(i + 1, u - i));
                        }
                        catch(FormatException)
                        {
                            // A token that is not a number shows a message and falls back to frame
                            // 0 instead of stopping the parse.
                            MessageBox.Show("The scripts in the current file are corrupt.  The animation you see will not be correct.", "Error");
                            index = 0;
                        }
                        IL.Add(new AnimationFrame((Bitmap)frames[index],index));
                        idx = end;
                    }
                }
                else
                {
                    int wn = chunk.IndexOf("W", u);
                    int wu = chunk.IndexOf(" ", wn);
                    if (i != -1)
                    {
                        int end = wu+1;
                        if (wu == -1) { 
                            end = chunk.Length;
                            wu = end-1;
                        }
                        // Preset so that a failed parse below still leaves usable values: frame 0
                        // and no wait, or whichever of the two parsed before the failure.
                        index = 0;
                        wait = 0;
                        try
                        {
                            index = Convert.ToInt32(chunk.Substring(i + 1, u - i));
                            wait = Convert.ToInt32(chunk.Substring(wn+1, wu - wn));
                        }
                        catch (FormatException)
                        {
                            MessageBox.Show("The scripts in the current file are corrupt.  The animation you see will not be correct.", "Error");
                        }
                        IL.Add(new AnimationFrame((Bitmap)frames[index], index, wait));
                        idx = end;
                    }
                }
            }
            return IL;
        }

        public void UndoLast()
        {
            if (this.CanUndo)
            {
                // Entries are told apart by class name; every branch follows the same pattern of
                // saving the current value on redo, restoring the stored one and popping the
                // entry.
                Type t = undo.list[undo.list.Count - 1].GetType();

                if (t.Name == "UndoRedoFrame")
                {
                    UndoRedoFrame urf = (UndoRedoFrame)undo.list[undo.list.Count - 1];
                    redo.list.Add(new UndoRedoFrame((Bitmap)frames[urf.index],urf.index));

                    frames[urf.index] = urf.frame;

                    undo.list.RemoveAt(undo.list.Count - 1);
                    // Example: a save with 3 undo entries sets savepoint to 3; one more edit makes
                    // 4 and clears saved; undoing it brings the count back to 3, so the sprite is
                    // marked saved again. Any other count leaves it unsaved.
                    if (undo.savepoint == undo.list.Count) this.SavePoint(); else this.saved = false;
                }
                else if (t.Name == "UndoRedoFrameList")
                {
                    UndoRedoFrameList urf = (UndoRedoFrameList)undo.list[undo.list.Count - 1];
                    // A fresh copy of the snapshot goes to redo, and the frame list is refilled in
                    // place rather than replaced, so other references to this.frames stay current.
                    redo.list.Add(new UndoRedoFrameList(urf.frames));

                    this.frames.Clear();
                    for(int i = 0; i < urf.frames.Count; i++)
                    {
                        this.frames.Add(urf.frames[i]);
                    }

                    undo.list.RemoveAt(undo.list.Count - 1);
                    if (undo.savepoint == undo.list.Count) this.SavePoint(); else this.saved = false;
                }
                else if (t.Name == "UndoRedoHotSpot")
                {
                    UndoRedoHotSpot urh = (UndoRedoHotSpot)undo.list[undo.list.Count - 1];
                    redo.list.Add(new UndoRedoHotSpot(this.hotSpot));
                    this.hotSpot = urh.hotspot;
                    undo.list.RemoveAt(undo.list.Count - 1);
                    if (undo.savepoint == undo.list.Count) this.SavePoint(); else this.saved = false;
                }
                else if (t.Name == "UndoRedoScript")
                {
                    UndoRedoScript urs = (UndoRedoScript)undo.list[undo.list.Count - 1];
                    redo.list.Add(new UndoRedoScript(urs.key, this.Scripts[urs.key]));
                    this.Scripts[urs.key] = urs.script;
                    undo.list.RemoveAt(undo.list.Count - 1);
                    if (undo.savepoint == undo.list.Count) this.SavePoint(); else this.saved = false;
                }
            }
        }

        public void RedoLast()
        {
            if (this.CanRedo)
            {
                // Mirror of UndoLast with the two lists swapped.
                Type t = redo.list[redo.list.Count - 1].GetType();
                if (t.Name == "UndoRedoFrame")
                {
                    UndoRedoFrame urf = (UndoRedoFrame)redo.list[redo.list.Count - 1];
                    undo.list.Add(new UndoRedoFrame((Bitmap)frames[urf.index],urf.index));
                    frames[urf.index] = urf.frame;

                    redo.list.RemoveAt(redo.list.Count - 1);
                    // Uses the redo save point: after a save with an empty redo list (savepoint
                    // 0), an undo pushes one redo entry, and redoing it brings the count back to
                    // 0, so saved becomes true again.
                    if (redo.savepoint == redo.list.Count) this.SavePoint(); else this.saved = false;
                }
                else if (t.Name == "UndoRedoFrameList")
                {
                    UndoRedoFrameList urf = (UndoRedoFrameList)redo.list[redo.list.Count - 1];
                    undo.list.Add(new UndoRedoFrameList(urf.frames));

                    this.frames.Clear();
                    for (int i = 0; i < urf.frames.Count; i++)
                    {
                        this.frames.Add(urf.frames[i]);
                    }

                    redo.list.RemoveAt(redo.list.Count - 1);
                    if (redo.savepoint == redo.list.Count) this.SavePoint(); else this.saved = false;
                }
                else if (t.Name == "UndoRedoHotSpot")
                {
                    UndoRedoHotSpot urh = (UndoRedoHotSpot)redo.list[redo.list.Count - 1];
                    undo.list.Add(new UndoRedoHotSpot(this.hotSpot));
                    this.hotSpot = urh.hotspot;
                    redo.list.RemoveAt(redo.list.Count - 1);
                    if (redo.savepoint == redo.list.Count) this.SavePoint(); else this.saved = false;
                }
                else if (t.Name == "UndoRedoScript")
                {
                    UndoRedoScript urs = (UndoRedoScript)redo.list[redo.list.Count - 1];
                    undo.list.Add(new UndoRedoScript(urs.key, this.Scripts[urs.key]));
                    this.Scripts[urs.key] = urs.script;
                    redo.list.RemoveAt(redo.list.Count - 1);
                    if (redo.savepoint == redo.list.Count) this.SavePoint(); else this.saved = false;
                }
            }
        }

        /// <summary>
        /// Marks the current state as the saved one by recording both list lengths; called after
        /// each save and when undo or redo returns to a recorded length.
        /// </summary>
        private void SavePoint()
        {
            this.undo.savepoint = this.undo.list.Count;
            this.redo.savepoint = this.redo.list.Count;
            this.saved = true;
        }

        /// <summary>
        /// Called by each new edit once redo is cleared: the saved state cannot be reached by redo
        /// any more, and not at all if it lay in the redo history just dropped.
        /// </summary>
        private void DropSavePoint()
        {
            if (this.undo.savepoint >= this.undo.list.Count) this.undo.savepoint = -1;
            this.redo.savepoint = -1;
        }

        /// <summary>
        /// Clears history, frames, scripts and metadata and returns to frame 0; the hot spot and
        /// the saved flag are left for the caller to set.
        /// </summary>
        private void Reset()
        {
            this.undo.Clear();
            this.redo.Clear();
            this.frames.Clear();
            this.Metadata.Clear();
            this.Scripts.Clear();
            this.curframe = 0;
        }

        private void NewScripts()
        {
            // Swaps in a new dictionary, outside the undo history, with idle and walk scripts for
            // eight directions, all showing frame 0; the walk scripts add a wait of 10.
            this.Scripts = new StringDictionary();
            this.Scripts.Add("idle_down","F0");
            this.Scripts.Add("idle_downleft","F0");
            this.Scripts.Add("idle_downright","F0");
            this.Scripts.Add("idle_left","F0");
            this.Scripts.Add("idle_right","F0");
            this.Scripts.Add("idle_up","F0");
            this.Scripts.Add("idle_upleft","F0");
            this.Scripts.Add("idle_upright","F0");
            this.Scripts.Add("walk_down","F0 W10");
            this.Scripts.Add("walk_downleft","F0 W10");
            this.Scripts.Add("walk_downright","F0 W10");
            this.Scripts.Add("walk_left","F0 W10");
            this.Scripts.Add("walk_right","F0 W10");
            this.Scripts.Add("walk_up","F0 W10");
            this.Scripts.Add("walk_upleft","F0 W10");
            this.Scripts.Add("walk_upright","F0 W10");
}

        public bool New(string type, int w, int h, int numframes)
        {
            // Only this type name is accepted; any other returns false without touching the
            // current sprite.
            if (type == "ika-sprite")
            {
                this.Reset();
                for (int i = 0; i < numframes; i++)
                {
                    this.frames.Add(new Bitmap(w, h));
                }
                // The default hot spot covers the lower half of the frame. Example: 16 x 32 gives
                // x 0, y 16, width 16, height 16.
                this.hotSpot = new Rectangle(0, h / 2, w, h /2);
                this.Metadata = new StringDictionary();
                this.NewScripts();
                // A new sprite starts unsaved, unlike one just loaded.
                this.saved = false;
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Reads a grid image in which the colour at (0, 0) marks the lines between frames: every
        /// frame is pw x ph pixels with one line pixel before it on each axis.
        /// </summary>
        public bool FromPNG(string fileName)
        {
            Image file = Image.FromFile(fileName);
            Bitmap tmp = new Bitmap(file);
            file.Dispose();
            int pw, ph;
            int y,xx,yy;
            pw = 0;
            ph = 0;

            // scan the bitmap for magic sizing info
            Color magic = tmp.GetPixel(0, 0);

            y = 1;
            // Scans row 1 from x = 1 for the first line pixel, and the run before it is the frame
            // width. Example: a line at x = 17 gives pw = 16. Setting xx to Width stops the loop
            // at the first match.
            for (xx = 1; xx < tmp.Width; xx++)
            {
                if (magic == tmp.GetPixel(xx, y))
                {
                    pw = xx - 1;
                    xx = tmp.Width;
                }
            }

            xx = 1; y = 1;
            for (yy = 1; yy < tmp.Height; yy++)
            {
                if (magic == tmp.GetPixel(xx, yy))
                {
                    ph = yy - 1;
                    yy = tmp.Height;
                }
            }

            // let's also make sure that pw and ph are greater than 0
            if ((pw > 0) && (ph > 0))
            {
                this.Reset();
                // time for harvest!

                yy = 0;
                // Steps one cell plus one line pixel at a time and copies each cell from one pixel
                // in. Example: width 35 and pw 16 give cells at x 1 and 18; the next xx, 34, is
                // not below 34, so that row yields two frames.
                while (yy < tmp.Height - 1)
                {
                    xx = 0;
                    while (xx < tmp.Width - 1)
                    {

                        Bitmap newframe = new Bitmap(pw, ph);
                        Graphics gr = Graphics.FromImage(newframe);

                        gr.DrawImage(tmp, new Rectangle(0, 0, pw, ph), xx + 1, yy + 1, pw, ph, GraphicsUnit.Pixel);
                        gr.Dispose();

                        frames.Add(newframe);

                        xx = xx + pw + 1;
                    }
                    yy = yy + ph + 1;
                }
                tmp.Dispose();
                this.hotSpot = new Rectangle(0, ph /2, pw, ph/2);
                this.Metadata = new StringDictionary();
                this.NewScripts();
                // The frames match the file just read, so the sprite counts as saved; history was
                // already cleared by Reset.
                this.saved = true;
                return true;
            }
            else
            {
                // Reached when no line pixel was found on row 1 or column 1, so pw or ph stayed 0;
                // the current sprite is left as it was.
                tmp.Dispose();
                MessageBox.Show(String.Format("The image you selected, {0}, did not load properly.  It is probably not a spriteset.", fileName));
                return false;
            }
        }

        public bool FromIkaSprite(string fileName)
        {
            // Reset runs before the file is read, so the current sprite is cleared whatever the
            // outcome.
            this.Reset();

            Import.ikaSprite spr = new Import.ikaSprite(fileName);
            if (spr != null)
            {
                foreach(Bitmap f in spr.Frames){
                    this.frames.Add(f);
                }
                this.hotSpot = spr.HotSpot;
                this.Metadata = spr.Metadata;
                // Takes the loaded object's metadata and script dictionaries by reference rather
                // than copying them.
                this.Scripts = spr.Scripts;
                this.saved = true;
                spr = null;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SaveAsIkaSprite(string fileName)
        {
            // The size written to the file comes from the current frame, so all frames are taken
            // to share one size.
            Import.ikaSprite ikas = new Import.ikaSprite(this.CurFrameImage.Width, this.CurFrameImage.Height);
            if (ikas != null)
            {
                ikas.AddFramesFromArrayList(this.frames);
                ikas.HotSpot = this.hotSpot;
                ikas.Metadata = this.Metadata;
                ikas.Scripts = this.Scripts;
                ikas.Save(fileName);
                this.SavePoint();
            }
        }

        /// <summary>
        /// Writes the frames as a grid that FromPNG can read back: cols frames per row, each cell
        /// bordered by one-pixel lines of the background colour, which also fills pixel (0, 0).
        /// </summary>
        public void SavePNG(int cols, string fileName)
        {
            Bitmap frame0 = GetFrame(0);
            int pw, ph, rows;
            pw = frame0.Width;
            ph = frame0.Height;
            // The row count rounds up. Example: 10 frames in 4 columns give 2 full rows plus one
            // for the remainder, 3 rows.
            rows = frames.Count / cols;
            if (frames.Count % cols != 0) rows++;

            // Example: pw = 16 and 4 columns give a width of 17 x 4 + 1 = 69, a line pixel before
            // each cell and one after the last.
            Bitmap canvas = new Bitmap((pw+1) * cols + 1, (ph+1) * rows + 1);
            Graphics gr = Graphics.FromImage(canvas);
            gr.Clear(Color.FromArgb(64, 64, 64));

            int sx = 1;
            int sy = 1;

            for (int i = 0; i < frames.Count; i++)
            {
                int x, y;

                Bitmap curframe = GetFrame(i);

                for (y = sy; y < sy + ph; y++)
                {
                    for (x = sx; x < sx + pw; x++)
                    {
                        int xx = x - sx;
                        int yy = y - sy;
                        canvas.SetPixel(x, y, curframe.GetPixel(xx, yy));
                    }
                }
                sx = sx + pw + 1;
                // Wraps to the next row once no full cell fits. Example with width 69 and pw 16:
                // after the fourth frame sx = 69, which is at least 53, so sx returns to 1 and sy
                // moves down one cell.
                if (sx >= (canvas.Width - pw))
                {
                    sx = 1;
                    sy = sy + ph + 1;
                }
            }
            gr.Dispose();
            canvas.Save(fileName);
            canvas.Dispose();
            // Writing the grid also marks the sprite as saved at the current history position.
            this.SavePoint();
        }
    }
}
