// Stand-in for the SHDocVw type library of Internet Explorer's WebBrowser control: the constants the
// help viewer passes to and receives from the browser (see AxSHDocVw.cs).
namespace SHDocVw
{
    public enum CommandStateChangeConstants
    {
        CSC_UPDATECOMMANDS = -1,
        CSC_NAVIGATEFORWARD = 1,
        CSC_NAVIGATEBACK = 2
    }

    public enum OLECMDID
    {
        OLECMDID_PRINT = 6
    }

    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_DODEFAULT = 0,
        OLECMDEXECOPT_PROMPTUSER = 1,
        OLECMDEXECOPT_DONTPROMPTUSER = 2
    }
}
