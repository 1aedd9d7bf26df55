/*
 * Checks flocks with their day records and liftings, flock closings, dashboard totals, sales
 * contracts and the single company record, using services from the shared StandInFixture. Three
 * tests add flocks through the same IShedFlockService, so flock totals are measured against a
 * count taken first. The closing, contract and company services are each used by one test only, so
 * they are checked with exact counts and page contents.
 */
using ValriRex.Services.ClientDataService;
using ValriRex.Shared.Models.Company;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;

namespace ValriRex.Client.Tests;

public class FlockTests(StandInFixture fixture) : IClassFixture<StandInFixture>
{
    private readonly IShedFlockService flocks = fixture.Get<IShedFlockService>();

    [Fact]
    public async Task FlocksKeepTheirDayRecordsGraphsAndLiftings()
    {
        var countBefore = await flocks.GetCount();
        // No FlockCode is given; CreateNewFlock returns the flock with its assigned code, which
        // the later calls use as the key.
        var first = await flocks.CreateNewFlock(new FlockDTO { SiteId = 3, SiteShedId = 31, ChicksCount = 100 });
        var second = await flocks.CreateNewFlock(new FlockDTO { SiteId = 3, SiteShedId = 32, ChicksCount = 200 });

        Assert.Equal(new[] { first.FlockCode, second.FlockCode }, (await flocks.GetAllBySiteAsync(3)).Select(f => f.FlockCode));
        // The paged call takes a shed id, 32, so only the second flock is listed.
        Assert.Equal(second.FlockCode, Assert.Single(await flocks.GetAllWithPagesAsync(32, new PagingParameter())).FlockCode);
        // FilterString 200 matches only the second flock, which has ChicksCount 200.
        Assert.Equal(second.FlockCode, Assert.Single(await flocks.AdminGetAllWithPages(new PagingParameter { FilterString = "200" })).FlockCode);
        Assert.Equal(200, (await flocks.GetByIdAsync(second.FlockCode)).ChicksCount);
        Assert.Equal(countBefore + 2, await flocks.GetCount());
        Assert.Equal(countBefore + 2, await flocks.GetAdminCount());

        // Day 2 is saved before day 1, so saving order and day order differ.
        await flocks.CreateNewFlockRecord(new FlockDayRecordDTO { FlockCode = first.FlockCode, Day = 2, Mortality = 4 });
        var day1 = await flocks.CreateNewFlockRecord(new FlockDayRecordDTO { FlockCode = first.FlockCode, Day = 1, Mortality = 3 });
        day1.Mortality = 5;
        await flocks.UpdateFlockDayRecord(day1);
        Assert.Equal(5, (await flocks.GetFlockDayRecordByIdAsync(day1.Id)).Mortality);
        // The record list yields days 2 then 1, while the graph data yields 1 then 2.
        Assert.Equal(new[] { 2, 1 }, (await flocks.GetFlockDayRecordByFlockCodeAsync(first.FlockCode)).Select(r => r.Day));
        Assert.Equal(new[] { 1, 2 }, (await flocks.GetFlockGraphsDataByFlockCodeAsync(first.FlockCode)).DayRecords.Select(r => r.Day));

        var lifting = await flocks.CreateNewFlockLifting(new FlockLifing { FlockCode = first.FlockCode });
        await flocks.CreateNewFlockLifting(new FlockLifing { FlockCode = first.FlockCode });
        // The first lifting saved heads the history, and both liftings are kept.
        Assert.Equal(lifting.Id, (await flocks.GetFlockLiftingHistoryByFlockCode(first.FlockCode)).First().Id);
        Assert.Equal(2, (await flocks.GetFlockLiftingHistoryByFlockCode(first.FlockCode)).Count);
    }

