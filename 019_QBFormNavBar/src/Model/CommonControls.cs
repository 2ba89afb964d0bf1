using System;

namespace QBFormNavBar.Model
{
    /// <summary>
    /// The entries shared by the forms' ribbons; a form's ribbon gets those it is created with.
    /// </summary>
    [Flags]
    public enum CommonControls
    {
        None = 0,
        Reports = 1 << 0,
        New = 1 << 1,
        Find = 1 << 2,
        Delete = 1 << 3,
        Duplicate = 1 << 4,
        Memorize = 1 << 5,
        Print = 1 << 6,
        SelectPO = 1 << 7,
        EnterTime = 1 << 8,
        LaunchBET = 1 << 9,
        ProcessPayReceipt = 1 << 10,
        QuickRpt = 1 << 11,
        TxnJrnl = 1 << 12
    }
}
