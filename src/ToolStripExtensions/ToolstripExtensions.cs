/*
 * Two strip controls, one built on MenuStrip and one on ToolStrip, that filter their own window
 * messages in the same way. If SuppressHighlighting is on, mouse moves are dropped while the
 * top-level form lacks focus; if ClickThrough is on, a mouse-activate answer that would swallow
 * the click is changed to plain activation, so the first click on an inactive window also reaches
 * the item.
 */
using System;
using System.Windows.Forms;

namespace ToolStripExtensions
{
    /// <summary>
    /// Win32 message numbers and the return codes a window can give to WM_MOUSEACTIVATE.
    /// </summary>
    public class WinConst
    {
        public const uint WM_MOUSEMOVE = 0x0200;
        public const uint WM_MOUSEACTIVATE = 0x21;
        public const uint MA_ACTIVATE = 1;
        public const uint MA_ACTIVATEANDEAT = 2;
        public const uint MA_NOACTIVATE = 3;
        public const uint MA_NOACTIVATEANDEAT = 4;

    }
    #region MenuStripEx Class
    /// <summary>
    /// MenuStripEx class - Provides the functionality for click-through
    /// and prevention of highlight-on-container-activation.
    /// </summary>
    public class MenuStripEx : MenuStrip
    {
        /// <summary>
        /// Defaults are click-through off and highlight suppression on; a form changes them through
        /// the properties below.
        /// </summary>
        bool clickThrough = false;
        bool suppressHighlighting = true;

        public bool ClickThrough
        {
            get { return clickThrough; }
            set { clickThrough = value; }
        }

        public bool SuppressHighlighting
        {
            get { return suppressHighlighting; }
            set { suppressHighlighting = value; }
        }

        protected override void WndProc(ref Message m)
        {
            // If the parent form doesn't have focus (inactive), WinConst.WM_MOUSEMOVE is suppressed.
            // This stops the toolstrip from activating when the form gains focus and the mouse happens
            // to be on the toolstrip.
            if ((m.Msg == WinConst.WM_MOUSEMOVE) && suppressHighlighting && (!this.TopLevelControl.ContainsFocus))
                return;

            // The base handler must run first, since the rewrite below reads the answer it leaves
            // in m.Result.
            base.WndProc(ref m);

            // If the WinConst.WM_MOUSEACTIVATE message returns MA_ACTIVATEANDEAT (if activated with mouse)
            // change it to just MA_ACTIVATE.  Effectively we're being click-through.
            if ((m.Msg == WinConst.WM_MOUSEACTIVATE) && clickThrough && (m.Result == (IntPtr)WinConst.MA_ACTIVATEANDEAT))
                m.Result = (IntPtr)WinConst.MA_ACTIVATE;
        }
    }
    #endregion

    #region ToolStripEx Class
    /// <summary>
    /// ToolStrip class - Provides the functionality for click-through
    /// and prevention of highlight-on-container-activation.
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        /// <summary>
        /// Same defaults as MenuStripEx; the brush palette turns ClickThrough on and
        /// SuppressHighlighting off.
        /// </summary>
        bool clickThrough = false;
        bool suppressHighlighting = true;

        public bool ClickThrough
        {
            get { return clickThrough; }
            set { clickThrough = value; }
        }

        public bool SuppressHighlighting
        {
            get { return suppressHighlighting; }
            set { suppressHighlighting = value; }
        }

        protected override void WndProc(ref Message m)
        {
            // If the parent form doesn't have focus (inactive), WinConst.WM_MOUSEMOVE is suppressed.
            // This stops the toolstrip from activating when the form gains focus and the mouse happens
            // to be on the toolstrip.
            if ((m.Msg == WinConst.WM_MOUSEMOVE) && suppressHighlighting && (!this.TopLevelControl.ContainsFocus))
                return;

            // As in MenuStripEx, the default handling fills m.Result before it is checked below.
            base.WndProc(ref m);

            // If the WinConst.WM_MOUSEACTIVATE message returns MA_ACTIVATEANDEAT (if activated with mouse)
            // change it to just MA_ACTIVATE.  Effectively we're being click-through.
            if ((m.Msg == WinConst.WM_MOUSEACTIVATE) && clickThrough && (m.Result == (IntPtr)WinConst.MA_ACTIVATEANDEAT))
                m.Result = (IntPtr)WinConst.MA_ACTIVATE;
        }
    }
    #endregion
}
