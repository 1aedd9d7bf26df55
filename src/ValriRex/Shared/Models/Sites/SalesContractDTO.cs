/*
 * An id, a site id and a flock code, empty by default.
 */
namespace ValriRex.Shared.Models.Sites;

public class SalesContractDTO
{
    public long Id { get; set; }
    public long SiteId { get; set; }
    public string FlockCode { get; set; } = "";
}
