namespace ValriRex.Shared.Auth;

/// <summary>
/// A user name with a new password, both defaulting to empty.
/// </summary>
public class PasswordResetDTO
{
    public string UserName { get; set; } = "";
    public string NewPassword { get; set; } = "";
}
