using System;
using System.Drawing;
using System.Windows.Forms;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Controls
{
    /// <summary>
    /// A structure for the Items which will be picked from the tab control
    /// </summary>
    public class TabbedSelectionItem
    {
        /// <summary>
        /// Image to be displayed when selected
        /// </summary>
        private Image mSelectedImage;

        /// <summary>
        /// Image to be displayed when not selected
        /// </summary>
        private Image mUnselectedImage;

        /// <summary>
        /// ID of the Item
        /// </summary>
        private int mID;

        /// <summary>
        /// Command Text Of the Item
        /// </summary>
        private string mText;

        /// <summary>
        /// Constructor to initialize all the members of the structure
        /// </summary>
        /// <param name="selectedImage">Image to be displayed when selected</param>
        /// <param name="unselectedImage">Image to be displayed when not selected</param>
        /// <param name="id">Integer ID of the Item which differentiates this item from others</param>
        /// <param name="text">Command to be executed if this item is clicked</param>
        public TabbedSelectionItem(Image selectedImage,
                                  Image unselectedImage,
                                  int id,
                                  string text)
        {
            // Stores the references exactly as passed. Nothing is checked, so either image or the
            // text may be null, and nothing here makes ids unique.
            mSelectedImage   = selectedImage;
            mUnselectedImage = unselectedImage;
            mID              = id;
            mText            = text;
        }

        /// <summary>
        /// Selected Image
        /// </summary>
        public Image SelectedImage
        {
            get { return mSelectedImage; }
            // Setters only swap the reference. Nothing here repaints, disposes or compares the
            // previous image.
            set { mSelectedImage = value; }
        }

        /// <summary>
        /// Unselected Image
        /// </summary>
        public Image UnselectedImage
        {
            get { return mUnselectedImage; }
            set { mUnselectedImage = value; }
        }

        /// <summary>
        /// ID of the Item
        /// </summary>
        public int Id
        {
            get { return mID; }
            set { mID = value; }
        }

        /// <summary>
        /// Text of the item.
        /// </summary>
        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }
    }

    /// <summary>
    /// Event arguments for the selection changed event
    /// </summary>
    public class SelectionChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Id of the item whose state has changed
        /// </summary>
        public int id;

        /// <summary>
        /// Flag which signifies if the change was user initiated
        /// </summary>
        public bool mInitiatedByUser;

        /// <summary>
        /// Overloaded constructor which initializes the members
        /// </summary>
        public SelectionChangedEventArgs()
        {
            // The parameterless form gives id -1 and not user-initiated. Handlers can tell it from
            // a real item only if real item ids are never -1.
            id = -1;
            mInitiatedByUser = false;
        }

        /// <summary>
        /// Overloaded constructor which initializes the members
        /// </summary>
        /// <param name="Id">ID of the Item whose state has changed</param>
        /// <param name="initiatedByUser">Flag which signifies if the change was user initiated</param>
        public SelectionChangedEventArgs(int Id, bool initiatedByUser)
        {
            // Both values are kept unchanged; Id is not range-checked.
            id = Id;
            mInitiatedByUser = initiatedByUser;
        }
    }
}
