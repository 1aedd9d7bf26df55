/*
 * An id paired with an optional flock code.
 */
namespace ValriRex.Shared.Models.Sites;

public class FlockDayVaccinationDTO
{
    public long Id { get; set; }
    public string? FlockCode { get; set; }
}
