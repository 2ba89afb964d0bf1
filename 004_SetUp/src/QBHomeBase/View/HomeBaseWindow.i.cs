/*
 * Declares the window's named elements as fields and fills them in as the window's markup loads.
 * InitializeComponent loads the markup resource once, guarded by _contentLoaded. While that markup
 * is read, the loader calls Connect with a numeric connection id and the element object. Connect
 * casts each element into the matching field and attaches the Loaded, Click and hyperlink handlers
 * that the code-behind partial class defines. The code-behind depends on that wiring:
 * UpdateControls and UpdateSubscriptions read and write these fields, so they are only usable
 * after InitializeComponent has run.
 */
#pragma warning disable 1591

namespace QBHomeBase.View {
    
    
    /// <summary>
    /// HomeBaseView
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class HomeBaseView : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #pragma warning disable 1591
        
        /// <summary>
        /// Company name box, assigned by Connect for id 2, the first id after the window itself.
        /// UpdateControls overwrites its Text from _cmpInfo.CompName whenever the company data is
        /// refreshed.
        /// </summary>
        internal System.Windows.Controls.TextBox compName;
        
        
        #line 86 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Caption element for the company name. It is stored by Connect for id 3, but the shown
        /// code-behind never reads or writes it, so its text comes only from the markup.
        /// </summary>
        internal System.Windows.Controls.TextBlock compNameLbl;
        
        #line default
        #line hidden
        
        
        #line 88 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Separator stored for id 4. No shown code changes it after load.
        /// </summary>
        internal System.Windows.Controls.Separator separator3;
        
        #line default
        #line hidden
        
        
        #line 96 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Plain text block stored for id 5, which no shown code reads. Renaming it here means
        /// renaming the cast target in Connect as well.
        /// </summary>
        internal System.Windows.Controls.TextBlock textBlock11;
        
        #line default
        #line hidden
        
        
        #line 97 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Plain text block stored for id 6. Like textBlock11, it is only held as a field.
        /// </summary>
        internal System.Windows.Controls.TextBlock textBlock12;
        
        #line default
        #line hidden
        
        
        #line 98 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Start of the caption labels for the company contact and legal rows, ids 7 through 17.
        /// None of them is used by the shown code-behind. Each name must match the cast in Connect
        /// exactly, including the spelling comInfoPhoneLbl below.
        /// </summary>
        internal System.Windows.Controls.TextBlock compInfoAddrLbl;
        
        #line default
        #line hidden
        
        
        #line 99 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock compInfoWebsiteLbl;
        
        #line default
        #line hidden
        
        
        #line 100 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock compInfoFaxLbl;
        
        #line default
        #line hidden
        
        
        #line 101 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Note the spelling "comInfo" rather than "compInfo". Connect and any code using this
        /// field must use the name exactly as declared.
        /// </summary>
        internal System.Windows.Controls.TextBlock comInfoPhoneLbl;
        
        #line default
        #line hidden
        
        
        #line 102 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock compInfoEmailLbl;
        
        #line default
        #line hidden
        
        
        #line 103 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock legalNameLbl;
        
        #line default
        #line hidden
        
        
        #line 104 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock legalAddrLbl;
        
        #line default
        #line hidden
        
        
        #line 105 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock taxIdLbl;
        
        #line default
        #line hidden
        
        
        #line 106 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Caption for the ssnId box, stored for id 15. UpdateControls sets the box but never this
        /// caption.
        /// </summary>
        internal System.Windows.Controls.TextBlock ssnIdLbl;
        
        #line default
        #line hidden
        
        
        #line 107 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock incomeTaxFormLbl;
        
        #line default
        #line hidden
        
        
        #line 108 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Last of the caption labels before the separator; id 17.
        /// </summary>
        internal System.Windows.Controls.TextBlock payrollContactLbl;
        
        #line default
        #line hidden
        
        
        #line 110 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Separator stored for id 18, between the caption column and the value boxes that follow
        /// from id 19.
        /// </summary>
        internal System.Windows.Controls.Separator separator6;
        
        #line default
        #line hidden
        
        
        #line 115 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// First of the company contact value boxes, ids 19 to 23. UpdateControls copies CompAddr,
        /// CompEmail, CompPhoneNum, CompFaxNum and CompWebsite into them as plain Text assignments,
        /// so any edits typed here are replaced on every refresh.
        /// </summary>
        internal System.Windows.Controls.TextBox compInfoAddr;
        
