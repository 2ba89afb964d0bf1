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

        private int m_nNextLinkX;

        public VerticalPalette()
        {
            AddLink("Renaming Rules", delegate { if (RenamingRulesClicked != null) RenamingRulesClicked(); });
            AddLink("Tutorial", delegate { if (TutorialClicked != null) TutorialClicked(); });
            AddLink("Bank Contact Info", delegate { if (ContactInfoClicked != null) ContactInfoClicked(); });
        }

        /// <summary>
        /// Each link as wide as its text, after the one before.
        /// </summary>
        private void AddLink(string strText, LinkLabelLinkClickedEventHandler handler)
        {
            LinkLabel link = PaneBuilder.Add(this, new LinkLabel(), m_nNextLinkX, 0, 95);
            link.AutoSize = true;
            link.Text = strText;
            m_nNextLinkX = link.Right + 15;
            link.LinkColor = System.Drawing.Color.White;
            link.BackColor = System.Drawing.Color.Transparent;
            link.TabStop = false;
            link.LinkClicked += handler;
        }
    }
}
