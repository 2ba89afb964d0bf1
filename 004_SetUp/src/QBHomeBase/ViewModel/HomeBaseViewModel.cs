/*
 * Keeps company details parsed from an XML string in one shared view model. SetCompanyInfo runs
 * the text through an XmlSerializer for CompanyInfo, whose string properties map to child elements
 * of the same name and whose entitlements sit in a nested list of Entitlement records. The result
 * is stored in the public _cmpInfo field of the single instance reached through Instance, so
 * callers read it there after a call.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;

namespace QBHomeBase.ViewModel
{
    /// <summary>
    /// One entitlement entry; every value, EntitlementEnabled included, is kept as raw text, so any
    /// flag parsing is left to the reader.
    /// </summary>
    public class Entitlement
    {
        public string EntitlementName
        {
            get;
            set;
        }

        public string EntitlementDesc
        {
            get;
            set;
        }

        public string EntitlementEnabled
        {
            get;
            set;
        }

        public string EntitlementLinkId
        {
            get;
            set;
        }
    }

    /// <summary>
    /// With no XmlRoot attribute, the serializer expects a root element named CompanyInfo and child
    /// elements named after each property; an absent element leaves its property null.
    /// </summary>
    public class CompanyInfo
    {
        public string CompName
        {
            get;
            set;
        }

        public string IntuitAcctEmail
        {
            get;
            set;
        }

        public string IntuitAcctUserId
        {
            get;
            set;
        }

        public string QBVersion
        {
            get;
            set;
        }

        public string QBLicenseNum
        {
            get;
            set;
        }

        public string QBProductNum
        {
            get;
            set;
        }

        public string QBRegistration
        {
            get;
            set;
        }

        public string QBEntitledTo
        {
            get;
            set;
        }

        public string CompAddr
        {
            get;
            set;
        }

        public string CompEmail
        {
            get;
            set;
        }

        public string CompPhoneNum
        {
            get;
            set;
        }

        public string CompFaxNum
        {
            get;
            set;
        }

        public string CompWebsite
        {
            get;
            set;
        }

        public string LegalName
        {
            get;
            set;
        }

        public string LegalAddr
        {
            get;
            set;
        }

        public string TaxId
        {
            get;
            set;
        }

        public string SSNId
        {
            get;
            set;
        }

        public string IncomeTaxFormNum
        {
            get;
            set;
        }

        public string IncomeTaxYear
        {
            get;
            set;
        }

        public string PayrollContact
        {
            get;
            set;
        }

        public string HasRefreshCompleted
        {
            get;
            set;
        }

        /// <summary>
        /// Reads an EntitlementDetails wrapper element whose children are named Entitlement, the
        /// item name taken from the array's element type.
        /// </summary>
        [XmlArray("EntitlementDetails")]
        public Entitlement[] Entitlements
        {
            get;
            set;
        }        
    }

    public class HomeBaseViewModel
    {
        /// <summary>
        /// Null until SetCompanyInfo parses its first valid document.
        /// </summary>
        public CompanyInfo _cmpInfo;

        private HomeBaseViewModel()
        {

        }

        private static HomeBaseViewModel _viewModel = null;

        /// <summary>
        /// Created on first access; the private constructor leaves this as the only way to get an
        /// instance.
        /// </summary>
        public static HomeBaseViewModel Instance
        {
            get
            {
                if (_viewModel == null)
                {
                    _viewModel = new HomeBaseViewModel();
                }

                return _viewModel;
            }
        }

        public void SetCompanyInfo(string compInfo)
        {
            var xmlser = new XmlSerializer(typeof(CompanyInfo));
            // The string is turned into UTF-8 bytes, so every character is kept before parsing.
            var byteArr = Encoding.UTF8.GetBytes(compInfo);
            var ms = new MemoryStream(byteArr);
            try
            {
                // If parsing throws, the exception is dropped and _cmpInfo keeps its earlier
                // value.
                _cmpInfo = (CompanyInfo)xmlser.Deserialize(ms);
            }
            catch (Exception) { }
        }
    }
}
