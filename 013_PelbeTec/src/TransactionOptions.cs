/*
 * Builds four stacked radio buttons in the constructor and forwards each one's CheckedChanged as
 * its own parameterless event. All four sit directly on this control, so they form one group:
 * checking one unchecks the one checked before, and both raise their events. Most methods take a
 * button number from 1 to 4 and reach the button through Radio. ShowRadio records the shown state
 * apart from Visible, so that ReSize can restack only the shown buttons and fit the control's
 * height to them.
 */
using System;
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// The "other options" of a right-hand pane: up to four radio buttons, numbered 1 to 4, each
    /// of which raises its event when it is checked or unchecked.
    /// </summary>
    public class TransactionOptions : UserControl
    {
        public delegate void Radio1ButtonChangedHandler();
        public delegate void Radio3ButtonChangedHandler();
        public delegate void Radio4ButtonChangedHandler();

        public event Radio1ButtonChangedHandler Radio1ButtonChanged;
        public event Radio1ButtonChangedHandler Radio2ButtonChanged;
        public event Radio3ButtonChangedHandler Radio3ButtonChanged;
        public event Radio4ButtonChangedHandler Radio4ButtonChanged;

        public RadioButton m_RadioButton1;
        public RadioButton m_RadioButton2;
        public RadioButton m_RadioButton3;
        public RadioButton m_RadioButton4;

        public TransactionOptions()
        {
            // Buttons start 24 pixels apart from y 5 (5, 29, 53, 77), the same tops ReSize gives
            // when all four are shown.
            m_RadioButton1 = AddRadio(0, delegate { if (Radio1ButtonChanged != null) Radio1ButtonChanged(); });
            m_RadioButton2 = AddRadio(1, delegate { if (Radio2ButtonChanged != null) Radio2ButtonChanged(); });
            m_RadioButton3 = AddRadio(2, delegate { if (Radio3ButtonChanged != null) Radio3ButtonChanged(); });
            m_RadioButton4 = AddRadio(3, delegate { if (Radio4ButtonChanged != null) Radio4ButtonChanged(); });
        }

        /// <summary>
        /// nIndex is 0-based here, unlike the 1-based numbers used by Radio and the public methods.
        /// </summary>
        private RadioButton AddRadio(int nIndex, EventHandler handler)
        {
            // Width 540, and through PaneBuilder.Add a height of 21 and the pane font.
            RadioButton radio = PaneBuilder.Add(this, new RadioButton(), 10, 5 + 24 * nIndex, 540);
            radio.BackColor = System.Drawing.Color.Transparent;
            // CheckedChanged fires on uncheck as well as check, so a listener has to read Checked
            // or GetCurrentSelection to know which happened.
            radio.CheckedChanged += handler;
            return radio;
        }

        private RadioButton Radio(int nIndex)
        {
            // Maps 1 to 4 onto the four fields; any other number throws IndexOutOfRangeException.
            return new[] { m_RadioButton1, m_RadioButton2, m_RadioButton3, m_RadioButton4 }[nIndex - 1];
        }

        public void SetRadio1ButtonText(string strText) { m_RadioButton1.Text = strText; }
        public void SetRadio2ButtonText(string strText) { m_RadioButton2.Text = strText; }
        public void SetRadio3ButtonText(string strText) { m_RadioButton3.Text = strText; }
        public void SetRadio4ButtonText(string strText) { m_RadioButton4.Text = strText; }

        public void ShowRadio1Button(bool bShow) { ShowRadio(1, bShow); }
        public void ShowRadio2Button(bool bShow) { ShowRadio(2, bShow); }
        public void ShowRadio3Button(bool bShow) { ShowRadio(3, bShow); }
        public void ShowRadio4Button(bool bShow) { ShowRadio(4, bShow); }

        /// <summary>
        /// Kept apart from Visible, which also reads false while the whole control is hidden.
        /// </summary>
        private readonly bool[] m_bShown = { true, true, true, true };

        private void ShowRadio(int nIndex, bool bShow)
        {
            // ReSize reads this flag, not Visible, to decide which buttons take up a line.
            m_bShown[nIndex - 1] = bShow;
            Radio(nIndex).Visible = bShow;
        }

        public void EnableRadio1Button(bool bEnable) { m_RadioButton1.Enabled = bEnable; }
        public void EnableRadio2Button(bool bEnable) { m_RadioButton2.Enabled = bEnable; }
        public void EnableRadio3Button(bool bEnable) { m_RadioButton3.Enabled = bEnable; }
        public void EnableRadio4Button(bool bEnable) { m_RadioButton4.Enabled = bEnable; }

        public void SetRadio1ButtonChecked(bool bChecked) { m_RadioButton1.Checked = bChecked; }
        public void SetRadio2ButtonChecked(bool bChecked) { m_RadioButton2.Checked = bChecked; }

        public bool IsButton1Checked() { return m_RadioButton1.Checked; }
        public bool IsButton2Checked() { return m_RadioButton2.Checked; }
        public bool IsButton3Checked() { return m_RadioButton3.Checked; }
        public bool IsButton4Checked() { return m_RadioButton4.Checked; }

        /// <summary>
        /// The number of the checked button, or 0 when none is checked.
        /// </summary>
        public int GetCurrentSelection()
        {
            // Returns the lowest-numbered checked button; in one radio group at most one is
            // normally checked.
            for (int i = 1; i <= 4; i++)
            {
                if (Radio(i).Checked)
                {
                    return i;
                }
            }
            return 0;
        }

        public void SetSelection(int nSelection)
        {
            // Numbers outside 1 to 4, including 0, are ignored, so this cannot clear the
            // selection.
            if (nSelection >= 1 && nSelection <= 4)
            {
                Radio(nSelection).Checked = true;
            }
        }

        public void SetFocusToSelectedItem()
        {
            int nSelection = GetCurrentSelection();
            // When no button is checked, focus is left where it is.
            if (nSelection > 0)
            {
                Radio(nSelection).Focus();
            }
        }

        /// <summary>
        /// Stacks the shown buttons and fits the height to them.
        /// </summary>
        public void ReSize()
        {
            // Hidden buttons still get a Top, equal to that of the next shown one, but add no
            // 24-pixel step. With buttons 1, 2 and 4 shown, the tops are 5, 29, 53 and 53 and the
            // height is 82; with all four it is 106, with none 10.
            int y = 5;
            for (int i = 1; i <= 4; i++)
            {
                RadioButton radio = Radio(i);
                radio.Top = y;
                if (m_bShown[i - 1])
                {
                    y += 24;
                }
            }
            // Leaves a 5-pixel margin below the last shown button, matching the 5 above the first.
            Height = y + 5;
        }
    }
}
