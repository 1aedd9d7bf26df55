namespace ValriRex.Shared.Auth;

/// <summary>
/// A user name and password pair, both empty strings by default.
/// </summary>
public class LoginRequest
{
    public string UserName { get; set; } = "";
    public string Password { get; set; } = "";
}
