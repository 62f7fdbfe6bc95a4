/*
 * Tests the EMPATH message tasks service against a recording server that stands in for the message
 * manager's REST API. Build configures all four timed tasks, enables at most one, sets every timer
 * to a zero due time and period, points the REST client at the recorder, and passes the tables as
 * a data-file argument. Timer tests start the host and wait for the enabled task's first request.
 * The other tests leave every task disabled and call a service, the controller or a helper
 * directly. They then check what the recorder received and what the message agent stored.
 */
using Braroro.Elvovia.TC.EmpathMessageTasks;
using Braroro.Elvovia.TC.EmpathMessageTasks.BusinessLogic;
using Braroro.Elvovia.TC.EmpathMessageTasks.Common;
using Braroro.Elvovia.TC.Libs.DataLayer.VmsMessages;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;
using static Backend.Tests.TestSupport;

namespace Backend.Tests
{
    public class EmpathMessageTasksTests : IAsyncLifetime
    {
        private RecordingServer manager;

        public async Task InitializeAsync() => manager = await RecordingServer.StartAsync();

        public async Task DisposeAsync() => await manager.DisposeAsync();

        private WebApplication Build(string enabledTask, object tables, bool authOnlyIfHasAllMeasures = true)
        {
            // A null enabledTask matches no task, so all four stay off. A zero due time fires the
            // first tick at once, and a zero period keeps the timer from re-arming; the
            // single-request checks rely on that.
            var args = new[] { "TaskScenario", "TaskDynamicContent", "TaskRecovery", "TaskIconImages" }
                .SelectMany(task => new[] { $"--{task}:Enabled={task == enabledTask}", $"--{task}:Timer:DueTime=00:00:00", $"--{task}:Timer:Period=00:00:00" })
                .Concat(new[]
                {
                    "--urls=http://127.0.0.1:0",
                    "--RestClient:BaseUrl=" + manager.Url + "/api/EmpathMessageManager",
                    "--TaskDynamicContent:MinutesValidMeasure=15",
                    "--TaskDynamicContent:MissingMeasurePlaceHolder=___",
                    "--TaskDynamicContent:AuthOnlyIfHasAllMeasures=" + authOnlyIfHasAllMeasures,
                    DataFile(tables)
                });
            return ServiceProgram.Build(DependencyFactory.Instance, args.ToArray());
        }

        /// <summary>
        /// Scenario 100 is valid now, on every weekday, with priority 5, and runs on panel 11 with
        /// layout 1 and image IMG1. Scenario 101 ended yesterday. liveMessages fills the messages
        /// already shown on panels and is empty by default.
        /// </summary>
        private static object ScenarioTables(object liveMessages = null) => new Tables
        {
            ["Scenario"] = new object[]
            {
                new { Id = 100, ValidFrom = Now.AddDays(-1), ValidTo = Now.AddDays(1), Priority = 5 },
                new { Id = 101, ValidFrom = Now.AddDays(-3), ValidTo = Now.AddDays(-1) }
            },
            ["Scenario/ScenarioValidityPeriods"] = new[] { new { ScenarioId = 100, PeriodWeekDay = "*", ValidFrom = Now.AddDays(-1), ValidTo = Now.AddDays(1) } },
            ["Scenario/ScenarioPanels"] = new[] { new { ScenarioId = 100, PanelId = 11, StyleId = 3, EmpathEndpoint = "http://127.0.0.1:9/Empath" } },
            ["Scenario/ScenarioQueuePattern"] = new[] { new { Id = 100, StyleId = 3, LayoutId = 1, Message = "SLOW DOWN" } },
            ["Scenario/ScenarioMessagePattern"] = new[] { new { Id = 100, StyleId = 3, ImageId = "IMG1" } },
            ["Message/ScenarioMsg"] = liveMessages ?? Array.Empty<object>()
        };

        /// <summary>
        /// valueAgeMinutes sets how old content 7's value 80 is, measured against
        /// MinutesValidMeasure 15 from Build. An age of 1 fills the template; an age of 60 leaves
        /// the ___ placeholder.
        /// </summary>
        private static object DynamicContentTables(int valueAgeMinutes) => new Tables
        {
            // Message 4 is already queued but has no prequeue details; the pass goes on past it.
            ["DNS/Exchange"] = new[] { new { Id = 4, QueueIdSent = 9L, ValidFrom = Now.AddHours(-1), ValidTo = Now.AddHours(1) }, new { Id = 5, QueueIdSent = 0L, ValidFrom = Now.AddHours(-1), ValidTo = Now.AddHours(1) } },
            ["DNS/VmsVuQueueDetail"] = new[] { new { Id = 1, ModuleId = 1, VirtualUnitId = 1, OrderNumber = 1, PageIndex = 1, Message = "SPEED {{7-speed}} KM/H" } },
            ["DNS/VmsDynamicContent"] = new[] { new { Id = 7, Value = "80", LastUpdate = Now.AddMinutes(-valueAgeMinutes) } },
            ["DNS/VmsQueue"] = new[] { new { Id = 1 } }
        };

