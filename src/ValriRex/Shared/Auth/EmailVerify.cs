/*
 * Carries a single user name, which defaults to an empty string.
 */
namespace ValriRex.Shared.Auth;

public class EmailVerify
{
    public string UserName { get; set; } = "";
}
