/*
 * Turns raw window messages for key presses, Alt accelerators and menu commands into workflow
 * actions and custom focus movement for this WinForms user control. WndProc picks a handler by
 * message id, and the base class still handles every message afterwards. Tab and Shift+Tab do not
 * use the standard tab order. The name of the current pane selects an ordered control list from
 * m_MapCtrlLists. A grid or its editing control goes through grid tabbing, and any other control
 * walks the list, skipping controls that are hidden or disabled. Cut, copy and paste menu commands
 * are passed on to the focused control with SendMessage.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using System.Linq;

using System.Windows;
using PelbeTec;
using System.ComponentModel;

namespace OLB_Workflow
{
    public partial class UICtrl_OLBWorkflow : System.Windows.Forms.UserControl
    {
        #region Static

        /// <summary>
        /// These are standard Win32 message ids. Only KEYDOWN, SYSKEYDOWN and COMMAND are
        /// dispatched in WndProc. CUT, COPY and PASTE are only sent out to the focused control.
        /// KEYUP and SYSKEYUP are declared but not acted on here.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_COMMAND = 0x0111;
        private const int WM_CUT = 0x300;
        private const int WM_COPY = 0x301;
        private const int WM_PASTE = 0x302;

        private const int QB_SPECIAL_RANGE_START = 257;
        /// <summary>
        /// FIRST_ACCEL is 257 + 66 = 323. ALT_A to ALT_Z therefore run from 323 to 348, and ALT_0
        /// to ALT_9 from 349 to 358. These values are compared against the WParam of WM_SYSKEYDOWN,
        /// so changing the base shifts every accelerator at once.
        /// </summary>
        private const int FIRST_ACCEL = QB_SPECIAL_RANGE_START + 66;

        private const int ALT_A = FIRST_ACCEL;
        private const int ALT_B = FIRST_ACCEL + 1;
        private const int ALT_C = FIRST_ACCEL + 2;
        private const int ALT_D = FIRST_ACCEL + 3;    // MY CHOICE TO IS USE AS SELECT ITEMS TO DELETE BUTTON, IN CASE OF MORE THAN ONE BUTTON AVALILABLE
        private const int ALT_E = FIRST_ACCEL + 4;
        private const int ALT_F = FIRST_ACCEL + 5;
        private const int ALT_G = FIRST_ACCEL + 6;
        private const int ALT_H = FIRST_ACCEL + 7;
        private const int ALT_I = FIRST_ACCEL + 8;
        private const int ALT_J = FIRST_ACCEL + 9;
        private const int ALT_K = FIRST_ACCEL + 10;
        private const int ALT_L = FIRST_ACCEL + 11;
        private const int ALT_M = FIRST_ACCEL + 12;
        private const int ALT_N = FIRST_ACCEL + 13;    // MY CHOICE TO IS USE AS Show Hide Options BUTTON, IN CASE OF MORE THAN ONE BUTTON AVALILABLE
        private const int ALT_O = FIRST_ACCEL + 14;
        private const int ALT_P = FIRST_ACCEL + 15;
        private const int ALT_Q = FIRST_ACCEL + 16;
        private const int ALT_R = FIRST_ACCEL + 17;
        private const int ALT_S = FIRST_ACCEL + 18;    // MY CHOICE TO IS USE AS SHOW RENAMED BUTTON, IN CASE OF MORE THAN ONE BUTTON AVALILABLE
        private const int ALT_T = FIRST_ACCEL + 19;    // MY CHOICE TO IS USE AS Finish LATER BUTTON, IN CASE OF MORE THAN ONE BUTTON AVALILABLE
        private const int ALT_U = FIRST_ACCEL + 20;    // MY CHOICE TO IS USE AS UNDO - BUTTON, U BEING CASP TO MAKE IT EAY TO RECALL
        private const int ALT_V = FIRST_ACCEL + 21;
        private const int ALT_W = FIRST_ACCEL + 22;
        private const int ALT_X = FIRST_ACCEL + 23;
        private const int ALT_Y = FIRST_ACCEL + 24;
        private const int ALT_Z = FIRST_ACCEL + 25;

        /// <summary>
        /// The digit accelerators continue straight after ALT_Z, at offsets 26 to 35 from
        /// FIRST_ACCEL. None of them is handled in HandleQBAcceleratorKey.
        /// </summary>
        private const int ALT_0 = FIRST_ACCEL + 26;
        private const int ALT_1 = FIRST_ACCEL + 27;
        private const int ALT_2 = FIRST_ACCEL + 28;
        private const int ALT_3 = FIRST_ACCEL + 29;
        private const int ALT_4 = FIRST_ACCEL + 30;
        private const int ALT_5 = FIRST_ACCEL + 31;
        private const int ALT_6 = FIRST_ACCEL + 32;
        private const int ALT_7 = FIRST_ACCEL + 33;
        private const int ALT_8 = FIRST_ACCEL + 34;
        private const int ALT_9 = FIRST_ACCEL + 35;

        // Virtual Key Codes
        private const int _VK_BACK = 0x08; // 	BACKSPACE key
        private const int _VK_TAB = 0x09; // 	TAB key
        private const int _VK_CLEAR = 0x0C; // 	CLEAR key
        private const int _VK_RETURN = 0x0D; // 	ENTER key
        private const int _VK_SHIFT = 0x10; // 	SHIFT key
        private const int _VK_CONTROL = 0x11; // 	CTRL key
        private const int _VK_MENU = 0x12; // 	ALT key
        private const int _VK_PAUSE = 0x13; // 	PAUSE key
        private const int _VK_CAPITAL = 0x14; // 	CAPS LOCK key
        private const int _VK_KANA = 0x15; // 	Input Method Editor (IME) Kana mode
        /// <summary>
        /// KANA, HANGEUL and HANGUL share 0x15, and HANJA and KANJI share 0x19. These are alias
        /// names for the same key codes, not separate keys. Of this table, only TAB, RETURN, SHIFT,
        /// CONTROL and ESCAPE are used in the key handling below.
        /// </summary>
        private const int _VK_HANGEUL = 0x15; // 	IME Hangul mode
        private const int _VK_HANGUL = 0x15; // 	IME Hangul mode
        private const int _VK_JUNJA = 0x17; // 	IME Junja mode
        private const int _VK_FINAL = 0x18; // 	IME final mode
        private const int _VK_HANJA = 0x19; // 	IME Hanja mode
        private const int _VK_KANJI = 0x19; // 	IME Kanji mode
        private const int _VK_ESCAPE = 0x1B; // 	ESC key
        private const int _VK_CONVERT = 0x1C; // 	IME convert
        private const int _VK_NONCONVERT = 0x1D; // 	IME nonconvert
        private const int _VK_ACCEPT = 0x1E; // 	IME accept
        private const int _VK_MODECHANGE = 0x1F; // 	IME mode change request
        private const int _VK_SPACE = 0x20; // 	SPACEBAR
        private const int _VK_PRIOR = 0x21; // 	PAGE UP key
        private const int _VK_NEXT = 0x22; // 	PAGE DOWN key
        private const int _VK_END = 0x23; // 	END key
        private const int _VK_HOME = 0x24; // 	HOME key
        private const int _VK_LEFT = 0x25; // 	LEFT ARROW key
        private const int _VK_UP = 0x26; // 	UP ARROW key
        private const int _VK_RIGHT = 0x27; // 	RIGHT ARROW key
        private const int _VK_DOWN = 0x28; // 	DOWN ARROW key
        private const int _VK_SELECT = 0x29; // 	SELECT key
        private const int _VK_PRINT = 0x2A; // 	PRINT key
        private const int _VK_EXECUTE = 0x2B; // 	EXECUTE key
        private const int _VK_SNAPSHOT = 0x2C; // 	PRINT SCREEN key
        private const int _VK_INSERT = 0x2D; // 	INS key
        private const int _VK_DELETE = 0x2E; // 	DEL key
        private const int _VK_HELP = 0x2F; // 	HELP key
        private const int _VK_LWIN = 0x5B; // 	Left Windows key (Microsoft Natural Keyboard)
        private const int _VK_RWIN = 0x5C; // 	Right Windows key (Natural keyboard)
        private const int _VK_APPS = 0x5D; // 	Applications key (Natural keyboard)
        private const int _VK_SLEEP = 0x5F; // 	Computer Sleep key
        private const int _VK_NUMPAD0 = 0x60; // 	Numeric keypad 0 key
        private const int _VK_NUMPAD1 = 0x61; // 	Numeric keypad 1 key
        private const int _VK_NUMPAD2 = 0x62; // 	Numeric keypad 2 key
        private const int _VK_NUMPAD3 = 0x63; // 	Numeric keypad 3 key
        private const int _VK_NUMPAD4 = 0x64; // 	Numeric keypad 4 key
        private const int _VK_NUMPAD5 = 0x65; // 	Numeric keypad 5 key
        private const int _VK_NUMPAD6 = 0x66; // 	Numeric keypad 6 key
        private const int _VK_NUMPAD7 = 0x67; // 	Numeric keypad 7 key
        private const int _VK_NUMPAD8 = 0x68; // 	Numeric keypad 8 key
        private const int _VK_NUMPAD9 = 0x69; // 	Numeric keypad 9 key
        private const int _VK_MULTIPLY = 0x6A; // 	Multiply key
        private const int _VK_ADD = 0x6B; // 	Add key
        private const int _VK_SEPARATOR = 0x6C; // 	Separator key
        private const int _VK_SUBTRACT = 0x6D; // 	Subtract key
        private const int _VK_DECIMAL = 0x6E; // 	Decimal key
        private const int _VK_DIVIDE = 0x6F; // 	Divide key
        private const int _VK_F1 = 0x70; // 	F1 key
        private const int _VK_F2 = 0x71; // 	F2 key
        private const int _VK_F3 = 0x72; // 	F3 key
        private const int _VK_F4 = 0x73; // 	F4 key
        private const int _VK_F5 = 0x74; // 	F5 key
        private const int _VK_F6 = 0x75; // 	F6 key
        private const int _VK_F7 = 0x76; // 	F7 key
        private const int _VK_F8 = 0x77; // 	F8 key
        private const int _VK_F9 = 0x78; // 	F9 key
        private const int _VK_F10 = 0x79; // 	F10 key
        private const int _VK_F11 = 0x7A; // 	F11 key
        private const int _VK_F12 = 0x7B; // 	F12 key
        private const int _VK_F13 = 0x7C; // 	F13 key
        private const int _VK_F14 = 0x7D; // 	F14 key
        private const int _VK_F15 = 0x7E; // 	F15 key
        private const int _VK_F16 = 0x7F; // 	F16 key
        private const int _VK_F17 = 0x80; // 	F17 key
        private const int _VK_F18 = 0x81; // 	F18 key
        private const int _VK_F19 = 0x82; // 	F19 key
        private const int _VK_F20 = 0x83; // 	F20 key
        private const int _VK_F21 = 0x84; // 	F21 key
        private const int _VK_F22 = 0x85; // 	F22 key
        private const int _VK_F23 = 0x86; // 	F23 key
        private const int _VK_F24 = 0x87; // 	F24 key
        private const int _VK_NUMLOCK = 0x90; // 	NUM LOCK key
        private const int _VK_SCROLL = 0x91; // 	SCROLL LOCK key

        /// <summary>
        /// These are command ids matched against the WParam of WM_COMMAND in
        /// HandleQBDoMenuCommandMessage. Only these five values trigger an action, and any other
        /// command id falls through to base.WndProc unchanged.
        /// </summary>
        private const int MI_CUT = 123;
        private const int MI_COPY = 125;
        private const int MI_PASTE = 127;
        private const int MI_EDIT = 129;

        private const int MI_DELETELINE = 355;

        /// <summary>
        /// This is the Win32 SendMessage, used to deliver WM_CUT, WM_COPY and WM_PASTE to the
        /// focused control's window handle. The call is synchronous, so it returns only after that
        /// control has processed the clipboard message.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        #endregion

        #region Member Vars

        private bool m_bSimpleTxnGridInLastRowAndLastColumn = false;

        /// <summary>
        /// Maps a pane name string to the ListOfControls that defines the tab order inside that
        /// pane. Lookups use `as ListOfControls`, so a pane name with no entry yields a null list.
        /// </summary>
        private System.Collections.Hashtable m_MapCtrlLists;
        private bool m_bShowOptionsFoundActive;

        private UICtrl_OLBWorkflow.D_DoSelectFirstControl m_FuncDoSelectFirstControl;
        private bool m_bShowUnmatchedStatus;
        private bool m_bShowMatchedStatus;
        private bool m_bShowPrefillStatus;
        private bool m_bFirstTimeOLBDataTableInitializing;
        private bool m_bFirstTimeFILogoInitializing;
        private ProxyQBOLB m_ProxyQBOLB;

        public bool m_bIsWpf;
        private bool m_bIgnoreEscapeKey;
        private bool m_bIgnoreEnterKey;
        private bool m_bIgnoreControlEnterKey;

        private bool m_bPostponeSaveTransactionUntilAccountAssociationHandled = false;
        private bool m_bOpenBillsForVendorExist = false;
        private bool m_bAddNewWorkflowInProgress;
        #endregion

        private bool m_bAddNewForAddMultipleEntered;
        private UICtrl_OLBWorkflow.D_ResetStopAddNew m_FuncResetStopAddNew;
        /// <summary>
        /// m_InitialTransactionInfo and m_CurrentTransactionInfo are declared together as a pair of
        /// TransactionInfo values. Neither is read in the key and focus code that follows.
        /// </summary>
        private TransactionInfo m_InitialTransactionInfo;
        private TransactionInfo m_CurrentTransactionInfo;
        private UICtrl_OLBWorkflow.m_DHandleAcceptOrAdd m_FuncDoHandleAcceptOrAdd;
        private bool m_bEnterKeyPressedFromComboBox;
        private bool m_bControlEnterKeyPressedFromComboBox;
        private bool m_bSimplePayeeRestoreInProcess;
        private bool m_bIsAccountAssociationHandlingInProgress;
        private UICtrl_OLBWorkflow.D_SetAccountDataViewAndDisplay m_FuncSetAccountDataViewAndDisplay;
        private UICtrl_OLBWorkflow.D_TabToNextControl m_FunTabToNextControl;
        private UICtrl_OLBWorkflow.D_DisplayOpenBillsMessage m_FuncDisplayOpenBillsMessage;
        private bool m_bIsAddMultipleRunning;
        private bool m_bProcessingExternal;
        private UICtrl_OLBWorkflow.D_DoCloseOLB_Workflow m_FuncDoCloseOLB_Workflow;
        private bool m_bActivatingWhenUserDoesNotWantToDiscardChanges;
        private bool m_bStopAddNew;
        private bool m_bPreserveRHSViewStateWhenUpdating;
        private UIDataProvider m_DataProvider;
        private int m_PreviousRHSRadioButtonSelection;
        private bool m_InitializingRightHandSide;
        private UICtrl_AddMultiple m_UICtrl_AddMultiple;
        private UICtrl_OLBWorkflow.D_DoResetSimpleTxnGridCellToZeroZero resetSimpleTxnGridCellToZeroZero;
        private UICtrl_OLBWorkflow.D_DoResetDepositGridCellToZeroZero resetDepositGridCellToZeroZero;
        private UICtrl_OLBWorkflow.D_DoBillPaymentGridMouseClicked billPaymentGridMouseClicked;
        private bool m_bAddNewWorkflowJustCompleted;
        private bool m_bTransactionAdded;
        private UICtrl_OLBWorkflow.D_ShowOLBModePreference m_FuncShowOLBModePreference;

        /// <summary>
        /// Each message is first passed to the matching handler and then always reaches
        /// base.WndProc. The handlers therefore add behaviour on top of normal processing rather
        /// than swallowing the message.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case WM_KEYDOWN:
                    HandleQBKeyDownMessage(ref msg);
                    break;
                case WM_SYSKEYDOWN:
                    HandleQBAcceleratorKey(ref msg);
                    break;
                case WM_COMMAND:
                    HandleQBDoMenuCommandMessage(ref msg);
                    break;
            }
            base.WndProc(ref msg);
        }

        /// <summary>
        /// WParam carries the virtual-key code of the pressed key. Only Tab, Enter and Escape are
        /// acted on, and every other key is left to the base class.
        /// </summary>
        private void HandleQBKeyDownMessage(ref Message msg)
        {
            int nKeyCode = (int)msg.WParam;
            switch (nKeyCode)
            {
                case _VK_TAB:
                    bool bForward = true;
                    // Tab runs backward only when LParam holds exactly the Shift virtual-key
                    // value. Any other LParam counts as a forward Tab.
                    if (msg.LParam == (IntPtr)_VK_SHIFT)
                    {
                        bForward = false;
                    }
                    MoveToNextControl(bForward);
                    break;
                case _VK_RETURN:
                    // Enter works the same way. An LParam equal to the Control key code selects
                    // the forced accept/add path, and anything else selects the normal accept/add
                    // path.
                    if (msg.LParam == (IntPtr)_VK_CONTROL)
                    {
                        DoForceAcceptOrAdd();
                    }
                    else
                    {
                        DoAcceptOrAdd();
                    }
                    break;
                // Escape closes the workflow dialog through DoCloseOLBWorkflowDialog.
                case _VK_ESCAPE:
                    DoCloseOLBWorkflowDialog();
                    break;
            }
        }

        /// <summary>
        /// WParam is compared with the ALT_ codes. For example, a WParam of 325 equals ALT_C (323 +
        /// 2) and runs DoAutoCompleted. Only eight accelerators are dispatched: C, D, I, M, N, S, T
        /// and U. Any other value does nothing here.
        /// </summary>
        private void HandleQBAcceleratorKey(ref Message msg)
        {
            int nAccelerator = (int)msg.WParam;
            switch (nAccelerator)
            {
                case ALT_C:
                    DoAutoCompleted();
                    break;
                case ALT_D:
                    DoSelectItemsToDelete();
                    break;
                case ALT_I:
                    DoHideMatchedOrRenamed();
                    break;
                case ALT_M:
                    DoAcceptAll();
                    break;
                case ALT_N:
                    Do_ShowHideOtherOptions_Or_NotAMatchBtn();
                    break;
                case ALT_S:
                    DoShowRenamedOrMatched();
                    break;
                case ALT_T:
                    DoProcesFinishLaterButtonClick();
                    break;
                case ALT_U:
                    DoUnMatch();
                    break;
            }
        }

        /// <summary>
        /// Cut, copy and paste each look up the focused control and send it the matching clipboard
        /// message, so the text control does the work itself. When no control has focus, the
        /// command is ignored.
        /// </summary>
        private void HandleQBDoMenuCommandMessage(ref Message msg)
        {
            int nCommand = (int)msg.WParam;
            System.Windows.Forms.Control ctrlFocused;
            switch (nCommand)
            {
                case MI_COPY:
                    ctrlFocused = GetCurrentControlInFocus();
                    if (ctrlFocused != null)
                    {
                        SendMessage(ctrlFocused.Handle, WM_COPY, IntPtr.Zero, IntPtr.Zero);
                    }
                    break;
                case MI_CUT:
                    ctrlFocused = GetCurrentControlInFocus();
                    if (ctrlFocused != null)
                    {
                        SendMessage(ctrlFocused.Handle, WM_CUT, IntPtr.Zero, IntPtr.Zero);
                    }
                    break;
                case MI_PASTE:
                    ctrlFocused = GetCurrentControlInFocus();
                    if (ctrlFocused != null)
                    {
                        SendMessage(ctrlFocused.Handle, WM_PASTE, IntPtr.Zero, IntPtr.Zero);
                    }
                    break;
                // The edit command opens a prefilled form, and the delete-line command removes a
                // row from the current grid. Neither of these checks the focused control first.
                case MI_EDIT:
                    DoLaunchPrefilledQBForm();
                    break;
                case MI_DELETELINE:
                    DoRemoveRowFromGrid();
                    break;
            }
        }

        /// <summary>
        /// This is like MoveToNextControl, but the starting control comes from the caller and the
        /// pane comes from GetCurrentHostedPaneName.
        /// </summary>
        public bool MoveToNextHostedControl(System.Windows.Forms.Control ctrl, bool bForward)
        {
            try
            {
                System.Windows.Forms.Control ctrlNext = GetNextActiveHostedControl(ctrl, bForward);
                if (ctrlNext != null)
                {
                    // Select runs before the CanFocus test. So when the next control cannot take
                    // focus, it may already have been selected, and the method returns false.
                    if (ctrlNext.CanSelect)
                    {
                        ctrlNext.Select();
                    }
                    if (!ctrlNext.CanFocus)
                    {
                        return false;
                    }
                    // The method returns false only in the case above. It returns true when focus
                    // moves, when no next control is found, and also after an exception, which is
                    // shown in a message box rather than rethrown.
                    ctrlNext.Focus();
                    if (InGrid(ctrlNext))
                    {
                        SetGridEditControlToHaveFocus();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Moves focus for Tab and Shift+Tab starting from the control that currently has focus.
        /// </summary>
        private void MoveToNextControl(bool bForward)
        {
            try
            {
                System.Windows.Forms.Control ctrlNext = GetNextActiveControl(bForward);
                if (ctrlNext != null)
                {
                    if (ctrlNext.CanSelect)
                    {
                        ctrlNext.Select();
                    }
                    // Unlike the hosted variant, a control that cannot take focus does not stop
                    // the method. The grid and options steps below still run.
                    if (ctrlNext.CanFocus)
                    {
                        ctrlNext.Focus();
                    }
                    // When focus lands on a grid, focus is handed on to that grid's active cell
                    // editor, so typing goes into the cell rather than the grid frame.
                    if (InGrid(ctrlNext))
                    {
                        SetGridEditControlToHaveFocus();
                    }
                    // Tabbing onto the Show Options link moves focus on into the options control's
                    // selected item.
                    if (ctrlNext.Equals(m_LinkShowOptions))
                    {
                        SelectShowOptionSelection();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// m_bCurrentTabbingGrid chooses which of the five grids is current. If no case matches, or
        /// the grid has no EditingControl because no cell is in edit mode, focus is left as it is.
        /// </summary>
        private void SetGridEditControlToHaveFocus()
        {
            DataGridView grid = null;
            switch (m_bCurrentTabbingGrid)
            {
                case CurrentGridForTabbing.SimpleTxnGrid:
                    grid = m_ctrlSimpleTransaction.m_DataGridViewExpenses;
                    break;
                case CurrentGridForTabbing.BillPaymentGrid:
                    grid = m_ctrlBillPaymentTable.m_DataGridView;
                    break;
                case CurrentGridForTabbing.DepositListGrid:
                    grid = m_ctrlDeposit.m_DataGridViewDepositList;
                    break;
                case CurrentGridForTabbing.DepositOpenInvoicesGrid:
                    grid = m_ctrlDeposit.m_DataGridViewOpenInvoices;
                    break;
                case CurrentGridForTabbing.DepositUndepositedFundsGrid:
                    grid = m_ctrlDeposit.m_DataGridViewUndepositedFunds;
                    break;
            }
            if (grid != null && grid.EditingControl != null)
            {
                grid.EditingControl.Focus();
            }
        }

        private void SelectShowOptionSelection()
        {
            m_ctrlTransactionOptions.SetFocusToSelectedItem();
        }

        /// <summary>
        /// Returns the control Tab should move to next, or a fallback from
        /// GetFirstFormCtrlEnabledAndVisible when nothing else is found.
        /// </summary>
        private System.Windows.Forms.Control GetNextActiveControl(bool bForward)
        {
            System.Windows.Forms.Control ctrlNext = null;
            string strPaneName = GetCurrentPaneName();
            ListOfControls controlsList = m_MapCtrlLists[strPaneName] as ListOfControls;
            System.Windows.Forms.Control ctrlCurrent = GetCurrentControlInFocus();
            if (ctrlCurrent == null)
            {
                // With nothing focused, the search starts from the first enabled and visible
                // control of the current pane's list.
                return GetFirstFormCtrlEnabledAndVisible(bForward, controlsList, ctrlNext);
            }

            bool bInGrid = InGrid(ctrlCurrent);
            // A grid editing control outside the grid itself first records which grid owns it
            // through SetCurrentGridForTabbing. This matters because HandleGridTabbing and
            // GetCurrentGridForTabbing depend on that choice.
            if (bInGrid || OLBUIUtility.IsEditingControl(ctrlCurrent))
            {
                if (!bInGrid)
                {
                    SetCurrentGridForTabbing();
                }
                HandleGridTabbing(bForward, ref ctrlNext, ref ctrlCurrent);
                // When grid tabbing finds no next cell or control, the current grid is used as the
                // reference point, and the first usable form control is searched relative to it.
                if (ctrlNext == null)
                {
                    ctrlNext = GetCurrentGridForTabbing();
                    if (ctrlNext != null)
                    {
                        ctrlNext = GetFirstFormCtrlEnabledAndVisible(bForward, controlsList, ctrlNext);
                    }
                }
            }
            else
            {
                HandleNormalTabbing(bForward, ref ctrlNext, controlsList, ref ctrlCurrent);
            }

            // This is the last fallback, so a Tab press always ends with a candidate whenever the
            // pane list has an enabled and visible control.
            if (ctrlNext == null)
            {
                ctrlNext = GetFirstFormCtrlEnabledAndVisible(bForward, controlsList, ctrlNext);
            }
            return ctrlNext;
        }

        /// <summary>
        /// This follows the same decision path as GetNextActiveControl. The difference is that the
        /// pane name comes from GetCurrentHostedPaneName and the starting control is passed in
        /// instead of being read from the current focus.
        /// </summary>
        private System.Windows.Forms.Control GetNextActiveHostedControl(System.Windows.Forms.Control ctrlCurrent, bool bForward)
        {
            System.Windows.Forms.Control ctrlNext = null;
            string strPaneName = GetCurrentHostedPaneName();
            ListOfControls controlsList = m_MapCtrlLists[strPaneName] as ListOfControls;
            if (ctrlCurrent == null)
            {
                return GetFirstFormCtrlEnabledAndVisible(bForward, controlsList, ctrlNext);
            }

            bool bInGrid = InGrid(ctrlCurrent);
            if (bInGrid || OLBUIUtility.IsEditingControl(ctrlCurrent))
            {
                if (!bInGrid)
                {
                    SetCurrentGridForTabbing();
                }
                HandleGridTabbing(bForward, ref ctrlNext, ref ctrlCurrent);
                if (ctrlNext == null)
                {
                    ctrlNext = GetCurrentGridForTabbing();
                    if (ctrlNext != null)
                    {
                        ctrlNext = GetFirstFormCtrlEnabledAndVisible(bForward, controlsList, ctrlNext);
                    }
                }
            }
            else
            {
                HandleNormalTabbing(bForward, ref ctrlNext, controlsList, ref ctrlCurrent);
            }

            if (ctrlNext == null)
            {
                ctrlNext = GetFirstFormCtrlEnabledAndVisible(bForward, controlsList, ctrlNext);
            }
            return ctrlNext;
        }

        /// <summary>
        /// Steps through the list at most m_MaxControlsInList times. For example, with the list A,
        /// B (hidden), C and a forward Tab from A: GetNext(A) returns B, which is hidden, so
        /// ctrlCurrent becomes B; GetNext(B) then returns C, which is visible and enabled, so the
        /// method returns with ctrl set to C. Because both parameters are passed by ref, the caller
        /// sees the chosen control and the advanced ctrlCurrent.
        /// </summary>
        private void HandleNormalTabbing(bool bForward, ref System.Windows.Forms.Control ctrl, ListOfControls controlsList, ref System.Windows.Forms.Control ctrlCurrent)
        {
            for (int nIndex = 0; nIndex < m_MaxControlsInList; nIndex++)
            {
                if (bForward)
                {
                    ctrl = controlsList.GetNext(ctrlCurrent);
                }
                else
                {
                    ctrl = controlsList.GetPrevious(ctrlCurrent);
                    // When moving backward from one of the four option radio buttons, the Show
                    // Options link is stepped over, so Shift+Tab does not land on the link that
                    // owns those options.
                    if (ctrl != null && ctrl.Equals(m_LinkShowOptions) && IsMatchOptionTheCurrentControl(ctrlCurrent))
                    {
                        ctrl = controlsList.GetPrevious(ctrl);
                    }
                }

                if (ctrl != null)
                {
                    if (ctrl.Visible && ctrl.Enabled)
                    {
                        return;
                    }
                    // A null result leaves ctrlCurrent unchanged, so the next pass repeats the
                    // same lookup. If the loop bound is reached, ctrl keeps the last candidate it
                    // examined.
                    ctrlCurrent = ctrl;
                }
            }
        }

        /// <summary>
        /// Returns true only when the control is one of the four option radio buttons, compared
        /// with Equals.
        /// </summary>
        private bool IsMatchOptionTheCurrentControl(System.Windows.Forms.Control ctrlCurrent)
        {
            return ctrlCurrent.Equals(m_ctrlTransactionOptions.m_RadioButton1)
                || ctrlCurrent.Equals(m_ctrlTransactionOptions.m_RadioButton2)
                || ctrlCurrent.Equals(m_ctrlTransactionOptions.m_RadioButton3)
                || ctrlCurrent.Equals(m_ctrlTransactionOptions.m_RadioButton4);
        }
    }
}
