// Stand-in for the third-party skin ActiveX control (AxXtremeSkinFramework.AxSkinFramework) that
// painted the help windows in the product's skin. Skinning is off here: it loads no skin.
using System.Windows.Forms;

namespace AxXtremeSkinFramework
{
    public class AxSkinFramework : Control, System.ComponentModel.ISupportInitialize
    {
        public bool AutoApplyNewThreads { get; set; }

        public bool AutoApplyNewWindows { get; set; }

        public bool LoadSkin(string skinPath, string skinName)
        {
            return false;
        }

        public void ApplyWindow(int hWnd)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
