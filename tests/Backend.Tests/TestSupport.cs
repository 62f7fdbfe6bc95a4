/*
 * Shared helpers for backend tests. RecordingServer is an HTTP server that captures each request
 * and answers it. The static helpers write a data file and return its setting, fire one timer tick
 * by reflection and poll a condition. Tests build hosts from the command-line strings returned
 * here, then either drive them tick by tick or wait on the real timer.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Backend.Tests
{
    /// <summary>One HTTP request that a RecordingServer received.</summary>
    public record Received(string Method, string Path, string Query, string SoapAction, string Body);

    /// <summary>An HTTP server on 127.0.0.1 that records every request and answers with a text.</summary>
    public sealed class RecordingServer : IAsyncDisposable
    {
        private readonly WebApplication app;
        /// <summary>
        /// Concurrent because requests are enqueued on server threads while the test reads the
        /// queue.
        /// </summary>
        public ConcurrentQueue<Received> Requests { get; } = new ConcurrentQueue<Received>();
        /// <summary>
        /// Consulted only for requests without a SOAPAction header; the default reply is the text
        /// True.
        /// </summary>
        public Func<Received, string> Answer { get; set; } = r => "True";
        /// <summary>
        /// Instances come only from StartAsync, so Url is always read from a started app.
        /// </summary>
        public string Url => app.Urls.First();

        private RecordingServer()
        {
            var builder = WebApplication.CreateSlimBuilder();
            // Port 0 lets the system pick a free port.
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            app = builder.Build();
            app.Run(async context =>
            {
                var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
                // The query is unescaped and quotes around the SOAPAction value are trimmed; a
                // missing header gives an empty action.
                var received = new Received(context.Request.Method, context.Request.Path, Uri.UnescapeDataString(context.Request.QueryString.Value ?? ""), context.Request.Headers["SOAPAction"].ToString().Trim('"'), body);
                Requests.Enqueue(received);
                // Any non-empty SOAPAction gets the same fixed SOAP response, whatever Answer is
                // set to.
                context.Response.ContentType = received.SoapAction.Length > 0 ? "text/xml; charset=utf-8" : "text/plain";
                await context.Response.WriteAsync(received.SoapAction.Length > 0
                    ? "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><UpdatePanelListResponse xmlns=\"urn:Elvovia/Empath\"/></s:Body></s:Envelope>"
                    : Answer(received));
            });
        }

        public static async Task<RecordingServer> StartAsync()
        {
            var server = new RecordingServer();
            await server.app.StartAsync();
            return server;
        }

        public ValueTask DisposeAsync() => app.DisposeAsync();
    }

    public static class TestSupport
    {
        public static DateTime Now => DateTime.UtcNow;

        /// <summary>Writes a data file for the data layer stand-in and returns its setting.</summary>
        public static string DataFile(object tables, object rest = null)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            // rest must serialize to a JSON object or AsObject throws; a Tables key in rest is
            // replaced by tables.
            var content = JsonSerializer.SerializeToNode(rest ?? new { }).AsObject();
            content["Tables"] = JsonSerializer.SerializeToNode(tables);
            File.WriteAllText(file, content.ToJsonString());
            // The returned string is a command-line argument for the host builder.
            return "--VmsMessageAgent:DataFile=" + file;
        }

        /// <summary>Runs one timer tick of a hosted service.</summary>
        public static void Tick(object service) =>
            service.GetType().GetMethod("OnTimerElapsed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { null });

        /// <summary>
        /// Polls every 50 ms until the condition holds or time runs out, which is at most 200 polls
        /// with the default. It returns without error on timeout, so callers must assert
        /// afterwards.
        /// </summary>
        public static async Task WaitUntil(Func<bool> condition, int milliseconds = 10000)
        {
            for (var waited = 0; !condition() && waited < milliseconds; waited += 50)
                await Task.Delay(50);
        }
    }
}
