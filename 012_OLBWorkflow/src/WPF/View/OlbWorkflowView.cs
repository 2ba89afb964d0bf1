/*
 * Builds the workflow window in code and ties it to the single model instance returned by
 * GetInstance. The constructor makes this view the CurrentView and lays out a DockPanel: the
 * buttons dock at the bottom, the error text at the top, and the grid fills the rest. It then
 * gives the model callbacks for full and partial refresh, error text, loading and progress. Every
 * refresh rebinds the grid to the model's TransactionList. Row actions come back through
 * LaunchRowActionAdd, which commits the edited row before the model acts.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using OLB_Workflow.WPF.Model;

namespace OLB_Workflow.WPF.View
{
    /// <summary>
    /// The WPF version of the workflow window: the model's rows with their action menus, and the
    /// Add Selected, Finish Later and Help commands. The model reaches the view that is open
    /// through CurrentView and refreshes it through the callbacks the view gives it.
    /// </summary>
    public class OlbWorkflowView : UserControl
    {
        private readonly DataGrid m_Grid = new DataGrid();
        private readonly TextBlock m_TextError = new TextBlock();

        public static OlbWorkflowView CurrentView { get; private set; }

        public OlbWorkflowView()
        {
            // Each new view replaces the previous one here, so the model always reaches the most
            // recently constructed window.
            CurrentView = this;
            OlbWorkflowModel model = OlbWorkflowModel.GetInstance();
            // Columns are declared by hand, so only these bound properties show, in this order.
            m_Grid.AutoGenerateColumns = false;
            m_Grid.CanUserAddRows = false;
            // The tick column stays editable and writes IsSelected, which is the property the Add
            // Selected button filters on.
            m_Grid.Columns.Add(new DataGridCheckBoxColumn { Header = "", Binding = new Binding("IsSelected") });
            AddTextColumn("Status", "StatusAbbreviation");
            AddTextColumn("Date", "GetShortdate");
            AddTextColumn("Downloaded As", "DownloadedName");
            // Payee and Account are added without IsReadOnly, unlike the AddTextColumn columns, so
            // the user can edit them in the grid.
            m_Grid.Columns.Add(new DataGridTextColumn { Header = "Payee", Binding = new Binding("PayeeName") });
            m_Grid.Columns.Add(new DataGridTextColumn { Header = "Account", Binding = new Binding("Account") });
            AddTextColumn("Type", "GetTransactionLable");
            AddTextColumn("Amount", "GetTransactionValue");
            // Each row's Action cell gets its own ComboBox built from this factory. The TwoWay
            // binding with PropertyChanged writes a choice to SelectedComboItem as soon as it is
            // picked, not when the cell ends editing.
            FrameworkElementFactory comboBox = new FrameworkElementFactory(typeof(ComboBox));
            comboBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ActionItems"));
            comboBox.SetBinding(Selector.SelectedItemProperty,
                new Binding("SelectedComboItem") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            m_Grid.Columns.Add(new DataGridTemplateColumn { Header = "Action", CellTemplate = new DataTemplate { VisualTree = comboBox } });

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            // The ticked rows are read when the button is clicked. ToList copies them into a new
            // list, so later changes to TransactionList do not change what the model was given.
            buttons.Children.Add(NewButton("Add Selected", delegate { model.LaunchAddWorkflow(model.TransactionList.Where(t => t.IsSelected).ToList()); }));
            buttons.Children.Add(NewButton("Finish Later", delegate { model.DoCloseQBFormTransactionList(); }));
            buttons.Children.Add(NewButton("Help", delegate { model.HandleHelp(); }));
            // A DockPanel fills the remaining space with its last child, so the grid must be added
            // after the buttons and the error text.
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            DockPanel.SetDock(m_TextError, Dock.Top);
            panel.Children.Add(buttons);
            panel.Children.Add(m_TextError);
            panel.Children.Add(m_Grid);
            Content = panel;

            model.SetGridRefreshCallback(RefreshGrid);
            // A partial refresh has the model update its transactions first, then rebinds the grid
            // to the result.
            model.SetGridPartialRefreshCallback(delegate { model.UpdateTransactions(); RefreshGrid(); });
            model.SetErrorCallback(delegate (string strError) { m_TextError.Text = strError; });
            // While loading, the whole control is disabled. While in progress, the wait cursor
            // shows; null hands the cursor back to the parent.
            model.SetLoadingCallback(delegate (bool bLoading) { IsEnabled = !bLoading; });
            model.SetProgressCallback(delegate (bool bInProgress) { Cursor = bInProgress ? System.Windows.Input.Cursors.Wait : null; });
            // The first fill runs only after every callback is registered.
            RefreshGrid();
        }

        private void AddTextColumn(string strHeader, string strPath)
        {
            m_Grid.Columns.Add(new DataGridTextColumn { Header = strHeader, Binding = new Binding(strPath), IsReadOnly = true });
        }

        private static Button NewButton(string strText, RoutedEventHandler handler)
        {
            Button button = new Button { Content = strText, Margin = new Thickness(4), Padding = new Thickness(8, 2, 8, 2) };
            button.Click += handler;
            return button;
        }

        private void RefreshGrid()
        {
            // Clearing first makes the next assignment count as a change even when TransactionList
            // is the same object, so the grid re-reads its rows.
            m_Grid.ItemsSource = null;
            m_Grid.ItemsSource = OlbWorkflowModel.GetInstance().TransactionList;
        }

        /// <summary>
        /// Commits the row being edited first, so the add uses what the user typed.
        /// </summary>
        public void LaunchRowActionAdd(OlbTransaction transaction)
        {
            // Writes any pending cell edit in the current row, such as a typed payee, to its bound
            // transaction before the model acts on it.
            m_Grid.CommitEdit(DataGridEditingUnit.Row, true);
            OlbWorkflowModel.GetInstance().LaunchRowActionAdd(transaction);
        }
    }
}
