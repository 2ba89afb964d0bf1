/*
 * Opens a ComboBox drop-down on most key presses while it is closed, using one class handler
 * shared by every ComboBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QBMoneyBar.AttachedBehaviours
{
    class ComboBoxService
    {
        public static readonly DependencyPropertyKey PreviewKeyDownKey =
                  DependencyProperty.RegisterAttachedReadOnly("PreviewKeyDown",
                   typeof(bool), typeof(ComboBoxService),
                  new PropertyMetadata(false));

        public static readonly DependencyProperty PreviewKeyDownProperty = PreviewKeyDownKey.DependencyProperty;

        /// <summary>
        /// Runs on first use of any static member; passing true also delivers key events that other
        /// handlers already marked handled.
        /// </summary>
        static ComboBoxService()
        {
            EventManager.RegisterClassHandler(typeof(ComboBox), ComboBox.PreviewKeyDownEvent, new KeyEventHandler(Combobox_PreviewKeyDownEvent), true);
        }
        [AttachedPropertyBrowsableForType(typeof(ComboBox))]
        public static bool GetPreviewKeyDown(ComboBox target)
        {
            return (bool)target.GetValue(PreviewKeyDownProperty);
        }

        public static void Combobox_PreviewKeyDownEvent(object sender, KeyEventArgs e)
        {
            // Tab, Up, Left and any modifier combination pass through, so Shift+Tab still moves
            // focus.
            if(e.Key == Key.Tab || Keyboard.Modifiers != ModifierKeys.None || e.Key == Key.Up || e.Key == Key.Left)
                return;

            if (sender is ComboBox)
            {
                var c = sender as ComboBox;

                if (!c.IsDropDownOpen)
                {
                    c.IsDropDownOpen = true;
                    // The opening key is swallowed, so Down on a closed box only opens it; once
                    // open, keys reach the list.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Writes through the key because the property is registered read-only.
        /// </summary>
        public static void SetPreviewKeyDown(ComboBox target, bool value)
        {
            target.SetValue(PreviewKeyDownKey, value);
        }
    }
}
