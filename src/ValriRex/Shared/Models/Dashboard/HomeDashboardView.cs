/*
 * Site and shed totals with a list of flocks, empty by default.
 */
using ValriRex.Shared.Models.Sites;

namespace ValriRex.Shared.Models.Dashboard;

public class HomeDashboardView
{
    public long SiteCount { get; set; }
    public long ShedCount { get; set; }
    public List<FlockDTO> Flocks { get; set; } = new();
}
