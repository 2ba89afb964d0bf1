namespace LeftNavigationPane.MyApplications.ViewModel
{
    using System;
    using LeftNavigationPane.MyApplications.Model;
    using SetUp.QIM;

    /// <summary>
    /// Works out whether the user is signed in to the online account. A refresh after the first
    /// asks again only when isRefreshMandatory is set.
    /// </summary>
    public class LoginState
    {
        public static bool isRefreshMandatory;
        private bool _refreshed;

        public event EventHandler Refreshed;

        public void Refresh()
        {
            if (_refreshed && !isRefreshMandatory)
            {
                return;
            }
            isRefreshMandatory = false;
            _refreshed = true;
            LoginStateFactory.GetStateManager().CurrentState = string.IsNullOrEmpty(QBIdentityManager.Instance.GetCurrentIAMUser()) ? LoginStates.SignedOut : LoginStates.SignedIn;
            Refreshed?.Invoke(this, EventArgs.Empty);
        }
    }
}
