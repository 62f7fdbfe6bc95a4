/*
 * Runs the EMPATH message manager end to end. xUnit builds a fresh host for each test from the
 * service's dependency factory, on a free loopback port, with its tables and font data passed as a
 * data-file argument. A recording server plays the EMPATH SOAP endpoint. Controller tests call the
 * API over HTTP, then check what the message agent stored and which UpdatePanelList calls the
 * recorder got; the other tests resolve services from the host's container and call them directly.
 * The recorder starts first because the mediator row embeds its URL.
 */
using Braroro.Elvovia.TC.EmpathMessageManager;
using Braroro.Elvovia.TC.EmpathMessageManager.BusinessLogic;
using Braroro.Elvovia.TC.EmpathMessageManager.Common;
using Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;
using static Backend.Tests.TestSupport;

namespace Backend.Tests
{
    public class EmpathMessageManagerTests : IAsyncLifetime
    {
        /// <summary>
        /// One layout with two logical units. Unit 1 is text, split into two 96x16 virtual units at
        /// rows 1 and 17; unit 2 is an image unit at columns 97 to 128. The expected tags
        /// [tr1,1,96,16], [tr1,17,96,16] and [g#ICON42#,97,1] follow from these positions.
        /// </summary>
        private const string Layout = "<SignLayout ID=\"1\"><LogicalUnit Address=\"1\" Type=\"Text\">" +
            "<VirtualUnit Type=\"Text\"><StartPosition X=\"1\" Y=\"1\"/><EndPosition X=\"96\" Y=\"16\"/></VirtualUnit>" +
            "<VirtualUnit Type=\"Text\"><StartPosition X=\"1\" Y=\"17\"/><EndPosition X=\"96\" Y=\"32\"/></VirtualUnit></LogicalUnit>" +
            "<LogicalUnit Address=\"2\" Type=\"RGB\"><VirtualUnit Type=\"Image\"><StartPosition X=\"97\" Y=\"1\"/><EndPosition X=\"128\" Y=\"32\"/></VirtualUnit></LogicalUnit></SignLayout>";

        /// <summary>
        /// The same list goes to the host's font data and to the static MessageMultiManagement
        /// calls, so in both places a Rozp character 0xB9 comes out as [hc7F].
        /// </summary>
        private static readonly List<VmsMessageFontCharDecoder> Decoders = new() { new VmsMessageFontCharDecoder { fontName = "Rozp", charCode = 0xB9, charCodeDecoded = 0x7F } };

        private RecordingServer empath;
        private WebApplication app;
        private readonly HttpClient http = new HttpClient();

        public async Task InitializeAsync()
        {
            empath = await RecordingServer.StartAsync();
            // One MediatorDetails row of manual mediator 1 on panel 11; only the logical unit,
            // virtual unit and text vary, matching the units of Layout.
            object Part(int unit, int virtualUnit, string message) => new { Id = 1, PanelId = 11, StyleId = 3, LayoutId = 1, OrderNumber = 1, PageIndex = 1, LayoutFileXml = Layout, LogicalUnitId = unit, VirtualUnitId = virtualUnit, Message = message };
            // Port 0 lets the system choose a free port, which app.Urls reports once the host has
            // started. The mediator's endpoint is the recorder plus /EmpathSoap.svc, a path the
            // manual test expects to arrive unchanged.
            app = ServiceProgram.Build(DependencyFactory.Instance,
                "--urls=http://127.0.0.1:0",
                "--EmpathMessageManager:MinutesRefreshCache=10",
                DataFile(new Tables
                {
                    ["Manual/Mediator"] = new[] { new { Id = 1, PanelId = 11, EmpathEndpoint = empath.Url + "/EmpathSoap.svc" } },
                    ["Manual/MediatorDetails"] = new[] { Part(1, 1, "{TA:Arial,0,16,4,2,16711680}QUEUE"), Part(1, 2, "{TA:Rozp,0,16,1,0,0}AB"), Part(2, 1, "ICON42") },
                    ["Predefined"] = new[] { new { Id = 5, IsDetailed = true } }
                }, new
                {
                    Fonts = new[] { new { fontName = "Arial", fontTypeId = 1 }, new { fontName = "Rozp", fontTypeId = 2 } },
                    FontCharDecoders = Decoders
                }));
            await app.StartAsync();
        }

        public async Task DisposeAsync()
        {
            await app.DisposeAsync();
            await empath.DisposeAsync();
        }

        private Task<string> Get(string path) => http.GetStringAsync(app.Urls.First() + "/api/EmpathMessageManager/" + path);

        private Received[] PanelUpdates() => empath.Requests.Where(r => r.SoapAction == "urn:Elvovia/Empath/IEmpathSoap/UpdatePanelList").ToArray();

