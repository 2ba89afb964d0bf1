/*
 * Holds one account row for a setup grid: name, number, opening balance and opening-balance date.
 * It is saved to XML through string attributes. Setting the typed OpenBal and OpenBalDate also
 * fills the string fields that get saved, but setting those strings directly never updates the
 * typed values. The name setter uses the SetUpTasksWPFViewModel singleton to check names, track
 * bad rows and handle multi-paste state. Each setter except OpeningBalanceStr and the date strings
 * ends by calling validateMe, which recomputes HasErrors.
 */
using SetUp.Resources;
using System;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Windows;

namespace SetUp.ViewModel
{
    public class Account : BaseItem

    {
        readonly Regex accntBalEx = new Regex("^([-]|[0-9])[0-9]*\\.?[0-9]?[0-9]?$");
        /// <summary>
        /// Upper limit for an opening balance. Only values above it are rejected; negative values
        /// are not compared with any lower bound.
        /// </summary>
        private const double sMaxOpenBalance = 9999999999999.99;

        public Account()
        {
        }






        private string _accntNumber;
        private string _accntname;
       
       
        private bool _isValidOpenBalance = true;
        private string _dayxml;
        private string _monxml;
        private string _yearxml;
        private string _openBalStr;
        private bool _hasErrors;
        [NonSerialized]
        private double? _openBal;
        [NonSerialized]
        private DateTime? _openBalDate;

        /// <summary>
        /// A row is in error only when it has no name but has a number, balance or date. A fully
        /// blank row has no error, and neither does any named row. For example, an empty name with
        /// number "100" sets HasErrors to true.
        /// </summary>
        private void validateMe()
        {
            if( _accntNumber != null)
            {
               _accntNumber.Trim();
                
            }

            bool fAccntNameIsNullOrEmpty = String.IsNullOrEmpty(_accntname);
            
            if (fAccntNameIsNullOrEmpty)
            {
                if ((_accntNumber != null && _accntNumber.Length > 0) || _openBal.HasValue || _openBalDate.HasValue)
                {
                    HasErrors = true;
                }
                else
                {
                    HasErrors = false;
                }
            }
            else
            {
                {
                    HasErrors = false;
                }
            }
        }

        [XmlAttribute("AccountName")]
        public string AccntName
        {
            get { return _accntname; }
            set
            {
               
                if (value != null && value != string.Empty)
                {
                    
                    var trimmedValue = value;

                    // The name is checked only when the grid exists and the new value differs from
                    // the stored name, so setting the same name again skips the check.
                    if (SetUpTasksWPFViewModel.Instance.AccntDataGrid != null && trimmedValue != _accntname)
                    {
                        //This means user is editing an existing account

                        bool valid = true;
                        // During a multi-paste the name lookup is skipped, so valid stays true.
                        if (SetUpTasksWPFViewModel.Instance.IsMPaste == false)
                        {
                            valid = Utils.Utility.IsValidAccntName(trimmedValue);
                        }

                        SetUpTasksWPFViewModel.Instance.AllowMPaste = valid;

                        if (!valid)
                        {
                            // The rejected name is recorded against PreviousAccountCellRowIndex,
                            // and that row is removed again when a later value passes.
                            SetUpTasksWPFViewModel.Instance.AddBadAccountCell(SetUpTasksWPFViewModel.Instance.PreviousAccountCellRowIndex);

                            string Message = Resource.errMsgAccntNameExistsInQB;
                            ShowMessage(Message);

                            // The rejected text is still stored, validated and announced before
                            // the exception leaves the setter. That way the grid shows what was
                            // typed.
                            _accntname = trimmedValue;

                            validateMe();
                            NotifyPropertyChanged("AccntName");
                            throw new ArgumentException("Please correct Account Name");
                        }

                        SetUpTasksWPFViewModel.Instance.RemoveCellFromBadAccountCellList(SetUpTasksWPFViewModel.Instance.PreviousAccountCellRowIndex);
                    }

                    trimmedValue = value;
                    // Colons are removed first and then the result is cut to 31 characters. For
                    // example, "Bank:Checking" becomes "BankChecking", which is 12 characters.
                    string trimmedStr = trimmedValue.Replace(":", "");
                    if (trimmedStr.Length > 31)
                        trimmedStr = trimmedStr.Substring(0, 31);
                    _accntname = trimmedStr;

                    NotifyPropertyChanged("AccntName");
                }
                else
                {
                    // During a multi-paste a null or empty value is ignored and the earlier name
                    // is kept.
                    if (!SetUpTasksWPFViewModel.Instance.IsMPaste)
                    {
                        _accntname = value;
                        NotifyPropertyChanged("AccntName");
                    }
                }

                validateMe();
            }
        }

