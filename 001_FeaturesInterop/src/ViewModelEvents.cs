using System;
using QBProActiveView.DashBoard.ViewModel;

// The bridge's own managed classes that stand between a view model's events and the host: the host
// holds each through a gcroot slot of its native wrapper (Set...Handle).

internal class LeadViewModelEvents { }

internal class AttachDialogViewModelEvents { }

internal class DocCenterViewModelEvents { }

internal class MiniDocCenterViewModelEvents { }

internal class QBMoneyBarViewModelEvent { }

internal class QBMoneyBarEmailCViewModelEvent { }

internal class ViewModelEvents { }

internal class QBCalendarViewModelEvents { }

internal class QBFormNavBarViewModelEvents { }

internal class QBMaintenanceAlertViewModelEvents { }

internal class SetUpTasksViewModelEvents { }

internal class StickyNoteViewModelEvents { }

internal class QBTemplateCmdHandler { }

/// <summary>
/// Holds the diagnostics dashboard's view model once the first refresh has built it.
/// </summary>
internal class QBDiagnosticsDashboardViewModelEvents
{
    private static readonly QBDiagnosticsDashboardViewModelEvents _instance = new QBDiagnosticsDashboardViewModelEvents();

    internal static QBDiagnosticsDashboardViewModelEvents getInstance()
    {
        return _instance;
    }

    internal DashboardViewModel DashboardViewModel { get; private set; }

    internal void SetDashboardViewModelEvent(DashboardViewModel dashboardViewModel)
    {
        DashboardViewModel = dashboardViewModel;
    }
}

internal class ToDoViewModelEvents : IDisposable
{
    public void Dispose()
    {
    }
}
