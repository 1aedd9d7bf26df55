/*
 * Names of the next and previous stage, both empty by default.
 */
namespace ValriRex.Shared.Models.Sites;

public class SiteShedPlacementDTO_NextPreviousStages
{
    public string CurrentPlacementStageNext { get; set; } = "";
    public string CurrentPlacementStagePrevious { get; set; } = "";
}
