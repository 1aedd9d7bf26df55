// Part of the in-memory API stand-in: the records of every data controller under api/,
// kept as JSON objects, with the routes that read and change them.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ValriRex.ApiStandIn;

public class RecordStore
{
    public static readonly JsonNodeOptions Loose = new() { PropertyNameCaseInsensitive = true };
    private static readonly string[] PagingKeys = { "PageNumber", "PageSize", "FilterString" };
    private static readonly HashSet<string> Counts = new() { "count", "admincount", "getcount", "getadmincount" };
    private static readonly HashSet<string> OneRecordReads = new() { "getbyid", "admingetbyid", "getlatest", "getbybreedid", "getflockdayrecordbyid", "getbyplacementandshedid", "getallbyflock" };

    /// <summary>
    /// The actions of each controller that the client services call, as they spell them.
    /// </summary>
    private static readonly Dictionary<string, string> Routes = new()
    {
        ["chickbrands"] = "admincount admingetall admingetbyid count create delete getall getallactive getallactivewithpageing getallwithpageing getbyid update",
        ["chickbreeds"] = "admincount admingetall admingetbyid count create delete getall getallactive getallactivewithpaging getallwihpaging getbyid update",
        ["companyinfo"] = "getcompany insertupdatecompanyinfo",
        ["dashboard"] = "count getall",
        ["feedbrands"] = "admincount admingetall admingetbyid count create delete getall getallactive getallactivewithpaging getallwihpaging getbyid update",
        ["flockclosing"] = "count createflockclosing generatebyflockcode getall",
        ["flockdaymedicine"] = "admincount count createnewflockdaymedicine getall getallwithpaging getbyid updateflockdaymedicine",
        ["flockdayvaccination"] = "admincount count createnewflockdayvaccination deleteflockdayvaccination getall getallwithpaging getbyflockcode getbyid updateflockdayvaccination",
        ["flockgraphstandards"] = "create delete getbyid update",
        ["flockliftingrequest"] = "createnewflockliftingrequest getall getallbyflock getbyid updateflockliftingrequest",
        ["notifications"] = "count getadmincount getallwithpages getcount getnotificationpendingcount getnotificationpendinglist updateallasread updateselectedasread",
        ["salescontract"] = "count createsalescontract deletesalescontract getall getallbyflockcode getallbysiteorflockcode getbyid",
        ["setupadminroute"] = "admincount admingetall admingetbyid count create delete getall getallactive getallactivewithpageing getallwithpageing getbyid update",
        ["setupdisease"] = "admincount admingetall admingetbyid count create delete getall getallactive getallactivewithpageing getallwithpageing getbyid update",
        ["setupmedicine"] = "admincount admingetall admingetbyid count create delete getall getallactive getallactivewithpageing getallwithpageing getbyid update",
        ["setupvaccine"] = "admincount admingetall admingetbyid count create delete getall getallactive getallactivewithpageing getallwithpageing getbyid update",
        ["shedflock"] = "admincount admingetall count createnewflock createnewflockdayrecord createnewflocklifting getall getallbysite getbyid getflockdayrecordbyflockcode getflockdayrecordbyid getflockgraphsdatabyflockcode getflockliftinghistorybyflockcode updateflockdayrecord",
        ["site"] = "admincount admingetall admingetbyid assignsupervisor count createnewsite deletesite getall getbyid removeassignedsupervisor updatesite",
        ["siteshed"] = "admincount admingetall count createnewflock createnewflockdayrecord createnewsiteshed deletesiteshed getall getallbysite getbyid updateflock updatesiteshed",
        ["siteshedplacement"] = "createnewsiteshedplacement delete getall getallbysiteshedid getbyid getbyplacementandshedid getcurrentstatebyshedid getnextpreviousstages insertupdatesiteshedplacement moveback movenext updatesiteshedplacement",
        ["standarddatapointsuser"] = "count create delete getall getallstandardnames getbybreedid getbyid getlatest update",
        ["standarddatapointsvaccination"] = "deletestandard getallbysiteidflockcode getbyid insertupdatestandards",
        ["subscription"] = "getall getallsubscriptionsummary getbyid getbyuserid getfreesubscriptioncountbyuserid insertupdatesubscription updatesubscriptionstatus updateuploadfilename",
        ["subscriptionledger"] = "getall getbyid getbyuserid insertupdatesubscriptionledger",
        ["subscriptionledgersummary"] = "getall getbyid getbyuserid insertupdateconsumed insertupdatepurchased",
        ["subscriptionoption"] = "getall getbyid getbypublished insertupdatesubscriptionoption updatepopularsubscriptionoption",
        ["uploadfile"] = "postuploadfile",
        ["useractivity"] = "count getall",
    };

