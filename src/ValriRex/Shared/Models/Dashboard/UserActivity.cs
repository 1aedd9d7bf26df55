/*
 * An id with an optional user name and activity text.
 */
namespace ValriRex.Shared.Models.Dashboard;

public class UserActivity
{
    public long Id { get; set; }
    public string? UserName { get; set; }
    public string? Activity { get; set; }
}
