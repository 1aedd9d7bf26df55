/*
 * Tests the subscription, subscription summary, ledger, ledger summary and subscription option
 * client services through the class-wide fixture. Records are written through the InsertUpdate
 * calls with no id set, so each call adds a record. They are then read back by user, by id, by
 * filter and by page. Each test writes under its own user ids or names and filters or looks up by
 * them.
 */
using ValriRex.Services.ClientDataService;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Subscriptions;

namespace ValriRex.Client.Tests;

public class SubscriptionTests(StandInFixture fixture) : IClassFixture<StandInFixture>
{
    [Fact]
    public async Task SubscriptionsAreCountedByUserAndChangedFieldByField()
    {
        var subscriptions = fixture.Get<ISubscriptionService>();
        var free = await subscriptions.InsertUpdateSubscription(new SubscriptionDTO { UserId = "u1", IsFree = true, Status = "New" });
        await subscriptions.InsertUpdateSubscription(new SubscriptionDTO { UserId = "u1", Status = "New" });
        await subscriptions.InsertUpdateSubscription(new SubscriptionDTO { UserId = "u2", IsFree = true });

        // Of the two subscriptions for u1, only the first has IsFree set, so the free count is 1
        // while the list by user holds 2.
        Assert.Equal(1, await subscriptions.GetFreeSubscriptionCountByUserIdAsync("u1"));
        Assert.Equal(2, (await subscriptions.GetByUserIdAsync("u1")).Count);
        Assert.Equal("u2", Assert.Single(await subscriptions.GetAllAsync(new PagingParameter { FilterString = "u2" })).UserId);

        // Each partial update sends only the id and the one field it changes. The read after both
        // checks that user, free flag, status and file name all hold together.
        await subscriptions.UpdateSubscriptionStatus(new SubscriptionDTO { Id = free.Id, Status = "Paid" });
        await subscriptions.UpdateUploadFileName(new SubscriptionDTO { Id = free.Id, UploadFileName = "receipt.pdf" });
        var stored = await subscriptions.GetByIdAsync(free.Id);
        Assert.Equal(("u1", true, "Paid", "receipt.pdf"), (stored.UserId, stored.IsFree, stored.Status, stored.UploadFileName));
    }

    [Fact]
    public async Task SummaryCountsEachUsersSubscriptions()
    {
        var subscriptions = fixture.Get<ISubscriptionService>();
        await subscriptions.InsertUpdateSubscription(new SubscriptionDTO { UserId = "sum-a" });
        await subscriptions.InsertUpdateSubscription(new SubscriptionDTO { UserId = "sum-b" });
        await subscriptions.InsertUpdateSubscription(new SubscriptionDTO { UserId = "sum-a" });

        // A page size of 100 keeps both users' rows on one page. The summary is expected to hold
        // one row per user with that user's subscription count, 2 for sum-a and 1 for sum-b.
        var summary = await fixture.Get<ISubscriptionSummaryService>().GetAllSubscriptionSummaryAsync(new PagingParameter { PageSize = 100 });

        Assert.Equal(2, summary.Single(s => s.UserId == "sum-a").SubscriptionCount);
        Assert.Equal(1, summary.Single(s => s.UserId == "sum-b").SubscriptionCount);
    }

    [Fact]
    public async Task LedgerEntriesAreListedByUser()
    {
        var ledger = fixture.Get<ISubscriptionLedgerService>();
        var first = await ledger.InsertUpdateSubscriptionLedger(new SubscriptionLedgerDTO { UserId = "l1", Amount = 10 });
        await ledger.InsertUpdateSubscriptionLedger(new SubscriptionLedgerDTO { UserId = "l1", Amount = 5 });
        await ledger.InsertUpdateSubscriptionLedger(new SubscriptionLedgerDTO { UserId = "l2", Amount = 7 });

        Assert.Equal(new[] { 10m, 5m }, (await ledger.GetByUserIdAsync("l1")).Select(l => l.Amount));
        Assert.Equal(10m, (await ledger.GetByIdAsync(first.Id)).Amount);
        // With three entries in insertion order, page 2 of size 2 holds only the third, amount 7.
        Assert.Equal(new[] { 7m }, (await ledger.GetAllAsync(new PagingParameter { PageNumber = 2, PageSize = 2 })).Select(l => l.Amount));
    }

    [Fact]
    public async Task LedgerSummaryKeepsPurchasedAndConsumed()
    {
        var summaries = fixture.Get<ISubscriptionLedgerSummaryService>();
        var summary = await summaries.InsertUpdatePurchased(new SubscriptionLedgerSummaryDTO { UserId = "p1", Purchased = 10 });
        await summaries.InsertUpdatePurchased(new SubscriptionLedgerSummaryDTO { UserId = "p2", Purchased = 4 });
        summary.Consumed = 3;
        // The summary returned for p1 is reused with Consumed set, and the read back keeps
        // Purchased at 10.
        await summaries.InsertUpdateConsumed(summary);

        var stored = await summaries.GetByUserIdAsync("p1");
        Assert.Equal((10m, 3m), (stored.Purchased, stored.Consumed));
        Assert.Equal("p2", (await summaries.GetAllAsync(new PagingParameter { FilterString = "p2" })).Single().UserId);
        Assert.Equal("p1", (await summaries.GetByIdAsync(summary.Id)).UserId);
    }

    [Fact]
    public async Task PurchasedAndConsumedEachChangeOnlyTheirAmountOfTheUsersOneSummary()
    {
        var summaries = fixture.Get<ISubscriptionLedgerSummaryService>();
        await summaries.InsertUpdatePurchased(new SubscriptionLedgerSummaryDTO { UserId = "u9", Purchased = 2250.50m });
        await summaries.InsertUpdateConsumed(new SubscriptionLedgerSummaryDTO { UserId = "u9", Consumed = 400 });
        // A second purchase replaces Purchased rather than adding to it: the result is 3000, not
        // 2250.50 + 3000 = 5250.50. The 400 consumed stays, and the user still has a single
        // summary.
        await summaries.InsertUpdatePurchased(new SubscriptionLedgerSummaryDTO { UserId = "u9", Purchased = 3000 });

        var stored = await summaries.GetByUserIdAsync("u9");
        Assert.Equal((3000m, 400m), (stored.Purchased, stored.Consumed));
        Assert.Single(await summaries.GetAllAsync(new PagingParameter { FilterString = "u9" }));
    }

    [Fact]
    public async Task OptionsAreListedByPublishedAndMarkedPopular()
    {
        var options = fixture.Get<ISubscriptionOptionService>();
        var gold = await options.InsertUpdateSubscriptionOption(new SubscriptionOptionDTO { Name = "Gold", IsPublished = true });
        await options.InsertUpdateSubscriptionOption(new SubscriptionOptionDTO { Name = "Draft" });
        gold.IsPopular = true;
        // Popularity is changed through its own update call rather than through InsertUpdate.
        await options.UpdatePopularSubscriptionOption(gold);

        Assert.Equal(new[] { "Gold" }, (await options.GetByPublishedAsync(true)).Select(o => o.Name));
        Assert.True((await options.GetByIdAsync(gold.Id)).IsPopular);
        // "dra" matches only "Draft", so the filter ignores case and matches part of a name.
        Assert.Equal(new[] { "Draft" }, (await options.GetAllAsync(new PagingParameter { FilterString = "dra" })).Select(o => o.Name));
    }
}