        [Fact]
        public async Task ManualMessageIsComposedStoredAndSentToItsPanel()
        {
            // The controller answers only the text True, so the composed MULTI is read back from
            // the agent.
            Assert.Equal("True", await Get("Manual?id=1"));

            var agent = app.Services.GetRequiredService<IVmsMessageAgent>();
            var details = agent.SelectDetail(VmsMessageType.Manual, VmsMessageSourceType.MediatorMessageComposer, new VmsMessageParameters { Id = 1 }).ToArray();
            Assert.Equal(2, details.Length);
            // Both virtual units of logical unit 1 are joined in virtual-unit order into one MULTI
            // string. The colour value 16711680 is 0xFF0000, so it gives [cf255,0,0], while colour
            // 0 gives white. The Rozp text AB gets the decoded spacer [hc7F] between its letters.
            Assert.Equal("[tr1,1,96,16][sc2][jp2][jl3][fo#Arial|16#][cf255,0,0]QUEUE[/sc][tr1,17,96,16][jp3][jl3][fo#Rozp|16#][cf255,255,255]A[hc7F]B", details[0].MessageMulti);
            // The image unit's text is an icon name, so it becomes a graphic tag at the unit's
            // start position. Its Message turns into a P-prefixed hex id, and the stored message
            // gets a G-prefixed ImageId.
            Assert.Equal("[g#ICON42#,97,1]", details[1].MessageMulti);
            Assert.Matches("^P[0-9A-F]+$", details[1].Message);
            Assert.Matches("^G[0-9A-F]+$", agent.Select(VmsMessageType.Manual, new VmsMessageParameters { Id = 1 }).Last().ImageId);
            // Exactly one update was sent, on the path from the mediator row, and it carries panel
            // 11.
            var update = Assert.Single(PanelUpdates());
            Assert.Equal("/EmpathSoap.svc", update.Path);
            Assert.Contains(">11<", update.Body);
        }

        [Fact]
        public async Task PredefinedMessageWithoutDetailsFails()
        {
            // Message 5 is marked detailed but has no detail rows, so the controller answers
            // False.
            Assert.Equal("False", await Get("Predefined?id=5"));
        }

        [Fact]
        public async Task ActivateEmpathCallsEachEndpointOnceWithItsPanels()
        {
            // Panels 1 and 3 share endpoint /a, so grouping by endpoint must yield a single call
            // to /a carrying both ids in input order.
            var panels = JsonSerializer.Serialize(new[]
            {
                new VmsMessage { PanelId = 1, EmpathEndpoint = empath.Url + "/a" },
                new VmsMessage { PanelId = 2, EmpathEndpoint = empath.Url + "/b" },
                new VmsMessage { PanelId = 3, EmpathEndpoint = empath.Url + "/a" }
            });

            // The JSON list travels as a query parameter of a POST with no body, so it must be
            // escaped.
            using var response = await http.PostAsync(app.Urls.First() + "/api/EmpathMessageManager/ActivateEmpath?jsonPanelList=" + Uri.EscapeDataString(panels), null);

            Assert.Equal("True", await response.Content.ReadAsStringAsync());
            // ToDictionary throws on a repeated path, so this line also proves that each endpoint
            // was called only once.
            var calls = PanelUpdates().ToDictionary(r => r.Path, r => string.Join(",", System.Xml.Linq.XDocument.Parse(r.Body).Descendants().Where(e => e.Name.LocalName == "int").Select(e => e.Value)));
            Assert.Equal(new Dictionary<string, string> { ["/a"] = "1,3", ["/b"] = "2" }, calls);
        }

        [Fact]
        public async Task ActivateEmpathGoesOnPastAFailingEndpoint()
        {
            // The call goes straight to IDataManager. Nothing is expected to listen on port 9, so
            // the first endpoint fails. The second endpoint still gets its update, and the overall
            // result is False.
            var result = app.Services.GetRequiredService<IDataManager>().ActivateEmpath(new[]
            {
                new VmsMessage { PanelId = 2, EmpathEndpoint = "http://127.0.0.1:9/Empath" },
                new VmsMessage { PanelId = 1, EmpathEndpoint = empath.Url + "/a" }
            });

            Assert.False(result);
            Assert.Single(PanelUpdates());
        }

        [Fact]
        public async Task IconImagesAreToBuildAfterPictogramsWereAskedFor()
        {
            // The flag starts False and is set once a manual message with a pictogram is composed.
            // The check that reports True also clears it, so the next check gives False.
            Assert.Equal("False", await Get("CheckIconImagesToBuild"));
            await Get("Manual?id=1");
            Assert.Equal("True", await Get("CheckIconImagesToBuild"));
            Assert.Equal("False", await Get("CheckIconImagesToBuild"));
        }

