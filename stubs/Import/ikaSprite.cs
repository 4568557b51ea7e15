/*
 * STAND-IN for the game engine's sprite-file library (Import.ikaSprite), which is not available
 * here. Written from what Sprite.cs calls, with a file format of its own, not the engine's: an
 * XML document holding the frame size, hot spot, metadata, scripts and each frame as base64 PNG.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

namespace Import
{
    public class ikaSprite
    {
        private int width;
        private int height;
        private ArrayList frames = new ArrayList();

        public Rectangle HotSpot;
        public StringDictionary Metadata = new StringDictionary();
        public StringDictionary Scripts = new StringDictionary();

        public ikaSprite(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public ikaSprite(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlElement root = doc.DocumentElement;
            width = Int32.Parse(root.GetAttribute("width"));
            height = Int32.Parse(root.GetAttribute("height"));
            XmlElement hs = (XmlElement)root.SelectSingleNode("hotspot");
            HotSpot = new Rectangle(Int32.Parse(hs.GetAttribute("x")), Int32.Parse(hs.GetAttribute("y")),
                Int32.Parse(hs.GetAttribute("width")), Int32.Parse(hs.GetAttribute("height")));
            foreach (XmlElement e in root.SelectNodes("meta"))
            {
                Metadata[e.GetAttribute("key")] = e.InnerText;
            }
            foreach (XmlElement e in root.SelectNodes("script"))
            {
                Scripts[e.GetAttribute("name")] = e.InnerText;
            }
            foreach (XmlElement e in root.SelectNodes("frame"))
            {
                // The stream stays open for the bitmap's lifetime, as GDI+ asks.
                frames.Add(new Bitmap(new MemoryStream(Convert.FromBase64String(e.InnerText))));
            }
        }

        public ArrayList Frames
        {
            get { return frames; }
        }

        public void AddFramesFromArrayList(ArrayList list)
        {
            foreach (Bitmap b in list)
            {
                frames.Add(b);
            }
        }

        public void Save(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ika-sprite");
            doc.AppendChild(root);
            root.SetAttribute("width", width.ToString());
            root.SetAttribute("height", height.ToString());
            XmlElement hs = Add(root, "hotspot", null);
            hs.SetAttribute("x", HotSpot.X.ToString());
            hs.SetAttribute("y", HotSpot.Y.ToString());
            hs.SetAttribute("width", HotSpot.Width.ToString());
            hs.SetAttribute("height", HotSpot.Height.ToString());
            foreach (DictionaryEntry d in Metadata)
            {
                Add(root, "meta", (string)d.Value).SetAttribute("key", (string)d.Key);
            }
            foreach (DictionaryEntry d in Scripts)
            {
                Add(root, "script", (string)d.Value).SetAttribute("name", (string)d.Key);
            }
            foreach (Bitmap b in frames)
            {
                MemoryStream ms = new MemoryStream();
                b.Save(ms, ImageFormat.Png);
                Add(root, "frame", Convert.ToBase64String(ms.ToArray()));
            }
            doc.Save(fileName);
        }

        private static XmlElement Add(XmlElement parent, string name, string text)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name);
            if (text != null)
            {
                e.InnerText = text;
            }
            parent.AppendChild(e);
            return e;
        }
    }
}
