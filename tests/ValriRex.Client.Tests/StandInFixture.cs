using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using ValriRex.Example;

namespace ValriRex.Client.Tests;

/// <summary>
/// The API stand-in hosted in-process, and the client services from the example's own wiring,
/// with the "API" client's handler pointed at the hosted stand-in.
/// </summary>
public class StandInFixture : IDisposable
{
    private readonly WebApplicationFactory<Program> factory = new();
    private readonly ServiceProvider provider;
    private readonly IServiceScope scope;

    public StandInFixture()
    {
        var services = new ServiceCollection();
        ClientServices.Add(services, factory.Server.BaseAddress);
        services.AddHttpClient("API").ConfigurePrimaryHttpMessageHandler(() => factory.Server.CreateHandler());
        provider = services.BuildServiceProvider();
        scope = provider.CreateScope();
    }

    public T Get<T>() where T : notnull => scope.ServiceProvider.GetRequiredService<T>();

    public object Get(Type type) => scope.ServiceProvider.GetRequiredService(type);

    public void Dispose()
    {
        scope.Dispose();
        provider.Dispose();
        factory.Dispose();
    }
}