        // The WPF message box is shown from its own method, so that the setter also runs where WPF is
        // absent.
        private static void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        [XmlAttribute("AccountNo")]
        public string AccntNumber
        {
            get { return _accntNumber; }
            set
            {
                _accntNumber = value;
                // Account numbers longer than 25 characters are cut to their first 25.
                if (_accntNumber != null && _accntNumber.Length > 25)
                {
                    _accntNumber = _accntNumber.Substring(0, 25);
                }
                validateMe();
                NotifyPropertyChanged("AccntNumber");
            }
        }
        /// <summary>
        /// Not saved directly; its value goes to XML through OpeningBalanceStr.
        /// </summary>
        [XmlIgnore]
        public double? OpenBal
        {
            get { return _openBal; }
            set
            {
                _openBal = value;
                {
                    if (!value.HasValue)
                    {
                        _openBalStr = "";
                    }
                    else
                    {
                        double dValue = (double)(_openBal.Value);

                        // For example, 10000000000000 is above the limit, so IsValidOpenBalance
                        // becomes false and the saved string becomes "0" while OpenBal keeps the
                        // large value.
                        if (dValue > sMaxOpenBalance)
                        {
                            IsValidOpenBalance = false;
                        }
                        else
                        {
                            IsValidOpenBalance = true;
                        }

                        if (IsValidOpenBalance == true)
                        {
                            // Convert.ToString formats with the current culture.
                            _openBalStr = Convert.ToString(dValue);
                        }
                        else
                        {
                            _openBalStr = "0";
                        }
                    }
                    validateMe();
                    NotifyPropertyChanged("OpenBal");
                }
            }
        }

        /// <summary>
        /// The setter only stores the text; it does not parse it into OpenBal or run validation.
        /// </summary>
        [XmlAttribute("AccountOpenBal")]
        public string OpeningBalanceStr
        {
            get { return _openBalStr; }
            set
            {
                _openBalStr = value;
            }
        }

        [XmlIgnore]
        public DateTime? OpenBalDate
        {
            get { return _openBalDate; }
            set
            {
                _openBalDate = value;

                // The date is split into three strings with no leading zeros. For example, day 5
                // of month 3 gives "5" and "3".
                if (value.HasValue)
                {
                    DateTime tempDateTime = (DateTime)value;
                    _dayxml = Convert.ToString(tempDateTime.Day);
                    _monxml = Convert.ToString(tempDateTime.Month);
                    _yearxml = Convert.ToString(tempDateTime.Year);
                }
                else
                {
                    _dayxml = "";
                    _monxml = "";
                    _yearxml = "";
                }
                validateMe();
                NotifyPropertyChanged("OpenBalDate");
            }
        }

        /// <summary>
        /// This setter and the month and year setters store only the text and never rebuild
        /// OpenBalDate.
        /// </summary>
        [XmlAttribute("AccountOpenDay")]
        public string DayXML
        {
            get
            {
                return _dayxml;
            }
            set
            {
                _dayxml = value;
            }
        }

        [XmlAttribute("AccountOpenMon")]
        public string MonXML
        {
            get { return _monxml; }
            set { _monxml = value; }
        }

        [XmlAttribute("AccountOpenYear")]
        public string year
        {
            get { return _yearxml; }
            set { _yearxml = value; }
        }
        /// <summary>
        /// Set by the OpenBal setter after comparing the balance with sMaxOpenBalance. It raises
        /// its own change notification so bound views can react.
        /// </summary>
        public bool IsValidOpenBalance
        {
            get { return _isValidOpenBalance; }
            set
            {
                _isValidOpenBalance = value;
                NotifyPropertyChanged("IsValidOpenBalance");
            }
        }

        /// <summary>
        /// Written only by validateMe within this class. It notifies on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public bool HasErrors
        {
            get { return _hasErrors; }
            set
            {
                _hasErrors = value;
                NotifyPropertyChanged("HasErrors");
            }
        }

    }
}
