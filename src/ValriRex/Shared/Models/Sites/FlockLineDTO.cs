/*
 * Holds a single integer chick count and nothing else.
 */
namespace ValriRex.Shared.Models.Sites;

public class FlockLineDTO
{
    public int ChicksCount { get; set; }
}
