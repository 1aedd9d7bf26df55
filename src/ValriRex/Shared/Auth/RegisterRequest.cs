namespace ValriRex.Shared.Auth;

/// <summary>
/// User name and password passed to Register; both start empty.
/// </summary>
public class RegisterRequest
{
    public string UserName { get; set; } = "";
    public string Password { get; set; } = "";
}
