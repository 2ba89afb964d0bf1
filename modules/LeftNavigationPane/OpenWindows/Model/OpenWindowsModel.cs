namespace LeftNavigationPane.OpenWindows.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// One entry of the open windows list: the host's window and its label.
    /// </summary>
    public class OpenWindowItem
    {
        public int Window { get; set; }
        public string Label { get; set; }
    }

    /// <summary>
    /// The open windows pane's list, kept in the order the host opens the windows.
    /// </summary>
    public class OpenWindowsModel
    {
        private static readonly OpenWindowsModel _instance = new OpenWindowsModel();

        public static OpenWindowsModel Instance
        {
            get { return _instance; }
        }

        public List<OpenWindowItem> Items { get; } = new List<OpenWindowItem>();

        public int FocusedWindow { get; private set; }

        public void AddItemToOWList(int window, string label)
        {
            Items.Add(new OpenWindowItem { Window = window, Label = label });
        }

        public void RemoveItemFromOWList(string label)
        {
            Items.RemoveAll(i => i.Label == label);
        }

        public void RenameItemInOWList(int window, string label)
        {
            OpenWindowItem item = Items.Find(i => i.Window == window);
            if (item != null)
            {
                item.Label = label;
            }
        }

        public void FocusItemInOWList(int window)
        {
            FocusedWindow = window;
        }
    }
}
