/*
 * Registers the client's services in one collection: a named HttpClient aimed at the given API
 * address and handed out per scope, the auth, state and upload services, every data service class
 * found beside StateManagment, and local storage served through a singleton IJSRuntime.
 * CustomStateProvider and AuthenticationStateProvider resolve to the same scoped object.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using ValriRex.Client.ServiceAuth;
using ValriRex.Services.AuthService;
using ValriRex.Services.ClientDataService;
using ValriRex.Services.Upload;
using ValriRex.Stubs;

namespace ValriRex.Example;

/// <summary>
/// Registers the client services the way the Blazor WebAssembly host's Program.cs does.
/// </summary>
public static class ClientServices
{
    public static void Add(IServiceCollection services, Uri apiAddress)
    {
        services.AddHttpClient("API", client => client.BaseAddress = apiAddress);
        services.AddScoped(provider => provider.GetRequiredService<IHttpClientFactory>().CreateClient("API"));
        services.AddScoped(typeof(TellerioHttpClient<>), typeof(bsHttpClient<>));
        services.AddScoped<IAuthService, AuthService>();
        services.AddScoped<IStateManagment, StateManagment>();
        services.AddScoped<CustomStateProvider>();
        services.AddScoped<AuthenticationStateProvider>(provider => provider.GetRequiredService<CustomStateProvider>());
        services.AddScoped<IUploadService, UploadService>();
        foreach (var service in typeof(StateManagment).Assembly.GetTypes()
            .Where(type => type.Namespace == typeof(StateManagment).Namespace && type.IsClass && type.Name.EndsWith("Service")))
        {
            services.AddScoped(service.GetInterface("I" + service.Name)!, service);
        }
        services.AddBlazoredLocalStorage();
        services.AddSingleton<IJSRuntime, BrowserLocalStorage>();
    }
}