        /// <summary>
        /// The fourth value picks the justification pair: 0 and 9 give jp3 jl2, 1 gives jp3 jl3, 2
        /// gives jp3 jl4, 3 gives jp2 jl2, 4 gives jp2 jl3, and 7 gives jp4 jl3. A nonzero fifth
        /// value N wraps the text in [scN]...[/sc]. The sixth value is an RGB integer. A trailing #
        /// is dropped. Fewer than six values, or no attribute at all, gives an empty string and
        /// sets IsTextAttribute to false.
        /// </summary>
        [Theory]
        [InlineData("{TA:F,0,16,0,0,0}T", "[jp3][jl2][fo#F|16#][cf255,255,255]T")]
        [InlineData("{TA:F,0,16,2,0,255}T", "[jp3][jl4][fo#F|16#][cf0,0,255]T")]
        [InlineData("{TA:F,0,16,3,0,0}T", "[jp2][jl2][fo#F|16#][cf255,255,255]T")]
        [InlineData("{TA:F,0,16,7,0,0}T#", "[jp4][jl3][fo#F|16#][cf255,255,255]T")]
        [InlineData("{TA:F,0,16,9,3,0}T", "[sc3][jp3][jl2][fo#F|16#][cf255,255,255]T[/sc]")]
        [InlineData("{TA:F,0,16}T", "")]
        [InlineData("plain text", "")]
        public void TextAttributesBecomeMultiTags(string textAttribute, string multi)
        {
            var attribute = app.Services.GetRequiredService<IMessageMultiTextAttribute>();

            Assert.Equal(multi, attribute.GetStringMultiFromTA(textAttribute, VmsMessageType.Manual));
            Assert.Equal(multi != "", attribute.IsTextAttribute);
        }

        [Fact]
        public void ControlAndHighCharactersAreHexCodedThroughTheDecoder()
        {
            // The character ¹ (U+00B9) goes through the Rozp decoder to 7F. Newline, é and the
            // full-width Ａ become their code units in hex, 0A, E9 and FF21, while plain A stays as
            // it is.
            Assert.Equal("A[hc7F][hc0A][hcE9][hcFF21]", MessageMultiManagement.GetNTCIPStringFromCharArray("A¹\néＡ".ToCharArray(), Decoders));
        }

        [Fact]
        public void RozpalyFontGetsASpacerBetweenCharacters()
        {
            // A spacer goes between every pair of characters, the space included, but not after
            // the last one.
            Assert.Equal("A[hc7F]B[hc7F] [hc7F]C", MessageMultiManagement.SetRozpalySpacing("AB C", Decoders));
            // The raw routine, given 200 codes ending in a 0 terminator, returns code 1.
            var tooLong = new Rozpaly().fcDoplnMezery(Enumerable.Repeat((int)'A', 200).Append(0).ToArray(), 0);
            Assert.Equal(1, tooLong.code);
            // Once each [hc7F] is replaced by one character, 200 letters with 199 spacers measure
            // 399, and 300 letters measure 599. So SetRozpalySpacing spaces the whole input even
            // at the length where the raw routine returns code 1.
            Assert.Equal(399, MessageMultiManagement.SetRozpalySpacing(new string('A', 200), Decoders).Replace("[hc7F]", "|").Length);
            Assert.Equal(599, MessageMultiManagement.SetRozpalySpacing(new string('A', 300), Decoders).Replace("[hc7F]", "|").Length);
        }

        [Fact]
        public void PartsOfOneUnitAreJoinedInVirtualUnitOrder()
        {
            var validFrom = new DateTime(2026, 1, 1);
            // Every part shares the same validity, priority and flag, so the joined unit can be
            // checked to keep them. MessageMulti wraps the text in angle brackets so the join
            // order is visible.
            VmsMessageDetail Part(int unit, int virtualUnit, string text) => new VmsMessageDetail { Id = 1, LayoutId = 1, LayoutFileXml = Layout, OrderNumber = 1, PageIndex = 1, LogicalUnitId = unit, VirtualUnitId = virtualUnit, Message = text, MessageMulti = "<" + text + ">",
                ValidFrom = validFrom, ValidTo = validFrom.AddHours(2), Priority = 7, UseLayoutAsStyle = true };

            // The parts arrive out of order, yet unit 1 comes back as AB and <A><B>. Image unit 2
            // gets a P-prefixed Message, as in the manual test.
            var units = app.Services.GetRequiredService<IMessageCompute>().GetMessages(new[] { Part(1, 2, "B"), Part(2, 1, "ICON"), Part(1, 1, "A") }).ToArray();

            Assert.Equal(2, units.Length);
            Assert.Equal((1, "AB", "<A><B>"), (units[0].LogicalUnitId, units[0].Message, units[0].MessageMulti));
            Assert.Equal((validFrom, validFrom.AddHours(2), 7, true), (units[0].ValidFrom, units[0].ValidTo, units[0].Priority, units[0].UseLayoutAsStyle));
            Assert.Equal(2, units[1].LogicalUnitId);
            Assert.StartsWith("P", units[1].Message);
        }
    }
}
