// Stand-in for the native host's feature bridge as the transaction left pane calls it: the host takes
// the key pressed in the pane as if pressed in its own form. The stand-in records each key it is handed.
using System.Collections.Generic;

namespace TransactionLeftPane
{
    public static class FEATURESBRIDGE
    {
        public static readonly List<string> KeysDown = new List<string>();

        public static void setKeyDown(short keyCode, long scanCode)
        {
            KeysDown.Add(keyCode + "/" + scanCode);
        }
    }
}
