// Stand-in for the three outside servers that CallHomeManager talks to, all on one host: the licence and
// report server (Url), the breach query server (BptUrl) and the EEC analysis server (EecUrl). It is not
// the real service. As a licence server it always refuses; it holds no licence and makes no key.
// Identities come from the data file named by --Data: an object whose members are domains, each an array
// of identities in the shape of the breach server's reply.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

var app = WebApplication.CreateBuilder(args).Build();
var data = JsonNode.Parse(File.ReadAllText(app.Configuration["Data"]!))!.AsObject();
var reports = new ConcurrentQueue<JsonNode>();
var analyses = new ConcurrentDictionary<string, string>();

JsonArray IdentitiesOf(IEnumerable<string> domains) =>
    new JsonArray(domains.SelectMany(d => data[d]?.AsArray() ?? new JsonArray()).Select(i => i!.DeepClone()).ToArray());

async Task<JsonNode?> ReadJson(HttpRequest request)
{
    try { return JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync()); }
    catch (JsonException) { return null; }
}

app.MapPost("/pet/login", () => Results.Unauthorized());
app.MapDelete("/{key}", (string key) => Results.NotFound());

app.MapPost("/pet/reports", async (HttpRequest request) =>
{
    var report = await ReadJson(request) as JsonObject;
    if (report == null || report["scanned"]?.GetValueKind() != JsonValueKind.Number
        || report["time"]?.GetValueKind() != JsonValueKind.String || report["key"]?.GetValueKind() != JsonValueKind.String)
        return Results.BadRequest();
    reports.Enqueue(report);
    Console.WriteLine($"report: {report.ToJsonString()}");
    return Results.StatusCode(StatusCodes.Status202Accepted);
});

app.MapPost("/query", async (HttpRequest request) =>
{
    if (await ReadJson(request) is not JsonArray array) return Results.BadRequest();
    var domains = array.Select(d => d!.GetValue<string>()).ToList();
    return Results.Json(new JsonObject
    {
        ["request"] = new JsonObject { ["domain"] = string.Join(",", domains) },
        ["identities"] = IdentitiesOf(domains),
    });
});

app.MapPost("/v1/analysis", async (HttpRequest request) =>
{
    var domain = (await ReadJson(request))?["domain"]?.GetValue<string>();
    if (domain == null) return Results.BadRequest();
    var id = Guid.NewGuid().ToString("N");
    analyses[id] = domain;
    return Results.Json(new JsonObject { ["id"] = id });
});

app.MapGet("/v1/analysis/{id}", (string id) => analyses.TryGetValue(id, out var domain)
    ? Results.Json(new JsonObject { ["id"] = id, ["domain"] = domain, ["identities"] = IdentitiesOf(new[] { domain }) })
    : Results.NotFound());

app.Run();
