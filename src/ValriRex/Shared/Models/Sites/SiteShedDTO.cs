/*
 * A shed's id, the site id it belongs to, and its name.
 */
namespace ValriRex.Shared.Models.Sites;

public class SiteShedDTO
{
    public long Id { get; set; }
    public long SiteId { get; set; }
    public string? Name { get; set; }
}
