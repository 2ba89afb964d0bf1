using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Interop.Olb;
using OLB_Workflow;

namespace Host.Commands
{
    /// <summary>
    /// Downloaded bank transactions: the host pushes one account's downloaded rows to the workflow,
    /// embeds the window it gets back, passes it the host's keys and Edit menu commands, answers the
    /// workflow's commands from its data and prints what it did on each.
    /// </summary>
    public static class Olb
    {
        public const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_COMMAND = 0x0111;
        private const int WM_HELP = 0x0053;
        private const int FIRST_ACCEL = 257 + 66;

        /// <summary>
        /// The host's Edit menu commands the workflow answers, by their menu ids.
        /// </summary>
        public const int MI_CUT = 123, MI_COPY = 125, MI_PASTE = 127, MI_EDIT = 129, MI_DELETELINE = 355;

        private static readonly string[] NameTypes = { "Vendor", "Customer", "Employee", "Other" };
        private static readonly string[] AccountTypes =
        {
            "Expense", "Income", "Cost of Goods Sold", "Other Expense", "Other Income", "Bank", "Credit Card", "Other Current Asset",
            "Fixed Asset", "Other Asset", "Other Current Liability", "Long Term Liability", "Equity",
        };

        [Command("olb-open", "FILE  open the downloaded transactions window on a download file of data/olb (checking.xml, visa.xml) and print its list, counts and logo")]
        private static int Open(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("a download file is needed, e.g. checking.xml");
                return 2;
            }
            UICtrl_OLBWorkflow workflow;
            Form form = OpenWorkflow(args[0], out workflow);
            form.Shown += delegate { PrintList(workflow); };
            Program.ShowWindow(form);
            return 0;
        }

