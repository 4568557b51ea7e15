/*
 * Checks Sprite against files the program writes itself: frames and defaults loaded from a grid
 * PNG, a round trip through the ika-sprite format, the undo and redo history and its saved mark,
 * and the mapping between script strings and AnimationFrame lists. Each test starts from a
 * one-pixel, one-frame Sprite and then loads a file, so the frame count and frame size asserted
 * afterwards come from the file.
 */
using System.Collections;
using System.Drawing;
using OnyxCE;
using Xunit;

public class SpriteTests
{
    [Fact]
    public void PngGridCutsFramesAlongTheLinesWithDefaults()
    {
        Sprite s = new Sprite(1, 1, 1);
        // Only the path is passed, so FromPNG has to find the 8 frames of 3 x 5, laid out 4 per
        // row in two rows, by itself.
        Assert.True(s.FromPNG(Ui.Grid(8, 4, 3, 5)));
        Assert.Equal(8, s.NumFrames);
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(new Size(3, 5), s.GetFrame(i).Size);
            // Pixel (2, 4) is the bottom-right corner of a 3 x 5 frame, so a cut that is off by
            // even one pixel would read the wrong color here.
            Assert.Equal(Ui.Colors[i].ToArgb(), s.GetFrame(i).GetPixel(2, 4).ToArgb());
        }
        // This is the hot spot a 3 x 5 frame gets when the file gives none: the full width and
        // rows 2 to 3.
        Assert.Equal(new Rectangle(0, 2, 3, 2), s.HotSpot);
        // A load fills in 16 default scripts: the idle ones are a single "F0" and the walk ones
        // are "F0 W10".
        Assert.Equal(16, s.Scripts.Count);
        Assert.Equal("F0", s.Scripts["idle_upleft"]);
        Assert.Equal("F0 W10", s.Scripts["walk_down"]);
        // A fresh load counts as saved and starts with an empty history.
        Assert.True(s.Saved);
        Assert.False(s.CanUndo);
    }

    [Fact]
    public void IkaSpriteKeepsFramesAlphaHotSpotMetadataAndScripts()
    {
        Sprite s = new Sprite(1, 1, 1);
        s.FromPNG(Ui.Grid(3, 3));
        // The edit is made on a copy and stored back through SetFrame. Pixel (1, 2) becomes half
        // transparent and (2, 2) fully transparent, so alpha has to survive the file.
        Bitmap b = new Bitmap(s.GetFrame(1));
        b.SetPixel(1, 2, Color.FromArgb(128, 10, 20, 30));
        b.SetPixel(2, 2, Color.FromArgb(0, 0, 0, 0));
        s.SetFrame(1, b);
        s.HotSpot = new Rectangle(1, 2, 3, 4);
        s.Metadata["author"] = "me";
        s.Scripts["walk_up"] = "F2 W30 F1 W10";
        string path = Ui.Temp(".ika-sprite");
        s.SaveAsIkaSprite(path);
        Assert.True(s.Saved);

        Sprite r = new Sprite(1, 1, 1);
        Assert.True(r.FromIkaSprite(path));
        Assert.Equal(3, r.NumFrames);
        // The bounds 6 x 4 are the default frame size from Ui.Grid.
        for (int i = 0; i < 3; i++)
            for (int y = 0; y < 6; y++)
                for (int x = 0; x < 4; x++)
                    Assert.Equal(s.GetFrame(i).GetPixel(x, y), r.GetFrame(i).GetPixel(x, y));
        Assert.Equal(128, r.GetFrame(1).GetPixel(1, 2).A);
        Assert.Equal(new Rectangle(1, 2, 3, 4), r.HotSpot);
        Assert.Equal("me", r.Metadata["author"]);
        Assert.Equal("F2 W30 F1 W10", r.Scripts["walk_up"]);
        // Setting walk_up replaced the default script, so the count stays at 16.
        Assert.Equal(16, r.Scripts.Count);
        Assert.True(r.Saved);
    }

    [Fact]
    public void UndoAndRedoWalkFrameHotSpotAndScriptBackToTheSavePoint()
    {
        Sprite s = new Sprite(1, 1, 1);
        s.FromPNG(Ui.Grid(2, 2));
        // The frame object is kept, so the Assert.Same check below shows that undo brings back
        // this very object.
        Bitmap before = s.GetFrame(0);
        Rectangle spot = s.HotSpot;
        s.SetFrame(0, new Bitmap(4, 6));
        s.HotSpot = new Rectangle(1, 1, 1, 1);
        s.SetAnimation("idle_up", s.GetAnimation("walk_down"));
        Assert.False(s.Saved);

        // Undo goes back in reverse order: script first, then hot spot, then frame.
        s.UndoLast();
        Assert.Equal("F0", s.Scripts["idle_up"]);
        s.UndoLast();
        Assert.Equal(spot, s.HotSpot);
        s.UndoLast();
        Assert.Same(before, s.GetFrame(0));
        Assert.True(s.Saved);
        Assert.False(s.CanUndo);

        s.RedoLast();
        Assert.NotSame(before, s.GetFrame(0));
        Assert.False(s.Saved);
        s.RedoLast();
        s.RedoLast();
        Assert.Equal(new Rectangle(1, 1, 1, 1), s.HotSpot);
        Assert.Equal("F0 W10", s.Scripts["idle_up"]);
        Assert.False(s.CanRedo);

        // a save in the middle of the history is the new point to come back to
        s.SavePNG(4, Ui.Temp(".png"));
        // Stepping off the new save point clears Saved, and redoing back onto it sets Saved again.
        s.UndoLast();
        Assert.False(s.Saved);
        s.RedoLast();
        Assert.True(s.Saved);

        // a new edit empties redo, and the saved state left in it is not come back to
        s.UndoLast();
        s.HotSpot = new Rectangle(2, 2, 2, 2);
        Assert.False(s.CanRedo);
        s.HotSpot = new Rectangle(3, 3, 3, 3);
        s.UndoLast();
        Assert.False(s.Saved);

        // nor is it by redoing an edit made after the save
        s.SavePNG(4, Ui.Temp(".png"));
        // Two edits follow the save. Undoing one and redoing it again never lands on the saved
        // state.
        s.HotSpot = new Rectangle(4, 4, 4, 4);
        s.HotSpot = new Rectangle(5, 5, 5, 5);
        s.UndoLast();
        s.RedoLast();
        Assert.False(s.Saved);
    }

    [Fact]
    public void AnimationScriptsOfSeveralFramesWithWaitsRoundTrip()
    {
        Sprite s = new Sprite(1, 1, 1);
        s.FromPNG(Ui.Grid(4, 4));
        ArrayList list = new ArrayList();
        // The arguments are the frame, its index and its tick wait.
        list.Add(new AnimationFrame(s.GetFrame(3), 3, 15));
        list.Add(new AnimationFrame(s.GetFrame(0), 0, 100));
        list.Add(new AnimationFrame(s.GetFrame(2), 2, 10));
        s.SetAnimation("walk_left", list);
        // Each frame is written as "F" and its index, then "W" and its wait.
        Assert.Equal("F3 W15 F0 W100 F2 W10", s.Scripts["walk_left"]);

        ArrayList back = s.GetAnimation("walk_left");
        Assert.Equal(3, back.Count);
        int[] index = { 3, 0, 2 }, wait = { 15, 100, 10 };
        for (int i = 0; i < 3; i++)
        {
            AnimationFrame f = (AnimationFrame)back[i];
            Assert.Equal(index[i], f.index);
            Assert.Equal(wait[i], f.tick_wait);
            Assert.Same(s.GetFrame(index[i]), f.frame);
        }
        // The default idle script "F0" has no W, so its wait reads as 0.
        AnimationFrame idle = (AnimationFrame)s.GetAnimation("idle_down")[0];
        Assert.Equal(0, idle.index);
        Assert.Equal(0, idle.tick_wait);

        // frames with no wait, alone or before one with a wait, as SetAnimation writes them
        s.Scripts["idle_up"] = "F1 F2";
        s.Scripts["walk_up"] = "F2 F3 W10";
        ArrayList none = s.GetAnimation("idle_up"), mixed = s.GetAnimation("walk_up");
        Assert.Equal(2, none.Count);
        Assert.Equal(2, ((AnimationFrame)none[1]).index);
        Assert.Equal(2, mixed.Count);
        // A frame with no W gets a wait of 0, and the W that follows belongs only to the frame
        // just before it.
        Assert.Equal(0, ((AnimationFrame)mixed[0]).tick_wait);
        Assert.Equal(3, ((AnimationFrame)mixed[1]).index);
        Assert.Equal(10, ((AnimationFrame)mixed[1]).tick_wait);
    }
}