        #line default
        #line hidden
        
        
        #line 116 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox compInfoEmail;
        
        #line default
        #line hidden
        
        
        #line 117 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Same "comInfo" spelling as its caption. UpdateControls writes CompPhoneNum into it under
        /// this exact name.
        /// </summary>
        internal System.Windows.Controls.TextBox comInfoPhone;
        
        #line default
        #line hidden
        
        
        #line 118 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox compInfoFax;
        
        #line default
        #line hidden
        
        
        #line 119 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Website box, id 23. UpdateControls writes it before every other field, but the order of
        /// those assignments has no effect on the result.
        /// </summary>
        internal System.Windows.Controls.TextBox compInfoWebsite;
        
        #line default
        #line hidden
        
        
        #line 120 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Legal and tax value boxes, ids 24 to 29. UpdateControls fills them from LegalName,
        /// LegalAddr, TaxId, SSNId, IncomeTaxFormNum and PayrollContact.
        /// </summary>
        internal System.Windows.Controls.TextBox legalName;
        
        #line default
        #line hidden
        
        
        #line 121 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox legalAddr;
        
        #line default
        #line hidden
        
        
        #line 122 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox taxId;
        
        #line default
        #line hidden
        
        
        #line 123 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Filled from _cmpInfo.SSNId by UpdateControls each time the refresh completes.
        /// </summary>
        internal System.Windows.Controls.TextBox ssnId;
        
        #line default
        #line hidden
        
        
        #line 124 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox incomeTaxForm;
        
        #line default
        #line hidden
        
        
        #line 125 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Payroll contact box, id 29. It is the last box in the legal group before the edit
        /// button.
        /// </summary>
        internal System.Windows.Controls.TextBox payrollContact;
        
        #line default
        #line hidden
        
        
        #line 128 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Declared as a Button despite the name. Connect hooks its Click to Edit_Click, which
        /// sends a fixed command string through the proxy object.
        /// </summary>
        internal System.Windows.Controls.Button editCompInfoHyperlink;
        
        #line default
        #line hidden
        
        
        #line 131 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Tax-year box, id 31, placed after the edit button in the id order. UpdateControls writes
        /// IncomeTaxYear into it next to the income tax form number.
        /// </summary>
        internal System.Windows.Controls.TextBox incometaxyear;
        
        #line default
        #line hidden
        
        
        #line 135 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Not part of the rectangles array in UpdateSubscriptions, which uses rectangle2 through
        /// rectangle6 only. Its visibility is therefore never changed by the shown code.
        /// </summary>
        internal System.Windows.Shapes.Rectangle rectangle1;
        
        #line default
        #line hidden
        
        
        #line 143 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Text block stored for id 33. It is not referenced by the shown code-behind.
        /// </summary>
        internal System.Windows.Controls.TextBlock textBlock1;
        
        #line default
        #line hidden
        
        
        #line 149 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Canvas stored for id 34. No shown code moves or hides it, unlike canvas2 and canvas3.
        /// </summary>
        internal System.Windows.Controls.Canvas canvas1;
        
        #line default
        #line hidden
        
        
        #line 150 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Caption for the subscriptions area; id 35.
        /// </summary>
        internal System.Windows.Controls.TextBlock subscriptionsLbl;
        
        #line default
        #line hidden
        
        
        #line 152 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Separator for the subscriptions area; id 36.
        /// </summary>
        internal System.Windows.Controls.Separator separator7;
        
        #line default
        #line hidden
        
        
        #line 157 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// First of six entitlement name slots, ids 37 to 42. UpdateSubscriptions shows a window of
        /// up to six entitlements starting at currPtr. Slot k shows entry currPtr + k - 1, and
        /// slots past the end of the list stay hidden. Adding a seventh slot means extending both
        /// arrays in UpdateSubscriptions and the six used in forward_Click and Window_Loaded.
        /// </summary>
        internal System.Windows.Controls.TextBox entitlementBox1;
        
        #line default
        #line hidden
        
        
        #line 159 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox entitlementBox2;
        
        #line default
        #line hidden
        
        
        #line 160 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox entitlementBox3;
        
        #line default
        #line hidden
        
        
        #line 161 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox entitlementBox4;
        
        #line default
        #line hidden
        
        
        #line 162 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Fifth name slot, id 41. It is paired by array index with entitlementLbl5 and follows
        /// rectangle5.
        /// </summary>
        internal System.Windows.Controls.TextBox entitlementBox5;
        
