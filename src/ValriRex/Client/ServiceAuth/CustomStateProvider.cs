/*
 * Supplies Blazor's authentication state from the user reported by the auth API, and wraps login,
 * logout and registration so components are told when that state changes. The current user is
 * cached and fetched again only while it is not authenticated, so an anonymous visitor causes a
 * server call on each state request. Claims are built from the user's name and claim pairs. Any
 * error while fetching the user is written to the console and yields an anonymous state.
 */
using System.Security.Claims;
using ValriRex.Services.AuthService;
using ValriRex.Shared.Auth;
using Microsoft.AspNetCore.Components.Authorization;

namespace ValriRex.Client.ServiceAuth
{
    public class CustomStateProvider : AuthenticationStateProvider
    {
        private readonly IAuthService api;
        private ValriRex.Shared.Auth.CurrentUser _currentUser;

        public CustomStateProvider(IAuthService _api)
        {
            api = _api;
        }
        private ClaimsIdentity identity = new();
        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            // This local shadows the identity field, so the returned state is rebuilt from the
            // current user and ignores what Login or Logout store in the field.
            var identity = new ClaimsIdentity();
            try
            {
                var state = await GetCurrentUser();
                if (state.IsAuthenticated)
                {
                    // The user name becomes the standard Name claim, followed by one claim per
                    // Key/Value pair in the user's claims.
                    var claims = new[] { new Claim(ClaimTypes.Name, _currentUser.UserName) }.Concat(_currentUser.Claims.Select(c => new Claim(c.Key, c.Value)));

                    // A non-empty authentication type is what makes IsAuthenticated true; the
                    // empty identity created above stays anonymous.
                    identity = new ClaimsIdentity(claims, "Server authentication");
                }
            }
            catch (HttpRequestException ex)
            {
                Console.WriteLine(ex.Message);
            }
            catch (System.Exception exp)
            {
                System.Console.WriteLine(exp.Message);
            }

            return await Task.FromResult(new AuthenticationState(new ClaimsPrincipal(identity)));
        }
        private async Task SetUserAuthenticated()
        {
            identity = new ClaimsIdentity();
            try
            {
                var state = await GetCurrentUser();
                if (state.IsAuthenticated)
                {
                    var claims = new[] { new Claim(ClaimTypes.Name, _currentUser.UserName) }.Concat(_currentUser.Claims.Select(c => new Claim(c.Key, c.Value)));

                    identity = new ClaimsIdentity(claims, "Server authentication");

                }
            }
            catch (HttpRequestException ex)
            {
                Console.WriteLine(ex.Message);
            }
            catch (System.Exception exp)
            {
                System.Console.WriteLine(exp.Message);
            }
        }
        private async Task<ValriRex.Shared.Auth.CurrentUser> GetCurrentUser()
        {
            // The cached user is reused only while it is authenticated; otherwise the API is asked
            // again on every call.
            if (_currentUser != null && _currentUser.IsAuthenticated)
                return _currentUser;

            _currentUser = await api.CurrentUserInfo();
            return _currentUser;
        }
        public async Task Logout()
        {

            await api.Logout();
            identity = new();
            _currentUser = null; 
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
            return;
        }
        public async Task<bool> Login(LoginRequest loginParameters)
        {
            await api.Login(loginParameters);

            // Clearing the cache makes the next lookup fetch the user again from the API after the
            // login call.
            _currentUser = null;
            await SetUserAuthenticated();
            // NotifyUserAuthentication is async void, so this call is not awaited and Login can
            // return before listeners are notified; true is returned whenever api.Login does not
            // throw.
            NotifyUserAuthentication();
            return await Task.FromResult(true);
        }
        public  async void NotifyUserAuthentication()
        {

            var authState = Task.FromResult(await GetAuthenticationStateAsync());
            NotifyAuthenticationStateChanged(authState);
        }

        public async Task Register(RegisterRequest registerParameters)
        {
            await api.Register(registerParameters);
            // The cached user is not cleared here, so a cached authenticated user is still what
            // the new state reports.
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());

            return ;
        }
    }
}
