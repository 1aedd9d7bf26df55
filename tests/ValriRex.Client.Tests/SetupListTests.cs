/*
 * Drives seven setup-list services, each paired with its record type, through one sequence of
 * create, rename, list, page, filter, count, read and delete. The service is resolved by type and
 * the records are built by reflection, so every call is bound dynamically and a member a service
 * lacks fails only at run time.
 */
using ValriRex.Services.ClientDataService;
using ValriRex.Shared.Models.RequestFeatures;
using ValriRex.Shared.Models.Sites;

namespace ValriRex.Client.Tests;

/// <summary>
/// The setup lists share one shape of service, so one test runs each of them.
/// </summary>
public class SetupListTests(StandInFixture fixture) : IClassFixture<StandInFixture>
{
    /// <summary>
    /// Casts the dynamic result to a sequence, reads each record's Name and joins the names with a
    /// comma and a space, so two records come out as "Layer mash, Starter pellet".
    /// </summary>
    private static string Names(object records) => string.Join(", ", ((IEnumerable<dynamic>)records).Select(r => (string)r.Name));

    [Theory]
    [InlineData(typeof(IChickBrandService), typeof(ChickBrandDTO))]
    [InlineData(typeof(IChickBreedService), typeof(ChickBreedDTO))]
    [InlineData(typeof(IFeedBrandService), typeof(FeedBrandDTO))]
    [InlineData(typeof(ISetupAdminRouteService), typeof(SetupAdminRouteDTO))]
    [InlineData(typeof(ISetupDiseaseService), typeof(SetupDiseaseDTO))]
    [InlineData(typeof(ISetupMedicineService), typeof(SetupMedicineDTO))]
    [InlineData(typeof(ISetupVaccineService), typeof(SetupVaccineDTO))]
    public async Task SetupListSavesListsCountsReadsAndDeletes(Type serviceType, Type recordType)
    {
        dynamic service = fixture.Get(serviceType);
        dynamic active = Activator.CreateInstance(recordType)!;
        active.Name = "Layer mash";
        active.IsActive = true;
        dynamic inactive = Activator.CreateInstance(recordType)!;
        inactive.Name = "Starter crumb";
        // The returned records replace the local ones, so the ids assigned on create are the ones
        // used by the reads and deletes below.
        active = await service.Create(active);
        inactive = await service.Create(inactive);
        inactive.Name = "Starter pellet";
        await service.Update(inactive);

        Assert.Equal("Layer mash, Starter pellet", Names(await service.GetAll()));
        Assert.Equal("Layer mash", Names(await service.GetAllActive()));
        Assert.Equal("Starter pellet", Names(await service.GetAllWithPagesAsync(new PagingParameter { PageNumber = 2, PageSize = 1 })));
        Assert.Equal("Layer mash", Names(await service.GetAllActiveWithPagesAsync(new PagingParameter { FilterString = "MASH" })));
        Assert.Equal("Starter pellet", Names(await service.AdminGetAllWithPages(new PagingParameter { FilterString = "pellet" })));
        Assert.Equal("Starter pellet", (string)(await service.GetByIdAsync(inactive.Id)).Name);
        Assert.Equal("Layer mash", (string)(await service.AdminGetByIdAsync(active.Id)).Name);
        Assert.Equal(2L, (long)await service.GetCount());
        Assert.Equal(2L, (long)await service.GetAdminCount());

        Assert.True((bool)await service.Delete(active.Id));
        // A second delete of the same id is expected to report false rather than throw.
        Assert.False((bool)await service.Delete(active.Id));
        Assert.Equal("Starter pellet", Names(await service.GetAll()));
    }
}