        /// <summary>
        /// Path excludes the query string, so the tests read arguments from Query.
        /// </summary>
        private Received[] Sent(string path) => manager.Requests.Where(r => r.Path == "/api/EmpathMessageManager/" + path).ToArray();

        [Fact]
        public async Task ScenarioTaskQueuesThePanelActivatesItAndDeletesTheExpiredScenario()
        {
            await using var app = Build("TaskScenario", ScenarioTables());
            await app.StartAsync();
            // The tick runs on another thread, so the test polls until the activation arrives.
            await WaitUntil(() => Sent("ActivateEmpath").Length > 0);

            var activation = Assert.Single(Sent("ActivateEmpath"));
            Assert.Equal("POST", activation.Method);
            // The panel list travels as JSON in the query string.
            Assert.Contains("\"PanelId\":11", activation.Query);
            var agent = app.Services.GetRequiredService<IVmsMessageAgent>();
            // A scenario pass stores one static-content queue message from scenario 100's pattern
            // and panel. It carries IMG1, layout 1, panel 11 and the scenario's priority 5.
            var queued = Assert.Single(agent.Select(VmsMessageType.Message, VmsMessageSourceType.QueueStaticContent, new VmsMessageParameters()));
            Assert.Equal(("IMG1", 1, 11, 5), (queued.ImageId, queued.LayoutId, queued.PanelId, queued.Priority));
            // Scenario 101's validity has ended, so it is marked deleted; the current scenario 100
            // is kept.
            Assert.True(agent.Select(VmsMessageType.Scenario, new VmsMessageParameters { Id = 101 }).Single().IsDeleted);
            Assert.False(agent.Select(VmsMessageType.Scenario, new VmsMessageParameters { Id = 100 }).Single().IsDeleted);
        }

        [Theory]
        [InlineData("True", 1)]
        [InlineData("False", 0)]
        public async Task ScenarioStartRunsTheScenarioOnlyWhenTheManagerAgrees(string gate, int activations)
        {
            // The recorder answers the manager's Scenario check with the gate value and every
            // other request with True. With False nothing is activated, yet the controller still
            // replies true.
            manager.Answer = r => r.Path.EndsWith("/Scenario") ? gate : "True";
            await using var app = Build(null, ScenarioTables());
            await app.StartAsync();

            using var response = await new HttpClient().PostAsync(app.Urls.First() + "/api/VmsMessageTasks/scenarioStart?id=100", null);

            Assert.Equal("true", await response.Content.ReadAsStringAsync());
            // The start request is forwarded once, as Scenario?id=100.
            Assert.Equal("?id=100", Assert.Single(Sent("Scenario")).Query);
            Assert.Equal(activations, Sent("ActivateEmpath").Length);
        }

        [Fact]
        public async Task PanelWithALiveScenarioMessageIsSkipped()
        {
            // Message 11 already shows scenario 100 on panel 11. So ProcessScenarios, called
            // without starting the host, neither queues nor activates anything.
            await using var app = Build(null, ScenarioTables(new[] { new { Id = 11, ScenarioId = 100, PanelId = 11, InsertType = 1 } }));
            app.Services.GetRequiredService<IScenarioManager>().ProcessScenarios();

            Assert.Empty(Sent("ActivateEmpath"));
            Assert.Empty(app.Services.GetRequiredService<IVmsMessageAgent>().Select(VmsMessageType.Message, VmsMessageSourceType.QueueStaticContent, new VmsMessageParameters()));
        }

        [Fact]
        public async Task DynamicContentTaskWritesTheLiveValueAndSendsTheQueue()
        {
            await using var app = Build("TaskDynamicContent", DynamicContentTables(1));
            await app.StartAsync();
            await WaitUntil(() => Sent("DNS").Length > 0);

            // The filled queue 1 is sent once, as DNS?id=1.
            Assert.Equal("?id=1", Assert.Single(Sent("DNS")).Query);
            var agent = app.Services.GetRequiredService<IVmsMessageAgent>();
            Assert.Equal("SPEED 80 KM/H", agent.SelectDetail(VmsMessageType.DNS, VmsMessageSourceType.VmsVuQueueDetail, new VmsMessageParameters { Id = 1 }).Single().Message);
            // With every measure present and fresh, AuthStatus stays 0.
            Assert.Equal(0, agent.Select(VmsMessageType.DNS, VmsMessageSourceType.VmsQueue, new VmsMessageParameters { Id = 1 }).Single().AuthStatus);
        }

