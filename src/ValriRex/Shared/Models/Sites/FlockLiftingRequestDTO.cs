/*
 * An id with an optional flock code and no other fields.
 */
namespace ValriRex.Shared.Models.Sites;

public class FlockLiftingRequestDTO
{
    public long Id { get; set; }
    public string? FlockCode { get; set; }
}
