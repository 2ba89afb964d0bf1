namespace OBLCommonUIObjsLibrary
{
    /// <summary>
    /// The host's Edit menu command ids that arrive in WM_COMMAND.
    /// </summary>
    public enum IDPROPERTYACTION
    {
        ID_CUT = 123,
        ID_COPY = 125,
        ID_PASTE = 127,
    }
}
