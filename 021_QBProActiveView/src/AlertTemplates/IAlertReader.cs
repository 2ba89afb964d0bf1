/*
 * Reloads configuration when asked and returns the current proactive configuration object.
 */
using QBProActiveView.AlertsEngine;

namespace QBProActiveView.AlertTemplates
{
    public interface IAlertReader
    {
        void RefreshConfiguration();
        QBProactive GetProActiveConfiguration();
    }
}
