/*
 * Shows four fixed lines of next-step text in labels 480 wide, spaced 25 pixels apart from y 10
 * (10, 35, 60, 85).
 */
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Right-hand pane shown when no unmatched transaction is left: what the user can do next.
    /// </summary>
    public class ZeroDataSate : UserControl
    {
        /// <summary>
        /// The labels are public fields, so the owner can change their text or visibility after
        /// construction.
        /// </summary>
        public Label label1ZeroState;
        public Label label2ZeroState;
        public Label label3ZeroState;
        public Label label4ZeroState;

        public ZeroDataSate()
        {
            label1ZeroState = PaneBuilder.AddLabel(this, "- Show the matched transactions and confirm each match", 10, 10, 480, false);
            label2ZeroState = PaneBuilder.AddLabel(this, "- Show the renamed transactions and add them to your register", 10, 35, 480, false);
            label3ZeroState = PaneBuilder.AddLabel(this, "- Click Finish Later to confirm all matched and save all renamed transactions", 10, 60, 480, false);
            label4ZeroState = PaneBuilder.AddLabel(this, "- Go online again to download newer transactions", 10, 85, 480, false);
        }
    }
}
