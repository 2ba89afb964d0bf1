/*
 * Turns the inherited browser control's four window-set events into one OnSizeUpdate event that
 * carries which edge or dimension changed and its new value. RegisterAsBrowser also raises that
 * event with defaultSizeAndPos, so a listener can apply its default size and position.
 */
using System;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Dialogs
{
    /// <summary>
    /// The browser panel of a popup window. It passes on the sizes and position that the opening page
    /// asks for.
    /// </summary>
    [CLSCompliant(false)]
    public class PopupPanel : BrowserPanelBase
    {
        public event EventHandler<BrowserSizeChangedEventArgs> OnSizeUpdate;

        public PopupPanel()
        {
            ShowContextMenu = true;
            // Each handler passes e.value through unchanged; only the position tag differs between
            // them.
            mAxWebBrowser.WindowSetHeight += (s, e) => SizeUpdate(BrowserSizeChangedEventArgs.position.height, e.value);
            mAxWebBrowser.WindowSetWidth += (s, e) => SizeUpdate(BrowserSizeChangedEventArgs.position.width, e.value);
            mAxWebBrowser.WindowSetLeft += (s, e) => SizeUpdate(BrowserSizeChangedEventArgs.position.left, e.value);
            mAxWebBrowser.WindowSetTop += (s, e) => SizeUpdate(BrowserSizeChangedEventArgs.position.top, e.value);
        }

        public void RegisterAsBrowser()
        {
            mAxWebBrowser.RegisterAsBrowser = true;
            // The value is 0 for this case, so listeners should act on the position alone.
            SizeUpdate(BrowserSizeChangedEventArgs.position.defaultSizeAndPos, 0);
        }

        public object GetApplication()
        {
            return mAxWebBrowser.Application;
        }

        private void SizeUpdate(BrowserSizeChangedEventArgs.position position, int value)
        {
            // With no subscriber, the update is dropped.
            OnSizeUpdate?.Invoke(this, new BrowserSizeChangedEventArgs(position, value));
        }
    }

    public class BrowserSizeChangedEventArgs : EventArgs
    {
        public enum position
        {
            height,
            width,
            left,
            top,
            defaultSizeAndPos
        }

        /// <summary>
        /// Public fields that listeners read directly; the constructor sets both once.
        /// </summary>
        public position mPosition;
        public int mValue;

        public BrowserSizeChangedEventArgs(position which, int value)
        {
            mPosition = which;
            mValue = value;
        }
    }
}
