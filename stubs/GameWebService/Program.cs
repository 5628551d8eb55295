// Stands in for the game's web service (GameWebService.asmx), served with SoapCore on 127.0.0.1:8090.
// dotnet run --project stubs/GameWebService -- <data folder> <Items.xml> [realm ip:port] [--urls URL]
//   data folder: holds users.xml (all users; created when missing)
//   realm ip:port: the one realm GetRealmsList names (default 127.0.0.1:7000)
using SoapCore;

var options = new List<string>();
var positional = new List<string>();
for (int i = 0; i < args.Length; i++)
{
    if (!args[i].StartsWith("--"))
    {
        positional.Add(args[i]);
        continue;
    }
    options.Add(args[i]);
    if (!args[i].Contains('=') && i + 1 < args.Length)
    {
        options.Add(args[++i]);
    }
}
if (positional.Count < 2)
{
    Console.Error.WriteLine("usage: GameWebService <data folder> <Items.xml> [realm ip:port] [--urls URL]");
    return 1;
}
string[] realm = (positional.Count > 2 ? positional[2] : "127.0.0.1:7000").Split(':');
Directory.CreateDirectory(positional[0]);
var service = new GameWebService(Path.GetFullPath(positional[0]), Path.GetFullPath(positional[1]), realm[0], int.Parse(realm[1]));

var builder = WebApplication.CreateBuilder(options.ToArray());
if (builder.Configuration["urls"] == null)
{
    builder.WebHost.UseUrls("http://127.0.0.1:8090");
}
builder.Services.AddSoapCore();
builder.Services.AddSingleton<IGameWebService>(service);
var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<IGameWebService>(o =>
{
    o.Path = "/GameWebService.asmx";
    o.SoapSerializer = SoapSerializer.XmlSerializer;
    o.EncoderOptions = new[] { new SoapEncoderOptions() };
});
app.Run();
return 0;
