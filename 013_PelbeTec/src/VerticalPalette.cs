using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// The general links of the workflow window: renaming rules, the tutorial and the bank's
    /// contact information, each passed on to the owner as an event.
    /// </summary>
    public class VerticalPalette : UserControl
    {
        public delegate void LinkClickedHandler();
        public event LinkClickedHandler RenamingRulesClicked;
        public event LinkClickedHandler TutorialClicked;
        public event LinkClickedHandler ContactInfoClicked;

        public VerticalPalette()
        {
            AddLink("Renaming Rules", 0, delegate { if (RenamingRulesClicked != null) RenamingRulesClicked(); });
            AddLink("Tutorial", 100, delegate { if (TutorialClicked != null) TutorialClicked(); });
            AddLink("Bank Contact Info", 170, delegate { if (ContactInfoClicked != null) ContactInfoClicked(); });
        }

        private void AddLink(string strText, int x, LinkLabelLinkClickedEventHandler handler)
        {
            LinkLabel link = PaneBuilder.Add(this, new LinkLabel(), x, 0, 95);
            link.Text = strText;
            link.LinkColor = System.Drawing.Color.White;
            link.BackColor = System.Drawing.Color.Transparent;
            link.TabStop = false;
            link.LinkClicked += handler;
        }
    }
}
