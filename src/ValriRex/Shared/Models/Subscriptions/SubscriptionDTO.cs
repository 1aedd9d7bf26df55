/*
 * A subscription's id, user id, free flag, status text and uploaded file name.
 */
namespace ValriRex.Shared.Models.Subscriptions;

public class SubscriptionDTO
{
    public long Id { get; set; }
    public string? UserId { get; set; }
    public bool IsFree { get; set; }
    public string? Status { get; set; }
    public string? UploadFileName { get; set; }
}