        #line default
        #line hidden
        
        
        #line 163 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Sixth and last name slot, id 42. It is filled only when at least currPtr + 6
        /// entitlements exist.
        /// </summary>
        internal System.Windows.Controls.TextBox entitlementBox6;
        
        #line default
        #line hidden
        
        
        #line 165 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Scroll-back button, id 43, wired to backward_Click. Window_Loaded makes it visible only
        /// when there are more than six entitlements. UpdateSubscriptions enables it only when
        /// currPtr is above zero.
        /// </summary>
        internal System.Windows.Controls.Button backBtn;
        
        #line default
        #line hidden
        
        
        #line 169 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Scroll-forward button, id 44, wired to forward_Click. It is enabled while currPtr + 6 is
        /// still below the entitlement count. For example, with 8 entitlements it stays enabled for
        /// currPtr 0 and 1 and is disabled at 2.
        /// </summary>
        internal System.Windows.Controls.Button forwardBtn;
        
        #line default
        #line hidden
        
        
        #line 172 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Description slots, ids 45 to 50, indexed in parallel with entitlementBox1 to
        /// entitlementBox6. UpdateSubscriptions sets both Text and ToolTip to EntitlementDesc, so
        /// descriptions too long for the slot can still be read.
        /// </summary>
        internal System.Windows.Controls.TextBlock entitlementLbl1;
        
        #line default
        #line hidden
        
        
        #line 173 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock entitlementLbl2;
        
        #line default
        #line hidden
        
        
        #line 174 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock entitlementLbl3;
        
        #line default
        #line hidden
        
        
        #line 175 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock entitlementLbl4;
        
        #line default
        #line hidden
        
        
        #line 176 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock entitlementLbl5;
        
        #line default
        #line hidden
        
        
        #line 177 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Sixth description slot, id 50. It is hidden together with entitlementBox6 whenever fewer
        /// than six entries remain from currPtr.
        /// </summary>
        internal System.Windows.Controls.TextBlock entitlementLbl6;
        
        #line default
        #line hidden
        
        
        #line 178 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// First of five connector shapes, ids 51 to 55. rectangles[i] in UpdateSubscriptions sits
        /// between name slot i and slot i+1. It is shown when entry i+1 has EntitlementLinkId
        /// "LinkToPrevious".
        /// </summary>
        internal System.Windows.Shapes.Rectangle rectangle2;
        
        #line default
        #line hidden
        
        
        #line 179 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Shapes.Rectangle rectangle3;
        
        #line default
        #line hidden
        
        
        #line 180 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Shapes.Rectangle rectangle4;
        
        #line default
        #line hidden
        
        
        #line 181 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Shapes.Rectangle rectangle5;
        
        #line default
        #line hidden
        
        
        #line 182 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Fifth connector, id 55. It joins the fifth and sixth name slots.
        /// </summary>
        internal System.Windows.Shapes.Rectangle rectangle6;
        
        #line default
        #line hidden
        
        
        #line 183 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Text block stored for id 56. The hyperlink inside it is id 57 and has no field of its
        /// own.
        /// </summary>
        internal System.Windows.Controls.TextBlock txtblkManage;
        
        #line default
        #line hidden
        
        
        #line 185 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Canvas for the account section, id 58. When IntuitAcctEmail is empty, Window_Loaded
        /// hides it and moves canvas3 into its place by copying its margin.
        /// </summary>
        internal System.Windows.Controls.Canvas canvas2;
        
        #line default
        #line hidden
        
        
        #line 186 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Section caption stored for id 59 and not read by the shown code.
        /// </summary>
        internal System.Windows.Controls.TextBlock intuitAcctLbl;
        
        #line default
        #line hidden
        
        
        #line 188 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.Separator separator1;
        
        #line default
        #line hidden
        
        
        #line 190 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Captions for the account email and user id rows, ids 61 and 62.
        /// </summary>
        internal System.Windows.Controls.TextBlock acctEmailLbl;
        
        #line default
        #line hidden
        
        
        #line 191 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock acctUserIdLbl;
        
        #line default
        #line hidden
        
        
        #line 196 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Account email box, id 63. UpdateControls does not write this box or acctUserId, so
        /// whatever they show comes from the markup or from the DataContext set in the constructor.
        /// </summary>
        internal System.Windows.Controls.TextBox acctEmail;
        
        #line default
        #line hidden
        
        
        #line 197 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox acctUserId;
        
