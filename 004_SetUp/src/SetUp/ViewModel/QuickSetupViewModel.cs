/*
 * Holds one shared set of setup settings, stored as strings plus a flag and reached through
 * Instance. The private constructor stops other code from creating instances. Instance creates the
 * object on its first read and returns that same object afterwards. Each property reads and writes
 * a public field, so a value set through either the field or the property is seen through both;
 * FileName alone has no public field.
 */
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using System.Xml.Xsl;
using System.Windows;

namespace SetUp.ViewModel
{
    public class QuickSetupViewModel
    {
        /// <summary>
        /// Nothing in this class sets or checks these, so each is null, or false for _showWarn,
        /// until a caller assigns it.
        /// </summary>
        public string _interviewADR;
        public string _starterFilesADR;
        public string _SKU;
        public string _flavor;
        public string _defaultFilePath;
        public string _defaultCountry;
        public string _ADRContent;
        public bool _showWarn;

        private QuickSetupViewModel() { }

        private static QuickSetupViewModel _ViewModel = null;
        public static QuickSetupViewModel Instance
        {
            get
            {
                if (_ViewModel == null)
                {
                    _ViewModel = new QuickSetupViewModel();
                }
                return _ViewModel;
            }
        }

        public string interviewADR
        {
            get { return _interviewADR; }
            set { _interviewADR = value; }
        }
        public string starterFilesADR
        {
            get { return _starterFilesADR; }
            set { _starterFilesADR = value; }
        }
        public string SKU
        {
            get { return _SKU; }
            set { _SKU = value; }
        }
        public string flavor
        {
            get { return _flavor; }
            set { _flavor = value; }
        }
        public string defaultFilePath
        {
            get { return _defaultFilePath; }
            set { _defaultFilePath = value; }
        }
        public string defaultCountry
        {
            get { return _defaultCountry; }
            set { _defaultCountry = value; }
        }
        public string ADRContent
        {
            get { return _ADRContent; }
            set { _ADRContent = value; }
        }
        public string FileName { get; set; }
        public bool showWarn
        {
            get { return _showWarn; }
            set { _showWarn = value; }
        }

    }
}
