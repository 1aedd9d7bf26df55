/*
 * A site id with a supervisor's user id and name, both empty by default.
 */
namespace ValriRex.Shared.Models.Sites;

public class SiteSupervisorDTO
{
    public long SiteId { get; set; }
    public string SupervisorUserId { get; set; } = "";
    public string SupervisorName { get; set; } = "";
}
