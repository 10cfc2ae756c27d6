using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Navigator.Brivetia.Services.FuelFunctions2;
using SqlServerStandIn;
using Xunit;

namespace FuelFunctions2.Tests
{
    /// <summary>The SQL Server stand-in on a free port, with the schema and tests/data.sql.</summary>
    public class StandInFixture : IDisposable
    {
        readonly TdsServer server;

        /// <summary>
        /// xUnit runs this once per test class through IClassFixture, and Dispose stops the server
        /// after the last test.
        /// </summary>
        public StandInFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary's directory until db/GlobeRSU.sql appears, so the
            // scripts are found at any build output depth.
            while (!File.Exists(Path.Combine(root, "db", "GlobeRSU.sql")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // The scripts are passed in this order: the GlobeRSU schema, the UniversalRSU schema,
            // then the test rows.
            server = new TdsServer(new[] { "db/GlobeRSU.sql", "db/UniversalRSU.sql", "tests/data.sql" }.Select(f => Path.Combine(root, f)));
            // Port 0 leaves the port choice to the server, and History reads the chosen port back
            // from server.Port.
            server.Start(0);
        }

        public FuelHistory2 History()
        {
            string cs = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog={0};User ID=test;Password=test;Encrypt=false";
            FuelHistory2 h = new FuelHistory2(string.Format(cs, "GlobeRSU"), string.Format(cs, "UniversalRSU"), 3, "test");
            h.SetFuelSelector();
            return h;
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    public class DatabaseTests : IClassFixture<StandInFixture>
    {
        /// <summary>
        /// Every test queries this one-hour window.
        /// </summary>
        static readonly DateTime From = new DateTime(2026, 12, 2, 10, 0, 0), To = new DateTime(2026, 12, 2, 11, 0, 0);
        readonly StandInFixture db;

        public DatabaseTests(StandInFixture db)
        {
            this.db = db;
        }

        [Fact]
        public void SelectsTwoDigitalSensorsAndTheirSum()
        {
            Dictionary<int, List<FuelLevelType>> s = db.History().GetFuelSelection("T1", From, To);

            // Key 0 holds the sum, which the assertion on s[0] below confirms, and keys 1 and 2
            // hold the individual sensors.
            Assert.Equal(new[] { 0, 1, 2 }, s.Keys.OrderBy(k => k));
            Assert.All(s.Values, l => Assert.Equal(14, l.Count));
            // Take(5).Skip(2) picks the readings at indexes 2, 3 and 4.
            Assert.Equal(new[] { 100m, 130m, 160m }, s[1].Take(5).Skip(2).Select(l => l.Volume));
            // Each sensor has its own calibration: LLS2 gives 0.05 l a unit.
            Assert.All(s[2], l => Assert.Equal(25m, l.Volume));
            // Sensor 2 is a constant 25 l, so at each reading the sum equals sensor 1 plus 25.
            Assert.Equal(s[1].Select(l => l.Volume + 25), s[0].Select(l => l.Volume));
            // The position is the last one before the reading.
            Assert.Equal(new[] { 55.04m, 37.04m }, new[] { s[1][3].Latitude, s[1][3].Longitude });
            Assert.Equal(new[] { 0, 40 }, new[] { s[1][3].Speed, s[1][6].Speed });
            Assert.Equal(60, s[1][1].Delta);
            // The first reading has no position in the period; 0.01 degree further on at latitude 55 is 1282 m.
            Assert.Equal(new[] { 0m, 1282m }, new[] { s[1][1].Distance, s[1][2].Distance }.Select(d => Math.Round((decimal)d)));
        }

        [Fact]
        public void SumsADigitalAndAnAnalogSensorInTimeOrder()
        {
            Dictionary<int, List<FuelLevelType>> s = db.History().GetFuelSelection("T5", From, To);

            // The analog sensor alone has readings at 10:00 and 10:03.
            Assert.Equal(new[] { 0, 1, 2, 3 }, s[0].Select(l => l.TimeEvent.Minute));
            // The analog reading at 10:03 shows up in the sum, whose minute 2 entry is 10:03,
            // while the digital sensor has readings at minutes 1 and 2.
            Assert.Equal(new[] { 100m, 200m, 100m, 100m }, s[0].Select(l => Math.Round(l.Volume)));
            // The sum holds copies: its Delta of 60 at 10:03 leaves the analog series' 120.
            Assert.Equal(120, s[2][2].Delta);
        }

        [Fact]
        public void SelectsAnalogSensorsWithAndWithoutStabilizedPower()
        {
            FuelHistory2 h = db.History();
            List<FuelLevelType> stabilized = h.GetFuelSelection("T2", From, To)[0];
            List<FuelLevelType> scaled = h.GetFuelSelection("T3", From, To)[0];

            // Rounding is used because analog calibration can produce fractional volumes.
            Assert.Equal(19, stabilized.Count);
            Assert.Equal(100m, Math.Round(stabilized[0].Volume));
            Assert.Equal(160m, Math.Round(stabilized[6].Volume));
            Assert.Equal(74, stabilized[0].Speed);
            // 150 l at 12 V read at 24 V: the power level halves the reading.
            Assert.Equal(75m, Math.Round(scaled[0].Volume));
            Assert.Equal(24m, Math.Round(scaled[0].PowerLevel));
        }

        [Fact]
        public void UnknownGarageGivesEmptySelection()
        {
            // An unknown garage yields an empty dictionary rather than null or an exception.
            Assert.Empty(db.History().GetFuelSelection("NONE", From, To));
        }

        [Fact]
        public void FilterAndAnalyserComeFromTheConfiguration()
        {
            FuelHistory2 h = db.History();
            // A second facade, on another server, leaves this one's contexts alone.
            new FuelHistory2("Data Source=127.0.0.1,1;Initial Catalog=GlobeRSU", "Data Source=127.0.0.1,1;Initial Catalog=UniversalRSU", 3, "other");
            h.SetFuelFilter("T2");
            // Aperture 5 keeps every reading; the edges take the median of the padded aperture.
            Assert.Equal(new[] { 1m, 2m, 3m, 4m, 5m, 6m, 7m }, h.FuelFilter.DoFilter(AnalysisTests.Series(new decimal[] { 1, 2, 3, 4, 5, 6, 7 }, new int[7])).Select(l => l.Volume));

            h.SetFuelAnalyser("T1");
            // T1 is configured for FuelAnalyser0 and T2 for FuelAnalyser2, while T3 and T4 produce
            // no analyser and leave FuelAnalyser null.
            Assert.IsType<FuelAnalyser0>(h.FuelAnalyser);
            Assert.Equal("CONF.0", h.FuelAnalyser.GetFuelConfigurationCode());
            h.SetFuelAnalyser("T2");
            Assert.IsType<FuelAnalyser2>(h.FuelAnalyser);
            h.SetFuelAnalyser("T3");
            Assert.Null(h.FuelAnalyser);
            h.SetFuelAnalyser("T4");
            Assert.Null(h.FuelAnalyser);
        }

        [Theory]
        [InlineData("T1")]
        [InlineData("T2")]
        public void FindsFillAndDischargeInTheData(string garage)
        {
            FuelHistory2 h = db.History();
            // Index 0 is the sum series for T1 and the single analog series for T2.
            List<FuelLevelType> series = h.GetFuelSelection(garage, From, To)[0];
            h.SetFuelFilter(garage);
            h.SetFuelAnalyser(garage);
            List<ScanFuelItemType> events = h.GetFuelEvents(series, 0);
            ScanFuelResultType r = h.PrepareResult(series, events);

            Assert.Equal(new[] { "FILL", "DISCHARGE" }, events.Select(e => e.EventCode));
            Assert.Equal(1, r.FillCount);
            Assert.Equal(60m, Math.Round(r.FillVolume));
            // Math.Abs makes the check independent of the sign used for DischargeVolume.
            Assert.Equal(40m, Math.Abs(Math.Round(r.DischargeVolume)));
        }
    }
}
