/*
 * Hosts a WinForms pane for one transaction in a modal WPF window, with an add button and, for
 * matched transactions only, a not-a-match button, both calling the shared workflow model. On
 * close, the pane returns to the parent it had on entry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using OLB_Workflow.WPF.Model;

namespace OLB_Workflow.WPF.View
{
    /// <summary>
    /// Shows a WinForms right-hand pane for one row of the WPF workflow, in a window of its own
    /// with the pane's add and not-a-match commands; the pane goes back to its owner on close.
    /// </summary>
    public static class OlbRHViewHelper
    {
        public static void LaunchRHView(System.Windows.Forms.Control control, OlbTransaction transaction)
        {
            // Read before the host takes the control, because hosting moves it out of its current
            // parent; if null, the control is not re-parented on close.
            System.Windows.Forms.Control owner = control.Parent;
            WindowsFormsHost host = new WindowsFormsHost { Child = control, Width = control.Width, Height = control.Height };
            control.Show();
            Window window = new Window { Title = transaction.DownloadedName, SizeToContent = SizeToContent.WidthAndHeight };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            Button addButton = new Button { Content = "Add to FenriVex", Margin = new Thickness(4) };
            addButton.Click += delegate
            {
                // When the model reports failure the window stays open, so the user can correct
                // the pane and retry.
                if (OlbWorkflowModel.GetInstance().AddToFenrivexRHS(transaction))
                {
                    window.Close();
                }
            };
            buttons.Children.Add(addButton);
            if (transaction.CurrentStatus == OlbTransaction.Status.Matched)
            {
                Button unmatchButton = new Button { Content = "Not a Match", Margin = new Thickness(4) };
                unmatchButton.Click += delegate { OlbWorkflowModel.GetInstance().DoUnmatchFenrivexRHS(transaction); window.Close(); };
                buttons.Children.Add(unmatchButton);
            }
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            // Added last so the host fills the space left above the bottom-docked buttons.
            panel.Children.Add(host);
            window.Content = panel;
            window.Closed += delegate
            {
                // Detaching first frees the control so its owner can take it back.
                host.Child = null;
                if (owner != null)
                {
                    owner.Controls.Add(control);
                }
            };
            // Blocks until the window closes.
            window.ShowDialog();
        }
    }
}
