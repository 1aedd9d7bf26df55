/*
 * An id and a flock code that defaults to an empty string.
 */
namespace ValriRex.Shared.Models.Sites;

public class FlockLifing
{
    public long Id { get; set; }
    public string FlockCode { get; set; } = "";
}
