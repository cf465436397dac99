// The stand-in for the app's servers. On one origin it serves the paths of the auth host
// (/oauth/token, /dbconnections/*, /userinfo), the api host (/prod/...), the news host (/news.json),
// the signed upload URLs it hands out (/s3/...) and the organisers' admin calls (/admin/...).
// Run: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
namespace StandIn.Server;

public static class StandInServer
{
    public static void Main(string[] args)
    {
        WebApplication app = Create(args);
        app.Start();
        Console.WriteLine("stand-in server listening on " + string.Join(", ", app.Urls));
        app.WaitForShutdown();
    }

    /// <summary>
    /// Builds the server with fresh state from the start data (default: startdata.json beside the
    /// assembly). It is not started: call StartAsync, then read the bound address from app.Urls
    /// (with --urls http://127.0.0.1:0 it holds the port given). It logs warnings only.
    /// </summary>
    public static WebApplication Create(string[] args, string startDataPath = null)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions {
            // There is no appsettings file to reload, so no file watcher (one each, for a server per test).
            Args = args.Append("--hostBuilder:reloadConfigOnChange=false").ToArray(),
            ContentRootPath = AppContext.BaseDirectory
        });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        // Observation photos travel inside the sowing data, so bodies may be large.
        builder.WebHost.ConfigureKestrel(options => options.Limits.MaxRequestBodySize = null);

        WebApplication app = builder.Build();
        Store store = new Store(Store.Load(startDataPath ?? Path.Combine(AppContext.BaseDirectory, "startdata.json")));

        Auth.Map(app, store);
        Photos.Map(app, store);
        Cse.Map(app, store);
        Exchanges.Map(app, store);
        Sowing.Map(app, store);
        Admin.Map(app, store);
        return app;
    }

    /// <summary>
    /// The api paths that need a Bearer token: a missing or unknown token gets 401. The account
    /// is then in HttpContext.Items["account"].
    /// </summary>
    public static RouteGroupBuilder Secured(WebApplication app, Store store, string prefix)
    {
        RouteGroupBuilder group = app.MapGroup(prefix);
        group.AddEndpointFilter(async (context, next) => {
            string header = context.HttpContext.Request.Headers.Authorization.ToString();
            string token = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
            Account account = null;
            lock (store) {
                if (!string.IsNullOrEmpty(token))
                    store.Tokens.TryGetValue(token, out account);
            }
            if (account == null)
                return Results.Unauthorized();
            context.HttpContext.Items["account"] = account;
            return await next(context);
        });
        return group;
    }

    public static Account Me(HttpContext context) => (Account)context.Items["account"];
}
