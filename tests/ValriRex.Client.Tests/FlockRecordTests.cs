/*
 * Checks the per-flock record services (day medicines, day vaccinations, graph standards, lifting
 * requests, user standards and vaccination standards) using services from the shared
 * StandInFixture. Each test creates records, edits one and passes it to the update call, then
 * reads the records back by id, by flock, by page and by count. Every test uses a different
 * service, and the exact counts asserted show that each one starts empty for this class. Pages are
 * numbered from 1, and records come back in creation order.
 */
using ValriRex.Services.ClientDataService;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;
using ValriRex.Shared.Models.Standards;

namespace ValriRex.Client.Tests;

public class FlockRecordTests(StandInFixture fixture) : IClassFixture<StandInFixture>
{
    [Fact]
    public async Task DayMedicinesAreSavedListedAndCounted()
    {
        var medicines = fixture.Get<IFlockDayMedicineService>();
        await medicines.Create(new FlockDayMedicineDTO { FlockCode = "M1" });
        var second = await medicines.Create(new FlockDayMedicineDTO { FlockCode = "M2" });
        // The object returned by Create carries the Id the service assigned, so it can be edited
        // and handed straight to Update.
        second.FlockCode = "M3";
        await medicines.Update(second);

        Assert.Equal("M3", (await medicines.GetByIdAsync(second.Id)).FlockCode);
        Assert.Equal(new[] { "M1", "M3" }, (await medicines.GetAll()).Select(m => m.FlockCode));
        // FilterString m3 matches FlockCode M3, so the filter ignores case.
        Assert.Equal(new[] { "M3" }, (await medicines.GetAllWithPagesAsync(new PagingParameter { FilterString = "m3" })).Select(m => m.FlockCode));
        Assert.Equal(2, await medicines.GetCount());
        // With no other records present, the plain count and the admin count agree at 2.
        Assert.Equal(2, await medicines.GetAdminCount());
    }

    [Fact]
    public async Task DayVaccinationsAreSavedListedByFlockAndDeleted()
    {
        var vaccinations = fixture.Get<IFlockDayVaccinationService>();
        var first = await vaccinations.Create(new FlockDayVaccinationDTO { FlockCode = "V1" });
        var second = await vaccinations.Create(new FlockDayVaccinationDTO { FlockCode = "V1" });
        var third = await vaccinations.Create(new FlockDayVaccinationDTO { FlockCode = "V2" });
        // second moves from V1 to V2, so V2 now holds second and third, listed in creation order.
        second.FlockCode = "V2";
        await vaccinations.Update(second);

        Assert.Equal(new[] { second.Id, third.Id }, (await vaccinations.GetByFlockCodeAsync("V2")).Select(v => v.Id));
        Assert.Equal("V1", (await vaccinations.GetByIdAsync(first.Id)).FlockCode);
        Assert.Equal(3, (await vaccinations.GetAll()).Count);
        // Page 2 of size 1 skips one record, so of first, second and third it yields second.
        Assert.Equal(new[] { second.Id }, (await vaccinations.GetAllWithPagesAsync(new PagingParameter { PageNumber = 2, PageSize = 1 })).Select(v => v.Id));
        Assert.Equal(3, await vaccinations.GetCount());
        Assert.Equal(3, await vaccinations.GetAdminCount());

        Assert.True(await vaccinations.Delete(first.Id));
        // Deleting the same Id a second time returns false instead of throwing.
        Assert.False(await vaccinations.Delete(first.Id));
        Assert.Equal(2, await vaccinations.GetCount());
    }

    [Fact]
    public async Task GraphStandardsAreReadByFlockAndDeletedById()
    {
        var standards = fixture.Get<IFlockGraphStandardsService>();
        var saved = await standards.Create(new FlockGraphStandardDTO { FlockCode = "G1" });
        await standards.Create(new FlockGraphStandardDTO { FlockCode = "G2" });
        saved.FlockCode = "G3";
        await standards.Update(saved);

        Assert.Equal(saved.Id, (await standards.GetByFlockCode("G3")).Id);
        Assert.True(await standards.Delete(saved.Id));
        // GetByFlockCode returns a single standard, and null once no standard has that code.
        Assert.Null(await standards.GetByFlockCode("G3"));
    }

