namespace OBLCommonObjsLibrary
{
    /// <summary>
    /// Virtual key codes as the host sends them in wParam (and, for modifiers, in lParam).
    /// </summary>
    public enum KEYDATA
    {
        VK_TAB = 0x09,
        VK_RETURN = 0x0D,
        VK_SHIFT = 0x10,
        VK_ESCAPE = 0x1B,
        VK_A = 0x41,
        VK_M = 0x4D,
        VK_R = 0x52,
        VK_U = 0x55,
    }
}
