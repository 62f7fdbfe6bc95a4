// Stand-in for the maker's VMS data layer and the database behind it: tables in memory.
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataModels;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages
{
    public interface IVmsMessageAgent
    {
        IEnumerable<VmsMessage> Select(VmsMessageType type, VmsMessageParameters parameters);
        IEnumerable<VmsMessage> Select(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessageParameters parameters);
        IEnumerable<VmsMessageDetail> SelectDetail(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessageParameters parameters);
        bool Insert(VmsMessageType type, VmsMessage message);
        bool Insert(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessage message);
        bool InsertDetail(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessageDetail message);
        bool Update(VmsMessageType type, VmsMessage parameters);
        bool Update(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessage parameters);
        bool Update(VmsMessageType type, VmsMessageCommandType commandType, VmsMessage parameters);
        bool Update(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessageCommandType commandType, VmsMessage parameters);
        IEnumerable<MessageExpirationInfo> SelectMessageExpirationInfos();
        IEnumerable<VmsMessageFont> SelectFont();
        IEnumerable<VmsMessageFontCharDecoder> SelectFontCharDecoder();
    }

    public interface IVmsMessageProvider
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.DataLayer.Mistic.VmsMessages
{
    using Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages;
    using JsonOptions = Braroro.Elvovia.Libs.Serialization.JsonSerializer;

    public class VmsMessageProvider : IVmsMessageProvider
    {
    }

    /// <summary>The content of the data file that VmsMessageAgent:DataFile names.</summary>
    public class VmsMessageData
    {
        /// <summary>Rows by table: "Type" or "Type/SourceType", e.g. "DNS/VmsVuQueueDetail".</summary>
        public Dictionary<string, List<VmsMessageDetail>> Tables { get; set; } = new Dictionary<string, List<VmsMessageDetail>>();
        public List<MessageExpirationInfo> MessageExpirationInfos { get; set; } = new List<MessageExpirationInfo>();
        public List<VmsMessageFont> Fonts { get; set; } = new List<VmsMessageFont>();
        public List<VmsMessageFontCharDecoder> FontCharDecoders { get; set; } = new List<VmsMessageFontCharDecoder>();
    }

    /// <summary>
    /// One table in memory per message type and source type, loaded at start from the JSON file
    /// that VmsMessageAgent:DataFile names (none: empty tables). Selects return the stored rows
    /// whose Id and ScenarioId match the filters that are set. Insert stores a copy under the next
    /// Id of its table and reports that Id back in the given row's QueueIdSent, as the database
    /// does when it queues a message; InsertDetail adds the row as it is. Update replaces the row
    /// with the same Id, module, virtual unit, order and page, or adds it; the Deleted command
    /// also marks it deleted. Every write is logged.
    /// </summary>
    public class VmsMessageAgent : IVmsMessageAgent
    {
        private readonly object sync = new object();
        private readonly VmsMessageData data;

        public VmsMessageAgent(IConfiguration configuration)
        {
            var file = configuration["VmsMessageAgent:DataFile"];
            data = string.IsNullOrEmpty(file)
                ? new VmsMessageData()
                : System.Text.Json.JsonSerializer.Deserialize<VmsMessageData>(File.ReadAllText(file), JsonOptions.Options);
        }

        public IEnumerable<VmsMessage> Select(VmsMessageType type, VmsMessageParameters parameters) => Rows(Table(type, null), parameters);

        public IEnumerable<VmsMessage> Select(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessageParameters parameters) => Rows(Table(type, sourceType), parameters);

        public IEnumerable<VmsMessageDetail> SelectDetail(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessageParameters parameters) => Rows(Table(type, sourceType), parameters);

        public bool Insert(VmsMessageType type, VmsMessage message) => Insert(Table(type, null), message);

        public bool Insert(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessage message) => Insert(Table(type, sourceType), message);

        public bool InsertDetail(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessageDetail message) => Write(Table(type, sourceType), "InsertDetail", message, rows => rows.Add(Copy(message)));

        public bool Update(VmsMessageType type, VmsMessage parameters) => Update(Table(type, null), VmsMessageCommandType.Update, parameters);

        public bool Update(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessage parameters) => Update(Table(type, sourceType), VmsMessageCommandType.Update, parameters);

        public bool Update(VmsMessageType type, VmsMessageCommandType commandType, VmsMessage parameters) => Update(Table(type, null), commandType, parameters);

        public bool Update(VmsMessageType type, VmsMessageSourceType sourceType, VmsMessageCommandType commandType, VmsMessage parameters) => Update(Table(type, sourceType), commandType, parameters);

        public IEnumerable<MessageExpirationInfo> SelectMessageExpirationInfos() => data.MessageExpirationInfos.ToList();

        public IEnumerable<VmsMessageFont> SelectFont() => data.Fonts.ToList();

        public IEnumerable<VmsMessageFontCharDecoder> SelectFontCharDecoder() => data.FontCharDecoders.ToList();

        private static string Table(VmsMessageType type, VmsMessageSourceType? sourceType) => sourceType == null ? type.ToString() : $"{type}/{sourceType}";

        private List<VmsMessageDetail> Rows(string table, VmsMessageParameters parameters)
        {
            lock (sync)
            {
                return data.Tables.TryGetValue(table, out var rows)
                    ? rows.Where(r => (parameters?.Id == null || r.Id == parameters.Id) && (parameters?.ScenarioId == null || r.ScenarioId == parameters.ScenarioId)).ToList()
                    : new List<VmsMessageDetail>();
            }
        }

        private bool Insert(string table, VmsMessage message) => Write(table, "Insert", message, rows =>
        {
            var row = Copy(message);
            row.Id = rows.Count == 0 ? 1 : rows.Max(r => r.Id) + 1;
            rows.Add(row);
            message.QueueIdSent = row.Id;
        });

        private bool Update(string table, VmsMessageCommandType commandType, VmsMessage message) => Write(table, commandType.ToString(), message, rows =>
        {
            var row = message as VmsMessageDetail ?? Copy(message);
            var index = rows.FindIndex(r => r.Id == row.Id && r.ModuleId == row.ModuleId && r.VirtualUnitId == row.VirtualUnitId && r.OrderNumber == row.OrderNumber && r.PageIndex == row.PageIndex);
            if (index < 0)
                rows.Add(row);
            else
                rows[index] = row;
            if (commandType == VmsMessageCommandType.Deleted)
                row.IsDeleted = true;
        });

        private bool Write(string table, string command, VmsMessage message, System.Action<List<VmsMessageDetail>> write)
        {
            if (message == null)
            {
                Logger.Warn($"Data {table} {command}: no row");
                return false;
            }
            lock (sync)
            {
                if (!data.Tables.TryGetValue(table, out var rows))
                    data.Tables[table] = rows = new List<VmsMessageDetail>();
                write(rows);
                Logger.Info($"Data {table} {command}: {System.Text.Json.JsonSerializer.Serialize(message, message.GetType(), JsonOptions.Options)}");
            }
            return true;
        }

        private static VmsMessageDetail Copy(VmsMessage message) =>
            System.Text.Json.JsonSerializer.Deserialize<VmsMessageDetail>(System.Text.Json.JsonSerializer.Serialize(message, message.GetType(), JsonOptions.Options), JsonOptions.Options);
    }
}
