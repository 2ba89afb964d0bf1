/*
 * Holds one item record for a view model, pairing each value the user types with a separate string
 * that XmlSerializer writes as an attribute. The setters of SalesPrice, Cost, OnHand and AsOfDate
 * parse or format their input, set a matching IsValid flag and fill the XML copy. After one of
 * them runs, that copy holds "0.00", "0" or a formatted number or date. Cost and OnHand both call
 * ResetTotalValue, which recomputes TotalValue and, through its setter, TotalValueXML. The non-XML
 * setters call the inherited NotifyPropertyChanged with their property name; the XML-copy setters
 * do not.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Threading;
using System.Xml;

namespace SetUp.ViewModel
{   
    public class Item : BaseItem
    {
        /// <summary>
        /// Upper bounds for accepted input: a SalesPrice, Cost or TotalValue above sMaxPriceValue,
        /// or an OnHand above sMaxOnHandValue, is flagged invalid. There is no lower bound, so
        /// negative numbers pass.
        /// </summary>
        [NonSerialized]
        const double sMaxPriceValue = 9999999999999.99;
        const double sMaxOnHandValue = 9999999999.99;
		
		/// <summary>
		/// Starts true, and XmlIgnore keeps it out of the XML, so a deserialized Item also starts
		/// with it true.
		/// </summary>
		private bool _isForImport = true;
        [XmlIgnore]
        public bool IsForImport          
        {
            get
            {
                return _isForImport;
            }
            set
            {                
                _isForImport = value;
                NotifyPropertyChanged("IsForImport");
            }
        }	
		
		private string _itemname="";
        [XmlAttribute("itemname")]
        public string ItemName
        {
            get            
            {
                return _itemname;
            }
            set
            {
                // The previous name is captured before any change, even when the new value is
                // identical, so OldName always holds the value from just before the latest
                // assignment.
                _oldName = _itemname;
                if (value != null)
                {
                    // Colons are removed first and the result is then cut to 31 characters, so
                    // "Part:A" becomes "PartA" and a 40-character name keeps its first 31; null is
                    // stored unchanged.
                    string str = value.Replace(":", "");
                    if (str.Length > 31)
                    {
                        str = str.Substring(0, 31);
                    }
                    _itemname = str;
                }
                else
                {
                    _itemname = value;
                }
                NotifyPropertyChanged("ItemName");
            }
        }

        /// <summary>
        /// Written only by the ItemName setter: null until the first assignment, then "" after it
        /// because _itemname starts empty.
        /// </summary>
        string _oldName;
        public string OldName
        {
            get { return _oldName; }
        }

        private string _description;
        [XmlAttribute("description")]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Text shown to the user; XmlIgnore keeps it out of the XML, and SalesPriceXML carries the
        /// value instead.
        /// </summary>
        [NonSerialized]
        private string _salesprice_ui;
        [XmlIgnore]
        public string SalesPrice
        {
            get
            {
                return _salesprice_ui;
            }
            set
            {
                double priceValue;
                // Parsing uses the current culture with NumberStyles.Any, so currency symbols,
                // grouping separators and parentheses are accepted.
                bool bIsValidWrite = Double.TryParse(value.Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out priceValue);
                // Empty, unparsable or over-limit input is kept, trimmed, so the user still sees
                // what was typed, while the XML copy falls back to "0.00".
                if (string.IsNullOrEmpty(value) || !bIsValidWrite || priceValue > sMaxPriceValue)
                {
                    IsValidPrice = false;
                    _salesprice_ui = value.Trim();
                    SalesPriceXML = "0.00";
                }
                else
                {
                    IsValidPrice = true;
                    // Valid input is reformatted: in a culture with comma grouping, "1234.5" shows
                    // as "1,234.50" while SalesPriceXML gets "1234.50".
                    _salesprice_ui = priceValue.ToString("N2");
                    SalesPriceXML = priceValue.ToString("0.00");
                }
                NotifyPropertyChanged("SalesPrice");
            }
        }

        /// <summary>
        /// Assigning this directly, as the serializer does on load, leaves SalesPrice and
        /// IsValidPrice unchanged.
        /// </summary>
        private string _salespricexml;
        [XmlAttribute("salespricexml")]
        public string SalesPriceXML
        {
            get
            {
                return _salespricexml;
            }
            set
            {
                _salespricexml = value;
            }
        }

		private string _mfgpartnumber;
        [XmlAttribute("mfgpartnumber")]
        public string MfgPartNumber
        {
            get
            {
                return _mfgpartnumber;                
            }
            set
            {
                _mfgpartnumber = value;
                // Cut to 31 characters like ItemName, but colons are kept.
                if (_mfgpartnumber != null && _mfgpartnumber.Length > 31)
                {
                    _mfgpartnumber = _mfgpartnumber.Substring(0, 31);
                }
                NotifyPropertyChanged("MfgPartNumber");
            }
        }

        [NonSerialized]
        private DateTime? _asofdate;
        /// <summary>
        /// XmlIgnore overrides XmlAttribute here, so the serializer skips this property and the
        /// date is stored only as AsOfDateXML.
        /// </summary>
        [XmlAttribute("asofdate")]
        [XmlIgnore]
        public DateTime? AsOfDate        
        {
            get
            {
                return _asofdate;
            }
            set
            {
                _asofdate = value;
                NotifyPropertyChanged("AsOfDate");
                // The XML date is written in en-US short format from the assigned value, or from
                // DateTime.Today when it is null. For example, the 3rd of March 2024 gives "3/3/2024".
                System.Globalization.DateTimeFormatInfo format = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;
                DateTime strDateTime = value ?? DateTime.Today;
                AsOfDateXML = strDateTime.ToString("d", format);
                
            }
        }

        /// <summary>
        /// Assigning this does not update AsOfDate.
        /// </summary>
        private string _asofdatexml;
        [XmlAttribute("asofdatexml")]
        public string AsOfDateXML        
        {
            get
            {
                return _asofdatexml;
            }
            set
            {
                _asofdatexml = value;
            }
        }

        [NonSerialized]
        private string _cost_ui;
        [XmlIgnore]
        public string Cost
        {
            get
            {
                return _cost_ui;
            }
            set
            {
                double costValue;
                // Same parse and fallback rules as SalesPrice, checked against the same price
                // limit.
                bool bIsValidWrite = Double.TryParse(value.Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out costValue);

                if (string.IsNullOrEmpty(value) || !bIsValidWrite || costValue > sMaxPriceValue)
                {
                    IsValidCost = false;
                    _cost_ui = value.Trim();
                    CostXML = "0.00";
                }
                else
                {
                    IsValidCost = true;
                    _cost_ui = costValue.ToString("N2");
                    CostXML = costValue.ToString("0.00");
                }
                // Runs after the new cost and its flag are stored, so the total uses them.
                ResetTotalValue();
                NotifyPropertyChanged("Cost");
            }
        }
        private string _costxml;
        [XmlAttribute("costxml")]
        public string CostXML
        {
            get
            {
                return _costxml;
            }
            set
            {
                _costxml = value;
            }
        }

        [NonSerialized]
        private string _onhand_ui;
        [XmlIgnore]
        public string OnHand
        {
            get
            {
                return _onhand_ui;
            }
            set
            {
                double onhandValue;
                // Unlike the price fields, this uses the default TryParse styles (float with
                // grouping separators, current culture), so a currency symbol makes the input
                // invalid.
                bool bIsValidWrite = Double.TryParse(value.Trim(), out onhandValue);

                if (string.IsNullOrEmpty(value) || !bIsValidWrite || onhandValue > sMaxOnHandValue)
                {                   
                    IsValidOnHand = false;
                    _onhand_ui = value.Trim();
                    // Invalid input writes "0" here, where the price fields write "0.00".
                    OnHandXML = "0";
                }
                else
                {
                    IsValidOnHand = true;
                    _onhand_ui = onhandValue.ToString("N2");
                    OnHandXML = onhandValue.ToString("0.00");
                }
                ResetTotalValue();
                NotifyPropertyChanged("OnHand");
            }
        }
        private string _onhandxml;
        [XmlAttribute("onhandxml")]
        public string OnHandXML
        {
            get
            {
                return _onhandxml;
            }
            set
            {
                _onhandxml = value;
            }
        }

        [NonSerialized]
        private double? _totalValue;
        [XmlIgnore]
        public double? TotalValue
        {
            get
            {
                return _totalValue;
            }
            set
            {
                // validate to check whether the total value is available ot not 
                if (value.HasValue && value > sMaxPriceValue)
                {
                    IsValidTotalValue = false;
                }
                else
                {
                    IsValidTotalValue = true;                    
                }
                // Null passes validation; a value above sMaxPriceValue is still stored and shown,
                // but flagged invalid, and its XML copy becomes "0".
                _totalValue = value;
                NotifyPropertyChanged("TotalValue");
                if (IsValidTotalValue)
                {
                    // Convert.ToString writes the double in the current culture without fixed
                    // decimals, so 50.0 becomes "50".
                    TotalValueXML = Convert.ToString(_totalValue);
                }
                //When totalvalue doesn't have valid value, use "0" for totalvalue
                else
                {
                    TotalValueXML = "0";
                }
            }
        }
        private string _totalvaluexml;
        [XmlAttribute("totalvaluexml")]
        public string TotalValueXML
        {
            get
            {
                return _totalvaluexml;
            }
            set
            {
                _totalvaluexml = value;
            }
        }        

        private void ResetTotalValue()
        {
            if (this.IsValidCost && this.IsValidOnHand)
            {
                TotalValue = Convert.ToDouble(Cost) * Convert.ToDouble(OnHand);
            }
            else
            {
                TotalValue = 0;
            }
        }

        /// <summary>
        /// All flags start true, so a new Item reports its values as valid before anything is
        /// entered.
        /// </summary>
        private bool _isValidPrice = true;
        private bool _isValidOnHand = true;
        private bool _isValidCost = true;
        private bool _isValidTotalValue = true;

        public bool IsValidPrice
        {
            get
            {
                return _isValidPrice;
            }
            set
            {
                _isValidPrice = value;
                NotifyPropertyChanged("IsValidPrice");
            }
        }

        public bool IsValidOnHand
        {
            get
            {
                return _isValidOnHand;
            }
            set
            {
                _isValidOnHand = value;
                NotifyPropertyChanged("IsValidOnHand");
            }
        }

        public bool IsValidCost
        {
            get
            {
                return _isValidCost;
            }
            set
            {
                _isValidCost = value;
                NotifyPropertyChanged("IsValidCost");
            }
        }

        public bool IsValidTotalValue
        {
            get
            {
                return _isValidTotalValue;
            }
            set
            {
                _isValidTotalValue = value;
                NotifyPropertyChanged("IsValidTotalValue");
            }
        }                      	

    }
}
