/*
 * A site's id and name with its supervisor's id, name and full user object.
 */
using ValriRex.Shared.Auth;

namespace ValriRex.Shared.Models.Sites;

public class SiteDTO
{
    public long Id { get; set; }
    public string? Name { get; set; }
    public string? SupervisorUserId { get; set; }
    public string? SupervisorName { get; set; }
    public CurrentUser? SupervisorObject { get; set; }
}
