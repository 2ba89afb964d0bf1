/*
 * Holds four transaction counters in one shared instance. Setting any counter raises a
 * property-changed notification through BusinessBase, so views bound to CurrentInstance update.
 */
using ManagedCommon.BusienssObjects;

namespace PelbeTec.WPF.ViewModel
{
    /// <summary>
    /// The counters of the WPF workflow's colour bar: rows to review, rows changed by rules, rows
    /// matched automatically and rows the user added.
    /// </summary>
    public class InteractiveColorBarViewModel : BusinessBase
    {
        /// <summary>
        /// Created once when the type is first used; CurrentInstance returns this same object every
        /// time.
        /// </summary>
        private static readonly InteractiveColorBarViewModel m_CurrentInstance = new InteractiveColorBarViewModel();
        private int m_nTxnCntUnmatched;
        private int m_nTxnCntRuleAppld;
        private int m_nTxnCntAutoMatchd;
        private int m_nTxnCntManAdded;

        public static InteractiveColorBarViewModel CurrentInstance
        {
            get { return m_CurrentInstance; }
        }

        public int TxnCntUnmatched
        {
            get { return m_nTxnCntUnmatched; }
            // Notifies even when the new value equals the old one; the string must match the
            // property name exactly for bindings to refresh.
            set { m_nTxnCntUnmatched = value; NotifyPropertyChanged("TxnCntUnmatched"); }
        }

        public int TxnCntRuleAppld
        {
            get { return m_nTxnCntRuleAppld; }
            set { m_nTxnCntRuleAppld = value; NotifyPropertyChanged("TxnCntRuleAppld"); }
        }

        public int TxnCntAutoMatchd
        {
            get { return m_nTxnCntAutoMatchd; }
            set { m_nTxnCntAutoMatchd = value; NotifyPropertyChanged("TxnCntAutoMatchd"); }
        }

        public int TxnCntManAdded
        {
            get { return m_nTxnCntManAdded; }
            set { m_nTxnCntManAdded = value; NotifyPropertyChanged("TxnCntManAdded"); }
        }
    }
}
