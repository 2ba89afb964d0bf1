namespace PelbeTec.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Resource.resx: the grid column names, account and name types and
    /// texts of the transaction panes.
    /// </summary>
    internal class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("PelbeTec.Resources.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string StrAccntTypeExpense => ResourceManager.GetString("StrAccntTypeExpense", Culture);
        internal static string StrAccntTypeOtherCurrentAsset => ResourceManager.GetString("StrAccntTypeOtherCurrentAsset", Culture);
        internal static string StrAccntTypeOtherExpense => ResourceManager.GetString("StrAccntTypeOtherExpense", Culture);
        internal static string StrAccountGridComboBox => ResourceManager.GetString("StrAccountGridComboBox", Culture);
        internal static string StrAmountGridTextBox => ResourceManager.GetString("StrAmountGridTextBox", Culture);
        internal static string StrBtnRemove => ResourceManager.GetString("StrBtnRemove", Culture);
        internal static string StrClassGridComboBox => ResourceManager.GetString("StrClassGridComboBox", Culture);
        internal static string StrColumnBillable => ResourceManager.GetString("StrColumnBillable", Culture);
        internal static string StrColumnLongName => ResourceManager.GetString("StrColumnLongName", Culture);
        internal static string StrColumnType => ResourceManager.GetString("StrColumnType", Culture);
        internal static string StrCustomer => ResourceManager.GetString("StrCustomer", Culture);
        internal static string StrCustomerJobGridComboBox => ResourceManager.GetString("StrCustomerJobGridComboBox", Culture);
        internal static string StrHideSplitsMouseHoverMsg => ResourceManager.GetString("StrHideSplitsMouseHoverMsg", Culture);
        internal static string StrJob => ResourceManager.GetString("StrJob", Culture);
        internal static string StrPayeeGridComboBoxVendorsOnly => ResourceManager.GetString("StrPayeeGridComboBoxVendorsOnly", Culture);
        internal static string StrShowSplitsMouseHoverMsg => ResourceManager.GetString("StrShowSplitsMouseHoverMsg", Culture);
        internal static string StrSplits => ResourceManager.GetString("StrSplits", Culture);
        internal static string StrTotalExpenses => ResourceManager.GetString("StrTotalExpenses", Culture);
        internal static string strSimpleTransactionGridAmountColumnName => ResourceManager.GetString("strSimpleTransactionGridAmountColumnName", Culture);
    }
}
