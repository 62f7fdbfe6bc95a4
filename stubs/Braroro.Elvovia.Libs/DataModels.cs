// Stand-in for the maker's shared library: the data models, with the members that the services use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Libs.DataModels
{
    public enum VmsMessageType
    {
        Manual,
        Predefined,
        Default,
        Recovery,
        Series,
        DNS,
        Scenario,
        Message
    }

    public enum VmsMessageSourceType
    {
        AllMessages,
        AllRecoveries,
        Exchange,
        ExchangeDetail,
        ExpiredVmsPreQueue,
        Mediator,
        MediatorDetails,
        MediatorMessageComposer,
        MediatorMessageComposerDetails,
        MessageComposer,
        PreQueueDynamicContent,
        PreQueueDynamicContentDetailed,
        QueueStaticContent,
        QueueStaticContentDetailed,
        Recovery,
        ScenarioMessagePattern,
        ScenarioMessageRoot,
        ScenarioMsg,
        ScenarioPanels,
        ScenarioQueueDetail,
        ScenarioQueuePattern,
        ScenarioValidityPeriods,
        VmsDynamicContent,
        VmsQueue,
        VmsVuHeaderDetail,
        VmsVuQueueDetail
    }

    public enum VmsMessageCommandType
    {
        Update,
        Status,
        Deleted,
        PublishHeader,
        Ok
    }

    public enum VmsMessageStatusType
    {
        Unknown = 0,
        Queued = 1
    }

    /// <summary>Filters of a select; a null filter is not applied.</summary>
    public class VmsMessageParameters
    {
        public long? Id { get; set; }
        public long? ScenarioId { get; set; }
    }

    public class VmsMessage
    {
        public long Id { get; set; }
        public long ScenarioId { get; set; }
        public int PanelId { get; set; }
        public int StyleId { get; set; }
        public int ModuleId { get; set; }
        public int VirtualUnitId { get; set; }
        public int OrderNumber { get; set; }
        public int PageIndex { get; set; }
        public int LayoutId { get; set; }
        public string Message { get; set; }
        public string Value { get; set; }
        public string ImageId { get; set; }
        public string EmpathEndpoint { get; set; }
        public string PeriodWeekDay { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public DateTime LastUpdate { get; set; }
        public bool Disabled { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsExpired { get; set; }
        public bool IsMultiMsg { get; set; }
        public bool IsDetailed { get; set; }
        public int StatusType { get; set; }
        public int Priority { get; set; }
        public int InsertType { get; set; }
        public string InsertExtId { get; set; }
        public long InsertBy { get; set; }
        public int Brightness { get; set; }
        public long QueueIdSent { get; set; }
        public int AuthStatus { get; set; }
    }

    public class VmsMessageDetail : VmsMessage
    {
        public string LayoutFileXml { get; set; }
        public int LogicalUnitId { get; set; }
        public string MessageMulti { get; set; }
        public int StyleModuleId { get; set; }
        public int LayoutRows { get; set; }
        public int IconRows { get; set; }
        public int SymbolRows { get; set; }
        public int FontdimRows { get; set; }
        public int FontSize { get; set; }
        public int EffectType { get; set; }
        public int PageNumber { get; set; }
        public int TimeInterval { get; set; }
        public bool UseLayoutAsStyle { get; set; }
        public long PreQueueId { get; set; }
        public int activationTypeId { get; set; }
    }

    public class VmsMessageContentDetail
    {
        public int LUnitAddress { get; set; }
        public string Message { get; set; }
        public int PageIndex { get; set; }
        public int OrderNumber { get; set; }
        public int TimeInterval { get; set; }
        public int LayoutId { get; set; }
    }

    public class VmsMessageFont
    {
        public string fontName { get; set; }
        public int fontTypeId { get; set; }
    }

    public class VmsMessageFontCharDecoder
    {
        public string fontName { get; set; }
        public int charCode { get; set; }
        public int charCodeDecoded { get; set; }
    }

    public class MessageExpirationInfo
    {
        public Guid PanelGuid { get; set; }
        public string MsgDescription { get; set; }
        public string Sender { get; set; }
        public DateTime StartPeriod { get; set; }
        public DateTime EndPeriod { get; set; }
    }

    public class Asset
    {
        public int Id { get; set; }
        public string Uid { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string ExternalId { get; set; }
    }
}

namespace Braroro.Elvovia.TC.Libs.DataModels.Notifications
{
    public class SenderType
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class Sender
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public SenderType Type { get; set; }
    }

    public class Parameter
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public class SituationMessage
    {
        public Sender Sender { get; set; }
        public DateTime SituationTime { get; set; }
        public int TypeCode { get; set; }
        public int SubTypeCode { get; set; }
        public string DeduplicationKey { get; set; }
        public List<Parameter> Parameters { get; set; }
    }

    /// <summary>A batch of situations, sent together.</summary>
    public class SituationCollection : IEnumerable<SituationMessage>
    {
        public List<SituationMessage> Items { get; set; }

        public IEnumerator<SituationMessage> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