        [Command("olb-review", "FILE ID  open the window as olb-open does, select the downloaded row ID and print the right-hand pane shown for it")]
        private static int Review(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("a download file and a row ID are needed, e.g. checking.xml CK-2");
                return 2;
            }
            UICtrl_OLBWorkflow workflow;
            Form form = OpenWorkflow(args[0], out workflow);
            int nResult = 0;
            form.Shown += delegate
            {
                if (!SelectRow(workflow, args[1]))
                {
                    Console.WriteLine("no downloaded row " + args[1]);
                    nResult = 1;
                    return;
                }
                PrintPane(workflow);
            };
            Program.ShowWindow(form);
            return nResult;
        }

        /// <summary>
        /// As the host does: loads its data, pushes the account's rows to the workflow and embeds
        /// the window it answers with; closes it when the workflow says it closed.
        /// </summary>
        public static Form OpenWorkflow(string strDownloadFile, out UICtrl_OLBWorkflow workflow)
        {
            // The host runs in the company's locale, which formats its amounts.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            OlbHost host = OlbHost.Load(strDownloadFile);
            string strSchema, strXml;
            host.GetWorkflowData(out strSchema, out strXml);
            host.Recorded = delegate (string strLine) { Console.WriteLine("host: " + strLine); };
            IntPtr hWnd = AgentOLBWorkflow.GetInstance.RunOLB_Workflow(strSchema, strXml, 0);
            workflow = (UICtrl_OLBWorkflow)Control.FromHandle(hWnd);
            Form form = Program.HostForm(workflow, "Online Banking - " + host.AccountName, 1120, 760);
            MenuStrip menu = EditMenu(host, workflow);
            form.Controls.Add(menu);
            form.MainMenuStrip = menu;
            Control panelMain = workflow.Controls.Find("m_PanelMain", true)[0];
            form.Shown += delegate { form.ClientSize = new Size(panelMain.Right + 20, menu.Height + panelMain.Bottom + 20); };
            host.NewListItemDialog = delegate (string strList, string strType) { return AskNewListItem(host, strList, strType); };
            host.ListChanged = delegate (string strList) { AgentOLBWorkflow.GetInstance.HandleDataChange(strList, "Add"); };
            host.TransactionsChanged = delegate
            {
                host.GetWorkflowData(out strSchema, out strXml);
                AgentOLBWorkflow.GetInstance.HandleNotification(strSchema, strXml);
            };
            KeyForwarder keys = new KeyForwarder();
            Application.AddMessageFilter(keys);
            form.FormClosed += delegate
            {
                Application.RemoveMessageFilter(keys);
                AgentOLBWorkflow.GetInstance.CleanOLBWorkflow();
            };
            host.HostWindowHandler = delegate (string strWindow)
            {
                if (strWindow == "OnUIClose")
                {
                    form.Close();
                    return 0;
                }
                if (strWindow == "AddMultiple")
                {
                    host.GetWorkflowData(out strSchema, out strXml);
                    Control addMultiple = Control.FromHandle(AgentOLBWorkflow.GetInstance.RunAddMultiple(strSchema, strXml, 0));
                    Form addMultipleForm = Program.HostForm(addMultiple, "Add Multiple", 800, 620);
                    MenuStrip addMultipleMenu = EditMenu(host, addMultiple);
                    addMultipleForm.Controls.Add(addMultipleMenu);
                    addMultipleForm.MainMenuStrip = addMultipleMenu;
                    addMultipleForm.Show(form);
                    return 0;
                }
                return 1;
            };
            return form;
        }

        /// <summary>
        /// The host's Edit menu over a hosted window: each item is sent to the window as the
        /// command of its id; Delete Line while the workflow says a split line is active.
        /// </summary>
        private static MenuStrip EditMenu(OlbHost host, Control window)
        {
            ToolStripMenuItem edit = new ToolStripMenuItem("Edit");
            foreach (Tuple<string, int> item in new[] { Tuple.Create("Cut", MI_CUT), Tuple.Create("Copy", MI_COPY), Tuple.Create("Paste", MI_PASTE),
                Tuple.Create("Delete Line", MI_DELETELINE), Tuple.Create("Edit Transaction", MI_EDIT) })
            {
                int nCommand = item.Item2;
                edit.DropDownItems.Add(item.Item1, null, delegate { SendCommand(window, nCommand); }).Name = item.Item1;
            }
            edit.DropDownOpening += delegate { edit.DropDownItems["Delete Line"].Enabled = host.GridRowActive; };
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(edit);
            return menu;
        }

        public static void SendCommand(Control window, int nCommand)
        {
            Message message = Message.Create(window.Handle, WM_COMMAND, (IntPtr)nCommand, IntPtr.Zero);
            window.WindowTarget.OnMessage(ref message);
        }

        /// <summary>
        /// The host's keys to a hosted window: Tab, Enter and Esc as key messages whose lParam is
        /// the modifier held (Shift with Tab, Ctrl with Enter); Alt with a letter or digit as the
        /// host's accelerator (the workflow) or as the key itself (Add Multiple); F1 as Windows
        /// turns it into a help request. False for other keys, which the window's controls take.
        /// </summary>
        public static bool SendKey(Control window, Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            bool bLetterOrDigit = key >= Keys.A && key <= Keys.Z || key >= Keys.D0 && key <= Keys.D9;
            Message message;
            if ((keyData & Keys.Alt) != 0 && bLetterOrDigit)
            {
                int nAccelerator = key >= Keys.A ? FIRST_ACCEL + (key - Keys.A) : FIRST_ACCEL + 26 + (key - Keys.D0);
                message = Message.Create(window.Handle, WM_SYSKEYDOWN, (IntPtr)(window is UICtrl_OLBWorkflow ? nAccelerator : (int)key), IntPtr.Zero);
            }
            else if (key == Keys.Tab || key == Keys.Enter || key == Keys.Escape)
            {
                Keys modifier = key == Keys.Tab ? Keys.Shift : key == Keys.Enter ? Keys.Control : Keys.None;
                Keys modifierKey = key == Keys.Tab ? Keys.ShiftKey : Keys.ControlKey;
                message = Message.Create(window.Handle, WM_KEYDOWN, (IntPtr)(int)key,
                    (IntPtr)(modifier != Keys.None && (keyData & modifier) != 0 ? (int)modifierKey : 0));
            }
            else if (keyData == Keys.F1)
            {
                message = Message.Create(window.Handle, WM_HELP, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                return false;
            }
            window.WindowTarget.OnMessage(ref message);
            return true;
        }

        /// <summary>
        /// Takes the host's keys pressed in a hosted window before its controls do, as the host's
        /// message loop did; an open drop-down list keeps Enter and Esc, an open host menu all keys.
        /// </summary>
        private class KeyForwarder : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                {
                    return false;
                }
                Control window = Control.FromChildHandle(m.HWnd);
                ComboBox comboBox = window as ComboBox ?? (window == null ? null : window.Parent as ComboBox);
                DataGridView grid = null;
                while (window != null && !(window is UICtrl_OLBWorkflow) && !(window is UICtrl_AddMultiple))
                {
                    grid = grid ?? window as DataGridView;
                    window = window.Parent;
                }
                Keys key = (Keys)(int)m.WParam & Keys.KeyCode;
                Form form = window == null ? null : window.FindForm();
                if (window == null || comboBox != null && comboBox.DroppedDown && key != Keys.Tab
                    || form.MainMenuStrip != null && form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Any(i => i.DropDown.Visible))
                {
                    return false;
                }
                if (key == Keys.Tab && grid != null && !grid.StandardTab && grid.CurrentCell != null)
                {
                    MoveToNextCell(grid, (Control.ModifierKeys & Keys.Shift) == 0);
                }
                return SendKey(window, key | Control.ModifierKeys);
            }

            /// <summary>
            /// As under the native host, a grid takes Tab to its next visible cell (the first of
            /// the next row after the last) before the window's key message goes on from there.
            /// </summary>
            private static void MoveToNextCell(DataGridView grid, bool bForward)
            {
                DataGridViewColumn[] columns = PelbeTec.OLBUIUtility.GetVisibleColumns(grid);
                int nColumn = Array.IndexOf(columns, grid.CurrentCell.OwningColumn) + (bForward ? 1 : -1);
                int nRow = grid.CurrentCell.RowIndex;
                if (nColumn < 0 || nColumn >= columns.Length)
                {
                    nRow += bForward ? 1 : -1;
                    nColumn = bForward ? 0 : columns.Length - 1;
                }
                if (nRow >= 0 && nRow < grid.Rows.Count)
                {
                    grid.EndEdit();
                    grid.CurrentCell = grid.Rows[nRow].Cells[columns[nColumn].Index];
                }
            }
        }

        /// <summary>
        /// The host's New dialog for a list: the new entry's name and, for accounts and names, its
        /// type (strType offered first); null when cancelled. A name the list holds is refused.
        /// </summary>
        private static string[] AskNewListItem(OlbHost host, string strList, string strType)
        {
            string[] types = strList == "Account" ? AccountTypes : strList == "Name" ? NameTypes : new string[0];
            using (Form dialog = new Form { Text = "New " + strList, ClientSize = new Size(340, 110), FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent })
            {
                TextBox name = new TextBox { Location = new Point(90, 12), Width = 238 };
                ComboBox type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 42), Width = 238, Enabled = types.Length > 0 };
                type.Items.AddRange(types);
                type.SelectedItem = types.Contains(strType) ? strType : types.FirstOrDefault();
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(172, 76) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(254, 76) };
                dialog.Controls.AddRange(new Control[] { new Label { Text = "Name", Location = new Point(8, 15), AutoSize = true }, name,
                    new Label { Text = "Type", Location = new Point(8, 45), AutoSize = true }, type, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                dialog.FormClosing += delegate (object sender, FormClosingEventArgs e)
                {
                    if (dialog.DialogResult == DialogResult.OK && (name.Text.Trim().Length == 0 || host.HasListItem(strList, name.Text.Trim())))
                    {
                        MessageBox.Show(name.Text.Trim().Length == 0 ? "Enter a name." : "\"" + name.Text.Trim() + "\" is already in the list.", dialog.Text);
                        e.Cancel = true;
                    }
                };
                return dialog.ShowDialog() == DialogResult.OK ? new[] { name.Text.Trim(), type.SelectedItem as string ?? "" } : null;
            }
        }

        /// <summary>
        /// Selects a downloaded row as the user would; a row the list hides is shown first, as the
        /// host's Alt+S does.
        /// </summary>
        public static bool SelectRow(UICtrl_OLBWorkflow workflow, string strID)
        {
            DataGridView grid = FindGrid(workflow);
            for (int nTries = 0; FindRow(grid, strID) == null && nTries < 2; nTries++)
            {
                SendKey(workflow, Keys.Alt | Keys.S);
            }
            DataGridViewRow row = FindRow(grid, strID);
            if (row == null)
            {
                return false;
            }
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            Application.DoEvents();
            return true;
        }

        public static DataGridView FindGrid(UICtrl_OLBWorkflow workflow)
        {
            return (DataGridView)workflow.Controls.Find("m_ctrlDownloadedTransactions", true)[0].Controls.Find("m_DataGridView", true)[0];
        }

        private static DataGridViewRow FindRow(DataGridView grid, string strID)
        {
            return grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => strID.Equals(r.Cells["ID"].Value));
        }

        private static void PrintList(UICtrl_OLBWorkflow workflow)
        {
            Console.WriteLine("account: " + workflow.m_LabelQBAcctName.Text);
            PictureBox logo = (PictureBox)workflow.Controls.Find("m_PictureBoxFILogo", true)[0];
            Console.WriteLine("logo: " + (string.IsNullOrEmpty(logo.ImageLocation) ? "the generic bank logo" : "the bank's, " + logo.ImageLocation));
            Console.WriteLine("to review: " + workflow.m_LabelTotalDownloadedTranscationsCount.Text + " (unmatched " + workflow.m_LabelNumberUnMatched.Text
                + ", matched " + workflow.m_LabelNumberMatched.Text + ", renamed " + workflow.m_LabelNumberRenamed.Text + ")");
            PrintGrid(FindGrid(workflow), "  ");
            Console.WriteLine("right-hand pane: " + workflow.m_LabelRightSideTitle.Text.Replace("\n", " "));
        }

        private static void PrintGrid(DataGridView grid, string strIndent)
        {
            DataGridViewColumn[] columns = PelbeTec.OLBUIUtility.GetVisibleColumns(grid);
            Console.WriteLine(strIndent + string.Join(" | ", columns.Select(c => c.HeaderText)));
            foreach (DataGridViewRow row in grid.Rows)
            {
                Console.WriteLine(strIndent + string.Join(" | ", columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue))));
            }
        }

        /// <summary>
        /// Prints the right-hand side as shown: its title, the pane's visible fields and grids, and
        /// the options and buttons beside it.
        /// </summary>
        public static void PrintPane(UICtrl_OLBWorkflow workflow)
        {
            Control rightHandSide = workflow.panel2;
            Console.WriteLine("right-hand pane: " + workflow.m_LabelRightSideTitle.Text.Replace("\n", " "));
            foreach (Control pane in rightHandSide.Controls.Cast<Control>().Where(c => c.Visible && c is UserControl))
            {
                Console.WriteLine("[" + pane.GetType().Name + "]");
                PrintControls(pane, "  ");
            }
            Console.WriteLine("options: " + (workflow.m_ctrlTransactionOptions.Visible ? "shown" : workflow.m_LinkShowOptions.Visible ? "hidden" : "none")
                + ", buttons: " + string.Join(", ", new[] { workflow.m_BtnAcceptAddToQB, workflow.m_BtnNotAMatch }.Where(b => b.Visible).Select(b => b.Text.Replace("&", ""))));
        }

        private static void PrintControls(Control parent, string strIndent)
        {
            foreach (Control control in parent.Controls.Cast<Control>().Where(c => c.Visible).OrderBy(c => c.Top).ThenBy(c => c.Left))
            {
                if (control is DataGridView)
                {
                    if (((DataGridView)control).Rows.Count > 0)
                    {
                        PrintGrid((DataGridView)control, strIndent);
                    }
                }
                else if (control is TextBoxBase || control is ComboBox || control is DateTimePicker)
                {
                    Console.WriteLine(strIndent + (control.Name.Length > 0 ? control.Name + ": " : "") + "[" + control.Text + "]");
                }
                else if (control is Label || control is ButtonBase)
                {
                    if (control.Text.Length > 0)
                    {
                        Console.WriteLine(strIndent + control.Text.Replace("&", ""));
                    }
                }
                else
                {
                    PrintControls(control, strIndent);
                }
            }
        }
    }
}
