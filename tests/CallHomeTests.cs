using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PasswordExposureTest.CallHome;
using PasswordExposureTest.CallHome.Models;
using PasswordExposureTest.CallHome.Repositories;
using PasswordExposureTest.Core;
using Xunit;

namespace PasswordExposureTest.Tests
{
    /// <summary>
    /// Runs against the stub server that stubs/start-server.sh starts on localhost.
    /// </summary>
    public class CallHomeTests
    {
        private static CallHomeSettingsModel Settings(string host = "localhost")
        {
            return new CallHomeSettingsModel { Url = host, BptUrl = host, EecUrl = host, License = new LicenseModel { Key = "unlicensed-key" } };
        }

        [Fact]
        public void ValidateLicenseIsRefused()
        {
            var manager = new CallHomeManager(Settings());
            var events = new List<string>();
            manager.ValidationStarted += (s, e) => events.Add("started");
            manager.CommunicationError += (s, e) => events.Add("error");
            manager.ValidationCompleted += (s, e) => events.Add("completed");

            Assert.False(manager.ValidateLicense());
            Assert.Equal(new[] { "started", "error", "completed" }, events);
        }

        [Fact]
        public void SendReportIsAcceptedWithTheConfiguredKey()
        {
            var report = new ScanReportModel { AccountsCount = 3, Time = "2026-12-13 10:00:00" };
            var manager = new CallHomeManager(Settings());
            Assert.True(manager.SendReport(report));
            Assert.Equal("unlicensed-key", report.Key);
            var sends = Task.Run(() => Enumerable.Range(0, 3).All(i => manager.SendReport(report)));
            Assert.True(sends.Wait(20000) && sends.Result);
        }

        [Fact]
        public void RemoveLicenseIsRefused()
        {
            Assert.False(new CallHomeManager(Settings()).RemoveLicense());
        }

        [Fact]
        public void BreachInformationHoldsTheIdentitiesOfEachDomain()
        {
            var manager = new CallHomeManager(Settings());
            object[] replies = manager.GetBreachInformation(new[] { "example.test", "sample.test" });

            var data = new ExposedData(Assert.Single(replies));
            Assert.Equal(new[] { "ann@example.test", "bob#lee", "cy@sample.test" }, data.ExposedDataEntries.Keys.OrderBy(k => k));
            Assert.Equal(2, manager.GetBreachInformation(Enumerable.Range(0, 81).Select(i => $"domain{i}.test").ToArray()).Length);
            Assert.Null(manager.GetBreachInformation(new string[0]));
        }

        [Fact]
        public void BreachInformationFromAHostWhereNothingAnswersIsNull()
        {
            var manager = new CallHomeManager(Settings("127.0.0.2"));
            var errors = new List<Exception>();
            manager.CommunicationError += (s, e) => errors.Add(e);

            Assert.Null(manager.GetBreachInformation(new[] { "example.test" }));
            Assert.Single(errors);

            var misnamed = new CallHomeManager(Settings("https://localhost"));
            var call = Task.Run(() => misnamed.GetBreachInformation(new[] { "example.test" }));
            bool ended = call.Wait(20000);
            misnamed.Abort();
            Assert.True(ended);
            Assert.Null(call.Result);
        }

        [Fact]
        public void EecDataIsTheDomainsAnalysis()
        {
            var analysis = (JObject)new CallHomeManager(Settings()).GetEECData("sample.test");
            Assert.Equal("sample.test", (string)analysis["domain"]);
            Assert.Equal("cy@sample.test", (string)analysis["identities"][0]["email"]);
        }

        [Fact]
        public async Task AbortEndsTheEecWaitAndResetLetsTheNextCallRun()
        {
            var manager = new CallHomeManager(Settings());
            var call = Task.Run(() => manager.GetEECData("sample.test"));
            await Task.Delay(2000);
            manager.Abort();

            Assert.Same(call, await Task.WhenAny(call, Task.Delay(5000)));
            Assert.Null(await call);
            Assert.Empty(manager.GetBreachInformation(new[] { "example.test" }));
            manager.Reset();
            Assert.Single(manager.GetBreachInformation(new[] { "example.test" }));
        }

        [Fact]
        public void RepositoryLoadsWhatItSaved()
        {
            string path = Path.GetTempFileName();
            try
            {
                new CallHomeRepository(path).Save(Settings("calls.test"));
                CallHomeSettingsModel loaded = new CallHomeRepository(path).Load();
                Assert.Equal(new[] { "calls.test", "calls.test", "calls.test", "unlicensed-key" },
                    new[] { loaded.Url, loaded.BptUrl, loaded.EecUrl, loaded.License.Key });
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
