/*
 * An id, optional message text and a read flag.
 */
namespace ValriRex.Shared.Models.SystemCore;

public class Notification
{
    public long Id { get; set; }
    public string? Message { get; set; }
    public bool IsRead { get; set; }
}
