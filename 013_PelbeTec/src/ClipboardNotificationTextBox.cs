using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Represents a Windows text box control that 
    /// notifies owner when text is selected or unselected.
    /// </summary>
    public class ClipboardNotificationTextBox : TextBox
    {
        /// <summary>
        /// Handlers take no arguments, and each is raised only when something is subscribed.
        /// </summary>
        public event TextSelectedHandler TextSelected;
        public event TextUnSelectedHandler TextUnSelected;
        public event PastableComponentEnterHandler PastableComponentEnter;
        public event PastableComponentLeaveHandler PastableComponentLeave;

        /// <summary>
        /// Tracks the last notification actually raised, so TextSelected and TextUnSelected
        /// alternate. It changes only when the matching handler exists.
        /// </summary>
        private bool bTextIsSelected = false;

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the ClipboardNotificationTextBox class.
        /// </summary>
        public ClipboardNotificationTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the ClipboardNotificationTextBox class
        /// with the specified container.
        /// </summary>
        public ClipboardNotificationTextBox(IContainer container)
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
            // Tabbing in can select all the text, so the selection is checked before the enter
            // notice and before the base GotFocus.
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
            // Sent on every focus loss while subscribed, whatever the flag, so the host gets
            // TextUnSelected even if it never saw TextSelected.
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
            // Selecting with the keyboard raises no dedicated event, so the selection is rechecked
            // after each key release.
            NotifyTextSelectionChange();
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Raises the MouseUp event.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Picks up selections made by dragging or double-clicking.
            NotifyTextSelectionChange();
            base.OnMouseUp(mevent);
        }

        /// <summary>
        /// Key and mouse handlers never see selection changes made from code, so these setters
        /// notify the host themselves.
        /// </summary>
        public override string SelectedText
        {
            get
            {
                return base.SelectedText;
            }
            set
            {
                base.SelectedText = value;
                // Replacing the selected text normally leaves a zero-length selection, so this
                // usually raises TextUnSelected.
                NotifyTextSelectionChange();
            }
        }

        public override int SelectionLength
        {
            get
            {
                return base.SelectionLength;
            }
            set
            {
                base.SelectionLength = value;
                // Setting 0 reports unselected. A positive length reports selected unless that was
                // already reported.
                NotifyTextSelectionChange();
            }
        }

        /// <summary>
        /// Notifies the owner that text has been 
        /// selected or unselected.
        /// </summary>
        private void NotifyTextSelectionChange()
        {
            // Raises nothing for repeated calls in the same state. For example, lengths 2, 4, 0
            // give one TextSelected and then one TextUnSelected.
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
            // The designer container is released only on explicit disposal, not from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
