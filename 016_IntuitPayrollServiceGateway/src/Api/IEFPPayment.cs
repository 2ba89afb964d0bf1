using System;
using Intuit.Payroll.ServiceGateway.Util;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices ;

namespace Intuit.Payroll.ServiceGateway.Api
{
	/// <remarks/>
    [Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPPayment")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9CDF51E9-84AD-4e12-82EE-5C6A05C54AD8")]
    public interface IEFPPayment 
    {
		/// <remarks/>
         string AgencyCode { get; set; }

		/// <remarks/>
         string AgencyDescription { get; set; }

		/// <remarks/>
         string PaymentDescription { get; set; }

		/// <remarks/>
         string PaymentTemplateId { get; set; }

		/// <remarks/>
         string FrequencyId { get; set; }

		/// <remarks/>
         string TransactionId { get; set; }

		/// <remarks/>
         System.DateTime SettlementDate { get; set; }

		/// <remarks/>
         string TIN { get; set; }

		/// <remarks/>
         string StateEIN { get; set; }

		/// <remarks/>
         string TaxpayerName { get; set; }

		/// <remarks/>
         bool IsBusiness { get; set; }

		/// <remarks/>
         System.DateTime FilingPeriodStart { get; set; }

		/// <remarks/>
         System.DateTime FilingPeriodEnd { get; set; }

		/// <remarks/>
         string FilingPeriodDescription { get; set; }

		/// <remarks/>
         StateAccountTypes StateAccountType { get; set; }

		/// <remarks/>
         double TaxLiabilityAmount { get; set; }

		/// <remarks/>
		 string ReasonCode { get; set; }

		/// <remarks/>
		 string ReasonCodeDescription { get; set; }

		/// <remarks/>
         System.DateTime PayrollDate { get; set; }

		/// <remarks xml:space = "preserve"/>
         IEFPSubcategoryList Subcategories { get; set; }

		/// <remarks/>
         IEFPSubcategory CreateSubcategory();

		/// <remarks/>
         IEFPBankAccount BankAccount { get; set; }

		/// <remarks/>
         IEFPPaymentInformation PaymentInformation { get; set; }

		/// <remarks/>
         IEFPContactInformation TaxpayerInformation { get; set; }

		/// <remarks/>
         IEFPContactInformation ContactInformation { get; set; }
    }
}
