/*
 * Fills the pane with a bold heading and four plain instruction labels stacked beneath it.
 */
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Right-hand pane of the first visit: how the review of downloaded transactions works.
    /// </summary>
    public class WelcomePane : UserControl
    {
        public WelcomePane()
        {
            PaneBuilder.AddLabel(this, "Review your downloaded transactions", 10, 10, 520, true);
            string[] steps =
            {
                "1. Pick a transaction in the list on the left.",
                "2. Check what is filled in here: payee, account and amount.",
                "3. Click Add to FenriVex, or Confirm this Match for a matched one.",
                "Renaming rules change downloaded payee names into your own names.",
            };
            for (int i = 0; i < steps.Length; i++)
            {
                // Steps are spaced 25 pixels apart from y 40, so the four land at 40, 65, 90 and
                // 115, below the heading at 10.
                PaneBuilder.AddLabel(this, steps[i], 10, 40 + 25 * i, 520, false);
            }
        }
    }
}
