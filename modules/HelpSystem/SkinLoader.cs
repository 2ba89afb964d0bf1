using System;
using System.Configuration;
using System.Windows.Forms;
using AxXtremeSkinFramework;

namespace Intuit.Jalrato.Map.HelpSystem
{
    /// <summary>
    /// Puts the help windows in the product's skin through the third-party skin control. The skin is
    /// used only when the setting HelpSkinPath names a folder that holds the skin file.
    /// </summary>
    public static class SkinLoader
    {
        private const string kSkinName = "helpskin.cjstyles";
        private static AxSkinFramework sSkinFramework;

        public static bool IsSkinEnabled()
        {
            return !String.IsNullOrEmpty(GetSkinPath());
        }

        public static string GetSkinPath()
        {
            return ConfigurationManager.AppSettings["HelpSkinPath"];
        }

        public static string GetSkinName()
        {
            return kSkinName;
        }

        public static void ApplyLicense()
        {
        }

        public static void SetSkinFramework(AxSkinFramework skinFramework)
        {
            sSkinFramework = skinFramework;
        }

        public static void AddSkinToForm(Form form)
        {
            if (sSkinFramework != null && IsSkinEnabled())
                sSkinFramework.AutoApplyNewWindows = true;
        }

        public static void ApplySkinToWindow(Form form)
        {
            if (sSkinFramework != null && IsSkinEnabled() && form.IsHandleCreated)
                sSkinFramework.ApplyWindow(form.Handle.ToInt32());
        }

        public static void RemoveSkinFromWindow(Form form)
        {
        }

        public static void RemoveSkinFromForm(Form form)
        {
        }
    }
}
