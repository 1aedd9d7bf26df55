/*
 * Contract for client-side account work: sign-in and sign-out, password reset and change,
 * creating, updating and listing users, profile image upload from a list of browser files, a
 * single file or a raw stream, and reading and saving system settings. CurrentUserInfo,
 * GetClaimsIdentity and GetClaimsPrincipal turn the server's view of the signed-in user into a
 * claims identity.
 */
using System.IO;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using ValriRex.Shared;
using ValriRex.Shared.Auth;
using ValriRex.Shared.Models.SystemCore;
using Microsoft.AspNetCore.Components.Forms;

namespace ValriRex.Services.AuthService;

public interface IAuthService
{
    /// <summary>
    /// Holds the user last fetched by CurrentUserInfo.
    /// </summary>
    CurrentUser LoggedInUser { get; set; }
    Task<CurrentUser?> Login(LoginRequest loginRequest);
    Task<bool> ResetPassword(PasswordResetDTO bo);
    Task<bool> ForgotPasswordRequest(ForgotPasswordDTO bo);
    Task ChangePassword(PasswordChangeDTO passwordChangeRequest);
    Task<bool> ChangePasswordForceFully(string userId, string newPassoword);
    Task UpdateUserInfo(CurrentUser UserUserInfoRequest);
    Task UpdateUserInfoForcefully(CurrentUser UserUserInfoRequest);
    Task<bool> Register(RegisterRequest registerRequest);
    Task Logout();
    Task<CurrentUser> CurrentUserInfo();
    Task<ClaimsIdentity> GetClaimsIdentity();
    Task<ClaimsPrincipal?> GetClaimsPrincipal();
    Task<List<CurrentUser>?> GetAllUsers();
    Task<int> GetUsersCountByParentId(string parentUserId);
    Task<IList<FileUploadResult>> UploadProfileImage(List<IBrowserFile> files);
    Task<FileUploadResult> UploadProfileImage(IBrowserFile file);
    /// <summary>
    /// mediaTypeHeader defaults to empty, and an empty value sends the part without a content type.
    /// </summary>
    Task<FileUploadResult> UploadProfileImage(Stream sourceStream, string fileName, string mediaTypeHeader = "");
    Task<CurrentUser?> CreateUser(RegisterRequest registerRequest);
    Task<List<CurrentUser>?> GetAllUsersByParentUserId(string parentUserId);
    Task<CurrentUser?> GetSingleUser(string userId);
    Task<bool> VerifyEmailAddress(EmailVerify emailVerify);
    Task<bool> SaveSystemSettings(SystemSettingModel bo);
    Task<SystemSettingModel?> GetSystemSettingAsync();
}
