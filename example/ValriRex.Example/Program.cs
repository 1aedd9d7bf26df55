/*
 * Drives one session against the API given as the first argument, or a local address by default:
 * it registers a fresh user, logs in, creates two chick brands, prints all of them and then the
 * active ones, and logs out, printing the state after login and after logout. Every service comes
 * from one scope, so one CustomStateProvider registers, logs in and logs out.
 */
using Microsoft.Extensions.DependencyInjection;
using ValriRex.Client.ServiceAuth;
using ValriRex.Services.ClientDataService;
using ValriRex.Shared.Auth;
using ValriRex.Shared.Models.Sites;

namespace ValriRex.Example;

public static class Program
{
    public static async Task Main(string[] args)
    {
        var services = new ServiceCollection();
        ClientServices.Add(services, new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:5080"));
        using var scope = services.BuildServiceProvider().CreateScope();
        var session = scope.ServiceProvider.GetRequiredService<CustomStateProvider>();
        var chickBrands = scope.ServiceProvider.GetRequiredService<IChickBrandService>();

        // Next(1000, 10000) yields 1000 to 9999, so a name like farmer4821 rarely clashes with a
        // user left by an earlier run against the same server.
        var user = new RegisterRequest { UserName = "farmer" + Random.Shared.Next(1000, 10000), Password = "Hens-2026" };
        await session.Register(user);
        await session.Login(new LoginRequest { UserName = user.UserName, Password = user.Password });
        var state = await session.GetAuthenticationStateAsync();
        Console.WriteLine($"Signed in as: {state.User.Identity?.Name}");

        await chickBrands.Create(new ChickBrandDTO { Name = "Ross 308", IsActive = true });
        await chickBrands.Create(new ChickBrandDTO { Name = "Cobb 500", IsActive = false });
        Console.WriteLine("All chick brands: " + string.Join(", ", (await chickBrands.GetAll()).Select(b => $"{b.Id} {b.Name}")));
        Console.WriteLine("Active chick brands: " + string.Join(", ", (await chickBrands.GetAllActive()).Select(b => $"{b.Id} {b.Name}")));

        await session.Logout();
        state = await session.GetAuthenticationStateAsync();
        Console.WriteLine($"Signed out; authenticated: {state.User.Identity?.IsAuthenticated}");
    }
}
