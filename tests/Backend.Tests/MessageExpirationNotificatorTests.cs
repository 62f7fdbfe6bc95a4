/*
 * Tests the message expiration notifier end to end. Each test builds the service from command-line
 * settings, a temporary asset list and a data file of expiration messages, then reads what was
 * written to the queue files. One test starts the host and lets its 100 ms timer run. The other
 * tests call a single tick through Tick, so their results can be checked at once without starting
 * the host. Messages are placed relative to the current UTC time, so their display span and
 * minutes to end stay fixed while their dates change from run to run.
 */
using Braroro.Elvovia.Libs.MicroserviceBase;
using Braroro.Elvovia.TC.Omnia.MessageExpirationNotificator;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;
using static Backend.Tests.TestSupport;

namespace Backend.Tests
{
    public class MessageExpirationNotificatorTests
    {
        /// <summary>
        /// Panel id listed in the asset file that Build writes; any other panel id has no asset
        /// entry.
        /// </summary>
        private const string KnownPanel = "6f1c2a52-0d3e-4b59-9a77-1f2a3b4c5d6e";
        /// <summary>
        /// Temporary folder handed to the message broker. xUnit creates a new instance for each
        /// test, so each test reads only its own queue files.
        /// </summary>
        private readonly string queues = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private WebApplication Build(string useCase, params object[] messages)
        {
            var assets = Path.GetTempFileName();
            // The asset file maps the known panel to the description that the tests expect back as
            // DMSNAME.
            File.WriteAllText(assets, JsonSerializer.Serialize(new[] { new { Id = 7, Uid = KnownPanel, Description = "A1 km 12" } }));
            // Port 0 lets the system choose a free port. A zero due time and a 100 ms period make
            // the first tick immediate once the host is started. Two queues are configured so the
            // tests can check that each one receives the notification.
            return ServiceProgram.Build(DependencyFactory.Instance,
                "--urls=http://127.0.0.1:0",
                "--ServiceConfig:Timer:DueTime=00:00:00",
                "--ServiceConfig:Timer:Period=00:00:00.100",
                "--ServiceConfig:NotificationConfigs:0:UseCase=" + useCase,
                "--ServiceConfig:NotificationConfigs:0:SituationMessageType=100",
                "--ServiceConfig:NotificationConfigs:0:SituationMessageSubType=1",
                "--ServiceConfig:NotificationQueues:0=first",
                "--ServiceConfig:NotificationQueues:1=second",
                "--ServiceConfig:NotificationTimeFormat=yyyy-MM-dd HH:mm",
                "--MessageBroker:Folder=" + queues,
                "--StatusMap:AssetsFile=" + assets,
                DataFile(new { }, new { MessageExpirationInfos = messages }));
        }

        /// <summary>
        /// Places a message relative to now: EndPeriod is minutesToEnd ahead, and StartPeriod lies
        /// displayHours before that. For example, 72 hours and 50 minutes gives an end in 50
        /// minutes and a start 71 hours 10 minutes ago.
        /// </summary>
        private static object Message(string panel, double displayHours, double minutesToEnd) => new
        {
            PanelGuid = panel,
            MsgDescription = "Roadworks",
            Sender = "operator",
            StartPeriod = Now.AddMinutes(minutesToEnd).AddHours(-displayHours),
            EndPeriod = Now.AddMinutes(minutesToEnd)
        };

        private string[] Sent(string queue)
        {
            var file = Path.Combine(queues, queue + ".jsonl");
            // A queue that never received a message has no file, which counts as nothing sent.
            return File.Exists(file) ? File.ReadAllLines(file) : Array.Empty<string>();
        }

        [Fact]
        public async Task ExpiringMessageOfKnownPanelReachesEveryQueueOnce()
        {
            // The second message uses a fresh panel id that is absent from the asset file, so a
            // single line per queue shows that it was not forwarded.
            await using var app = Build("MessageExpiring", Message(KnownPanel, 1, 5), Message(Guid.NewGuid().ToString(), 1, 5));
            await app.StartAsync();
            await WaitUntil(() => Sent("second").Length > 0);
            // After the first send, about five more 100 ms ticks run, so a repeated notification
            // would appear as a second line and fail Assert.Single.
            await Task.Delay(500);
            await app.StopAsync();

            foreach (var queue in new[] { "first", "second" })
            {
                var line = Assert.Single(Sent(queue));
                var situation = Assert.Single(JsonDocument.Parse(line).RootElement.EnumerateArray());
                Assert.Equal(100, situation.GetProperty("TypeCode").GetInt32());
                var parameters = situation.GetProperty("Parameters").EnumerateArray().ToDictionary(p => p.GetProperty("Name").GetString(), p => p.GetProperty("Value").GetString());
                Assert.Equal(KnownPanel, parameters["OBJECTID"]);
                Assert.Equal("A1 km 12", parameters["DMSNAME"]);
                Assert.Equal("Roadworks", parameters["MSGDESCRIPTION"]);
                Assert.Equal("operator", parameters["SENDER"]);
                // With one hour of display and five minutes left, the expected lead time is 10
                // minutes.
                Assert.Equal("10", parameters["XMINUTES"]);
            }
        }

        [Theory]
        [InlineData(1, 5, "10")]
        [InlineData(1, 15, null)]
        [InlineData(3, 20, "30")]
        [InlineData(30, 50, "60")]
        [InlineData(72, 50, "60")]
        [InlineData(72, 100, "3600")]
        [InlineData(72, 4000, null)]
        public async Task LeadTimeFollowsTheDisplaySpan(double displayHours, double minutesToEnd, string expectedMinutes)
        {
            await using var app = Build("MessageExpiring", Message(KnownPanel, displayHours, minutesToEnd));
            // The host is never started; one direct tick gives a result that does not depend on
            // timer timing.
            Tick(app.Services.GetRequiredService<CoreService>());

            // Takes the value at position 6 of the first situation's parameter list in each line,
            // the slot these tests treat as the lead time in minutes.
            var sent = Sent("first").Select(l => JsonDocument.Parse(l).RootElement[0].GetProperty("Parameters")[6].GetProperty("Value").GetString());
            // A null expectation means the tick must write nothing, as for one hour of display
            // with 15 minutes left.
            Assert.Equal(expectedMinutes == null ? Array.Empty<string>() : new[] { expectedMinutes }, sent);
        }

        [Fact]
        public async Task LongMessageGetsItsLongerWarningAfterTheShorterOneWasSent()
        {
            await using var app = Build("MessageExpiring", Message(KnownPanel, 72, 50));
            var service = app.Services.GetRequiredService<CoreService>();
            // A single tick on this message yields only the 60 minute warning, so the 3600 minute
            // one must come on a later tick and the third tick must add nothing.
            Tick(service);
            Tick(service);
            Tick(service);

            Assert.Equal(new[] { "60", "3600" }, Sent("first").Select(l => JsonDocument.Parse(l).RootElement[0].GetProperty("Parameters")[6].GetProperty("Value").GetString()));
        }

        [Fact]
        public async Task WithoutMessageExpiringConfigNothingIsSent()
        {
            // The use case is set to 5 instead of MessageExpiring, and a message that would
            // otherwise give a 10 minute warning must produce no line.
            await using var app = Build("5", Message(KnownPanel, 1, 5));
            Tick(app.Services.GetRequiredService<CoreService>());

            Assert.Empty(Sent("first"));
        }
    }
}
