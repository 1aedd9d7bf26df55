/*
 * A flock code with its day records, the list empty by default.
 */
namespace ValriRex.Shared.Models.Sites;

public class GraphDataDTO
{
    public string? FlockCode { get; set; }
    public List<FlockDayRecordDTO> DayRecords { get; set; } = new();
}
