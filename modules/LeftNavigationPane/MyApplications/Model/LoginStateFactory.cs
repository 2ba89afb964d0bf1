/*
 * One shared LoginContext and one shared LoginStateManager; LoginState's refresh writes what it
 * finds into the manager, and readers get it back through GetCurrentState. CurrentState starts as
 * SignedOut, the enum's first member, until a refresh sets it.
 */
namespace LeftNavigationPane.MyApplications.Model
{
    using LeftNavigationPane.MyApplications.ViewModel;

    public enum LoginStates { SignedOut, SignedIn }

    /// <summary>
    /// The My Applications pane's sign-in context and the state it last found.
    /// </summary>
    public static class LoginStateFactory
    {
        private static readonly LoginContext _context = new LoginContext();
        private static readonly LoginStateManager _stateManager = new LoginStateManager();

        public static LoginContext GetCurrentContext()
        {
            return _context;
        }

        public static LoginStateManager GetStateManager()
        {
            return _stateManager;
        }
    }

    public class LoginContext
    {
        /// <summary>
        /// Created once with the context, so every caller refreshes the same LoginState.
        /// </summary>
        public LoginState State { get; } = new LoginState();
    }

    public class LoginStateManager
    {
        public LoginStates CurrentState { get; set; }

        public LoginStates GetCurrentState()
        {
            return CurrentState;
        }
    }
}
