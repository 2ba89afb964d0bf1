// Host commands for 004 (setup): what the host did to launch the payments sign-up, to set the express
// setup state and to take the setup-tasks rows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SetUp.Utils;
using SetUp.ViewModel;
using SPASignupFlow;

namespace Host.Commands
{
    static class Setup
    {
        [Command("setup-spa-signup", "[ACCESSCODE]  launch the payments sign-up and print what the host is asked to open, e.g. setup-spa-signup PC-7")]
        static int SpaSignup(string[] args)
        {
            LaunchSignUpWizard wizard = LaunchSignUpWizard.Instance;
            if (args.Length > 0)
                wizard.PaymentAccessCode = args[0];
            wizard.LaunchWizard();
            foreach (string asked in IPPLogin.Utils.Hydration.Hydration.Requests)
                Console.WriteLine("sign-in service asked to hydrate " + asked);
            foreach (string request in ProxyToQB.Requests)
                Console.WriteLine("host: " + request);
            return 0;
        }

        [Command("setup-quick-state", "SKU FLAVOR FILEPATH COUNTRY EXPRESS  set the express-setup state through the bridge and read it back, e.g. setup-quick-state pro us C:/Company us true")]
        static int QuickState(string[] args)
        {
            BridgeWindows.SetQuickSetupState(args[0], args[1], args[2], args[3], bool.Parse(args[4]), null);
            return 0;
        }

        [Command("setup-tasks", "ROW...  take setup-tasks rows and print the XML for the host; ROW is account|NAME|NUMBER|BALANCE|YYYY-MM-DD, item|NAME|DESCRIPTION|PRICE|COST|ONHAND or contact|NAME|COMPANY|EMAIL|PHONE")]
        static int Tasks(string[] args)
        {
            SetUpTasksWPFViewModel tasks = SetUpTasksWPFViewModel.Instance;
            tasks.accntNameXML = File.ReadAllText(Interop.HostData.PathOf("setup/accountnames.xml"));
            var accounts = new AccountList();
            var items = new ItemList();
            var contacts = new ContactList();
            foreach (string row in args)
            {
                string[] f = row.Split('|');
                string Field(int i) => i < f.Length && f[i].Length > 0 ? f[i] : null;
                if (f[0] == "account")
                {
                    if (!Utility.IsValidAccntName(f[1]))
                    {
                        Console.WriteLine("account '{0}' rejected: {1}", f[1], SetUp.Resources.Resource.errMsgAccntNameExistsInQB);
                        continue;
                    }
                    var account = new Account { AccntName = f[1], AccntNumber = Field(2) };
                    if (Field(3) != null)
                        account.OpenBal = double.Parse(f[3], CultureInfo.InvariantCulture);
                    if (Field(4) != null)
                        account.OpenBalDate = DateTime.ParseExact(f[4], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    tasks.Accounts.Add(account);
                    Console.WriteLine("account '{0}': HasErrors={1} IsValidOpenBalance={2}", account.AccntName, account.HasErrors, account.IsValidOpenBalance);
                }
                else if (f[0] == "item")
                {
                    var item = new Item { ItemName = f[1], Description = Field(2) };
                    if (Field(3) != null)
                        item.SalesPrice = f[3];
                    if (Field(4) != null)
                        item.Cost = f[4];
                    if (Field(5) != null)
                        item.OnHand = f[5];
                    items.AllItems = Append(items.AllItems, item);
                    Console.WriteLine("item '{0}': IsValidPrice={1} IsValidCost={2} IsValidOnHand={3} TotalValue={4}", item.ItemName, item.IsValidPrice, item.IsValidCost, item.IsValidOnHand, item.TotalValue);
                }
                else if (f[0] == "contact")
                {
                    contacts.ImportedContacts = Append(contacts.ImportedContacts, new Contact { Name = f[1], CompanyName = Field(2), Email = Field(3), Phone = Field(4) });
                }
            }
            accounts.AllAccounts = tasks.Accounts.ToArray();
            Print(accounts, accounts.Size);
            Print(items, items.Size);
            Print(contacts, contacts.Size);
            return 0;
        }

        static T[] Append<T>(T[] list, T row)
        {
            Array.Resize(ref list, list.Length + 1);
            list[list.Length - 1] = row;
            return list;
        }

        static void Print(object list, int size)
        {
            if (size == 0)
                return;
            var names = new XmlSerializerNamespaces();
            names.Add("", "");
            var text = new StringWriter();
            new XmlSerializer(list.GetType()).Serialize(text, list, names);
            Console.WriteLine(text);
        }
    }
}