        [Theory]
        [InlineData(true, 200)]
        [InlineData(false, 0)]
        public async Task MissingMeasureHoldsAuthorisationOnlyWhenAllMeasuresAreRequired(bool authOnlyIfHasAllMeasures, int authStatus)
        {
            // A 60-minute-old value is stale, so ___ is written in both cases. Only when all
            // measures are required does the queue get AuthStatus 200.
            await using var app = Build(null, DynamicContentTables(60), authOnlyIfHasAllMeasures);
            app.Services.GetRequiredService<IDynamicContentManager>().ProcessDynamicContent();

            var agent = app.Services.GetRequiredService<IVmsMessageAgent>();
            Assert.Equal("SPEED ___ KM/H", agent.SelectDetail(VmsMessageType.DNS, VmsMessageSourceType.VmsVuQueueDetail, new VmsMessageParameters { Id = 1 }).Single().Message);
            Assert.Equal(authStatus, agent.Select(VmsMessageType.DNS, VmsMessageSourceType.VmsQueue, new VmsMessageParameters { Id = 1 }).Single().AuthStatus);
        }

        /// <summary>
        /// An age of 1 minute is within 15 and gives 80 with ok true. An age of 30, or an empty
        /// value list, gives ___ with ok false. With a value for id 12 only, {{13-dir}} stays as
        /// written and ok stays true. A placeholder without its -name part gives ___ and false,
        /// even though 12 has a recent value.
        /// </summary>
        [Theory]
        [InlineData(1, "A {{12-speed}} km/h", "A 80 km/h", true)]
        [InlineData(30, "A {{12-speed}} km/h", "A ___ km/h", false)]
        [InlineData(null, "A {{12-speed}} km/h", "A ___ km/h", false)]
        [InlineData(1, "A {{12-speed}} B {{13-dir}}", "A 80 B {{13-dir}}", true)]
        [InlineData(1, "A {{12}} km/h", "A ___ km/h", false)]
        public async Task PlaceholderIsFilledOnlyFromARecentValue(int? valueAgeMinutes, string template, string expected, bool expectedOk)
        {
            await using var app = Build(null, new Tables());
            var values = valueAgeMinutes == null ? Array.Empty<VmsMessage>() : new[] { new VmsMessage { Id = 12, Value = "80", LastUpdate = Now.AddMinutes(-valueAgeMinutes.Value) } };

            var message = app.Services.GetRequiredService<IMessageCompute>().GetDynamicContentMessage(template, values, out bool ok);

            Assert.Equal((expected, expectedOk), (message, ok));
        }

        [Fact]
        public async Task RecoveryTaskSendsEveryPendingMessageAgain()
        {
            // Recovery resends every manual and DNS message to the matching manager endpoint, in
            // table order.
            await using var app = Build("TaskRecovery", new Tables
            {
                ["Manual/AllMessages"] = new[] { new { Id = 1 }, new { Id = 2 } },
                ["DNS/AllMessages"] = new[] { new { Id = 4 } }
            });
            await app.StartAsync();
            // The wait is on the DNS call; both manual calls must already be in by then.
            await WaitUntil(() => Sent("DNS").Length > 0);

            Assert.Equal(new[] { "?id=1", "?id=2" }, Sent("Manual").Select(r => r.Query));
            Assert.Equal("?id=4", Assert.Single(Sent("DNS")).Query);
        }

        [Fact]
        public async Task IconImagesTaskAsksAndDisabledTasksStayIdle()
        {
            // With a manual message in the data, a recovery tick would add a Manual request.
            // Seeing a single request therefore shows that only the icon task ran.
            await using var app = Build("TaskIconImages", new Tables { ["Manual/AllMessages"] = new[] { new { Id = 1 } } });
            await app.StartAsync();
            await WaitUntil(() => Sent("CheckIconImagesToBuild").Length > 0);
            // The delay gives another timer, or a second tick, time to send before the count is
            // checked.
            await Task.Delay(300);

            Assert.Equal("GET", Assert.Single(manager.Requests).Method);
            Assert.Single(Sent("CheckIconImagesToBuild"));
        }

        /// <summary>
        /// Day numbers follow DayOfWeek, where Monday is 1 and Wednesday is 3, and a range like 1-5
        /// includes both ends. The star matches every day. An empty list matches none. One
        /// unparsable item makes the whole list fail, even for a day that is listed.
        /// </summary>
        [Theory]
        [InlineData("*", DayOfWeek.Sunday, true)]
        [InlineData("1,3", DayOfWeek.Wednesday, true)]
        [InlineData("1,3", DayOfWeek.Tuesday, false)]
        [InlineData("1-5", DayOfWeek.Friday, true)]
        [InlineData("1-5", DayOfWeek.Sunday, false)]
        [InlineData("", DayOfWeek.Monday, false)]
        [InlineData("1,x", DayOfWeek.Monday, false)]
        public void CheckValidityDayOfWeek(string weekDays, DayOfWeek day, bool valid)
        {
            Assert.Equal(valid, new Check().CheckValidityDayOfWeek(weekDays, day));
        }
    }

    /// <summary>
    /// Maps a table name such as Scenario/ScenarioPanels to its rows, for the data-file argument.
    /// </summary>
    public class Tables : System.Collections.Generic.Dictionary<string, object>
    {
    }
}
