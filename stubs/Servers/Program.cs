// Stand-in for the servers the SoldeMex app talks to, in one program on loopback:
//   /MUGRemoteServer/MUGRemoteService.asmx  the MUGRemoteServer back end (MugService; a plain GET answers a help page)
//   /fps/fps.asmx                           the FPS fingerprint service (FpsService)
//   POST /  and  GET /submissions           the device-data submission service of EvolutionSubmitData (below)
// Usage: dotnet Servers.dll --http <port> [--https <port> --cert <pem> --key <pem>] [--data <file>]
// Every endpoint answers on every port given. The data file defaults to data/standin-data.json beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SoapCore;
using Servers;

var oArgs = new Dictionary<string, string>();
for (int i = 0; i + 1 < args.Length; i += 2)
    oArgs[args[i]] = args[i + 1];
string Arg(string sName) => oArgs.TryGetValue(sName, out var v) ? v : null;
if (Arg("--http") == null && Arg("--https") == null)
{
    Console.Error.WriteLine("usage: dotnet Servers.dll --http <port> [--https <port> --cert <pem> --key <pem>] [--data <file>]");
    return 2;
}

var oStore = Store.Load(Arg("--data") ?? Path.Combine(AppContext.BaseDirectory, "data", "standin-data.json"));

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(k =>
{
    k.Limits.MaxRequestBodySize = 64 * 1024 * 1024;
    if (Arg("--http") != null)
        k.Listen(IPAddress.Loopback, int.Parse(Arg("--http")));
    if (Arg("--https") != null)
    {
        var oCert = X509Certificate2.CreateFromPemFile(Arg("--cert"), Arg("--key"));
        k.Listen(IPAddress.Loopback, int.Parse(Arg("--https")), l => l.UseHttps(oCert));
    }
});
builder.Services.AddSoapCore();
builder.Services.AddSingleton(oStore);
builder.Services.AddSingleton<FpsService>();
builder.Services.AddSingleton<MugService>();

var app = builder.Build();

// The app probes the MUG address with a plain GET before logging in; ASP.NET answered it with the service's help page.
app.Use(async (context, next) =>
{
    if (HttpMethods.IsGet(context.Request.Method) && !context.Request.QueryString.HasValue
        && string.Equals(context.Request.Path, "/MUGRemoteServer/MUGRemoteService.asmx", StringComparison.OrdinalIgnoreCase))
    {
        context.Response.ContentType = "text/html; charset=utf-8";
        await context.Response.WriteAsync("<html><body><h1>MUGRemoteService</h1><p>Stand-in. Operation: HandleRequest (SOAP, namespace http://tempuri.org/).</p></body></html>");
        return;
    }
    await next();
});

((IApplicationBuilder)app).UseSoapEndpoint<FpsService>(o =>
{
    o.Path = "/fps/fps.asmx";
    o.SoapSerializer = SoapSerializer.XmlSerializer;
});
((IApplicationBuilder)app).UseSoapEndpoint<MugService>(o =>
{
    o.Path = "/MUGRemoteServer/MUGRemoteService.asmx";
    o.SoapSerializer = SoapSerializer.XmlSerializer;
    o.CaseInsensitivePath = true;
});

// Device-data submission (EvolutionSubmitData.clsEvolutionSubmitData): POST / with the form fields ShellNumber and
// ScannerSerialNumber (application/x-www-form-urlencoded). 200 "OK <id>" when kept, 400 "<reason>" otherwise.
// GET /submissions lists what was kept, as JSON.
var oSubmissions = new List<object>();
app.MapPost("/", async (HttpContext context) =>
{
    if (!context.Request.HasFormContentType)
        return Results.Text("Expected form fields ShellNumber and ScannerSerialNumber.", statusCode: 400);
    var oForm = await context.Request.ReadFormAsync();
    string sShell = ((string)oForm["ShellNumber"] ?? "").Trim(), sScanner = ((string)oForm["ScannerSerialNumber"] ?? "").Trim();
    if (sShell == "" || sScanner == "")
        return Results.Text("ShellNumber and ScannerSerialNumber are required.", statusCode: 400);
    lock (oSubmissions)
    {
        oSubmissions.Add(new { id = oSubmissions.Count + 1, shellNumber = sShell, scannerSerialNumber = sScanner, received = DateTime.Now.ToString("s") });
        Console.WriteLine("SUBMIT device data: shell " + sShell + ", scanner " + sScanner);
        return Results.Text("OK " + oSubmissions.Count);
    }
});
app.MapGet("/submissions", () => { lock (oSubmissions) return Results.Json(oSubmissions.ToArray()); });

app.Run();
return 0;
