/*
 * Flock code, site and shed ids, chick total and a list of lines.
 */
namespace ValriRex.Shared.Models.Sites;

public class FlockDTO
{
    public string FlockCode { get; set; } = "";
    public long SiteId { get; set; }
    public long SiteShedId { get; set; }
    public int ChicksCount { get; set; }
    public List<FlockLineDTO> FlockLines { get; set; } = new();
}
