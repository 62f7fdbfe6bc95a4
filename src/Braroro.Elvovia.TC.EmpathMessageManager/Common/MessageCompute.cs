/*
 * Turns raw sign message rows into one detail per logical unit, page and order number, and builds
 * message records that carry a generated image id. GetMessages runs three private steps in order:
 * it deserializes one layout per distinct layout id, joins each message to its layout and merges
 * rows that share order number, page index and logical unit, then maps each merged group back to a
 * detail. In that last step it swaps the text for a pictogram image when the unit type is "RGB".
 * Image work goes to the injected image service, and the XML serializer is used only for layouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    public class MessageCompute : IMessageCompute
    {
        private readonly IXmlSerializer xmlSerializer;
        private readonly IImageCompute imageCompute;

        public MessageCompute(IXmlSerializer xmlSerializer, IImageCompute imageCompute)
        {
            this.xmlSerializer = xmlSerializer ?? throw new ArgumentNullException(nameof(xmlSerializer));
            this.imageCompute = imageCompute ?? throw new ArgumentNullException(nameof(imageCompute));
        }

        /// <summary>
        /// The input is enumerated more than once, by GetLayouts and again by the join in
        /// GetMessagesLayout. The join query itself is lazy, and GetMessagesDetail runs it exactly
        /// once into a list, so every pictogram call happens before this method returns.
        /// </summary>
        public IEnumerable<VmsMessageDetail> GetMessages(IEnumerable<VmsMessageDetail> messages)
        {
            var layouts = GetLayouts(messages);
            var messageLayouts = GetMessagesLayout(messages, layouts);
            return GetMessagesDetail(messageLayouts);
        }

        /// <summary>
        /// Copies six fields into a content record, with the message's LogicalUnitId carried over
        /// as LUnitAddress.
        /// </summary>
        public VmsMessageContentDetail GetMessageContent(VmsMessageDetail message)
        {
            var content = new VmsMessageContentDetail
            {
                LUnitAddress = message.LogicalUnitId,
                Message = message.Message,
                PageIndex = message.PageIndex,
                OrderNumber = message.OrderNumber,
                TimeInterval = message.TimeInterval,
                LayoutId = message.LayoutId
            };
            return content;
        }

        public VmsMessage GetMessage(long id, int panelId, int styleId, List<VmsMessageContentDetail> contents)
        {
            string imageId = this.imageCompute.GetGifImage(styleId, contents.ToArray());
            // The image id is kept only when it is a non-empty run of ASCII letters and digits, so
            // "a1B2" stays while "a-1" or an empty result becomes "".
            imageId = Regex.IsMatch(imageId, @"^[a-zA-Z0-9]+$") ? imageId : "";
            var message = new VmsMessage
            {
                Id = id,
                PanelId = panelId,
                StyleId = styleId,
                ImageId = imageId
            };
            return message;
        }

        public string CheckIconImagesToBuild() => imageCompute.CheckIconImagesToBuild();

        private IEnumerable<SignLayout> GetLayouts(IEnumerable<VmsMessageDetail> messages)
        {
            // Keeps the first message, in input order, for each LayoutId, so each distinct layout
            // XML is deserialized once.
            List<VmsMessageDetail> groupMessages = messages.GroupBy(m => m.LayoutId).Select(e => e.FirstOrDefault()).ToList();

            List<SignLayout> layouts = new();

            foreach (var message in groupMessages)
            {
                layouts.Add(xmlSerializer.Deserialize<SignLayout>(message.LayoutFileXml));
            }

            // Two layout ids could deserialize to layouts with the same ID, so a second grouping
            // keeps only the first layout per ID.
            return layouts.GroupBy(l => l.ID).Select(group => group.FirstOrDefault());
        }

        private IEnumerable<VmsMessageLayout> GetMessagesLayout(IEnumerable<VmsMessageDetail> messages, IEnumerable<SignLayout> layouts)
        {
            // Pairs each layout with the messages whose LayoutId equals its ID, and messages with
            // no matching layout drop out. The sort by page index, logical unit and virtual unit
            // happens before grouping, and grouping keeps that order, so groups and the text
            // concatenated inside each group follow virtual unit order.
            return from layout in layouts
                   from message in messages
                   where layout.ID == message.LayoutId
                   orderby message.PageIndex, message.LogicalUnitId, message.VirtualUnitId
                   select new
                   {
                       // The anonymous row copies the message fields and resolves the logical
                       // unit's address and type from the first matching entry in the layout's
                       // LogicalUnit list, with Brightness fixed at 100. Rows are then grouped by
                       // order number, page index and logical unit, so virtual units collapse
                       // together. For example, two rows with OrderNumber 1, PageIndex 0 and unit
                       // 3, from virtual units 1 and 2 with texts "AB" and "CD", become one record
                       // with Message "ABCD" and Messages ["AB","CD"]. Every other field comes
                       // from virtual unit 1's row, and IsDynamicContent is true when that row's
                       // PreQueueId is above zero.
                       message.Id,
                       message.StyleId,
                       message.StyleModuleId,
                       message.LayoutId,
                       message.Message,
                       message.MessageMulti,
                       message.LayoutRows,
                       message.IconRows,
                       message.SymbolRows,
                       message.FontdimRows,
                       message.FontSize,
                       message.EffectType,
                       message.OrderNumber,
                       message.PageIndex,
                       message.PageNumber,
                       message.TimeInterval,
                       message.UseLayoutAsStyle,
                       message.VirtualUnitId,
                       message.ValidFrom,
                       message.ValidTo,
                       message.Priority,
                       message.ModuleId,
                       message.PanelId,
                       LogicalUnitId = layout.LogicalUnit.Where(m => m.Address == message.LogicalUnitId).FirstOrDefault().Address,
                       LogicalUnitType = layout.LogicalUnit.Where(m => m.Address == message.LogicalUnitId).FirstOrDefault().Type,
                       Brightness = 100,
                       message.PreQueueId,
                       message.activationTypeId,
                   } into logicalUnit
                   group logicalUnit by new { logicalUnit.OrderNumber, logicalUnit.PageIndex, logicalUnit.LogicalUnitId } into logicalUnit
                   select (new VmsMessageLayout
                   {
                       Id = logicalUnit.FirstOrDefault().Id,
                       StyleId = logicalUnit.FirstOrDefault().StyleId,
                       StyleModuleId = logicalUnit.FirstOrDefault().StyleModuleId,
                       LayoutRows = logicalUnit.FirstOrDefault().LayoutRows,
                       IconRows = logicalUnit.FirstOrDefault().IconRows,
                       SymbolRows = logicalUnit.FirstOrDefault().SymbolRows,
                       FontdimRows = logicalUnit.FirstOrDefault().FontdimRows,
                       FontSize = logicalUnit.FirstOrDefault().FontSize,
                       EffectType = logicalUnit.FirstOrDefault().EffectType,
                       OrderNumber = logicalUnit.FirstOrDefault().OrderNumber,
                       PageIndex = logicalUnit.FirstOrDefault().PageIndex,
                       PageNumber = logicalUnit.FirstOrDefault().PageNumber,
                       TimeInterval = logicalUnit.FirstOrDefault().TimeInterval,
                       LayoutId = logicalUnit.FirstOrDefault().LayoutId,
                       LogicalUnitId = logicalUnit.FirstOrDefault().LogicalUnitId,
                       LogicalUnitType = logicalUnit.FirstOrDefault().LogicalUnitType,
                       UseLayoutAsStyle = logicalUnit.FirstOrDefault().UseLayoutAsStyle,
                       Message = logicalUnit.Select(m => m.Message).Aggregate((i, j) => i + j),
                       Messages = logicalUnit.Select(m => m.Message).ToArray(),
                       MessageMulti = logicalUnit.Select(m => m.MessageMulti).Aggregate((i, j) => i + j),
                       ValidFrom = logicalUnit.FirstOrDefault().ValidFrom,
                       ValidTo = logicalUnit.FirstOrDefault().ValidTo,
                       Priority = logicalUnit.FirstOrDefault().Priority,
                       Brightness = logicalUnit.FirstOrDefault().Brightness,
                       ModuleId = logicalUnit.FirstOrDefault().ModuleId,
                       PanelId = logicalUnit.FirstOrDefault().PanelId,
                       IsDynamicContent = logicalUnit.FirstOrDefault().PreQueueId > 0,
                       activationTypeId = logicalUnit.FirstOrDefault().activationTypeId
                   });
        }

        /// <summary>
        /// Builds one detail per merged group. For units of type "RGB" the Message becomes whatever
        /// GetPictogramImage returns for the layout, the unit and the per-virtual-unit texts; other
        /// types keep the concatenated text. VirtualUnitId and PreQueueId are not copied back, and
        /// Brightness carries the fixed 100.
        /// </summary>
        private IEnumerable<VmsMessageDetail> GetMessagesDetail(IEnumerable<VmsMessageLayout> messages)
        {
            List<VmsMessageDetail> messageDetail = new();
            foreach (var layout in messages)
            {
                var message = new VmsMessageDetail
                {
                    Id = layout.Id,
                    StyleId = layout.StyleId,
                    PanelId = layout.PanelId,
                    ModuleId = layout.ModuleId,
                    StyleModuleId = layout.StyleModuleId,
                    LogicalUnitId = layout.LogicalUnitId,
                    Message = layout.LogicalUnitType == "RGB" ? this.imageCompute.GetPictogramImage(layout.LayoutId, layout.LogicalUnitId, layout.Messages, layout.IsDynamicContent) : layout.Message,
                    LayoutRows = layout.LayoutRows,
                    IconRows = layout.IconRows,
                    SymbolRows = layout.SymbolRows,
                    FontdimRows = layout.FontdimRows,
                    FontSize = layout.FontSize,
                    EffectType = layout.EffectType,
                    OrderNumber = layout.OrderNumber,
                    PageIndex = layout.PageIndex,
                    PageNumber = layout.PageNumber,
                    TimeInterval = layout.TimeInterval,
                    LayoutId = layout.LayoutId,
                    UseLayoutAsStyle = layout.UseLayoutAsStyle,
                    ValidFrom = layout.ValidFrom,
                    ValidTo = layout.ValidTo,
                    Priority = layout.Priority,
                    Brightness = layout.Brightness,
                    MessageMulti = layout.MessageMulti,
                    activationTypeId = layout.activationTypeId
                };
                // Each group becomes one entry in the list, so the pictogram service is called
                // once per RGB group.
                messageDetail.Add(message);
            }
            return messageDetail;
        }
    }
}
