/*
 * Uses the fixture's services to check how failed calls surface. A missing record gives null and
 * raises OnChange once. A refused AssignSupervisor call throws with only the server's body. A
 * refused GenerateByFlockCode call throws naming the route, the Bad Request status and the body.
 */
using ValriRex.Services.ClientDataService;

namespace ValriRex.Client.Tests;

/// <summary>
/// How the typed HTTP wrapper turns the server's answers into results and errors.
/// </summary>
public class HttpRuleTests(StandInFixture fixture) : IClassFixture<StandInFixture>
{
    [Fact]
    public async Task MissingRecordGivesNullAndRaisesTheStateChange()
    {
        var changes = 0;
        fixture.Get<IStateManagment>().OnChange += () => changes++;

        Assert.Null(await fixture.Get<IChickBrandService>().GetByIdAsync(404));
        Assert.Equal(1, changes);
    }

    [Fact]
    public async Task RefusedPostThrowsWithTheServersBody()
    {
        var error = await Assert.ThrowsAsync<Exception>(() => fixture.Get<ISiteService>().AssignSupervisor(999, "u1", "Uma"));

        // The body arrives as a JSON string, so the quotes around the text stay in the message.
        Assert.Equal("\"No site 999\"", error.Message);
    }

    [Fact]
    public async Task RefusedGetThrowsWithTheRouteAndTheServersBody()
    {
        var error = await Assert.ThrowsAsync<Exception>(() => fixture.Get<IFlockClosingService>().GenerateByFlockCode("NONE"));

        Assert.Equal("Api Call Failed to api/FlockClosing/GenerateByFlockCode?flockCode=NONE, Server Call Failed, Bad Request, \"No flock NONE\"", error.Message);
    }
}
