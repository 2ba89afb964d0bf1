/*
 * Checks setup-wizard pieces: the signup address sent to the host, express-setup state read back
 * through a host command, task rows written as the host's XML, and row validation. Several tests
 * use shared singletons (LaunchSignUpWizard.Instance, SetUpTasksWPFViewModel.Instance,
 * ProxyToQB.Requests). State set in one test therefore stays for later ones unless cleared, as the
 * account-name test does with its rows.
 */
using System.Collections.ObjectModel;
using SetUp.Utils;
using SetUp.ViewModel;
using SPASignupFlow;
using Xunit;

namespace Tests.Setup
{
    public class SetupTests
    {
        [Fact]
        public void SignupOpensTheAddressBuiltFromTheHostSettingsWhenNobodyIsSignedIn()
        {
            // The code set here appears as p_prioritycode; status, realm and master account id
            // come from the host settings.
            LaunchSignUpWizard.Instance.PaymentAccessCode = "PC-7";
            LaunchSignUpWizard.Instance.LaunchWizard();

            // The last request recorded by the proxy is the one the launch sent.
            Assert.Equal("OpenURLinQBBrowser https://payments.example.com/signup?status=NotSignedUp&realm=193514701&masterAccountId=MA-4417&p_prioritycode=PC-7",
                ProxyToQB.Requests[ProxyToQB.Requests.Count - 1]);
        }

        [Fact]
        public void ExpressSetupStateReadsBackAsTheBridgeSetIt()
        {
            string output = HostCommand.Run("setup-quick-state", "pro", "us", "C:/Company", "us", "true").Output;

            Assert.Contains("SKU=pro flavor=us defaultFilePath=C:/Company defaultCountry=us showWarn=True", output);
        }

        [Fact]
        public void SetupTasksRowsAreValidatedAndWrittenAsTheHostsXml()
        {
            // Each row is pipe-separated with its kind first; "Bank:Main" is written as
            // "BankMain", the date is split into day, month and year, and the item is written with
            // a sales price of 0.00.
            string output = HostCommand.Run("setup-tasks", "account|Bank:Main|1010|2500.5|2024-01-31", "account|CHECKING", "item|Widget||abc", "contact|Blue Cafe|Blue Cafe Ltd").Output;

            Assert.Contains("<QBAccount AccountName=\"BankMain\" AccountNo=\"1010\" AccountOpenBal=\"2500.5\" AccountOpenDay=\"31\" AccountOpenMon=\"1\" AccountOpenYear=\"2024\">", output);
            Assert.Contains("account 'CHECKING' rejected", output);
            Assert.Contains("<Item itemname=\"Widget\" salespricexml=\"0.00\">", output);
            Assert.Contains("<Contact Name=\"Blue Cafe\" CompanyName=\"Blue Cafe Ltd\" />", output);
        }

        [Fact]
        public void AccountNamesClashWithTheCompanyFileAndTheWizardRowsIgnoringCase()
        {
            SetUpTasksWPFViewModel tasks = SetUpTasksWPFViewModel.Instance;
            // Existing names come from the company file's XML held on the view model and from the
            // wizard's own rows, and are compared without case.
            tasks.accntNameXML = "<QBAccountNames><QBAccountName Name=\"Checking\" /></QBAccountNames>";
            tasks.Accounts.Add(new Account { AccntName = "Petty Cash" });

            Assert.False(Utility.IsValidAccntName("checking"));
            Assert.False(Utility.IsValidAccntName("PETTY CASH"));
            Assert.True(Utility.IsValidAccntName("Savings"));
            // Clearing the rows keeps the shared singleton from carrying Petty Cash into other
            // tests.
            tasks.Accounts.Clear();
        }

        [Fact]
        public void RowValuesBeyondTheirLimitsAreFlaggedAndWrittenAsZero()
        {
            // A 14-digit opening balance is over the limit, so the account reports an error and
            // its balance string becomes "0".
            var account = new Account { AccntNumber = "1010", OpenBal = 10000000000000 };
            var item = new Item { Cost = "2.50", OnHand = "4" };

            Assert.True(account.HasErrors);
            Assert.False(account.IsValidOpenBalance);
            Assert.Equal("0", account.OpeningBalanceStr);
            // Total value is cost times on-hand, 2.50 × 4 = 10; once on-hand is 99999999999 it is
            // invalid and the total drops to 0.
            Assert.Equal(10.0, item.TotalValue);
            item.OnHand = "99999999999";
            Assert.False(item.IsValidOnHand);
            Assert.Equal(0.0, item.TotalValue);
        }
    }
}
