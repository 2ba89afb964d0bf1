/*
 * Views bound to the shared instance hear only of changes to Note; StartX, StartY, SWidth and
 * SHeight raise no notification, so a view learns of new values only by reading them again.
 */
namespace QBStickyNotes.ViewModel
{
    using System.ComponentModel;

    /// <summary>
    /// The sticky note's text and where the host places its window.
    /// </summary>
    public class StickyNoteViewModel : INotifyPropertyChanged
    {
        private static readonly StickyNoteViewModel _instance = new StickyNoteViewModel();
        private string _note;

        public static StickyNoteViewModel Instance
        {
            get { return _instance; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Note
        {
            get { return _note; }
            set
            {
                _note = value;
                // Raised on every set, even when the text is unchanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Note"));
            }
        }

        public int StartX { get; set; }
        public int StartY { get; set; }
        public int SWidth { get; set; }
        public int SHeight { get; set; }
    }
}
