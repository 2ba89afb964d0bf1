namespace LeftNavigationPane.QBShortCuts.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// One icon of the shortcuts (icon bar) list.
    /// </summary>
    public class ShortcutItem
    {
        public string Title { get; set; }
        public string QbCommand { get; set; }
        public string Image { get; set; }
        public int BatchCommand { get; set; }
        public string Tooltip { get; set; }
    }

    public static class QBShortcutsFactory
    {
        private static readonly QBIconBarOperations _operations = new QBIconBarOperations();

        public static QBIconBarOperations GetQBIconBarOperations()
        {
            return _operations;
        }
    }

    /// <summary>
    /// The icon bar's shortcuts. The host sends a new list as RemoveAll and Adds, then confirms it,
    /// or cancels and the shortcuts go back to the last confirmed list.
    /// </summary>
    public class QBIconBarOperations
    {
        private List<ShortcutItem> _confirmed = new List<ShortcutItem>();

        public List<ShortcutItem> Shortcuts { get; private set; } = new List<ShortcutItem>();

        public Dictionary<int, string> IconImages { get; } = new Dictionary<int, string>();

        public void RemoveAll()
        {
            Shortcuts.Clear();
        }

        public void Add(ShortcutItem shortcut)
        {
            Shortcuts.Add(shortcut);
        }

        public void ChangeConfirmed()
        {
            _confirmed = new List<ShortcutItem>(Shortcuts);
        }

        public void ChangeCancelled()
        {
            Shortcuts = new List<ShortcutItem>(_confirmed);
        }

        public void UpdateIconImage(int iconId, string imagePath)
        {
            IconImages[iconId] = imagePath;
        }
    }
}
