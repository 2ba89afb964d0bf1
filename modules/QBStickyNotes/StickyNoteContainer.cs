/*
 * Shows a sticky note as a WPF window with one wrapping, multi-line text box. Its place, size and
 * text come from the shared StickyNoteViewModel. QBParent ties the window to a native owner
 * window.
 */
namespace QBStickyNotes
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Interop;
    using QBStickyNotes.ViewModel;

    /// <summary>
    /// The sticky note window: the note's text, editable, at the place the host gave, owned by the
    /// host's window.
    /// </summary>
    public class StickyNoteContainer : Window
    {
        public StickyNoteContainer()
        {
            // Position and size are read once, here; later changes to the view model do not move
            // the window.
            StickyNoteViewModel viewModel = StickyNoteViewModel.Instance;
            Left = viewModel.StartX;
            Top = viewModel.StartY;
            Width = viewModel.SWidth;
            Height = viewModel.SHeight;
            var text = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap };
            // Two-way with the PropertyChanged trigger, so every keystroke writes Note back to the
            // view model.
            text.SetBinding(TextBox.TextProperty, new Binding("Note") { Source = viewModel, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            Content = text;
        }

        /// <summary>
        /// The owner is a native window handle, set and read through WindowInteropHelper.
        /// </summary>
        public IntPtr QBParent
        {
            get { return new WindowInteropHelper(this).Owner; }
            set { new WindowInteropHelper(this).Owner = value; }
        }
    }
}
