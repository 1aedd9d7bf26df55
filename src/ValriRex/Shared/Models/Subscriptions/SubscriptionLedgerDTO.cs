/*
 * An id, a user id and a decimal amount.
 */
namespace ValriRex.Shared.Models.Subscriptions;

public class SubscriptionLedgerDTO
{
    public long Id { get; set; }
    public string? UserId { get; set; }
    public decimal Amount { get; set; }
}