        #line default
        #line hidden
        
        
        #line 200 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Canvas for the product details section, id 65. Window_Loaded gives it canvas2's margin
        /// when the account section is hidden, so it moves up into the freed space.
        /// </summary>
        internal System.Windows.Controls.Canvas canvas3;
        
        #line default
        #line hidden
        
        
        #line 201 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock textBlock4;
        
        #line default
        #line hidden
        
        
        #line 203 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.Separator separator2;
        
        #line default
        #line hidden
        
        
        #line 206 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Captions for the product details rows, ids 68 to 72. They are not touched by the shown
        /// code-behind.
        /// </summary>
        internal System.Windows.Controls.TextBlock qbVersionLbl;
        
        #line default
        #line hidden
        
        
        #line 207 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock qbLicNumLbl;
        
        #line default
        #line hidden
        
        
        #line 208 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock qbProdNumLbl;
        
        #line default
        #line hidden
        
        
        #line 209 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock qbRegLbl;
        
        #line default
        #line hidden
        
        
        #line 210 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBlock qbEntitledToLbl;
        
        #line default
        #line hidden
        
        
        #line 215 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Product detail value boxes, ids 73 to 77. UpdateControls fills them from QBVersion,
        /// QBLicenseNum, QBProductNum, QBRegistration and QBEntitledTo.
        /// </summary>
        internal System.Windows.Controls.TextBox qbVersion;
        
        #line default
        #line hidden
        
        
        #line 216 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox qbProdNum;
        
        #line default
        #line hidden
        
        
        #line 217 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox qbReg;
        
        #line default
        #line hidden
        
        
        #line 218 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        internal System.Windows.Controls.TextBox qbEntitledTo;
        
        #line default
        #line hidden
        
        
        #line 219 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
        /// <summary>
        /// Declared last because its id, 77, is the highest. UpdateControls writes it second, after
        /// qbVersion.
        /// </summary>
        internal System.Windows.Controls.TextBox qbLicNum;
        
        #line default
        #line hidden
        #pragma warning restore 1591
        
