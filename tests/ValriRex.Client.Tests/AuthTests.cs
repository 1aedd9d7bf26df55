/*
 * Exercises the client authentication service and the CustomStateProvider using services from a
 * StandInFixture that xUnit shares across the tests of this class, so users, sign-in state and
 * stored data carry over from test to test. Tests register their own user names and sign in before
 * calls that act on the current user. They then check what IAuthService, the state provider's
 * authentication state or IStateManagment report. The RegisterAndLogin helper hands back a
 * signed-in CurrentUser whose UserId feeds the later per-user calls.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Forms;
using ValriRex.Client.ServiceAuth;
using ValriRex.Services.AuthService;
using ValriRex.Services.ClientDataService;
using ValriRex.Shared.Auth;
using ValriRex.Shared.Helper;
using ValriRex.Shared.Models.SystemCore;

namespace ValriRex.Client.Tests;

public class AuthTests(StandInFixture fixture) : IClassFixture<StandInFixture>
{
    /// <summary>
    /// One IAuthService from the shared fixture serves every test here, so who is signed in at the
    /// start of a test depends on what ran before it.
    /// </summary>
    private readonly IAuthService auth = fixture.Get<IAuthService>();

    /// <summary>
    /// Registers and signs in with the same credentials; the ! asserts that Login gives back a user
    /// for credentials that were just registered.
    /// </summary>
    private async Task<CurrentUser> RegisterAndLogin(string userName, string password = "pw")
    {
        await auth.Register(new RegisterRequest { UserName = userName, Password = password });
        return (await auth.Login(new LoginRequest { UserName = userName, Password = password }))!;
    }

    [Fact]
    public async Task SignInAndOutThroughTheStateProvider()
    {
        // Another test of this class may have left its user signed in on the stand-in.
        await auth.Logout();
        // The state provider comes from the same fixture, so after its Login the auth service's
        // CurrentUserInfo reports the same signed-in session.
        var session = fixture.Get<CustomStateProvider>();
        await session.Register(new RegisterRequest { UserName = "ann", Password = "pw1" });
        await session.Login(new LoginRequest { UserName = "ann", Password = "pw1" });

        // Identity.Name carries the UserName given at login, here ann.
        Assert.Equal("ann", (await session.GetAuthenticationStateAsync()).User.Identity!.Name);
        Assert.True((await auth.CurrentUserInfo()).IsAuthenticated);

        await session.Logout();
        Assert.False((await session.GetAuthenticationStateAsync()).User.Identity!.IsAuthenticated);
        // After logout a wrong password makes Login throw a plain Exception, and its message is
        // compared word for word.
        var error = await Assert.ThrowsAsync<Exception>(() => session.Login(new LoginRequest { UserName = "ann", Password = "wrong" }));
        Assert.Equal("Invalid user name or password", error.Message);
    }

    [Fact]
    public async Task SigningInOverASignedInUserNamesTheNewUser()
    {
        var session = fixture.Get<CustomStateProvider>();
        await auth.Register(new RegisterRequest { UserName = "kim", Password = "pw" });
        await auth.Register(new RegisterRequest { UserName = "lee", Password = "pw" });
        await session.Login(new LoginRequest { UserName = "kim", Password = "pw" });
        // The second Login replaces the first with no Logout in between, and the name read back
        // must be the later user, lee, not kim.
        await session.Login(new LoginRequest { UserName = "lee", Password = "pw" });

        Assert.Equal("lee", (await session.GetAuthenticationStateAsync()).User.Identity!.Name);
    }

    [Fact]
    public async Task CommaSeparatedRolesBecomeOneClaimEach()
    {
        var boss = await RegisterAndLogin("boss");
        // Roles are held as one comma-joined claim value, and UpdateUserInfoForcefully writes the
        // changed claims back so the identities read next see them.
        boss.Claims[ClaimTypes.Role] = "Admin,Manager";
        await auth.UpdateUserInfoForcefully(boss);

        var identity = await auth.GetClaimsIdentity();
        var principal = await auth.GetClaimsPrincipal();

        Assert.True(identity.IsAuthenticated);
        // The single value Admin,Manager becomes two role claims in that order, which lets
        // IsInRole match Manager on its own.
        Assert.Equal(new[] { "Admin", "Manager" }, identity.FindAll(ClaimTypes.Role).Select(c => c.Value));
        Assert.True(principal!.IsInRole("Manager"));
    }

    [Fact]
    public async Task PasswordsCanBeResetChangedAndForced()
    {
        await auth.Register(new RegisterRequest { UserName = "carl", Password = "old" });
        // Both the forgot request and the reset take only a user name, with no token, and report
        // success as true.
        Assert.True(await auth.ForgotPasswordRequest(new ForgotPasswordDTO { UserName = "carl" }));
        Assert.True(await auth.ResetPassword(new PasswordResetDTO { UserName = "carl", NewPassword = "reset" }));
        var carl = await auth.Login(new LoginRequest { UserName = "carl", Password = "reset" });

        // ChangePassword carries no user name, so it acts on carl, who signed in just above; a
        // wrong old password throws with this exact message.
        var error = await Assert.ThrowsAsync<Exception>(() => auth.ChangePassword(new PasswordChangeDTO { OldPassword = "wrong", NewPassword = "x" }));
        Assert.Equal("The old password is wrong", error.Message);
        await auth.ChangePassword(new PasswordChangeDTO { OldPassword = "reset", NewPassword = "changed" });
        Assert.NotNull(await auth.Login(new LoginRequest { UserName = "carl", Password = "changed" }));

        // The forced change goes by UserId and skips the old password, and the login right after
        // shows a password containing & and = is kept as given.
        Assert.True(await auth.ChangePasswordForceFully(carl!.UserId!, "forced&=1"));
        Assert.NotNull(await auth.Login(new LoginRequest { UserName = "carl", Password = "forced&=1" }));
    }

    [Fact]
    public async Task UsersCreatedUnderTheSignedInUserAreListedAndUpdated()
    {
        var dora = await RegisterAndLogin("dora");
        // CreateUser, unlike Register, ties the new user to the signed-in dora through
        // ParentUserId.
        var eve = await auth.CreateUser(new RegisterRequest { UserName = "eve", Password = "pw" });
        var fay = await auth.CreateUser(new RegisterRequest { UserName = "fay", Password = "pw" });

        Assert.Equal(dora.UserId, eve!.ParentUserId);
        Assert.Contains(await auth.GetAllUsers() ?? new(), u => u.UserName == "fay");
        // Only eve and fay sit under dora, listed in creation order, which is why the count below
        // is 2.
        Assert.Equal(new[] { "eve", "fay" }, (await auth.GetAllUsersByParentUserId(dora.UserId!))!.Select(u => u.UserName));
        Assert.Equal(2, await auth.GetUsersCountByParentId(dora.UserId!));
        Assert.Equal("fay", (await auth.GetSingleUser(fay!.UserId!))!.UserName);

        dora.UserName = "dora2";
        // UpdateUserInfo sends the edited CurrentUser, and reading dora2 back by the same UserId
        // shows the new name was stored.
        await auth.UpdateUserInfo(dora);
        Assert.Equal("dora2", (await auth.GetSingleUser(dora.UserId!))!.UserName);
    }

    [Fact]
    public async Task EmailIsVerifiedAndSettingsAndUserAreFetched()
    {
        var gil = await RegisterAndLogin("gil");
        Assert.True(await auth.VerifyEmailAddress(new EmailVerify { UserName = "gil" }));
        // An unknown user name makes verification throw instead of returning false.
        await Assert.ThrowsAsync<Exception>(() => auth.VerifyEmailAddress(new EmailVerify { UserName = "nobody" }));

        Assert.True(await auth.SaveSystemSettings(new SystemSettingModel { ApplicationName = "Hatchery" }));
        var state = fixture.Get<IStateManagment>();
        // FetchSystemSettings loads the saved settings into the static
        // ApplicationConstants.ApplicationSystemSettingsModel, which is what the next assertion
        // reads.
        await state.FetchSystemSettings();

        Assert.Equal("Hatchery", ApplicationConstants.ApplicationSystemSettingsModel!.ApplicationName);
        // FetchCurrentUser returns gil because gil was the last user signed in.
        Assert.Equal(gil.UserId, (await state.FetchCurrentUser()).UserId);
    }

    [Fact]
    public async Task ProfileImagesUploadThroughEachOverload()
    {
        var bytes = new byte[] { 1, 2, 3 };

        var many = await auth.UploadProfileImage(new List<IBrowserFile> { new TestFile("a.png", "image/png", bytes), new TestFile("b.png", "image/png", bytes) });
        var one = await auth.UploadProfileImage(new TestFile("c.png", "image/png", bytes));
        var fromStream = await auth.UploadProfileImage(new MemoryStream(bytes), "d.png");

        // The list overload returns one result per file, and both files must report Uploaded, in
        // the order they were given.
        Assert.Equal(new[] { "a.png", "b.png" }, many.Where(r => r.Uploaded).Select(r => r.FileName));
        Assert.True(one.Uploaded);
        Assert.Equal("c.png", one.FileName);
        Assert.True(fromStream.Uploaded);
        Assert.Equal("d.png", fromStream.FileName);
    }
}
