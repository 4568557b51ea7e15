/*
 * Drives the Animation Editor through its add, edit and remove buttons, a dialog answered from a
 * timer, and drag-and-drop on its row list, checking the walk_down script and the row texts after
 * each step. Script frames count from 0 while dialog and row numbers count from 1, so choosing
 * frame 2 writes F1. Undo is expected to restore the script after a removal and after a drag.
 */
using System;
using System.Windows.Forms;
using OnyxCE;
using Xunit;

public class AnimationEditorTests
{
    // Answers the next AnimationFrameSelect dialog from a timer, as the user would.
    static void Answer(Action<AnimationFrameSelect> fill, bool ok)
    {
        // A Windows Forms timer ticks on the UI thread, and the modal dialog's message loop keeps
        // it ticking while the dialog is open, so Answer is set up before the click that opens the
        // dialog.
        Timer t = new Timer();
        t.Interval = 20;
        t.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
            {
                AnimationFrameSelect d = f as AnimationFrameSelect;
                if (d != null && d.Visible)
                {
                    // Stopping first makes one timer answer one dialog only.
                    t.Stop();
                    fill(d);
                    ((Button)(ok ? d.AcceptButton : d.CancelButton)).PerformClick();
                    return;
                }
            }
        };
        t.Start();
    }

    static void Add(OnyxCEMain main, int frame, int wait)
    {
        Answer(d => { d.frameSelectNud.Value = frame; d.tickWaitNud.Value = wait; }, true);
        Ui.Click(main.animEditor, "addFrameButton");
    }

    static ListView Rows(OnyxCEMain main)
    {
        return (ListView)Ui.Get(main.animEditor, "animationFrameView");
    }

    static string Texts(OnyxCEMain main)
    {
        string s = "";
        foreach (ListViewItem i in Rows(main).Items) s += i.Text + ";";
        return s;
    }

    static OnyxCEMain OpenWalkDown()
    {
        OnyxCEMain main = Ui.Open(3);
        ((ComboBox)Ui.Get(main.animEditor, "animScriptBox")).SelectedItem = "walk_down";
        Application.DoEvents();
        return main;
    }

    [Fact]
    public void AddEditAndRemoveFramesReachTheScript()
    {
        using (OnyxCEMain main = OpenWalkDown())
        {
            // Cancel after changing a value: the script must stay as it was.
            Answer(d => { Assert.Equal(3, d.frameSelectNud.Maximum); d.frameSelectNud.Value = 2; }, false);
            Ui.Click(main.animEditor, "addFrameButton");
            Assert.Equal("F0 W10", main.Sprite.Scripts["walk_down"]);

            // Dialog frame 2 becomes F1 in the script and Frame 2 in the list.
            Add(main, 2, 20);
            Assert.Equal("F0 W10 F1 W20", main.Sprite.Scripts["walk_down"]);
            Assert.Equal("Frame 1;Frame 2;", Texts(main));
            Assert.EndsWith("*", main.Text);

            Rows(main).Items[1].Selected = true;
            // The dialog is expected to open titled Edit Frame with the row's wait, 20, already
            // filled in.
            Answer(d => { Assert.Equal("Edit Frame", d.Text); Assert.Equal(20, d.tickWaitNud.Value); d.frameSelectNud.Value = 3; }, true);
            Ui.Click(main.animEditor, "editFrameButton");
            Assert.Equal("F0 W10 F2 W20", main.Sprite.Scripts["walk_down"]);
            Assert.Equal("Frame 1;Frame 3;", Texts(main));

            Rows(main).Items[1].Selected = true;
            Ui.Click(main.animEditor, "removeFrameButton");
            Assert.Equal("F0 W10", main.Sprite.Scripts["walk_down"]);
            // the last frame stays
            Rows(main).Items[0].Selected = true;
            Ui.Click(main.animEditor, "removeFrameButton");
            Assert.Equal("Frame 1;", Texts(main));

            // The refused removal adds no undo step, so one Undo brings back the row removed
            // before it.
            Ui.Click(main, "undoToolStripMenuItem");
            Assert.Equal("F0 W10 F2 W20", main.Sprite.Scripts["walk_down"]);
            Assert.Equal("Frame 1;Frame 3;", Texts(main));

            // Edit shows the wait of the chosen row, not that of another row of the same frame
            Add(main, 1, 30);
            // The rows are now frames 1, 3 and 1 with waits 10, 20 and 30; the first row must show
            // 10, not the 30 of the third.
            Rows(main).Items[0].Selected = true;
            decimal shown = 0;
            Answer(d => shown = d.tickWaitNud.Value, false);
            Ui.Click(main.animEditor, "editFrameButton");
            Assert.Equal(10, shown);
        }
    }

    [Fact]
    public void DraggingRowsReordersTheScript()
    {
        using (OnyxCEMain main = OpenWalkDown())
        {
            Add(main, 2, 10);
            Add(main, 3, 10);
            // a second row of frame 1 keeps its own wait
            Add(main, 1, 20);
            ListView rows = Rows(main);
            System.Drawing.Rectangle r = rows.Items[0].Bounds;
            // DragEventArgs carries screen coordinates, which OnDragDrop turns back with
            // PointToClient, so this point inside the first row's Bounds is converted to the
            // screen.
            System.Drawing.Point p = rows.PointToScreen(new System.Drawing.Point(r.X + 4, r.Y + r.Height / 2));
            rows.Items[2].Selected = true;

            // Data holding another ListViewEx fails FromThisList, so the rows keep their order.
            Ui.Raise(rows, "OnDragDrop", new DragEventArgs(new DataObject(new ListViewEx()), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Equal("Frame 1;Frame 2;Frame 3;Frame 1;", Texts(main));

            // With the list itself as data, the selected Frame 3 row is removed and inserted at
            // the first row's index, 0.
            Ui.Raise(rows, "OnDragDrop", new DragEventArgs(new DataObject(rows), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
            Application.DoEvents();
            Assert.Equal("Frame 3;Frame 1;Frame 2;Frame 1;", Texts(main));
            Assert.Equal("F2 W10 F0 W10 F1 W10 F0 W20", main.Sprite.Scripts["walk_down"]);
            Assert.EndsWith("*", main.Text);

            // One Undo restores the whole order from before the drag.
            Ui.Click(main, "undoToolStripMenuItem");
            Assert.Equal("F0 W10 F1 W10 F2 W10 F0 W20", main.Sprite.Scripts["walk_down"]);
        }
    }
}