    private readonly Dictionary<string, List<JsonObject>> kinds = new();
    private readonly Dictionary<string, long> lastIds = new();
    private readonly Dictionary<string, byte[]> files = new();

    public IResult Handle(string controller, string action, string method, IQueryCollection query, JsonNode? body, IFormCollection? form, string? user)
    {
        var name = controller.ToLowerInvariant();
        if (!Routes.TryGetValue(name, out var actions) || !actions.Split(' ').Contains(action)) return Results.NotFound();
        var kind = KindOf(name, action);
        var list = Of(kind);
        // A user's own reads see only the sites and pending notifications that user's saves made.
        if (name == "site" && action is "count" or "getall" or "getbyid" || name == "notifications" && (action.Contains("pending") || action == "updateallasread"))
        {
            list = list.Where(r => Text(r["userName"]) == (user ?? "")).ToList();
        }
        switch (name, action)
        {
            case ("notifications", "getnotificationpendingcount"):
                return Results.Ok(list.Count(r => Text(r["isRead"]) != "true"));
            case ("notifications", "getnotificationpendinglist"):
                return Results.Ok(list.Where(r => Text(r["isRead"]) != "true").ToList());
            case ("notifications", "updateselectedasread"):
                return Change(list, body, r => r["isRead"] = true);
            case ("notifications", "updateallasread"):
                list.ForEach(r => r["isRead"] = true);
                return Results.Ok(true);
            case ("site", "deletesite"):
            case ("siteshed", "deletesiteshed"):
                var holder = name == "site" ? "siteId" : "siteShedId";
                if (Of("flock").Any(r => Text(r[holder]) == query[holder])) return Results.BadRequest($"{holder} {query[holder]} holds a flock");
                break;
            case ("site", "assignsupervisor"):
            case ("site", "removeassignedsupervisor"):
                var site = list.Find(r => Text(r["id"]) == Text(body?["siteId"]));
                if (site == null) return Results.BadRequest($"No site {Text(body?["siteId"])}");
                var assign = action == "assignsupervisor";
                site["supervisorUserId"] = assign ? Text(body!["supervisorUserId"]) : null;
                site["supervisorName"] = assign ? Text(body!["supervisorName"]) : null;
                return Results.Ok(site);
            case ("siteshedplacement", "getcurrentstatebyshedid"):
                var placements = Filter(list, query);
                var current = placements.Find(r => Text(r["isCurrent"]) == "true") ?? placements.FirstOrDefault();
                return current == null ? Results.NotFound() : Results.Ok(current);
            case ("siteshedplacement", "getnextpreviousstages"):
                var stages = Filter(list, null).Select(r => Text(r["siteShedPlacementStage"])).Distinct().ToList();
                var stage = stages.IndexOf(query["stageName"].ToString());
                if (stage < 0) return Results.NotFound();
                return Results.Ok(new { currentPlacementStageNext = stages[Math.Min(stage + 1, stages.Count - 1)], currentPlacementStagePrevious = stages[Math.Max(stage - 1, 0)] });
            case ("siteshedplacement", "movenext"):
            case ("siteshedplacement", "moveback"):
                return Move(list, body, action == "movenext" ? 1 : -1);
            case ("salescontract", "getallbysiteorflockcode"):
                return Results.Ok(Page(Filter(list, null).Where(r => Text(r["siteId"]) == query["siteId"]
                    || query["FlockCode"] != "" && Text(r["flockCode"]) == query["FlockCode"]), query));
            case ("standarddatapointsvaccination", "insertupdatestandards"):
                return Results.Ok(body!.AsArray().Select(r => Save(controller, kind, r!.AsObject(), user)).ToList());
            case ("subscriptionledgersummary", "insertupdatepurchased"):
            case ("subscriptionledgersummary", "insertupdateconsumed"):
                var amount = action == "insertupdatepurchased" ? "purchased" : "consumed";
                var summary = list.Find(r => Text(r["userId"]) == Text(body?["userId"])) ?? new JsonObject(Loose) { ["userId"] = Text(body?["userId"]) };
                summary[amount] = body?[amount]?.DeepClone();
                return Results.Ok(Save(controller, kind, summary, user));
            case ("subscription", "getfreesubscriptioncountbyuserid"):
                return Results.Ok(Filter(list, query).Count(r => Text(r["isFree"]) == "true"));
            case ("subscription", "updatesubscriptionstatus"):
            case ("subscription", "updateuploadfilename"):
                var field = action == "updatesubscriptionstatus" ? "status" : "uploadFileName";
                return Change(list, body, r => { r[field] = body![field]?.DeepClone(); Saved(controller, Text(r["id"]), user); });
            case ("subscription", "getallsubscriptionsummary"):
                return Results.Ok(Page(Filter(list, null).GroupBy(r => Text(r["userId"]))
                    .Select(g => new JsonObject(Loose) { ["userId"] = g.Key, ["subscriptionCount"] = g.Count() }), query));
            case ("shedflock", "getall"):
                return Results.Ok(Page(list.Where(r => Text(r["siteShedId"]) == query["FilterString"]), query));
            case ("shedflock", "getflockgraphsdatabyflockcode"):
                var dayRecords = Of("flockdayrecord").Where(r => Text(r["flockCode"]) == query["flockCode"]).OrderBy(r => (int?)r["day"]);
                return Results.Ok(new JsonObject(Loose) { ["flockCode"] = query["flockCode"].ToString(), ["dayRecords"] = new JsonArray(dayRecords.Select(r => r.DeepClone()).ToArray()) });
            case ("flockclosing", "generatebyflockcode"):
                var flock = Of("flock").Find(r => Text(r["flockCode"]) == query["flockCode"]);
                if (flock == null) return Results.BadRequest($"No flock {query["flockCode"]}");
                return Results.Ok(new JsonObject(Loose) { ["id"] = 0, ["flockCode"] = Text(flock["flockCode"]), ["chicksCount"] = flock["chicksCount"]?.DeepClone() });
            case ("dashboard", "getall"):
                return Results.Ok(new { siteCount = Of("site").Count, shedCount = Of("siteshed").Count, flocks = Page(list, query) });
            case ("companyinfo", "getcompany"):
                return list.Count == 0 ? Results.NotFound() : Results.Ok(list[0]);
            case ("uploadfile", "postuploadfile"):
                return Results.Ok(Keep(form!.Files[0], form["InvoiceNumber"].ToString()));
        }
        if (method == "DELETE" || action.StartsWith("delete"))
        {
            var id = body switch { JsonObject r => Text(r["id"]), JsonValue v => Text(v), _ => query.Select(p => p.Value.ToString()).FirstOrDefault() };
            var removed = list.RemoveAll(r => Text(r["id"]) == id) > 0;
            if (removed) Activity(user, $"deleted {controller} {id}");
            return Results.Ok(removed);
        }
        if (Counts.Contains(action))
        {
            return Results.Ok(list.Count);
        }
        if (action.StartsWith("create") || action.StartsWith("update") || action.StartsWith("insert"))
        {
            return Results.Ok(Save(controller, kind, body!.AsObject(), user));
        }
        var found = Filter(list, query);
        if (OneRecordReads.Contains(action) || (name, action) == ("subscriptionledgersummary", "getbyuserid"))
        {
            var record = action is "getlatest" or "getallbyflock" ? found.LastOrDefault() : found.FirstOrDefault();
            return record == null ? Results.NotFound() : Results.Ok(record);
        }
        if (action.Contains("active")) found.RemoveAll(r => Text(r["isActive"]) != "true");
        return Results.Ok(Page(found, query));
    }

