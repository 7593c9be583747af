// Stand-in for the college's REST API. CALMETIX_PORT sets its port on 127.0.0.1 (default 5080).
string url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("CALMETIX_PORT") ?? "5080");
WebApplication app = Server.College.Build(url);
Console.WriteLine($"[server] listening on {url}");
app.Run();
