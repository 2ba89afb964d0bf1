namespace Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Support
{
    public enum WindowsMessages
    {
        WM_KEYDOWN = 0x0100,
        WM_KEYUP = 0x0101
    }

    public enum VirtualKeyCode
    {
        TAB = 0x09,
        CONTROL = 0x11
    }
}
