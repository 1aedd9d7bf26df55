/*
 * Holds the client's shared change events and a thin bridge to the auth service. Components
 * subscribe to the events, and services raise them through the Notify methods. FetchSystemSettings
 * writes the server's settings into a static field shared by all code that reads
 * ApplicationConstants.
 */
using Blazored.LocalStorage;
using ValriRex.Services.AuthService;
using ValriRex.Shared.Auth;
using ValriRex.Shared.Helper;

namespace ValriRex.Services.ClientDataService
{
    public class StateManagment : IStateManagment
    {
        #region Fields

        public IAuthService AuthService { get; set; }
        private ILocalStorageService localStorageService { get; set; }

        #endregion Fields

        #region Constructors

        public StateManagment(ILocalStorageService _localStorageService,
            IAuthService _authService)
        {
            this.localStorageService = _localStorageService;
            this.AuthService = _authService;
        }

        #endregion Constructors

        #region Methods

        public event Action OnChange;
        public event Action OnChangeNotifcationRead;
        public event Action OnProfileChanged;
        public event Action OnBodyClicked;
        /// <summary>
        /// Because each event is invoked through ?., every Notify call does nothing when there are
        /// no subscribers.
        /// </summary>
        public void NotifyStateChanged() => OnChange?.Invoke();

        public void NotifyStateChangedNotification() => OnChangeNotifcationRead?.Invoke();

        public void NotifyProfileChanged() => OnProfileChanged?.Invoke();

        public void NotifyBodyClicked() => OnBodyClicked?.Invoke();

        public async Task FetchSystemSettings()
        {
            // Overwrites the static settings model, so after this completes every reader sees the
            // latest fetch.
            ApplicationConstants.ApplicationSystemSettingsModel = await AuthService.GetSystemSettingAsync();
        }
        public async Task<CurrentUser> FetchCurrentUser()
        {
            return await AuthService.CurrentUserInfo();

        }
        #endregion Methods
    }
}
