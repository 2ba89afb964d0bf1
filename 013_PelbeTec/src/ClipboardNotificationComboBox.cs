using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Combo box that raises no-argument events when its edit text gains or loses a selection, and
    /// when it gains or loses focus.
    /// </summary>
    public class ClipboardNotificationComboBox : ComboBox
    {
        public event TextSelectedHandler TextSelected;
        public event TextUnSelectedHandler TextUnSelected;
        public event PastableComponentEnterHandler PastableComponentEnter;
        public event PastableComponentLeaveHandler PastableComponentLeave;

        /// <summary>
        /// True only between a raised TextSelected and the next raised TextUnSelected; with no
        /// TextSelected handler it stays false.
        /// </summary>
        protected bool bTextIsSelected = false;

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the ClipboardNotificationComboBox class.
        /// </summary>
        public ClipboardNotificationComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the ClipboardNotificationComboBox class
        /// with the specified container.
        /// </summary>
        public ClipboardNotificationComboBox(IContainer container)
        {
            ///
            /// Required by WinForms Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Occurs when the control receives focus.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            // Entering the box can leave its whole text selected, so the selection is reported
            // before the enter notice and before base raises GotFocus.
            NotifyTextSelectionChange();

            if (PastableComponentEnter != null)
            {
                PastableComponentEnter();
            }

            base.OnGotFocus(e);
        }

        /// <summary>
        /// Occurs when the control loses focus.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {

            // Raised on every focus loss while a handler is attached, even if no TextSelected came
            // before; the flag is cleared only when a handler exists.
            if (TextUnSelected != null)
            {
                TextUnSelected();
                bTextIsSelected = false;
            }

            if (PastableComponentLeave != null)
            {
                PastableComponentLeave();
            }

            base.OnLostFocus(e);
        }

        /// <summary>
        /// Occurs when a key is released.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // The control raises no event when its text selection changes, so the selection is
            // rechecked after every key release, such as Shift with an arrow key.
            NotifyTextSelectionChange();
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Raises the MouseUp event.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Picks up selections made by dragging or double-clicking.
            NotifyTextSelectionChange();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Occurs when alteration of text is complete.
        /// </summary>
        protected override void OnTextUpdate(EventArgs e)
        {
            // Typing replaces any selected text, so this usually reports the selection as gone.
            NotifyTextSelectionChange();
            base.OnTextUpdate(e);
        }

        /// <summary>
        /// Notifies the owner that text has been 
        /// selected or unselected.
        /// </summary>
        protected void NotifyTextSelectionChange()
        {
            // Fires only when the state flips. For example, lengths 3, 5, 0 give one TextSelected
            // and then one TextUnSelected.
            if (this.SelectionLength > 0)
            {
                if (bTextIsSelected == false && TextSelected != null)
                {
                    TextSelected();
                    bTextIsSelected = true;
                }
            }
            else
            {
                if (bTextIsSelected == true && TextUnSelected != null)
                {
                    TextUnSelected();
                    bTextIsSelected = false;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
