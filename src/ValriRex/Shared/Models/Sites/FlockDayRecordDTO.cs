/*
 * One day's row for a flock: id, code, day number, mortality.
 */
namespace ValriRex.Shared.Models.Sites;

public class FlockDayRecordDTO
{
    public long Id { get; set; }
    public string? FlockCode { get; set; }
    public int Day { get; set; }
    public int Mortality { get; set; }
}
