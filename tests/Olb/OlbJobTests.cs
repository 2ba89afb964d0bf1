/*
 * Runs the review window in a separate Host.exe process that closes it after a second, then checks
 * the text printed for each download file. On opening, the checks cover the counts, rows, columns
 * and logo. On review, they cover the pane shown for one row and the lists filled in it.
 */
using Xunit;

namespace Tests.Olb
{
    /// <summary>
    /// The jobs as README runs them: Host.exe opens the window on the host's download files.
    /// </summary>
    public class OlbJobTests
    {
        [Fact]
        public void OpeningShowsTheRowsToReviewTheirCountsAndTheBanksLogo()
        {
            string checking = HostRunner.RunWindow("1", "olb-open", "checking.xml");
            string visa = HostRunner.RunWindow("1", "olb-open", "visa.xml");

            // The count of 9 splits into 5 unmatched, 2 matched and 2 renamed, while CHECK 1041 is
            // not among the rows printed.
            Assert.Contains("to review: 9 (unmatched 5, matched 2, renamed 2)", checking);
            Assert.Contains("Unmatched | 03-11-2024 |  | MOBILE DEPOSIT |  | 640.00", checking);
            Assert.DoesNotContain("CHECK 1041", checking);
            Assert.Contains("logo: the bank's, ", checking);
            // visa.xml prints the Chrg and Pmt columns and falls back to the generic logo.
            Assert.Contains("Status | Date | Num | Description | Chrg | Pmt", visa);
            Assert.Contains("logo: the generic bank logo", visa);
        }

        [Fact]
        public void ReviewingARowShowsThePaneOfItsKindFilledFromTheRowAndTheHostsLists()
        {
            string expense = HostRunner.RunWindow("1", "olb-review", "checking.xml", "CK-4");
            string matched = HostRunner.RunWindow("1", "olb-review", "visa.xml", "VI-1");

            Assert.Contains("right-hand pane: Record an Expense", expense);
            // The payee box lists City Power. The split lines print each account with its amount,
            // and the amount is left empty where none applies.
            Assert.Contains("m_ComboBoxQBNames: [City Power]", expense);
            Assert.Contains("Utilities:Electric | 230.18", expense);
            Assert.Contains("Utilities:Gas |", expense);
            Assert.Contains("right-hand pane: Confirm Match", matched);
            Assert.Contains("Fuel", matched);
            // A matched row's pane offers only these two buttons.
            Assert.Contains("buttons: Confirm this Match, Not a Match", matched);
        }
    }
}
