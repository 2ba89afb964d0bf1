// Stand-in for the common data model's item types (Intuit.Sb.Cdm) that the EasySaver bridge (002) fills
// for the recommended-products widget: the members it sets.
namespace Intuit.Sb.Cdm
{
    public class Item
    {
        public bool Active { get; set; }
        public bool Taxable { get; set; }
        public string Name { get; set; }
        public string ItemParentName { get; set; }
        public string Desc { get; set; }
        public string PurchaseDesc { get; set; }
        public string ManPartNum { get; set; }
        public string UOMAbbrv { get; set; }
        public AccountRef AssetAccountRef { get; set; }
        public AccountRef COGSAccountRef { get; set; }
        public AccountRef ExpenseAccountRef { get; set; }
        public AccountRef IncomeAccountRef { get; set; }
        public VendorRef PrefVendorRef { get; set; }
        public Money AvgCost { get; set; }
        public Money PurchaseCost { get; set; }
        public Money Item1 { get; set; }
        public decimal QtyOnHand { get; set; }
        public bool QtyOnHandSpecified { get; set; }
        public decimal QtyOnPurchaseOrder { get; set; }
        public bool QtyOnPurchaseOrderSpecified { get; set; }
        public decimal QtyOnSalesOrder { get; set; }
        public bool QtyOnSalesOrderSpecified { get; set; }
        public decimal ReorderPoint { get; set; }
        public bool ReorderPointSpecified { get; set; }
    }

    public class AccountRef
    {
        public string AccountName { get; set; }
    }

    public class VendorRef
    {
        public string VendorName { get; set; }
    }

    public class Money
    {
        public decimal Amount { get; set; }
        public bool AmountSpecified { get; set; }
    }
}
