/*
 * A named header tied to a breed id, flagged when it is the base.
 */
namespace ValriRex.Shared.Models.Standards;

public class StandardDataPointsUserHeaderDTO
{
    public long Id { get; set; }
    public string? Name { get; set; }
    public long BreedId { get; set; }
    public bool IsBaseStandard { get; set; }
}
