/*
 * Switches the active email group in a list: the base class fixes the order of steps and the
 * subclass supplies how each step touches the group and the shared mail editor. Leaving a group
 * that has transactions to send stores the editor's contents into it, the old group is deselected
 * and drawn black, and the new group is selected, drawn white and its stored settings loaded into
 * the editor.
 */
using System.Windows.Media;
using QBMoneyBar.Items;
using QBMoneyBar.Model;
using WpfQBMailEdit;

namespace QBMoneyBar.Utils
{
    internal abstract class IEmailCActiveItemChangeBase
    {
        protected abstract void ApplyBrush(EmailGroup EmailGroup, Brush color);

        protected abstract void SaveEmailEditorContents(EmailGroup curEmailGroup);
        protected abstract void RestoreEmailEditorContents(EmailGroup curItem);
        protected abstract void SelectItem(EmailGroup EmailGroup);
        protected abstract void DeSelectItem(EmailGroup EmailGroup);
        protected abstract bool MeetsCriteria(EmailGroup EmailGroup);

        /// <summary>
        /// curItem is passed by ref so the caller's tracked selection is replaced with newItem;
        /// when both are the same group, it is saved and then restored without being deselected.
        /// </summary>
        internal void Process(
            ref EmailGroup curItem,
            EmailGroup newItem)
        {

            // Do we have a previous selection to worry about?
            if (curItem != null)
            {
                // Yes. Does it need editor contents stored
                if (MeetsCriteria(curItem))
                {
                    SaveEmailEditorContents(curItem);
                }

                if (curItem != newItem)
                {
                    // No. New Selection. Deselect and hilite the
                    // previous item.
                    DeSelectItem(curItem);
                    ApplyBrush(curItem, Brushes.Black);
                }
            }

            // Saving must happen before this assignment, otherwise the editor contents would be
            // written into the new group and the old group's edits would not be kept.
            curItem = newItem;

            // Select it and hilite the top of the current group.
            SelectItem(curItem);
            ApplyBrush(curItem, Brushes.White);

            RestoreEmailEditorContents(curItem);
        }
    }

    internal class ActiveItemChange : IEmailCActiveItemChangeBase
    {
        public ActiveItemChange(EmailCModelXml model)
        {
            Model = model;
        }

        protected override void ApplyBrush(EmailGroup EmailGroup, Brush color)
        {
            EmailGroup.NameBrush = color;
        }

        private EmailCModelXml Model { get; set; }

        protected override void SaveEmailEditorContents(EmailGroup curEmailGroup)
        {
            // A new editor interface is built for each save or restore; both read from and write
            // to the static QBMailEdit.msg editor message.
            EmailEditorInterfaceBase editorInterface = new EmailGroupEditorInterface(Model);
            editorInterface.GetEmailSettingsFromEditor(curEmailGroup, QBMailEdit.msg);
        }

        protected override void RestoreEmailEditorContents(EmailGroup curEmailGroup)
        {
            EmailEditorInterfaceBase editorInterface = new EmailGroupEditorInterface(Model);
            editorInterface.SetEmailSettingsIntoEditor(curEmailGroup, QBMailEdit.msg);
        }

        protected override void SelectItem(EmailGroup EmailGroup)
        {
            SetSelection(EmailGroup, true);
        }

        protected override void DeSelectItem(EmailGroup EmailGroup)
        {
            SetSelection(EmailGroup, false);
        }
        protected override bool MeetsCriteria(EmailGroup EmailGroup)
        {
            return EmailGroup.TransactionsToSend > 0;
        }

        private static void SetSelection(EmailGroup EmailGroup, bool SelectionStatus)
        {
            EmailGroup.EmailGroupSelected = SelectionStatus;
        }
    }
}
