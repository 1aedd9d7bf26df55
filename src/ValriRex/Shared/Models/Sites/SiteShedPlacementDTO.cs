/*
 * A placement: its id, shed id, stage name and a current flag.
 */
namespace ValriRex.Shared.Models.Sites;

public class SiteShedPlacementDTO
{
    public long Id { get; set; }
    public long SiteShedId { get; set; }
    public string? SiteShedPlacementStage { get; set; }
    public bool IsCurrent { get; set; }
}
