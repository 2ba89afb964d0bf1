/*
 * A WinForms user control that shows one credit-card payment: payee, source account, date, number,
 * memo, read-only amount, and a downloaded payee name. Most string properties read and write
 * straight through to a child control's text, while Date keeps its own string copy for when the
 * date picker is hidden. A host fills the payee and account combo boxes by passing a BindingSource
 * whose DataSource is a DataView, and the account list is first narrowed to certain account types.
 * Selection and focus notifications from the number, memo, payee and account controls, wired in
 * InitializeComponent, are raised again as this control's own events so the host can react to
 * them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Media;


////////////////////////////////////////////////////////////
namespace PelbeTec
{
    ////////////////////////////////////////////////////////////
    public partial class CCPaymentTransaction : UserControl
    {
        ////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////
        //######################## PUBLIC ############################
        #region Property Accessors

        public CCPaymentTransaction()
        {
            // InitializeComponent creates the child controls and subscribes the handlers further
            // down; every property below reads or writes those controls, so it must run before
            // anything else touches them.
            InitializeComponent();
        }
        ////////////////////////////////////////////////////////////
        public string PayeeName
        {
            get { return m_ComboBoxQBName.Text; }
            set { m_ComboBoxQBName.Text = value; }
        }
        ////////////////////////////////////////////////////////////
        public string Date
        {
            // With the picker visible, the date comes from it as month-day-year with dashes, so 7
            // March 2008 gives "03-07-2008"; with the picker hidden, the string last passed to the
            // setter is returned as it was given, or null if the setter was never called.
            get
            {
                if (m_DateTimePicker.Visible)
                {
                    System.DateTime dateTime = m_DateTimePicker.Value;
                    return dateTime.Date.ToString("MM-dd-yyyy");
                }
                else
                {
                    return m_date;
                }
            }
            set
            {
                // The raw string is stored before parsing, so even when parsing fails the
                // hidden-picker path still returns exactly what the caller supplied.
                m_date = value;
                try
                {
                    // If GetDateTime throws, the assignment never happens and the picker keeps its
                    // earlier value.
                    m_DateTimePicker.Value = OLBUIUtility.GetDateTime(value);
                }
                catch (Exception ex)
                {
                    // A parse failure is shown in a message box with the offending string and
                    // exception text instead of being rethrown, so the caller carries on.
                    MessageBox.Show("Invalid date string: " + value + "\n\n" + ex.ToString());
                }
            }
        }
        ////////////////////////////////////////////////////////////
        public string Number
        {
            get { return m_TextBoxNumber.Text; }
            set { m_TextBoxNumber.Text = value; }
        }
        ////////////////////////////////////////////////////////////
        public string Amount
        {
            // The amount lives in a label, so the user cannot edit it on screen; only this
            // property changes it.
            get { return m_Amount.Text; } 
            set { m_Amount.Text = value; }
        }
        ////////////////////////////////////////////////////////////
        public string Memo
        {
            get { return m_TextBoxMemo.Text; }
            set { m_TextBoxMemo.Text = value; }
        }
        ////////////////////////////////////////////////////////////
        public string Account
        {
            // Account and SourceAccount both read and write the text of the same account combo
            // box, so they are interchangeable.
            get { return m_ComboBoxQBAccount.Text; }
            set { m_ComboBoxQBAccount.Text = value; }
        }
        ////////////////////////////////////////////////////////////
        public string SourceAccount
        {
            get { return m_ComboBoxQBAccount.Text; }
            set { m_ComboBoxQBAccount.Text = value; }
        }
        ////////////////////////////////////////////////////////////
        public string DownloadName
        {
            get { return DownlaodNameLabel.Text;  }
            set
            {
                DownlaodNameLabel.Text = value;
                // The "Downloaded payee name = " prefix label is shown only while a downloaded
                // name is present; assigning an empty string hides the prefix along with the blank
                // name.
                if( DownlaodNameLabel.Text == "")
                {
                    DownLoadEqualsLabel.Visible = false;
                }
                else
                {                
                    DownLoadEqualsLabel.Visible = true;
                }
            }
        }
        ////////////////////////////////////////////////////////////
        public string GetSelectedPayeeLongName()
        {
            // Returns the LongName column of the selected row, which can differ from the text
            // shown in the box, and an empty string when nothing is selected; the item is expected
            // to be a DataRowView from the DataView passed to SetPayeeDataBindingAndDisplay.
            if (m_ComboBoxQBName.SelectedItem != null)
            {
                System.Data.DataRowView aRow = m_ComboBoxQBName.SelectedItem as System.Data.DataRowView;
                return aRow.Row["LongName"].ToString();
            }
            else
            {
                return "";
            }
        }
        ////////////////////////////////////////////////////////////
        public string GetSelectedAccountLongName()
        {
            // Same lookup as for the payee, applied to the selected account row's LongName column,
            // with an empty string when no account is selected.
            if (m_ComboBoxQBAccount.SelectedItem != null)
            {
                System.Data.DataRowView aRow = m_ComboBoxQBAccount.SelectedItem as System.Data.DataRowView;
                return aRow.Row["LongName"].ToString();
            }
            else
            {
                return "";
            }
        }
        ////////////////////////////////////////////////////////////
        public void SetAmountReadonly()
        {
        }
        ////////////////////////////////////////////////////////////
        public void SetNumberReadonly()
        {
            // The read-only look removes the border and uses a pale blue-grey fill;
            // SetNumberReadWrite restores the 3D border, window colour and editability.
            m_TextBoxNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_TextBoxNumber.BackColor = System.Drawing.Color.FromArgb(230, 239, 243);
            m_TextBoxNumber.ReadOnly = true;
        }
        ////////////////////////////////////////////////////////////
        public void SetNumberReadWrite()
        {
            m_TextBoxNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            m_TextBoxNumber.BackColor = System.Drawing.SystemColors.Window;
            m_TextBoxNumber.ReadOnly = false;
        }
        ////////////////////////////////////////////////////////////
        public void SetPayeeDataBindingAndDisplay(System.Windows.Forms.BindingSource dataSource, string strDisplayMember)
        {
            try
            {
                // The BindingSource's DataSource must be a DataView; any other type makes the cast
                // throw, and that exception, like any from InitializeComboBox, is shown in a
                // message box.
                OLBUIUtility.InitializeComboBox((DataView)dataSource.DataSource, this.m_ComboBoxQBName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        ////////////////////////////////////////////////////////////
        public void SetAccountDataBindingAndDisplay(System.Windows.Forms.BindingSource dataSource, string strDisplayMember)
        {
            try
            {
                // Setting Filter on a BindingSource over a DataView applies it as that view's row
                // filter, so the view handed to InitializeComboBox already holds only the listed
                // account types.
                dataSource.Filter = this.GetAccountDataFilter();
                OLBUIUtility.InitializeComboBox((DataView)dataSource.DataSource, this.m_ComboBoxQBAccount);
                // The text is cleared after filling so no account starts out chosen, and then the
                // box is given the long name of the current account.
                m_ComboBoxQBAccount.Text = "";
                m_ComboBoxQBAccount.SetThisAccountName(OLBUIUtility.GetThisAccountLongName());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        ////////////////////////////////////////////////////////////
        private string GetAccountDataFilter()
        {
            // DataView filter expression: a row is kept when its Type equals any one of the quoted
            // values, including the AddNew entry.
            return "Type='Bank' OR Type='Other Current Asset' OR Type='Fixed Asset' OR Type='Other Asset' OR Type='Credit Card' OR Type='Other Current Liability' OR Type='Long Term Liability' OR Type='Equity' OR Type='AddNew'";
        }

        #endregion
        ////////////////////////////////////////////////////////////


        ////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////
        //######################## EVENTS ############################
        #region Events and Event Firing Methods

        public delegate void PayeeNameChangedHandler();
        public event PayeeNameChangedHandler PayeeNameChanged;
        ////////////////////////////////////////////////////////////
        protected virtual void OnPayeeNameChanged()
        {
            // Each On... raiser here checks for subscribers first, so raising the event with no
            // handlers attached does nothing.
            if (PayeeNameChanged != null)
                PayeeNameChanged();
        }
        ////////////////////////////////////////////////////////////
        private void NameComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
        }
        ////////////////////////////////////////////////////////////
        public delegate void AccountChangedHandler();
        public event AccountChangedHandler AccountChanged;
        ////////////////////////////////////////////////////////////
        protected virtual void OnAccountChanged()
        {
            if (AccountChanged != null)
                AccountChanged();
        }
        ////////////////////////////////////////////////////////////
        private void AccountComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
        }
        ////////////////////////////////////////////////////////////
        public delegate void DateChangedHandler();
        public event DateChangedHandler DateChanged;
        ////////////////////////////////////////////////////////////
        protected virtual void OnDateChanged()
        {
            if (DateChanged != null)
                DateChanged();
        }
        ////////////////////////////////////////////////////////////
        private void DateDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
        }
        ////////////////////////////////////////////////////////////
        public delegate void NumberChangedHandler();
        public event NumberChangedHandler NumberChanged;
        ////////////////////////////////////////////////////////////
        protected virtual void OnNumberChanged()
        {
            if (NumberChanged != null)
                NumberChanged();
        }
        ////////////////////////////////////////////////////////////
        private void NumberTextBox_TextChanged(object sender, EventArgs e)
        {
            // The box's text passes through the Number property, then NumberChanged is raised with
            // no arguments, so listeners read the new value back through Number.
            Number = m_TextBoxNumber.Text;
            OnNumberChanged();
        }
        ////////////////////////////////////////////////////////////
        public delegate void MemoChangedHandler();
        public event MemoChangedHandler MemoChanged;
        ////////////////////////////////////////////////////////////
        protected virtual void OnMemoChanged()
        {
            if (MemoChanged != null)
                MemoChanged();
        }
        ////////////////////////////////////////////////////////////
        private void MemoTextBox_TextChanged(object sender, EventArgs e)
        {
            // Same pattern as the number box: store through Memo, then raise MemoChanged so
            // listeners can read Memo.
            Memo = m_TextBoxMemo.Text;
            OnMemoChanged();
        }
        ////////////////////////////////////////////////////////////
        public event TextSelectedHandler TextSelected;
        ////////////////////////////////////////////////////////////
        void OnTextSelected()
        {
            // The number box, memo box, payee box and account box all send their TextSelected
            // notification here, and it is passed on to this control's subscribers.
            TextSelected();
        }
        ////////////////////////////////////////////////////////////////////////
        public event TextUnSelectedHandler TextUnSelected;
        ////////////////////////////////////////////////////////////
        void OnTextUnSelected()
        {
            // Counterpart of OnTextSelected for the moment the selection is cleared in any of the
            // four controls.
            TextUnSelected();
        }
        ////////////////////////////////////////////////////////////////////////
        public event PastableComponentEnterHandler PastableComponentEnter;
        ////////////////////////////////////////////////////////////
        void OnPastableComponentEnter()
        {
            // Entering any of the four pastable controls raises this one event, so a subscriber
            // cannot tell which control received focus.
            if (PastableComponentEnter != null)
                PastableComponentEnter();
        }
        ////////////////////////////////////////////////////////////////////////
        public event PastableComponentLeaveHandler PastableComponentLeave;
        ////////////////////////////////////////////////////////////
        void OnPastableComponentLeave()
        {
            // Leaving any of the four pastable controls is reported through this single event, in
            // the same way as entering.
            if (PastableComponentLeave != null)
                PastableComponentLeave();
        }

        #endregion

        ////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////
        //####################### MEMBER DATA ########################
        #region Data Members

        string m_date;

        #endregion

    }
}
