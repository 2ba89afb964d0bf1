namespace PelbeTec.Resources
{
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Resource.resx: the grid column names, account and name types and
    /// texts of the transaction panes.
    /// </summary>
    internal class Resource
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("PelbeTec.Resources.Resource", typeof(Resource).Assembly);

        internal static string StrAccntTypeExpense => ResourceManager.GetString("StrAccntTypeExpense");
        internal static string StrAccntTypeOtherCurrentAsset => ResourceManager.GetString("StrAccntTypeOtherCurrentAsset");
        internal static string StrAccntTypeOtherExpense => ResourceManager.GetString("StrAccntTypeOtherExpense");
        internal static string StrAccountGridComboBox => ResourceManager.GetString("StrAccountGridComboBox");
        internal static string StrAmountGridTextBox => ResourceManager.GetString("StrAmountGridTextBox");
        internal static string StrBtnRemove => ResourceManager.GetString("StrBtnRemove");
        internal static string StrClassGridComboBox => ResourceManager.GetString("StrClassGridComboBox");
        internal static string StrColumnBillable => ResourceManager.GetString("StrColumnBillable");
        internal static string StrColumnLongName => ResourceManager.GetString("StrColumnLongName");
        internal static string StrColumnType => ResourceManager.GetString("StrColumnType");
        internal static string StrCustomer => ResourceManager.GetString("StrCustomer");
        internal static string StrCustomerJobGridComboBox => ResourceManager.GetString("StrCustomerJobGridComboBox");
        internal static string StrHideSplitsMouseHoverMsg => ResourceManager.GetString("StrHideSplitsMouseHoverMsg");
        internal static string StrJob => ResourceManager.GetString("StrJob");
        internal static string StrPayeeGridComboBoxVendorsOnly => ResourceManager.GetString("StrPayeeGridComboBoxVendorsOnly");
        internal static string StrShowSplitsMouseHoverMsg => ResourceManager.GetString("StrShowSplitsMouseHoverMsg");
        internal static string StrSplits => ResourceManager.GetString("StrSplits");
        internal static string StrTotalExpenses => ResourceManager.GetString("StrTotalExpenses");
        internal static string strSimpleTransactionGridAmountColumnName => ResourceManager.GetString("strSimpleTransactionGridAmountColumnName");
    }
}