    [Fact]
    public async Task LiftingRequestsAreReadAsTheFlocksLatest()
    {
        var requests = fixture.Get<IFlockLiftingRequestService>();
        await requests.CreateNewFlockLiftingRequest(new FlockLiftingRequestDTO { FlockCode = "L1" });
        var latest = await requests.CreateNewFlockLiftingRequest(new FlockLiftingRequestDTO { FlockCode = "L1" });
        var other = await requests.CreateNewFlockLiftingRequest(new FlockLiftingRequestDTO { FlockCode = "L2" });
        other.FlockCode = "L3";
        await requests.UpdateFlockLiftingRequest(other);

        // L1 has two requests, and the single record returned must be the later one.
        Assert.Equal(latest.Id, (await requests.GetAllByFlockAsync("L1")).Id);
        Assert.Equal("L3", (await requests.GetByIdAsync(other.Id)).FlockCode);
        // Three requests with a page size of 2 leave only the third on page 2, which has since
        // been renamed L3.
        Assert.Equal(new[] { "L3" }, (await requests.GetAllWithPagesAsync(new PagingParameter { PageNumber = 2, PageSize = 2 })).Select(r => r.FlockCode));
    }

    [Fact]
    public async Task UserStandardsAreFoundByBreedAndDeleted()
    {
        var standards = fixture.Get<IStandardDataPointUserService>();
        // Breed 1 gets a base header and a user header, and breed 2 gets one more.
        var baseStandard = await standards.Create(new StandardDataPointsUserHeaderDTO { Name = "Base", BreedId = 1, IsBaseStandard = true });
        var own = await standards.Create(new StandardDataPointsUserHeaderDTO { Name = "Own", BreedId = 1 });
        await standards.Create(new StandardDataPointsUserHeaderDTO { Name = "Other", BreedId = 2 });
        own.Name = "Own v2";
        await standards.Update(own);

        // GetLatest(1) picks the newer breed-1 header, Own v2, while GetByBreedId with true
        // returns the base header, Base.
        Assert.Equal("Own v2", (await standards.GetLatest(1)).Name);
        Assert.Equal("Base", (await standards.GetByBreedId(1, true)).Name);
        Assert.Equal("Own v2", (await standards.GetById(own.Id)).Name);
        Assert.Equal(3, (await standards.GetAllStandardNames()).Count);
        // Three headers with a page size of 2 leave only the third, Other, on page 2.
        Assert.Equal(new[] { "Other" }, (await standards.GetAllWithPagesAsync(new PagingParameter { PageNumber = 2, PageSize = 2 })).Select(s => s.Name));
        Assert.Equal(3, await standards.GetCount());

        // Delete takes the whole header rather than an Id.
        Assert.True(await standards.Delete(baseStandard));
        Assert.Equal(2, await standards.GetCount());
    }

    [Fact]
    public async Task VaccinationStandardsAreSavedAsAListAndDeleted()
    {
        var standards = fixture.Get<IStandardDataPointVaccinationService>();
        // The list is saved in one call and comes back with Ids, in the order it was given, which
        // the indexes below depend on.
        var saved = await standards.InsertUpdateStandardsAsync(new List<StandardDataPointVaccinationDTO>
        {
            new() { SiteId = 1, FlockCode = "F1" },
            new() { SiteId = 1, FlockCode = "F2" },
        });

        Assert.Equal(new[] { saved[1].Id }, (await standards.GetAllBySiteIdFlockCodeAsync(1, "F2")).Select(s => s.Id));
        Assert.Equal("F1", (await standards.GetByIdAsync(saved[0].Id)).FlockCode);
        Assert.True(await standards.DeleteStandardAsync(saved[0]));
        // After deletion GetByIdAsync returns null instead of throwing.
        Assert.Null(await standards.GetByIdAsync(saved[0].Id));
    }
}
