using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using OnyxCE;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the program's own windows: private members through reflection, events through the
// controls' own On... methods, as a user's input would raise them.
static class Ui
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public static object Get(object o, string name)
    {
        return o.GetType().GetField(name, Any).GetValue(o);
    }

    public static void Set(object o, string name, object value)
    {
        o.GetType().GetField(name, Any).SetValue(o, value);
    }

    public static void Raise(object o, string method, EventArgs e)
    {
        o.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(o, new object[] { e });
        Application.DoEvents();
    }

    public static void Click(object o, string name)
    {
        object c = Get(o, name);
        if (c is ToolStripItem) ((ToolStripItem)c).PerformClick(); else ((Button)c).PerformClick();
        Application.DoEvents();
    }

    public static string Temp(string ext)
    {
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ext);
    }

    // A grid PNG of frames w x h, frame i filled with Colors[i], written by the program's SavePNG.
    public static readonly Color[] Colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta, Color.Orange, Color.Purple };
    public static string Grid(int frames, int cols, int w = 4, int h = 6)
    {
        Sprite s = new Sprite(w, h, frames);
        for (int i = 0; i < frames; i++)
            using (Graphics g = Graphics.FromImage(s.GetFrame(i)))
                g.Clear(Colors[i]);
        string path = Temp(".png");
        s.SavePNG(cols, path);
        return path;
    }

    // The main window with a grid opened as File > Open leaves it.
    public static OnyxCEMain Open(int frames)
    {
        string path = Grid(frames, frames);
        OnyxCEMain main = new OnyxCEMain();
        main.Show();
        Sprite s = new Sprite(1, 1, 1);
        Assert.True(s.FromPNG(path));
        main.Sprite = s;
        Set(main, "editingType", "Sprite");
        Set(main, "filename", path);
        main.SetTitleBar();
        Application.DoEvents();
        return main;
    }

    // A mouse event on the Paint Window's canvas at frame pixel (x, y).
    public static void Mouse(OnyxCEMain main, string ev, MouseButtons b, int x, int y, int clicks = 1)
    {
        int z = (int)main.pWin.Zoom;
        Raise(Get(main.pWin, "paintPanel"), "On" + ev, new MouseEventArgs(b, clicks, x * z + z / 2, y * z + z / 2, 0));
    }

    public static void Paint(OnyxCEMain main, MouseButtons b, int x, int y)
    {
        Mouse(main, "MouseDown", b, x, y);
        Mouse(main, "MouseUp", b, x, y);
    }

    public static Color Pixel(OnyxCEMain main, int x, int y)
    {
        return main.Sprite.CurFrameImage.GetPixel(x, y);
    }

    public static void Key(Control c, Keys k)
    {
        Raise(c, "OnKeyDown", new KeyEventArgs(Keys.Control | k));
    }
}
