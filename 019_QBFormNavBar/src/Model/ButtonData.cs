/*
 * Data objects for buttons. ButtonData adds nothing to ControlData, and BadgedButtonData adds a
 * badge count that starts at zero and notifies listeners when it changes.
 */
using System.ComponentModel;

namespace QBFormNavBar.Model
{
    public class ButtonData : ControlData
    {
        #region Constructors

        public ButtonData()
            : base()
        {
        }

        #endregion
    }

    public class BadgedButtonData : ButtonData
    {
        int _numberOnBadge;

        public BadgedButtonData()
            : base()
        {
            this._numberOnBadge = 0;
        }

        public int NumberOnBadge
        {
            get
            {
                return this._numberOnBadge;
            }
            set
            {
                // PropertyChanged is raised only on a real change, so setting 3 when the count is
                // already 3 sends no notification.
                if (this._numberOnBadge != value)
                {
                    this._numberOnBadge = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("NumberOnBadge"));
                }
            }
        }
    }
}
