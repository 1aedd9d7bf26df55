/*
 * A user's sign-in flag, ids, name and claims; name and claims start empty.
 */
namespace ValriRex.Shared.Auth;

public class CurrentUser
{
    public bool IsAuthenticated { get; set; }
    public string? UserId { get; set; }
    public string UserName { get; set; } = "";
    public string? ParentUserId { get; set; }
    public Dictionary<string, string> Claims { get; set; } = new();
}
