/*
 * Client wrapper for the server's api/auth routes, covering sign-in, password flows, user records,
 * profile images and system settings, all sent through one named HttpClient. Most calls post JSON
 * and then run the response through EnsureApiCall, which turns a failed status into an exception
 * whose message is the server's reply. CurrentUserInfo fetches the signed-in user and stores it in
 * LoggedInUser, and GetClaimsIdentity and GetClaimsPrincipal build an identity from that result.
 * The three UploadProfileImage overloads send multipart form data and, if anything throws, return
 * empty results instead of an exception.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Authorization;
using ValriRex.Shared.Auth;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Forms;
using ValriRex.Client.ServiceAuth;
using ValriRex.Services.ClientDataService;
using ValriRex.Shared;
using ValriRex.Shared.Models.SystemCore;

namespace ValriRex.Services.AuthService;

public class AuthService : IAuthService
{
    /// <summary>
    /// Created once per service instance from the factory's "API" client; every route below is
    /// relative, so it resolves against that client's base address.
    /// </summary>
    private readonly HttpClient _httpClient;
    private ClaimsPrincipal claimsPrincipal;
    /// <summary>
    /// Written only by CurrentUserInfo on success; a failed fetch leaves the previous value in
    /// place.
    /// </summary>
    public CurrentUser LoggedInUser { get; set; }

    public AuthService(IHttpClientFactory httpClientFactory)
    {
        _httpClient = httpClientFactory.CreateClient("API");
    }

    /// <summary>
    /// Always throws, so callers never continue past an awaited call to it.
    /// </summary>
    private async Task ThrowHttpResponseMessage(HttpResponseMessage httpResponseMessage)
    {
        throw new Exception(await GetHttpResponseMessage(httpResponseMessage));
    }

    /// <summary>
    /// Reads the body as a JSON string such as "\"Email not found\""; a body that is not a JSON
    /// string makes this throw a deserialization error instead.
    /// </summary>
    private async Task<string?> GetHttpResponseMessage(HttpResponseMessage httpResponseMessage)
    {
        return await httpResponseMessage.Content.ReadFromJsonAsync<string>();
    }

    /// <summary>
    /// Does nothing on a success status; otherwise the HttpRequestException from
    /// EnsureSuccessStatusCode is replaced by an exception carrying the server's message.
    /// </summary>
    private async Task EnsureApiCall(HttpResponseMessage httpResponseMessage)
    {
        try
        {
            httpResponseMessage.EnsureSuccessStatusCode();
        }
        catch (Exception)
        {
            await ThrowHttpResponseMessage(httpResponseMessage);
        }
    }

    public async Task<CurrentUser> CurrentUserInfo()
    {
        try
        {
            // The Accept header lives on the shared client, so it also applies to later requests
            // from this instance; clearing it first keeps repeated calls from adding duplicate
            // entries.
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));

            var result = await _httpClient.GetAsync("api/auth/CurrentUserInfo");

            // Any failure here, whether network, a failed status or unreadable JSON, ends in the
            // catch below and yields null rather than an exception.
            await EnsureApiCall(result);
            if (result.IsSuccessStatusCode)
            {
                var currentUser = await result.Content.ReadFromJsonAsync<CurrentUser>();
                LoggedInUser = currentUser;
                return LoggedInUser;
            }
            else
            {
                return null;
            }
        }
        catch (Exception)
        {
            return null;
        }

    }

    /// <summary>
    /// With no user, or an unauthenticated one, the returned identity has no authentication type,
    /// so its IsAuthenticated is false. A Role entry holding "Admin,Editor" becomes two role
    /// claims, "Admin" and "Editor"; the parts are not trimmed, so "Admin, Editor" yields "
    /// Editor".
    /// </summary>
    public async Task<ClaimsIdentity> GetClaimsIdentity()
    {
        var identity = new ClaimsIdentity();
        CurrentUser userInfo = await CurrentUserInfo();
        if (userInfo != null && userInfo.IsAuthenticated)
        {
            var claims = new List<Claim>();
            foreach (KeyValuePair<string, string> keyValue in userInfo.Claims)
            {
                if (keyValue.Key == ClaimTypes.Role)
                {
                    var roles = (keyValue.Value).Split(',');
                    if (roles.Length > 0)
                    {
                        foreach (var keyValueRole in roles)
                        {
                            claims.Add(new Claim(
                            ClaimTypes.Role, keyValueRole));
                        }
                    }
                }
                else
                {
                    claims.Add(new Claim(keyValue.Key, keyValue.Value));
                }
            }
            // Giving a non-empty authentication type is what makes IsAuthenticated true on this
            // identity.
            identity = new ClaimsIdentity(claims, "CookieAuth");
        }
        return identity;
    }

    public async Task<ClaimsPrincipal?> GetClaimsPrincipal()
    {
        var identity = await GetClaimsIdentity();
        // Always returns a principal, possibly an unauthenticated one.
        return await Task.FromResult(new ClaimsPrincipal(identity));
    }

    /// <summary>
    /// A failed status throws with the server's message; only 200 deserializes a user, and any
    /// other success status returns null. LoggedInUser is not set here, only by CurrentUserInfo.
    /// </summary>
    public async Task<CurrentUser?> Login(LoginRequest loginRequest)
    {
       
        try
        {
            var result = await _httpClient.PostAsJsonAsync("api/auth/login", loginRequest);
            await EnsureApiCall(result);
            if (result.StatusCode == HttpStatusCode.OK)
            {
                return await result.Content.ReadFromJsonAsync<CurrentUser>();
            }
            else
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns true only for 200, false for another success status such as 204; a failed status
    /// throws.
    /// </summary>
    public async Task<bool> ForgotPasswordRequest(ForgotPasswordDTO bo)
    {
        var result = await _httpClient.PostAsJsonAsync("api/auth/ForgotPasswordRequest", bo);
        await EnsureApiCall(result);
        if (result.StatusCode == HttpStatusCode.OK)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// A 400 reply is read as raw text, not as a JSON string as in EnsureApiCall, and thrown as the
    /// message; other failed statuses throw HttpRequestException.
    /// </summary>
    public async Task<bool> ResetPassword(PasswordResetDTO bo)
    {
        var result = await _httpClient.PostAsJsonAsync("api/auth/ResetPassword", bo);
        if (result.StatusCode == HttpStatusCode.BadRequest)
        {
            var errorResult = await result.Content.ReadAsStringAsync();
            throw new Exception(errorResult);
        }
        result.EnsureSuccessStatusCode();
        if (result.StatusCode == HttpStatusCode.OK)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public async Task ChangePassword(PasswordChangeDTO passwordChangeRequest)
    {
        var result = await _httpClient.PostAsJsonAsync("api/auth/ChangePassword", passwordChangeRequest);
        await EnsureApiCall(result);
    }

    /// <summary>
    /// Both values travel in the query string, and the body is the JSON empty string. Returns true
    /// for any success status; failures throw.
    /// </summary>
    public async Task<bool> ChangePasswordForceFully(string userId, string newPassoword)
    {

        var paramsList = new List<string>();
        paramsList.Add($"{nameof(userId)}={userId}");
        // The password is percent-escaped, so "a&b" is sent as "a%26b" and cannot split the query;
        // a null password is sent as empty. The nameof keys give the query names "userId" and
        // "newPassoword".
        paramsList.Add($"{nameof(newPassoword)}={Uri.EscapeDataString(newPassoword ?? string.Empty)}");
        string uriQuery = string.Join("&", paramsList);

        var result = await _httpClient.PostAsJsonAsync("api/auth/ChangePasswordForceFully?" + uriQuery, "");

        if (result.StatusCode == HttpStatusCode.BadRequest)
        {
            var errorResult = await result.Content.ReadAsStringAsync();
            throw new Exception(errorResult);
        }
        result.EnsureSuccessStatusCode();
        return true;
    }

    /// <summary>
    /// Same status handling as Login: 200 gives the created user, another success status gives
    /// null, failure throws.
    /// </summary>
    public async Task<CurrentUser?> CreateUser(RegisterRequest registerRequest)
    {

        var result = await _httpClient.PostAsJsonAsync("api/auth/CreateUser", registerRequest);
        await EnsureApiCall(result);
        if (result.StatusCode == HttpStatusCode.OK)
        {
            return await result.Content.ReadFromJsonAsync<CurrentUser>();
        }
        else
        {
            return null;
        }
    }

    public async Task UpdateUserInfo(CurrentUser UserUserInfoRequest)
    {
        var result = await _httpClient.PostAsJsonAsync("api/auth/UpdateUserInfo", UserUserInfoRequest);
        await EnsureApiCall(result);
    }

    public async Task UpdateUserInfoForcefully(CurrentUser UserUserInfoRequest)
    {
        var result = await _httpClient.PostAsJsonAsync("api/auth/UpdateUserInfoForcefully", UserUserInfoRequest);
        await EnsureApiCall(result);
    }

    /// <summary>
    /// Sends no body and leaves LoggedInUser unchanged.
    /// </summary>
    public async Task Logout()
    {
        var result = await _httpClient.PostAsync("api/auth/logout", null);
        await EnsureApiCall(result);
    }

    /// <summary>
    /// Returns true for any success status; a failed status throws.
    /// </summary>
    public async Task<bool> Register(RegisterRequest registerRequest)
    {
        var result = await _httpClient.PostAsJsonAsync("api/auth/register", registerRequest);
        await EnsureApiCall(result);

        return await Task.FromResult(true);
    }

    /// <summary>
    /// The limit 1024 * 25600 is 26,214,400 bytes (25 MiB); OpenReadStream throws for a larger
    /// file, and the catch then returns an empty list.
    /// </summary>
    public async Task<IList<FileUploadResult>> UploadProfileImage(List<IBrowserFile> files)
    {
        long maxFileSize = 1024 * 25600;
        try
        {
            // Disposing the multipart content also disposes the file contents added to it.
            using var uploadContent = new MultipartFormDataContent();
            for (int i = 0; i < files.Count; i++)
            {
                var fileContent = new StreamContent(files[i].OpenReadStream(maxFileSize));

                fileContent.Headers.ContentType = new MediaTypeHeaderValue(files[i].ContentType);

                // Every part uses the same form field name, files, and carries the browser file's
                // own name.
                uploadContent.Add(content: fileContent, "\"files\"", files[i].Name);
            }

            // The status is not checked; the body is deserialized as is, and a null result becomes
            // an empty list.
            var result = await _httpClient.PostAsync("api/auth/UpdateProfileImage", uploadContent);
            var responseContent = await result.Content.ReadFromJsonAsync<IList<FileUploadResult>>();
            if (responseContent == null)
            {
                responseContent = new List<FileUploadResult>();
            }
            return responseContent;
        }
        catch (Exception ex)
        {
            return new List<FileUploadResult>();
        }
    }

    /// <summary>
    /// Single-file form of the list overload: same 25 MiB limit, field name file, a different
    /// route, and an empty result on any exception.
    /// </summary>
    public async Task<FileUploadResult> UploadProfileImage(IBrowserFile file)
    {

        long maxFileSize = 1024 * 25600;
        try
        {
            using var uploadContent = new MultipartFormDataContent();

            using var fileContent = new StreamContent(file.OpenReadStream(maxFileSize));

            fileContent.Headers.ContentType = new MediaTypeHeaderValue(file.ContentType);

            uploadContent.Add(content: fileContent, "\"file\"", file.Name);


            var result = await _httpClient.PostAsync("api/auth/SingleUpdateProfileImage", uploadContent);
            var responseContent = await result.Content.ReadFromJsonAsync<FileUploadResult>();
            if (responseContent == null)
            {
                responseContent = new FileUploadResult();
            }
            return responseContent;
        }
        catch (Exception ex)
        {
            return new FileUploadResult();
        }
    }
    /// <summary>
    /// The caller owns the stream, which is read from its current position while posting; no size
    /// limit is applied, and the content type is set only when mediaTypeHeader is non-empty.
    /// </summary>
    public async Task<FileUploadResult> UploadProfileImage(Stream sourceStream, string fileName,string mediaTypeHeader="")
    {
        try
        {
            var uploadContent = new MultipartFormDataContent();

            var fileContent = new StreamContent(sourceStream);

            if (!string.IsNullOrEmpty(mediaTypeHeader))
            {
                fileContent.Headers.ContentType = new MediaTypeHeaderValue(mediaTypeHeader);
            }

            uploadContent.Add(content: fileContent, "\"file\"", fileName);

            var result = await _httpClient.PostAsync("api/auth/SingleUpdateProfileImage", uploadContent);
            var responseContent = await result.Content.ReadFromJsonAsync<FileUploadResult>();
            if (responseContent == null)
            {
                responseContent = new FileUploadResult();
            }
            return responseContent;
        }
        catch (Exception ex)
        {
            return new FileUploadResult();
        }
    }

    /// <summary>
    /// No catch here: GetFromJsonAsync throws on a failed status, and that reaches the caller.
    /// </summary>
    public async Task<List<CurrentUser>?> GetAllUsers()
    {
        return await _httpClient.GetFromJsonAsync<List<CurrentUser>>("api/auth/GetAllUsers");
    }


    /// <summary>
    /// parentUserId is appended to the query as given, without escaping.
    /// </summary>
    public async Task<List<CurrentUser>?> GetAllUsersByParentUserId(string parentUserId)
    {
        var paramsList = new List<string>();
        paramsList.Add("ParentUserId=" + parentUserId);
        string uriQuery = string.Join("&", paramsList);

        return await _httpClient.GetFromJsonAsync<List<CurrentUser>>("api/auth/GetAllUsersByParentUserId?" + uriQuery);
    }

    public async Task<int> GetUsersCountByParentId(string parentUserId)
    {
        var paramsList = new List<string>();
        paramsList.Add("ParentUserId=" + parentUserId);
        string uriQuery = string.Join("&", paramsList);
        // The reply body must be a bare JSON number.
        return await _httpClient.GetFromJsonAsync<int>("api/auth/GetCountByParentUserId?" + uriQuery);
    }

    public async Task<CurrentUser?> GetSingleUser(string userId)
    {
        var paramsList = new List<string>();
        paramsList.Add("userId=" + userId);
        string uriQuery = string.Join("&", paramsList);
        return await _httpClient.GetFromJsonAsync<CurrentUser>("api/auth/GetSingleUser?" + uriQuery);
    }

    /// <summary>
    /// 400 throws with the raw body text, 200 returns true, another failed status throws
    /// HttpRequestException, and another success status such as 204 returns false.
    /// </summary>
    public async Task<bool> VerifyEmailAddress(EmailVerify emailVerify)
    {
        try
        {
            var result = await _httpClient.PostAsJsonAsync("api/auth/VerifyEmailAddress", emailVerify);
            if (result.StatusCode == HttpStatusCode.BadRequest)
            {
                var errorResult = await result.Content.ReadAsStringAsync();
                throw new Exception(errorResult);
            }
            if (result.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }
            result.EnsureSuccessStatusCode();
            
            return false;

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Failures from the request or from deserialization reach the caller.
    /// </summary>
    public async Task<SystemSettingModel> GetSystemSettingAsync()
    {
        try
        {
            return await _httpClient.GetFromJsonAsync< SystemSettingModel>("api/auth/GetSystemSettings");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Same status handling as VerifyEmailAddress: 400 throws with the body text, 200 is true,
    /// other failures throw, other success statuses give false.
    /// </summary>
    public async Task<bool> SaveSystemSettings(SystemSettingModel bo)
    {
        try
        {

            var result = await _httpClient.PostAsJsonAsync("api/auth/SaveSystemSettings", bo);
            if (result.StatusCode == HttpStatusCode.BadRequest)
            {
                var errorResult = await result.Content.ReadAsStringAsync();
                throw new Exception(errorResult);
            }
            if (result.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }
            result.EnsureSuccessStatusCode();
            return false;
        }
        catch (Exception ee)
        {
            throw ee;
        }
    }
}
