// Stand-in for the EMPATH SOAP service, which commands the panels and is not rebuilt: it answers
// UpdatePanelList (SOAP 1.1) on any path, logs the panel ids that it got, and commands nothing.
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

const string UpdatePanelList = "urn:Elvovia/Empath/IEmpathSoap/UpdatePanelList";
const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

app.MapPost("/{**path}", async (HttpRequest request) =>
{
    var action = request.Headers["SOAPAction"].ToString().Trim('"');
    if (action != UpdatePanelList)
    {
        app.Logger.LogWarning("Unsupported action {Action} on {Path}", action, request.Path);
        var fault = $"<s:Envelope xmlns:s=\"{Soap}\"><s:Body><s:Fault><faultcode>s:Client</faultcode><faultstring>Unsupported action</faultstring></s:Fault></s:Body></s:Envelope>";
        return Results.Text(fault, "text/xml; charset=utf-8", statusCode: 500);
    }
    var envelope = await XDocument.LoadAsync(request.Body, LoadOptions.None, default);
    var panelIds = envelope.Descendants().Where(e => e.Name.LocalName == "panelIdList").Elements().Select(e => (int)e);
    app.Logger.LogInformation("UpdatePanelList on {Path}: panels {PanelIds}", request.Path, string.Join(",", panelIds));
    return Results.Text($"<s:Envelope xmlns:s=\"{Soap}\"><s:Body><UpdatePanelListResponse xmlns=\"urn:Elvovia/Empath\"/></s:Body></s:Envelope>", "text/xml; charset=utf-8");
});

app.Run();
