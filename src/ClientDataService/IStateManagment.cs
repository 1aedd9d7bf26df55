using ValriRex.Shared.Auth;
using System;
using System.Threading.Tasks;

namespace ValriRex.Services.ClientDataService
{
    /// <summary>
    /// Shared client state, passed around as events. Components subscribe to OnChange,
    /// OnChangeNotifcationRead, OnProfileChanged and OnBodyClicked, and the Notify methods exist to
    /// raise them. A subscriber should unsubscribe when it is disposed, because an event keeps a
    /// reference to each handler and so keeps the subscriber alive. FetchSystemSettings returns
    /// nothing, so the implementation holds the settings it loads.
    /// </summary>
    public interface IStateManagment
    {
        /// <summary>
        /// Event to observe state change for child components.
        /// </summary>
        event Action OnChange;

        /// <summary>
        /// Event to observe state change for child components.
        /// </summary>
        event Action OnChangeNotifcationRead;

        /// <summary>
        /// Event to observe profile image change for child components.
        /// </summary>
        event Action OnProfileChanged;

        /// <summary>
        /// Event to observe that the body has been clicked by the user.
        /// </summary>
        event Action OnBodyClicked;

        /// <summary>
        /// Method to notify state change to child components.
        /// </summary>
        void NotifyStateChanged();

        /// <summary>
        /// Method to notify state change to change number of notification.
        /// </summary>
        void NotifyStateChangedNotification();

        /// <summary>
        /// Method to notify profile image change to child components.
        /// </summary>
        void NotifyProfileChanged();

        /// <summary>
        /// Method to notify that the body has been clicked by the user.
        /// </summary>
        void NotifyBodyClicked();

        /// <summary>
        /// Method to fetch the system settings.
        /// </summary>
        /// <returns></returns>
        Task FetchSystemSettings();

        /// <summary>
        /// Method to fetch current user.
        /// </summary>
        /// <returns></returns>
        Task<CurrentUser> FetchCurrentUser();
    }
}
