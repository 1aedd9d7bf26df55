/*
 * Checks notifications and user activities. The fixture records these as a side effect of saving
 * through other services such as IChickBrandService and IFeedBrandService. Pending notifications
 * belong to whoever is signed in, so tests sign users in before saving and measure counts against
 * a first reading.
 */
using ValriRex.Services.AuthService;
using ValriRex.Services.ClientDataService;
using ValriRex.Shared.Auth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;

namespace ValriRex.Client.Tests;

public class NotificationTests(StandInFixture fixture) : IClassFixture<StandInFixture>
{
    [Fact]
    public async Task PendingNotificationsFallAsTheyAreRead()
    {
        var notifications = fixture.Get<INotificationService>();
        var reads = 0;
        fixture.Get<IStateManagment>().OnChangeNotifcationRead += () => reads++;
        await fixture.Get<IChickBrandService>().Create(new ChickBrandDTO { Name = "One" });
        await fixture.Get<IChickBrandService>().Create(new ChickBrandDTO { Name = "Two" });
        // Both saves add notifications, and pending and total are read after them so the later
        // checks are relative to these values.
        var pending = await notifications.GetNotificationPendingCount();
        var total = await notifications.GetCount();

        // Reading one notification lowers the pending count by one and raises
        // OnChangeNotifcationRead; reading all raises it again, giving 2.
        var read = await notifications.UpdateSelectedAsRead((await notifications.GetNotificationPendingList()).First());
        Assert.True(read.IsRead);
        Assert.Equal(pending - 1, await notifications.GetNotificationPendingCount());
        Assert.True(await notifications.UpdateAllAsRead());
        Assert.Equal(0, await notifications.GetNotificationPendingCount());
        Assert.Equal(2, reads);

        // Reading does not remove notifications, so both counts still equal the earlier total.
        Assert.Equal((total, total), (await notifications.Count(), await notifications.GetAdminCount()));
        Assert.Contains("chickbrands", Assert.Single(await notifications.GetAllWithPages(new PagingParameter { PageNumber = 2, PageSize = 1 })).Message);
    }

    [Fact]
    public async Task PendingNotificationsAreTheSignedInUsers()
    {
        var auth = fixture.Get<IAuthService>();
        var notifications = fixture.Get<INotificationService>();
        foreach (var user in new[] { "ua", "ub" })
        {
            await auth.Register(new RegisterRequest { UserName = user, Password = "pw" });
            await auth.Login(new LoginRequest { UserName = user, Password = "pw" });
            await fixture.Get<IChickBrandService>().Create(new ChickBrandDTO { Name = user });
        }

        // ub signed in last, so only ub's notification is pending.
        Assert.Single(await notifications.GetNotificationPendingList());
        Assert.True(await notifications.UpdateAllAsRead());
        Assert.Equal(0, await notifications.GetNotificationPendingCount());
        await auth.Login(new LoginRequest { UserName = "ua", Password = "pw" });
        // Signing back in as ua shows ua's notification is still pending, because reading all as
        // ub left it untouched.
        Assert.Equal(1, await notifications.GetNotificationPendingCount());
    }

    [Fact]
    public async Task ActivitiesNameTheSignedInUser()
    {
        var auth = fixture.Get<IAuthService>();
        await auth.Register(new RegisterRequest { UserName = "ivy", Password = "pw" });
        await auth.Login(new LoginRequest { UserName = "ivy", Password = "pw" });
        var before = await fixture.Get<IUserActivityService>().GetCount();
        await fixture.Get<IFeedBrandService>().Create(new FeedBrandDTO { Name = "Grower" });

        // FilterString ivy selects ivy's entries: the sign-in and the save.
        var activities = await fixture.Get<IUserActivityService>().GetAllWithPagesAsync(new PagingParameter { FilterString = "ivy" });

        Assert.Equal(new[] { "signed in", "saved feedbrands 1" }, activities.Select(a => a.Activity));
        // Only the save adds to the count taken as before, since the sign-in was already recorded
        // when that count was read.
        Assert.Equal(before + 1, await fixture.Get<IUserActivityService>().GetCount());
    }
}
