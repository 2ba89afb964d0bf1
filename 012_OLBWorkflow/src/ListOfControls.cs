using System.Collections.Generic;
using System.Windows.Forms;

namespace OLB_Workflow
{
    /// <summary>
    /// The Tab order of one right-hand pane, as a ring: after the last control comes the first.
    /// A control that is not in the list is found through the listed control that contains it, or
    /// else stands where the last control set as current stands.
    /// </summary>
    public class ListOfControls
    {
        private readonly List<Control> m_Controls;
        private int m_nCurrentIndex = -1;

        public ListOfControls(params Control[] controls)
        {
            m_Controls = new List<Control>(controls);
        }

        public int Count
        {
            get { return m_Controls.Count; }
        }

        public void SetCurrentControl(Control ctrl)
        {
            int nIndex = IndexOf(ctrl);
            if (nIndex >= 0)
            {
                m_nCurrentIndex = nIndex;
            }
        }

        public Control GetNext(Control ctrl)
        {
            return Step(ctrl, 1);
        }

        public Control GetPrevious(Control ctrl)
        {
            return Step(ctrl, -1);
        }

        private Control Step(Control ctrl, int nDirection)
        {
            if (m_Controls.Count == 0)
            {
                return null;
            }
            int nIndex = IndexOf(ctrl);
            if (nIndex < 0)
            {
                nIndex = ctrl == null ? -1 : m_nCurrentIndex;
            }
            if (nIndex < 0)
            {
                return nDirection > 0 ? m_Controls[0] : m_Controls[m_Controls.Count - 1];
            }
            return m_Controls[(nIndex + nDirection + m_Controls.Count) % m_Controls.Count];
        }

        private int IndexOf(Control ctrl)
        {
            for (Control c = ctrl; c != null; c = c.Parent)
            {
                int nIndex = m_Controls.IndexOf(c);
                if (nIndex >= 0)
                {
                    return nIndex;
                }
            }
            return -1;
        }
    }
}
