namespace OBLCommonObjsLibrary
{
    /// <summary>
    /// The window messages the host forwards to the online banking windows.
    /// </summary>
    public enum MSG
    {
        WM_KEYDOWN = 0x0100,
        WM_SYSKEYDOWN = 0x0104,
        WM_COMMAND = 0x0111,
    }
}