    public void Activity(string? user, string activity) =>
        Add("useractivity", new JsonObject(Loose) { ["userName"] = user, ["activity"] = activity });

    public object Keep(IFormFile file, string invoiceNumber)
    {
        var stored = (invoiceNumber == "" ? "" : invoiceNumber + "-") + Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName);
        using var bytes = new MemoryStream();
        file.CopyTo(bytes);
        files[stored] = bytes.ToArray();
        return new { uploaded = true, fileName = file.FileName, storedFileName = stored };
    }

    /// <summary>
    /// Flocks, their day records and their liftings are kinds of their own, whichever controller
    /// names them.
    /// </summary>
    private static string KindOf(string controller, string action)
    {
        if (controller is "shedflock" or "dashboard" || controller == "siteshed" && action.Contains("flock"))
        {
            return action.Contains("dayrecord") ? "flockdayrecord" : action.Contains("lifting") ? "flocklifting" : "flock";
        }
        return controller;
    }

    private List<JsonObject> Of(string kind) => kinds.TryGetValue(kind, out var list) ? list : kinds[kind] = new();

    private long NextId(string kind) => lastIds[kind] = lastIds.GetValueOrDefault(kind) + 1;

    private void Add(string kind, JsonObject record)
    {
        record["id"] = NextId(kind);
        Of(kind).Add(record);
    }

    private JsonObject Save(string controller, string kind, JsonObject record, string? user)
    {
        var keyName = kind == "flock" ? "flockCode" : "id";
        if (kind == "companyinfo") record["id"] = 1;
        var key = Text(record[keyName]);
        if (key is "" or "0")
        {
            var next = NextId(kind);
            record[keyName] = kind == "flock" ? JsonValue.Create("F" + next) : JsonValue.Create(next);
            key = Text(record[keyName]);
        }
        var list = Of(kind);
        var at = list.FindIndex(r => Text(r[keyName]) == key);
        if (kind == "site") record["userName"] = at < 0 ? user : list[at]["userName"]?.DeepClone();
        if (at < 0) list.Add(record); else list[at] = record;
        Saved(controller, key, user);
        return record;
    }

    private void Saved(string controller, string key, string? user)
    {
        Add("notifications", new JsonObject(Loose) { ["message"] = $"{controller} {key} saved", ["isRead"] = false, ["userName"] = user });
        Activity(user, $"saved {controller} {key}");
    }

    private static IResult Change(List<JsonObject> list, JsonNode? body, Action<JsonObject> change)
    {
        var record = list.Find(r => Text(r["id"]) == Text(body?["id"]));
        if (record == null) return Results.NotFound();
        change(record);
        return Results.Ok(record);
    }

    /// <summary>
    /// Makes the shed's next or previous placement, in Id order, the current one; at either end
    /// the posted placement stays current.
    /// </summary>
    private static IResult Move(List<JsonObject> list, JsonNode? body, int step)
    {
        var posted = list.Find(r => Text(r["id"]) == Text(body?["id"]));
        if (posted == null) return Results.NotFound();
        var shed = Filter(list.Where(r => Text(r["siteShedId"]) == Text(posted["siteShedId"])), null);
        var at = shed.IndexOf(posted) + step;
        var target = at >= 0 && at < shed.Count ? shed[at] : posted;
        shed.ForEach(r => r["isCurrent"] = r == target);
        return Results.Ok(target);
    }

    /// <summary>
    /// The records in Id order whose fields equal the query's keys other than paging; a key that
    /// names no field stands for the Id. A FilterString keeps records with a text field that
    /// contains it or a number field that equals it.
    /// </summary>
    private static List<JsonObject> Filter(IEnumerable<JsonObject> records, IQueryCollection? query)
    {
        var found = records.OrderBy(r => (long?)r["id"] ?? 0).ToList();
        foreach (var (key, value) in query ?? QueryCollection.Empty)
        {
            if (PagingKeys.Contains(key, StringComparer.OrdinalIgnoreCase) || string.IsNullOrEmpty(value)) continue;
            found.RemoveAll(r => !string.Equals(Text(r.ContainsKey(key) ? r[key] : r["id"]), value, StringComparison.OrdinalIgnoreCase));
        }
        var filter = query?["FilterString"].ToString() ?? "";
        if (filter != "")
        {
            found.RemoveAll(r => !r.Any(p => p.Value?.GetValueKind() switch
            {
                JsonValueKind.String => Text(p.Value).Contains(filter, StringComparison.OrdinalIgnoreCase),
                JsonValueKind.Number => Text(p.Value) == filter,
                _ => false,
            }));
        }
        return found;
    }

    private static List<JsonObject> Page(IEnumerable<JsonObject> records, IQueryCollection query)
    {
        if (int.TryParse(query["PageNumber"], out var number) && int.TryParse(query["PageSize"], out var size))
        {
            records = records.Skip((number - 1) * size).Take(size);
        }
        return records.ToList();
    }

    private static string Text(JsonNode? node) =>
        node is JsonValue value && value.TryGetValue<string>(out var text) ? text : node?.ToJsonString() ?? "";
}
