/*
 * An option's id and name with published and popular flags.
 */
namespace ValriRex.Shared.Models.Subscriptions;

public class SubscriptionOptionDTO
{
    public long Id { get; set; }
    public string? Name { get; set; }
    public bool IsPublished { get; set; }
    public bool IsPopular { get; set; }
}
