// In-memory stand-in for the app's own API server, which is not part of this repository.
// It keeps every record in memory and answers each route that the client services call.
// Its sign-in part is a plain stand-in: one signed-in user at a time, no cookies or tokens.
using System.Text.Json.Nodes;
using ValriRex.ApiStandIn;

var app = WebApplication.CreateBuilder(args).Build();
var records = new RecordStore();
var accounts = new Accounts(records);
var gate = new object();

app.MapMethods("/api/auth/{action}", new[] { "GET", "POST" }, async (HttpContext http, string action) =>
{
    var (body, form) = await ReadRequest(http);
    lock (gate) return accounts.Handle(action.ToLowerInvariant(), http.Request.Query, body, form);
});
app.MapMethods("/api/{controller}/{action}", new[] { "GET", "POST", "DELETE" }, async (HttpContext http, string controller, string action) =>
{
    var (body, form) = await ReadRequest(http);
    lock (gate) return records.Handle(controller, action.ToLowerInvariant(), http.Request.Method, http.Request.Query, body, form, accounts.SignedInName);
});
app.Run();

static async Task<(JsonNode?, IFormCollection?)> ReadRequest(HttpContext http)
{
    if (http.Request.HasFormContentType) return (null, await http.Request.ReadFormAsync());
    if (!http.Request.HasJsonContentType()) return (null, null);
    return (await JsonNode.ParseAsync(http.Request.Body, RecordStore.Loose), null);
}

public partial class Program { }
