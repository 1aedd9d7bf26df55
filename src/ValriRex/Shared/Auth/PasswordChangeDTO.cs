namespace ValriRex.Shared.Auth;

/// <summary>
/// Old and new password strings, each empty until set.
/// </summary>
public class PasswordChangeDTO
{
    public string OldPassword { get; set; } = "";
    public string NewPassword { get; set; } = "";
}
