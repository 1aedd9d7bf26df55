/*
 * A user id with that user's subscription count.
 */
namespace ValriRex.Shared.Models.Subscriptions;

public class SubscriptionSummaryDTO
{
    public string? UserId { get; set; }
    public int SubscriptionCount { get; set; }
}
