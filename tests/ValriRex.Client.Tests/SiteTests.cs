/*
 * Exercises the site, shed, flock and shed-placement client services against the hosted API
 * through the class-wide fixture, which xUnit shares across this class's tests. Sites and sheds
 * are created, renamed, paged, filtered, counted and deleted. Supervisors are assigned and
 * removed, flocks sum their lines' chick counts, and placements step forward and back through a
 * shed's stages. The user-scoping test builds its own fixture and signs users in through the auth
 * service before creating their sites.
 */
using ValriRex.Services.AuthService;
using ValriRex.Services.ClientDataService;
using ValriRex.Shared.Auth;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;

namespace ValriRex.Client.Tests;

public class SiteTests(StandInFixture fixture) : IClassFixture<StandInFixture>
{
    [Fact]
    public async Task SitesAreSavedListedGivenSupervisorsAndDeleted()
    {
        var sites = fixture.Get<ISiteService>();
        var north = await sites.CreateNewSite(new SiteDTO { Name = "North" });
        var south = await sites.CreateNewSite(new SiteDTO { Name = "South" });
        south.Name = "South farm";
        await sites.UpdateSite(south);

        Assert.Equal("South farm", (await sites.GetByIdAsync(south.Id)).Name);
        Assert.Equal("North", (await sites.AdminGetByIdAsync(north.Id)).Name);
        // Only "South farm" contains "farm", so the filter is expected to drop "North".
        Assert.Equal(new[] { "South farm" }, (await sites.GetAllWithPagesAsync(new PagingParameter { FilterString = "farm" })).Select(s => s.Name));
        // Page 2 with one record per page is expected to hold the second site created, here the
        // renamed south site.
        Assert.Equal(new[] { "South farm" }, (await sites.AdminGetAllWithPages(new PagingParameter { PageNumber = 2, PageSize = 1 })).Select(s => s.Name));
        Assert.Equal(2, await sites.GetCount());
        Assert.Equal(2, await sites.GetAdminCount());

        Assert.True(await sites.AssignSupervisor(north.Id, "u7", "Uma"));
        var supervised = await sites.GetByIdAsync(north.Id);
        Assert.Equal(("u7", "Uma"), (supervised.SupervisorUserId, supervised.SupervisorName));
        Assert.True(await sites.RemoveAssignedSupervisor(north.Id));
        // Removing the supervisor is expected to leave SupervisorUserId null on the next read.
        Assert.Null((await sites.GetByIdAsync(north.Id)).SupervisorUserId);

        Assert.True(await sites.DeleteSite(north.Id));
        // Deleting an id that is already gone returns false instead of throwing.
        Assert.False(await sites.DeleteSite(north.Id));
        Assert.Equal(1, await sites.GetCount());
    }

    [Fact]
    public async Task UsersSeeTheirOwnSitesAndTheAdminSeesAll()
    {
        // A stand-in of its own, so that the other tests' sites and signed-in user stay apart.
        using var stand = new StandInFixture();
        var sites = stand.Get<ISiteService>();
        var saved = new List<SiteDTO>();
        foreach (var user in new[] { "ua", "ub" })
        {
            // Each user is registered and then signed in before the site is created, so the site
            // belongs to that user. After the loop "ub" stays signed in for every call below.
            await stand.Get<IAuthService>().Register(new RegisterRequest { UserName = user, Password = "pw" });
            await stand.Get<IAuthService>().Login(new LoginRequest { UserName = user, Password = "pw" });
            saved.Add(await sites.CreateNewSite(new SiteDTO { Name = user + " farm" }));
        }
        saved[1].Name = "ub yard";
        await sites.UpdateSite(saved[1]);

        // Non-admin counts and lists cover only the signed-in user's sites, so "ub" sees one of
        // the two.
        Assert.Equal(1, await sites.GetCount());
        Assert.Equal(new[] { "ub yard" }, (await sites.GetAllWithPagesAsync(new PagingParameter())).Select(s => s.Name));
        // Reading another user's site through the non-admin call returns null, while the admin
        // calls below see both sites.
        Assert.Null(await sites.GetByIdAsync(saved[0].Id));
        Assert.Equal(2, await sites.GetAdminCount());
        Assert.Equal(2, (await sites.AdminGetAllWithPages(new PagingParameter())).Count);
        Assert.Equal("ua farm", (await sites.AdminGetByIdAsync(saved[0].Id)).Name);
    }

    [Fact]
    public async Task SitesAndShedsHoldingAFlockAreNotDeleted()
    {
        var sheds = fixture.Get<ISiteShedService>();
        // The flock points at site 30 and shed 31 without either being created, which is enough
        // for both deletes to be refused.
        await sheds.CreateNewFlock(new FlockDTO { SiteId = 30, SiteShedId = 31 });

        var shedError = await Assert.ThrowsAsync<Exception>(() => sheds.DeleteSiteShed(31));
        var siteError = await Assert.ThrowsAsync<Exception>(() => fixture.Get<ISiteService>().DeleteSite(30));

        // The expected messages include literal double quotes around the text.
        Assert.Equal("\"siteShedId 31 holds a flock\"", shedError.Message);
        Assert.Equal("\"siteId 30 holds a flock\"", siteError.Message);
    }

