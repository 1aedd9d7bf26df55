/*
 * Holds only a user name, an empty string until set.
 */
namespace ValriRex.Shared.Auth;

public class ForgotPasswordDTO
{
    public string UserName { get; set; } = "";
}
