/*
 * Only an id and an optional flock code.
 */
namespace ValriRex.Shared.Models.Sites;

public class FlockDayMedicineDTO
{
    public long Id { get; set; }
    public string? FlockCode { get; set; }
}
