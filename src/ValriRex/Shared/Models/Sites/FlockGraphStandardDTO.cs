/*
 * Holds an id and a nullable flock code, nothing else.
 */
namespace ValriRex.Shared.Models.Sites;

public class FlockGraphStandardDTO
{
    public long Id { get; set; }
    public string? FlockCode { get; set; }
}