    [Fact]
    public async Task ShedsAreSavedListedAndDeletedAndTheirFlocksCountTheLines()
    {
        var sheds = fixture.Get<ISiteShedService>();
        var a = await sheds.CreateNewSiteShed(new SiteShedDTO { SiteId = 70, Name = "Shed A" });
        var b = await sheds.CreateNewSiteShed(new SiteShedDTO { SiteId = 70, Name = "Shed B" });
        b.Name = "Shed B2";
        await sheds.UpdateSiteShed(b);

        Assert.Equal(new[] { "Shed A", "Shed B2" }, (await sheds.GetAllBySiteAsync(70)).Select(s => s.Name));
        Assert.Equal(new[] { "Shed B2" }, (await sheds.GetAllWithPagesAsync(new PagingParameter { PageNumber = 2, PageSize = 1 })).Select(s => s.Name));
        // The lower-case filter "shed a" is expected to match "Shed A", so filtering ignores case.
        Assert.Equal(new[] { "Shed A" }, (await sheds.AdminGetAllWithPages(new PagingParameter { FilterString = "shed a" })).Select(s => s.Name));
        Assert.Equal("Shed A", (await sheds.GetByIdAsync(a.Id))!.Name);
        Assert.Equal("Shed B2", (await sheds.AdminGetByIdAsync(b.Id))!.Name);
        Assert.Equal(2, await sheds.GetCount());
        Assert.Equal(2, await sheds.GetAdminCount());

        // The flock's ChicksCount is the sum of its lines: 500 + 300 = 800.
        var flock = await sheds.CreateNewFlock(new FlockDTO { SiteShedId = a.Id, FlockLines = { new() { ChicksCount = 500 }, new() { ChicksCount = 300 } } });
        Assert.Equal(800, flock.ChicksCount);
        flock.FlockLines.Add(new FlockLineDTO { ChicksCount = 200 });
        await sheds.UpdateFlock(flock);
        // After a third line of 200 is added and the flock is updated, the read through the flock
        // service by FlockCode gives 800 + 200 = 1000.
        Assert.Equal(1000, (await fixture.Get<IShedFlockService>().GetByIdAsync(flock.FlockCode)).ChicksCount);
        var record = await sheds.CreateNewFlockRecord(new FlockDayRecordDTO { FlockCode = flock.FlockCode, Day = 1, Mortality = 2 });
        Assert.Equal(2, (await fixture.Get<IShedFlockService>().GetFlockDayRecordByIdAsync(record.Id)).Mortality);

        Assert.True(await sheds.DeleteSiteShed(b.Id));
        Assert.False(await sheds.DeleteSiteShed(b.Id));
        Assert.Equal(1, await sheds.GetCount());
    }

    [Fact]
    public async Task PlacementsMoveThroughTheShedsStages()
    {
        var placements = fixture.Get<ISiteShedPlacementService>();
        var brooding = await placements.CreateNewSiteShedPlacement(new SiteShedPlacementDTO { SiteShedId = 9, SiteShedPlacementStage = "Brooding", IsCurrent = true });
        var growing = await placements.InsertUpdateSiteShedPlacement(new SiteShedPlacementDTO { SiteShedId = 9, SiteShedPlacementStage = "Growing" });
        var finishing = await placements.CreateNewSiteShedPlacement(new SiteShedPlacementDTO { SiteShedId = 9, SiteShedPlacementStage = "Finishing" });
        growing.SiteShedPlacementStage = "Grow & lay";
        await placements.UpdateSiteShedPlacement(growing);

        Assert.Equal("Brooding", (await placements.GetCurrentStateByShedId(9)).SiteShedPlacementStage);
        // MoveNext returns the stage after Brooding and makes it the shed's current state, as the
        // next check reads back.
        Assert.Equal("Grow & lay", (await placements.MoveNext(brooding)).SiteShedPlacementStage);
        Assert.Equal("Grow & lay", (await placements.GetCurrentStateByShedId(9)).SiteShedPlacementStage);
        Assert.Equal("Brooding", (await placements.MoveBack(growing)).SiteShedPlacementStage);
        // Finishing has no stage after it, so moving next from it returns Finishing itself.
        Assert.Equal("Finishing", (await placements.MoveNext(finishing)).SiteShedPlacementStage);
        Assert.Equal("Brooding", (await placements.GetByIDAsync(brooding.Id))!.SiteShedPlacementStage);
        Assert.Equal(finishing.Id, (await placements.GetByPlacementAndShedIdAsync("Finishing", 9))!.Id);
        Assert.Equal(new[] { "Brooding", "Grow & lay" }, (await placements.GetAllWithPagesAsync(new PagingParameter { PageSize = 2 })).Select(p => p.SiteShedPlacementStage));
        var stages = await placements.GetNextPreviousStages("Grow & lay");
        // Next and previous are looked up by stage name: around "Grow & lay" they are Finishing
        // and Brooding.
        Assert.Equal(("Finishing", "Brooding"), (stages.CurrentPlacementStageNext, stages.CurrentPlacementStagePrevious));

        // Delete takes the whole placement rather than an id, and two of the three placements for
        // shed 9 remain.
        Assert.True(await placements.Delete(finishing));
        Assert.Equal(2, (await placements.GetAllBySiteShedIdAsync(9)).Count);
    }
}
