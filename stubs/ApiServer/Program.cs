// Stands in for the app's back-office REST API: hosts the in-memory API (Api.cs) on http://127.0.0.1:PORT/.
// Usage: dotnet ApiServer.dll PORT [--data FILE]   (PORT 0 picks a free port; FILE defaults to seed.json beside the dll)
using System.Text;
using ApiServer;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

if (args.Length < 1 || !int.TryParse(args[0], out var port))
{
    Console.Error.WriteLine("usage: dotnet ApiServer.dll PORT [--data FILE]");
    return 2;
}
var dataFile = Path.Combine(AppContext.BaseDirectory, "seed.json");
for (int i = 1; i < args.Length - 1; i++)
    if (args[i] == "--data") dataFile = args[i + 1];

var api = new Api(Api.ParseObject(File.ReadAllText(dataFile)));
var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
builder.Logging.ClearProviders();
builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
var app = builder.Build();

app.Run(async ctx =>
{
    var path = (ctx.Request.Path.Value ?? "").Trim('/');
    if (HttpMethods.IsGet(ctx.Request.Method) && path.StartsWith("images/", StringComparison.OrdinalIgnoreCase)
        && path.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase))
    {
        ctx.Response.ContentType = "image/jpeg";
        await ctx.Response.Body.WriteAsync(Placeholder.Jpeg);
        return;
    }
    var body = await new StreamReader(ctx.Request.Body, Encoding.UTF8).ReadToEndAsync();
    JObject result;
    lock (api) result = api.Handle(ctx.Request.Method.ToUpperInvariant(), path.ToLowerInvariant(), Api.ParseQuery(ctx.Request.QueryString.Value), body);
    ctx.Response.StatusCode = 200;
    ctx.Response.ContentType = "application/json; charset=utf-8";
    await ctx.Response.WriteAsync(result.ToString(Formatting.None), Encoding.UTF8);
});

await app.StartAsync();
var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
var actualPort = new Uri(address).Port;
api.ImagesUrl = $"http://127.0.0.1:{actualPort}/images";
Console.WriteLine($"listening on http://127.0.0.1:{actualPort}/");
Console.Out.Flush();
await app.WaitForShutdownAsync();
return 0;

// A 16x16 mid-grey baseline JPEG: every 8x8 block has DC difference 0 and no AC terms, so each block is
// coded as the one-bit DC code "0" plus the one-bit end-of-block code "0".
static class Placeholder
{
    public static readonly byte[] Jpeg = Build();

    static byte[] Build()
    {
        var b = new List<byte> { 0xFF, 0xD8 };                                          // SOI
        b.AddRange(new byte[] { 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
        b.AddRange(new byte[] { 0xFF, 0xDB, 0, 67, 0 }); b.AddRange(Enumerable.Repeat((byte)1, 64)); // DQT, all ones
        b.AddRange(new byte[] { 0xFF, 0xC0, 0, 11, 8, 0, 16, 0, 16, 1, 1, 0x11, 0 });    // SOF0 16x16, 1 component
        foreach (byte tableClass in new byte[] { 0x00, 0x10 })                           // DHT: DC 0 and AC 0, one 1-bit code for symbol 0
        {
            b.AddRange(new byte[] { 0xFF, 0xC4, 0, 20, tableClass, 1 });
            b.AddRange(new byte[15]);
            b.Add(0);
        }
        b.AddRange(new byte[] { 0xFF, 0xDA, 0, 8, 1, 1, 0x00, 0, 63, 0 });               // SOS
        b.Add(0x00);                                                                     // 4 blocks x "00"
        b.AddRange(new byte[] { 0xFF, 0xD9 });                                           // EOI
        return b.ToArray();
    }
}
