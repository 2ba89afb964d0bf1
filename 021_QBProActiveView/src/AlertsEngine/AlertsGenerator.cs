namespace QBProActiveView.AlertsEngine
{
    /// <summary>
    /// Drives the maintenance alerts; the host tells it whether the company file is open in
    /// multi-user mode, which picks the severity of the memory alert.
    /// </summary>
    public class AlertsGenerator
    {
        public static bool IsMultiUserMode { get; set; }
    }
}
