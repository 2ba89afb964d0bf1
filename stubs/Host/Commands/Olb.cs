using System;
using System.Linq;
using System.Windows.Forms;
using Interop.Olb;
using OLB_Workflow;

namespace Host.Commands
{
    /// <summary>
    /// Downloaded bank transactions: the host pushes one account's downloaded rows to the workflow,
    /// embeds the window it gets back, and answers the workflow's commands from its data.
    /// </summary>
    internal static class Olb
    {
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int ALT_S = 257 + 66 + 18;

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
            IntPtr hWnd = AgentOLBWorkflow.GetInstance.RunOLB_Workflow(strSchema, strXml, 0);
            workflow = (UICtrl_OLBWorkflow)Control.FromHandle(hWnd);
            Form form = Program.HostForm(workflow, "Online Banking - " + host.AccountName, 1120, 760);
            Control panelMain = workflow.Controls.Find("m_PanelMain", true)[0];
            form.Shown += delegate { form.ClientSize = new System.Drawing.Size(panelMain.Right + 20, panelMain.Bottom + 20); };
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
                    Program.HostForm(addMultiple, "Add Multiple", 800, 620).Show(form);
                    return 0;
                }
                return 1;
            };
            return form;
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
                Message message = Message.Create(workflow.Handle, WM_SYSKEYDOWN, (IntPtr)ALT_S, IntPtr.Zero);
                workflow.WindowTarget.OnMessage(ref message);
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

        private static DataGridView FindGrid(UICtrl_OLBWorkflow workflow)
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
            Console.WriteLine("logo: " + (Image(workflow, "m_PictureBoxFILogo") ? "the bank's, " + ((PictureBox)workflow.Controls.Find("m_PictureBoxFILogo", true)[0]).ImageLocation : "the generic bank logo"));
            Console.WriteLine("to review: " + workflow.m_LabelTotalDownloadedTranscationsCount.Text + " (unmatched " + workflow.m_LabelNumberUnMatched.Text
                + ", matched " + workflow.m_LabelNumberMatched.Text + ", renamed " + workflow.m_LabelNumberRenamed.Text + ")");
            PrintGrid(FindGrid(workflow), "  ");
            Console.WriteLine("right-hand pane: " + workflow.m_LabelRightSideTitle.Text.Replace("\n", " "));
        }

        private static bool Image(Control workflow, string strName)
        {
            PictureBox picture = (PictureBox)workflow.Controls.Find(strName, true)[0];
            return !string.IsNullOrEmpty(picture.ImageLocation);
        }

        private static void PrintGrid(DataGridView grid, string strIndent)
        {
            DataGridViewColumn[] columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();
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
