/*
 * Per-user decimal totals purchased and consumed, with an id.
 */
namespace ValriRex.Shared.Models.Subscriptions;

public class SubscriptionLedgerSummaryDTO
{
    public long Id { get; set; }
    public string? UserId { get; set; }
    public decimal Purchased { get; set; }
    public decimal Consumed { get; set; }
}