        /// <summary>
        /// Set by InitializeComponent before LoadComponent, so a second InitializeComponent call
        /// returns at once instead of loading the markup again. Connect also sets it when an id
        /// falls outside its cases.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/SetUp;component/qbhomebase/homebasewindow.i.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Called once per connected markup element while LoadComponent runs. Ids 1 to 77 map fixed
        /// positions in the markup to fields or handlers. If the markup gains, loses or reorders
        /// named elements, these ids and casts must match it again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            // Each case returns straight away, so the statement after the switch runs only for ids
            // that no case handles.
            switch (connectionId)
            {
            // Id 1 is the window itself, so the target is not stored. Only the Loaded handler is
            // attached.
            case 1:
            
            #line 6 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
            // Window_Loaded then decides button visibility and the account layout, and starts the
            // background entitlement refresh.
            this.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            
            #line default
            #line hidden
            return;
            case 2:
            // Each cast throws InvalidCastException if the markup element at this id has a
            // different type than the field.
            this.compName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 3:
            this.compNameLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.separator3 = ((System.Windows.Controls.Separator)(target));
            return;
            case 5:
            this.textBlock11 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 6:
            this.textBlock12 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 7:
            this.compInfoAddrLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 8:
            this.compInfoWebsiteLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.compInfoFaxLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 10:
            this.comInfoPhoneLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.compInfoEmailLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this.legalNameLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.legalAddrLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 14:
            this.taxIdLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.ssnIdLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.incomeTaxFormLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 17:
            this.payrollContactLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.separator6 = ((System.Windows.Controls.Separator)(target));
            return;
            case 19:
            this.compInfoAddr = ((System.Windows.Controls.TextBox)(target));
            return;
            case 20:
            this.compInfoEmail = ((System.Windows.Controls.TextBox)(target));
            return;
            case 21:
            this.comInfoPhone = ((System.Windows.Controls.TextBox)(target));
            return;
            case 22:
            this.compInfoFax = ((System.Windows.Controls.TextBox)(target));
            return;
            case 23:
            this.compInfoWebsite = ((System.Windows.Controls.TextBox)(target));
            return;
            case 24:
            this.legalName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 25:
            this.legalAddr = ((System.Windows.Controls.TextBox)(target));
            return;
            case 26:
            this.taxId = ((System.Windows.Controls.TextBox)(target));
            return;
            case 27:
            this.ssnId = ((System.Windows.Controls.TextBox)(target));
            return;
            case 28:
            this.incomeTaxForm = ((System.Windows.Controls.TextBox)(target));
            return;
            case 29:
            this.payrollContact = ((System.Windows.Controls.TextBox)(target));
            return;
            case 30:
            // The edit button is stored and given its Click handler in the same case, so the
            // handler is attached as soon as the element is connected.
            this.editCompInfoHyperlink = ((System.Windows.Controls.Button)(target));
            
            #line 128 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
            // Edit_Click passes a fixed command string to the proxy object held by the
            // code-behind.
            this.editCompInfoHyperlink.Click += new System.Windows.RoutedEventHandler(this.Edit_Click);
            
            #line default
            #line hidden
            return;
            case 31:
            this.incometaxyear = ((System.Windows.Controls.TextBox)(target));
            return;
            case 32:
            this.rectangle1 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 33:
            this.textBlock1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 34:
            this.canvas1 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 35:
            this.subscriptionsLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 36:
            this.separator7 = ((System.Windows.Controls.Separator)(target));
            return;
            case 37:
            this.entitlementBox1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 38:
            this.entitlementBox2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 39:
            this.entitlementBox3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 40:
            this.entitlementBox4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 41:
            this.entitlementBox5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 42:
            this.entitlementBox6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 43:
            this.backBtn = ((System.Windows.Controls.Button)(target));
            
            #line 165 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
            // Attaches backward_Click, which lowers currPtr by one and redraws the entitlement
            // window.
            this.backBtn.Click += new System.Windows.RoutedEventHandler(this.backward_Click);
            
            #line default
            #line hidden
            return;
            case 44:
            this.forwardBtn = ((System.Windows.Controls.Button)(target));
            
            #line 169 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
            // Attaches forward_Click, which raises currPtr by one and redraws the entitlement
            // window.
            this.forwardBtn.Click += new System.Windows.RoutedEventHandler(this.forward_Click);
            
            #line default
            #line hidden
            return;
            case 45:
            this.entitlementLbl1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 46:
            this.entitlementLbl2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 47:
            this.entitlementLbl3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 48:
            this.entitlementLbl4 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 49:
            this.entitlementLbl5 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 50:
            this.entitlementLbl6 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 51:
            this.rectangle2 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 52:
            this.rectangle3 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 53:
            this.rectangle4 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 54:
            this.rectangle5 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 55:
            this.rectangle6 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 56:
            this.txtblkManage = ((System.Windows.Controls.TextBlock)(target));
            return;
            // The hyperlink is only cast and subscribed to Manage_Click, not kept in a field.
            // Code-behind therefore has no direct reference to it.
            case 57:
            
            #line 183 "..\..\..\..\..\..\SyncManagerNet\Source\BusinessLogic\SetUp\View\QBHomeBase\HomeBaseWindow.i.xaml"
            ((System.Windows.Documents.Hyperlink)(target)).Click += new System.Windows.RoutedEventHandler(this.Manage_Click);
            
            #line default
            #line hidden
            return;
            case 58:
            this.canvas2 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 59:
            this.intuitAcctLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 60:
            this.separator1 = ((System.Windows.Controls.Separator)(target));
            return;
            case 61:
            this.acctEmailLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 62:
            this.acctUserIdLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 63:
            this.acctEmail = ((System.Windows.Controls.TextBox)(target));
            return;
            case 64:
            this.acctUserId = ((System.Windows.Controls.TextBox)(target));
            return;
            case 65:
            // The product details canvas is kept in a field so Window_Loaded can change its
            // margin.
            this.canvas3 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 66:
            this.textBlock4 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 67:
            this.separator2 = ((System.Windows.Controls.Separator)(target));
            return;
            case 68:
            this.qbVersionLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 69:
            this.qbLicNumLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 70:
            this.qbProdNumLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 71:
            this.qbRegLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 72:
            this.qbEntitledToLbl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 73:
            this.qbVersion = ((System.Windows.Controls.TextBox)(target));
            return;
            case 74:
            this.qbProdNum = ((System.Windows.Controls.TextBox)(target));
            return;
            case 75:
            this.qbReg = ((System.Windows.Controls.TextBox)(target));
            return;
            case 76:
            this.qbEntitledTo = ((System.Windows.Controls.TextBox)(target));
            return;
            case 77:
            // Highest id handled; the markup connects 77 elements in all.
            this.qbLicNum = ((System.Windows.Controls.TextBox)(target));
            return;
            }
            // Reached only for an unhandled connection id, and then marks the content as loaded.
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
