namespace PelbeTec
{
    /// <summary>
    /// Notifications the inputs send up to the workflow window so that the host can enable Cut,
    /// Copy and Paste, and the grids' row-maintenance hooks.
    /// </summary>
    public delegate void TextSelectedHandler();
    public delegate void TextUnSelectedHandler();
    public delegate void PastableComponentEnterHandler();
    public delegate void PastableComponentLeaveHandler();
    public delegate void D_MaintainGridRows();
    public delegate void D_UpdateRowData();
}
