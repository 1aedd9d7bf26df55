/*
 * An id, an optional flock code and a chick count.
 */
namespace ValriRex.Shared.Models.Sites;

public class FlockClosing
{
    public long Id { get; set; }
    public string? FlockCode { get; set; }
    public int ChicksCount { get; set; }
}
