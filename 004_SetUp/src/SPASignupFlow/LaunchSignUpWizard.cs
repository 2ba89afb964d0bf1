/*
 * Builds a signup web address from a setting and account values read through ProxyToQB, then opens
 * it in the QB browser, preferring a hydrated address from GetHydrationURLFromIAM. LaunchWizard
 * calls ConstructSignupURL first, which writes targetURL. Set PaymentAccessCode on the shared
 * Instance before launching, or the query carries its initial value.
 */
using System;
using IPPLogin.Utils.Hydration;
using System.Web;
using SetUp.Utils;

namespace SPASignupFlow
{
    public class LaunchSignUpWizard
    {
        const string baseSignupURL = "MAS.QBPayments.SPA.SignupURL";
        private ProxyToQB m_ProxyToQB;

        /// <summary>
        /// Created lazily by Instance on first access and reused afterwards, so PaymentAccessCode
        /// and targetURL carry over between launches.
        /// </summary>
        private static LaunchSignUpWizard _signupWizardInstance;
        public static LaunchSignUpWizard Instance
        {
            get
            {
                if (_signupWizardInstance == null)
                {
                    _signupWizardInstance = new LaunchSignUpWizard();
                }
                return _signupWizardInstance;
            }
        }

        LaunchSignUpWizard()
        {
            // Sent as p_prioritycode when no caller assigns a code before LaunchWizard.
            PaymentAccessCode = "NOTSET";
            m_ProxyToQB = new ProxyToQB();
        }
        
        public string PaymentAccessCode
        {
            set;
            get;
        }

        public string targetURL
        {
            set;
            get;
        }

        public void LaunchWizard()
        {
            ConstructSignupURL();
            string hydratedURL = IPPLogin.Utils.Hydration.Hydration.GetHydrationURLFromIAM(targetURL);
            string expiringHydratedURL = String.Empty;
            if (!String.IsNullOrEmpty(hydratedURL))
            {
                string[] urlParts = hydratedURL.Split('?');
                // Only the text between the first and second '?' is encoded, as one value:
                // "h?a=1&b=2" becomes "h?a%3d1%26b%3d2".
                expiringHydratedURL = String.Format("{0}?{1}", urlParts[0], HttpUtility.UrlEncode(urlParts[1]));
            }
            // Falls back to the unhydrated targetURL when hydration returned nothing.
            if (String.IsNullOrWhiteSpace(expiringHydratedURL))
            {
                m_ProxyToQB.OpenURLinQBBrowser(targetURL);
            }
            else
            {
                m_ProxyToQB.OpenURLinQBBrowser(expiringHydratedURL);
            }
           
        }

        void ConstructSignupURL()
        {
            string baseURL = m_ProxyToQB.GetSBSSettingsFor(LaunchSignUpWizard.baseSignupURL);
            string SBSstatus = m_ProxyToQB.GetSPAStatus();
            string masterAccountId = m_ProxyToQB.GetMasterAccountId();
            string realmId = m_ProxyToQB.GetRealmId();
            targetURL = String.Format("{0}?status={1}&realm={2}&masterAccountId={3}&p_prioritycode={4}", baseURL, SBSstatus, realmId, masterAccountId, PaymentAccessCode);
        }
    }
}