    [Fact]
    public async Task ClosingIsGeneratedFromASavedFlock()
    {
        var closings = fixture.Get<IFlockClosingService>();
        var flock = await flocks.CreateNewFlock(new FlockDTO { ChicksCount = 750 });

        // The closing is generated from the saved flock's code and chick count, 750, without being
        // stored; only the two CreateFlockClosing calls add to the count of 2.
        var generated = await closings.GenerateByFlockCode(flock.FlockCode);
        var saved = await closings.CreateFlockClosing(generated);
        await closings.CreateFlockClosing(new FlockClosing { FlockCode = "X1", ChicksCount = 1 });

        Assert.Equal((flock.FlockCode, 750), (generated.FlockCode, generated.ChicksCount));
        Assert.True(saved.Id > 0);
        Assert.Equal(2, await closings.GetCount());
        // Of the two closings, page 2 of size 1 is the second one saved, X1.
        Assert.Equal(new[] { "X1" }, (await closings.GetAllWithPagesAsync(new PagingParameter { PageNumber = 2, PageSize = 1 })).Select(c => c.FlockCode));
    }

    [Fact]
    public async Task DashboardCountsSitesShedsAndFlocks()
    {
        var dashboard = fixture.Get<IDashboardService>();
        // Totals are read before the changes because other tests add flocks to the same data.
        var before = await dashboard.GetAllWithPagesAsync(new PagingParameter());
        var flocksBefore = await dashboard.GetCount();
        await fixture.Get<ISiteService>().CreateNewSite(new SiteDTO { Name = "Hill" });
        await fixture.Get<ISiteShedService>().CreateNewSiteShed(new SiteShedDTO { Name = "Hill shed" });
        await flocks.CreateNewFlock(new FlockDTO { ChicksCount = 5 });
        await flocks.CreateNewFlock(new FlockDTO { ChicksCount = 6 });

        // PageSize 1 caps the Flocks list at one entry even though at least two flocks exist.
        var after = await dashboard.GetAllWithPagesAsync(new PagingParameter { PageNumber = 1, PageSize = 1 });

        Assert.Equal((before.SiteCount + 1, before.ShedCount + 1), (after.SiteCount, after.ShedCount));
        Assert.Single(after.Flocks);
        Assert.Equal(flocksBefore + 2, await dashboard.GetCount());
    }

    [Fact]
    public async Task SalesContractsAreFoundBySiteOrFlockAndDeleted()
    {
        var contracts = fixture.Get<ISalesContractService>();
        var a = await contracts.CreateSalesContract(new SalesContractDTO { SiteId = 5, FlockCode = "S-1" });
        var b = await contracts.CreateSalesContract(new SalesContractDTO { SiteId = 6, FlockCode = "S-2" });
        var c = await contracts.CreateSalesContract(new SalesContractDTO { SiteId = 7, FlockCode = "S-2" });

        // Site 6 matches b and flock S-1 matches a, so the call returns both, a then b.
        Assert.Equal(new[] { a.Id, b.Id }, (await contracts.GetAllBySiteOrFlockCode(6, "S-1")).Select(x => x.Id));
        // Both S-2 contracts are returned, b then c.
        Assert.Equal(new[] { b.Id, c.Id }, (await contracts.GetLatestByFlockCode("S-2")).Select(x => x.Id));
        // Three contracts with a page size of 2 leave only c on page 2.
        Assert.Equal(new[] { c.Id }, (await contracts.GetAllWithPagesAsync(new PagingParameter { PageNumber = 2, PageSize = 2 })).Select(x => x.Id));
        Assert.Equal(5, (await contracts.GetById(a.Id)).SiteId);
        Assert.Equal(3, await contracts.GetCount());

        Assert.True(await contracts.DeleteSalesContract(a.Id));
        Assert.False(await contracts.DeleteSalesContract(a.Id));
    }

    [Fact]
    public async Task CompanyInfoIsOneRecord()
    {
        var company = fixture.Get<ICompanyInfoService>();
        // There is no company record before the first save, so the result is null.
        Assert.Null(await company.GetCompanyAsync());

        await company.InsertUpdateCompanyInfo(new CompanyInfoDTO { Name = "Acme Poultry" });
        // The second save replaces the first rather than adding a record.
        await company.InsertUpdateCompanyInfo(new CompanyInfoDTO { Name = "Acme Farms" });

        Assert.Equal("Acme Farms", (await company.GetCompanyAsync())!.Name);
    }
}
