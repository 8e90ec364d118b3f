/*
 * Tests Service1's two echo methods and its logging against the database behind the Runner1 and
 * TreasureHuntEntities3 contexts. The log tests call a log method twice for one subject and expect
 * a single row updated in place. The listing tests expect only the requested run or trail back,
 * and the last test expects an error text when the store fails.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace WcfServiceLibrary1
{
    public class Service1Tests
    {
        Service1 service = new Service1();

        public Service1Tests()
        {
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            // xUnit builds a new instance for each test, so this runs before every test: first the
            // schema script, then the deletes, which leave both tables empty.
            new Runner1().Database.ExecuteSqlCommand(schema + "DELETE FROM Runner; DELETE FROM Session;");
        }

        [Fact]
        public void GetDataEchoesTheNumber()
        {
            Assert.Equal("You entered: 5", service.GetData(5));
        }

        [Fact]
        public void GetDataUsingDataContractAddsSuffixOnlyWhenBoolValueIsSet()
        {
            Assert.Equal("Hello Suffix", service.GetDataUsingDataContract(new CompositeType()).StringValue);
            Assert.Equal("Hello ", service.GetDataUsingDataContract(new CompositeType { BoolValue = false }).StringValue);
            Assert.Throws<ArgumentNullException>(() => service.GetDataUsingDataContract(null));
        }

        [Fact]
        public void RunnerLogCreatesThenUpdatesOneRow()
        {
            Assert.Equal("Success", service.RunnerLog(5, -1.5m, 52.25m, 7, "Ann", "running"));
            // Only the coordinates and the status change from the first call, and the checks below
            // expect that same row to be updated rather than a second row to be added.
            Assert.Equal("Success", service.RunnerLog(5, -1.75m, 52.5m, 7, "Ann", "done"));

            Runner runner = new Runner1().Runners.Single();
            Assert.Equal(2, runner.ModifiedCount);
            Assert.Equal(-1.75m, runner.LngCurrent);
            Assert.Equal("done", runner.Status);
            Assert.True(runner.DateTimeCreate < runner.DateTimeModified);
        }

        [Fact]
        public void GetRunnersLeavesOutOtherRuns()
        {
            service.RunnerLog(5, -1.5m, 52.25m, 7, "Ann", "running");
            service.RunnerLog(6, -1.5m, 52.25m, 8, "Bob", "running");

            Assert.Equal(new[] { "Ann" }, service.GetRunners(7).Select(r => r.Name));
            // Assert.Empty fails on null, so a run with no rows must give an empty result.
            Assert.Empty(service.GetRunners(9));
        }

        [Fact]
        public void SessionLogCreatesThenUpdatesOneRow()
        {
            Assert.Equal("Success", service.SessionLog(1, -1.5m, 52.25m, 10, 3, "Cat"));
            Assert.Equal("Success", service.SessionLog(1, -1.5m, 52.25m, 20, 3, "Cat"));

            Session session = new TreasureHuntEntities3().Sessions.Single();
            Assert.Equal(2, session.ModifiedCount);
            Assert.Equal(20, session.ScoreCurrent);
        }

        [Fact]
        public void GetSessionsLeavesOutOtherTrails()
        {
            service.SessionLog(1, -1.5m, 52.25m, 10, 3, "Cat");
            service.SessionLog(2, -1.5m, 52.25m, 10, 4, "Dan");

            Assert.Equal(new[] { "Cat" }, service.GetSessions(3).Select(s => s.Name));
        }

        [Fact]
        public void LogAnswersTheErrorMessageWhenTheStoreFails()
        {
            new Runner1().Database.ExecuteSqlCommand("DROP TABLE Runner");

            // With the table gone the write fails, and the service is expected to return text
            // beginning with the error message rather than throw.
            Assert.StartsWith("An error occurred", service.RunnerLog(5, -1.5m, 52.25m, 7, "Ann", "running"));
        }
    }
}
