/*
 * Holds one ribbon entry's bindable state. Each property setter stores its value and raises a
 * change notification through ViewModelBase so the ribbon refreshes. Entries start visible and
 * enabled, and ControlType offers only QBCmd. MenuItemData adds a header that notifies the same
 * way.
 */
using System;
using System.Windows;
using ManagedCommon.WPF.MVVM;

namespace QBFormNavBar.Model
{
    public enum ControlType
    {
        QBCmd
    }

    /// <summary>
    /// One ribbon entry: its text, images, tooltip and state, and the qbw: command it sends to the
    /// host through Connect2Bridge. Every change is announced to the ribbon.
    /// </summary>
    public class ControlData : ViewModelBase
    {
        private string _label, _cmdValue, _toolTipTitle, _toolTipDescription;
        private Uri _largeImage, _smallImage;
        private ControlType _type;
        /// <summary>
        /// These defaults keep an entry shown and clickable until the host's state says otherwise.
        /// </summary>
        private Visibility _visibility = Visibility.Visible;
        private bool _isEnabled = true;

        public string Label { get { return _label; } set { Set(ref _label, value, "Label"); } }

        public Uri LargeImage { get { return _largeImage; } set { Set(ref _largeImage, value, "LargeImage"); } }

        public Uri SmallImage { get { return _smallImage; } set { Set(ref _smallImage, value, "SmallImage"); } }

        public ControlType Type { get { return _type; } set { Set(ref _type, value, "Type"); } }

        public string CmdValue { get { return _cmdValue; } set { Set(ref _cmdValue, value, "CmdValue"); } }

        /// <summary>
        /// Plain auto-property: swapping the bridge raises no change notification.
        /// </summary>
        public ProxyToQBForms Connect2Bridge { get; set; }

        public string ToolTipTitle { get { return _toolTipTitle; } set { Set(ref _toolTipTitle, value, "ToolTipTitle"); } }

        public string ToolTipDescription { get { return _toolTipDescription; } set { Set(ref _toolTipDescription, value, "ToolTipDescription"); } }

        public Visibility Visibility { get { return _visibility; } set { Set(ref _visibility, value, "Visibility"); } }

        public bool IsEnabled { get { return _isEnabled; } set { Set(ref _isEnabled, value, "IsEnabled"); } }

        /// <summary>
        /// Notifies on every assignment, even when the new value equals the old one, so bindings
        /// refresh each time.
        /// </summary>
        protected void Set<T>(ref T field, T value, string propertyName)
        {
            field = value;
            NotifyPropertyChanged(propertyName);
        }
    }

    public class MenuItemData : ControlData
    {
        private string _header;

        public string Header { get { return _header; } set { Set(ref _header, value, "Header"); } }
    }
}
