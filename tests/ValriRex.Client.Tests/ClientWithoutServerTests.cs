/*
 * Builds the services through ClientServices.Add with a base address on a loopback port that was
 * free a moment before. It then checks behaviour that needs no live server: the error from an
 * unreachable endpoint, a check made before any request is sent, and the IStateManagment events.
 * xUnit creates the class again for every test, so each test gets its own provider.
 */
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.DependencyInjection;
using ValriRex.Client.ServiceAuth;
using ValriRex.Example;
using ValriRex.Services.ClientDataService;
using ValriRex.Shared.Models.Sites;

namespace ValriRex.Client.Tests;

/// <summary>
/// The services as the example wires them, pointed at a loopback port where nothing listens.
/// </summary>
public class ClientWithoutServerTests
{
    private readonly IServiceProvider services;

    public ClientWithoutServerTests()
    {
        // Port 0 lets the operating system pick a free port; stopping the listener straight away
        // leaves that port with nothing listening, so requests to it fail to connect.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var collection = new ServiceCollection();
        ClientServices.Add(collection, new Uri($"http://127.0.0.1:{port}/"));
        // Resolving from a created scope lets scoped services be requested as well.
        services = collection.BuildServiceProvider().CreateScope().ServiceProvider;
    }

    [Fact]
    public async Task CountWithNoServerThrowsNamingTheRoute()
    {
        var client = services.GetRequiredService<TellerioHttpClient<ChickBrandDTO>>();

        var error = await Assert.ThrowsAsync<Exception>(() => client.GetCountAsync("chickbrands/Count"));

        // Only the start of the message is fixed, because the rest comes from the connection
        // error.
        Assert.StartsWith("Api Call Failed to chickbrands/Count, Server Call Failed, ", error.Message);
    }

    [Fact]
    public async Task SalesContractWithoutFlockCodeIsRefusedBeforeSending()
    {
        var contracts = services.GetRequiredService<ISalesContractService>();

        // FlockCode is left empty, and the check throws without reaching the network.
        var error = await Assert.ThrowsAsync<Exception>(() => contracts.CreateSalesContract(new SalesContractDTO { SiteId = 1 }));

        Assert.Equal("Flock Code must be filled", error.Message);
    }

    [Fact]
    public void EachNotifyRaisesItsOwnEvent()
    {
        var state = services.GetRequiredService<IStateManagment>();
        var raised = new List<string>();
        state.OnChange += () => raised.Add("change");
        state.OnChangeNotifcationRead += () => raised.Add("notification");
        state.OnProfileChanged += () => raised.Add("profile");
        state.OnBodyClicked += () => raised.Add("body");

        state.NotifyBodyClicked();
        state.NotifyProfileChanged();
        state.NotifyStateChangedNotification();
        state.NotifyStateChanged();

        // The handlers fire in call order, and each one fires only for its own Notify method.
        Assert.Equal(new[] { "body", "profile", "notification", "change" }, raised);
    }
}
