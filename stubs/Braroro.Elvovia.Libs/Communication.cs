// Stand-in for the maker's shared library: serializers, REST client, message broker and status map.
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace Braroro.Elvovia.Libs.Serialization
{
    public interface IJsonSerializer
    {
        string Serialize(object value);
        T Deserialize<T>(string json);
    }

    public interface IXmlSerializer
    {
        T Deserialize<T>(string xml);
    }

    /// <summary>Hands on to System.Text.Json; names are read in any case.</summary>
    public class JsonSerializer : IJsonSerializer
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { PropertyNamingPolicy = null };

        public string Serialize(object value) => System.Text.Json.JsonSerializer.Serialize(value, value?.GetType() ?? typeof(object), Options);

        public T Deserialize<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, Options);
    }

    /// <summary>Hands on to System.Xml.Serialization.</summary>
    public class XmlSerializer : IXmlSerializer
    {
        public T Deserialize<T>(string xml)
        {
            using var reader = new StringReader(xml);
            return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.Rest
{
    public enum RestMethod
    {
        GET,
        POST
    }

    public enum RestContentType
    {
        PlainText,
        Json
    }

    public interface IRestRequest
    {
        IRestRequest AddHeaderAccept(RestContentType contentType);
        IRestRequest AddParameter(string name, string value);
    }

    public interface IRestClient
    {
        IRestRequest CreateRequest(string resource, RestMethod method);
        RestResponse SendRequest(IRestRequest request);
    }

    public class RestContent
    {
        private readonly string body;

        public RestContent(string body)
        {
            this.body = body;
        }

        public string ReadAsString() => body;
    }

    public class RestResponse
    {
        public RestContent Content { get; set; }
    }

    public class RestRequest : IRestRequest
    {
        public string Resource { get; }
        public RestMethod Method { get; }
        public string Accept { get; private set; }
        public List<KeyValuePair<string, string>> Parameters { get; } = new List<KeyValuePair<string, string>>();

        public RestRequest(string resource, RestMethod method)
        {
            Resource = resource;
            Method = method;
        }

        public IRestRequest AddHeaderAccept(RestContentType contentType)
        {
            Accept = contentType == RestContentType.Json ? "application/json" : "text/plain";
            return this;
        }

        public IRestRequest AddParameter(string name, string value)
        {
            Parameters.Add(new KeyValuePair<string, string>(name, value));
            return this;
        }
    }

    /// <summary>
    /// Sends real HTTP requests to the base URL in RestClient:BaseUrl; parameters go in the query
    /// string. A failed connection gives a response without content.
    /// </summary>
    public class RestClient : IRestClient
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly string baseUrl;

        public RestClient(IConfiguration configuration)
        {
            baseUrl = configuration["RestClient:BaseUrl"] ?? "";
        }

        public IRestRequest CreateRequest(string resource, RestMethod method) => new RestRequest(resource, method);

        public RestResponse SendRequest(IRestRequest request)
        {
            var rest = (RestRequest)request;
            var query = string.Join("&", rest.Parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            var uri = baseUrl.TrimEnd('/') + "/" + rest.Resource + (query.Length > 0 ? "?" + query : "");
            var message = new HttpRequestMessage(rest.Method == RestMethod.POST ? HttpMethod.Post : HttpMethod.Get, uri);
            if (rest.Accept != null)
                message.Headers.Accept.ParseAdd(rest.Accept);
            try
            {
                using var response = http.Send(message);
                using var reader = new StreamReader(response.Content.ReadAsStream());
                var body = reader.ReadToEnd();
                Logger.Debug($"REST {message.Method} {uri} -> {(int)response.StatusCode} {body}");
                return new RestResponse { Content = new RestContent(body) };
            }
            catch (HttpRequestException ex)
            {
                Logger.Warn($"REST {message.Method} {uri} failed: {ex.Message}");
                return new RestResponse();
            }
        }
    }
}

namespace Braroro.Elvovia.TC.Libs.Messaging
{
    using Braroro.Elvovia.TC.Libs.DataModels.Notifications;

    public interface IMessageBroker
    {
        bool Send(string[] queues, SituationCollection batch);
    }

    /// <summary>
    /// Replaces the broker server: appends each batch as one JSON line to the file
    /// &lt;MessageBroker:Folder&gt;/&lt;queue&gt;.jsonl of every queue.
    /// </summary>
    public class MessageBroker : IMessageBroker
    {
        private readonly string folder;

        public MessageBroker(IConfiguration configuration)
        {
            folder = configuration["MessageBroker:Folder"] ?? "queues";
        }

        public bool Send(string[] queues, SituationCollection batch)
        {
            try
            {
                var line = System.Text.Json.JsonSerializer.Serialize(batch.Items, Braroro.Elvovia.Libs.Serialization.JsonSerializer.Options);
                Directory.CreateDirectory(folder);
                foreach (var queue in queues)
                {
                    File.AppendAllText(Path.Combine(folder, queue + ".jsonl"), line + Environment.NewLine);
                    Logger.Info($"Broker sent {batch.Items.Count} situation(s) to {queue}");
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
    }
}

namespace Braroro.Elvovia.TC.Libs.StatusMap
{
    using Braroro.Elvovia.TC.Libs.DataModels;

    public interface IAssetMap
    {
        Asset Get(string uid);
    }

    public interface IStatusMap
    {
        IAssetMap Asset { get; }
    }

    /// <summary>The assets of the JSON array in the file StatusMap:AssetsFile, looked up by uid.</summary>
    public class StatusMap : IStatusMap, IAssetMap
    {
        private readonly List<Asset> assets;

        public StatusMap(IConfiguration configuration)
        {
            var file = configuration["StatusMap:AssetsFile"];
            assets = string.IsNullOrEmpty(file)
                ? new List<Asset>()
                : System.Text.Json.JsonSerializer.Deserialize<List<Asset>>(File.ReadAllText(file), Braroro.Elvovia.Libs.Serialization.JsonSerializer.Options);
        }

        public IAssetMap Asset => this;

        public Asset Get(string uid) => assets.FirstOrDefault(a => string.Equals(a.Uid, uid, StringComparison.OrdinalIgnoreCase));
    }
}
