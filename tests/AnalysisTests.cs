/*
 * Runs small synthetic fuel-reading series through FuelHistory2 and checks the exact levels, times
 * and counts that come back. Series builds the timed readings, Config supplies the thresholds, and
 * History wires a FuelHistory2 to an analyser. Each test then calls GetFuelEvents, PrepareResult
 * or the filter chain. Algorithms 0 and 2 are checked for fills and discharges at stops, across
 * time gaps and with a swapped-in filter. The remaining tests pin down period totals and the
 * errors raised when the analyser or selector is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Navigator.Brivetia.Services.FuelFunctions2;
using Xunit;

namespace FuelFunctions2.Tests
{
    public class AnalysisTests
    {
        /// <summary>
        /// Fixed start, so every reading time and every time asserted below is an exact offset from
        /// it.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2026, 12, 2, 10, 0, 0);

        /// <summary>Readings a minute apart, or after the given gaps (seconds), with Delta as the selector fills it.</summary>
        internal static List<FuelLevelType> Series(decimal[] volumes, int[] speeds, int[] gaps = null)
        {
            List<FuelLevelType> r = new List<FuelLevelType>();
            DateTime t = T0;
            for (int i = 0; i < volumes.Length; i++)
            {
                // The first reading always gets delta 0 and stays at T0, so gaps[0] is ignored;
                // later readings advance by gaps[i] seconds, or by 60. E.g. gaps {0, 60, 600} puts
                // readings at T0, T0+60 s and T0+660 s.
                double delta = i == 0 ? 0 : gaps != null ? gaps[i] : 60;
                t = t.AddSeconds(delta);
                r.Add(new FuelLevelType { TimeEvent = t, Volume = volumes[i], Speed = speeds[i], Delta = delta });
            }
            return r;
        }

        /// <summary>
        /// The tests depend on these thresholds: the rise of 10 in the algorithm 2 test is dropped
        /// against VolumeFilter_Fill of 20, and FuelSecondMediaFilter's window of 5 matches
        /// Fill_Media_Apertura. The code CONF is read back through GetFuelConfigurationCode.
        /// </summary>
        static FuelConfiguration Config(int algoritm)
        {
            return new FuelConfiguration
            {
                FuelConfiguration_Algoritm = algoritm,
                FuelConfiguration_Media_Precision = 0.5m,
                FuelConfiguration_Media_Apertura = 3,
                FuelConfiguration_Fill_Media_Apertura = 5,
                FuelConfiguration_Fill_Time = 60,
                FuelConfiguration_Fill_Speed = 0.01m,
                FuelConfiguration_VolumeFilter_Fill = 20,
                FuelConfiguration_Discharge_Time = 60,
                FuelConfiguration_Discharge_Speed = 0.01m,
                FuelConfiguration_VolumeFilter_Discharge = 15,
                ElementConfiguration = new ElementConfiguration { ElementConfiguration_Code = "CONF" }
            };
        }

        /// <summary>
        /// The analyser is attached after construction; passing null leaves it unset, which
        /// JobsNeedTheirPartsSetFirst relies on.
        /// </summary>
        static FuelHistory2 History(IFuelAnalyser analyser)
        {
            FuelHistory2 h = new FuelHistory2("Data Source=127.0.0.1,1;Initial Catalog=GlobeRSU", "Data Source=127.0.0.1,1;Initial Catalog=UniversalRSU", 3, "test");
            h.FuelAnalyser = analyser;
            return h;
        }

        /// <summary>
        /// Two stops, with speed 0 at indices 2–5 and 8–11: the level climbs 100→160 over indices
        /// 2–4 in the first stop and falls 160→120 over indices 8–10 in the second, with driving
        /// readings around them.
        /// </summary>
        static readonly decimal[] StopsVolumes = { 100, 100, 100, 130, 160, 160, 160, 160, 160, 140, 120, 120, 120, 120 };
        static readonly int[] StopsSpeeds = { 40, 40, 0, 0, 0, 0, 40, 40, 0, 0, 0, 0, 40, 40 };

        [Fact]
        public void Algorithm0FindsFillAndDischargeAtStops()
        {
            FuelHistory2 h = History(new FuelAnalyser0(Config(0), null, null, 3, "test"));
            List<ScanFuelItemType> events = h.GetFuelEvents(Series(StopsVolumes, StopsSpeeds), 5);

            Assert.Equal(new[] { "FILL", "DISCHARGE" }, events.Select(e => e.EventCode));
            Assert.Equal(new[] { 100m, 160m, 60m }, new[] { events[0].Level.Begin, events[0].Level.Finish, events[0].Level.Change });
            // The fill starts at index 2 (T0+2 min) and ends at index 4, giving 120 s; algorithm 0
            // reports this discharge's change signed, as −40.
            Assert.Equal(T0.AddMinutes(2), events[0].BeginPoint.TimeEvent);
            Assert.Equal(120, events[0].EventDuration);
            Assert.Equal(new[] { 160m, 120m, -40m }, new[] { events[1].Level.Begin, events[1].Level.Finish, events[1].Level.Change });
            Assert.All(events, e => Assert.Equal(0, e.FuelBoxID));
            Assert.Equal("CONF", h.FuelAnalyser.GetFuelConfigurationCode());

            // A discharge straight after the fill begins at the fill's top.
            events = h.GetFuelEvents(Series(new decimal[] { 100, 100, 100, 130, 160, 140, 120, 120, 120 }, new int[9]), 5);
            Assert.Equal(new[] { 160m, 120m, -40m }, new[] { events[1].Level.Begin, events[1].Level.Finish, events[1].Level.Change });
        }

        [Fact]
        public void Algorithm0DropsEventsWhileDriving()
        {
            FuelHistory2 h = History(new FuelAnalyser0(Config(0), null, null, 3, "test"));
            // Same volumes but speed 40 throughout, so no reading is at a stop and nothing is
            // reported.
            Assert.Empty(h.GetFuelEvents(Series(StopsVolumes, StopsVolumes.Select(v => 40).ToArray()), 5));
        }

        [Fact]
        public void Algorithm0FindsJumpsAcrossTimeGaps()
        {
            FuelHistory2 h = History(new FuelAnalyser0(Config(0), null, null, 3, "test"));
            // Readings land at T0 and +1, +2, +12, +13, +14, +29, +30, +31 minutes, so each level
            // jump sits across a long gap with no readings in between.
            List<FuelLevelType> series = Series(new decimal[] { 100, 100, 100, 150, 150, 150, 120, 120, 120 }, new int[9],
                new[] { 0, 60, 60, 600, 60, 60, 900, 60, 60 });
            List<ScanFuelItemType> events = h.GetFuelEvents(series, 0);

            Assert.Equal(new[] { "FILL", "DISCHARGE" }, events.Select(e => e.EventCode));
            Assert.Equal(new[] { 100m, 150m, 50m }, new[] { events[0].Level.Begin, events[0].Level.Finish, events[0].Level.Change });
            // The fill's duration is the 600 s gap itself; here the discharge change is asserted
            // as a positive 30, and PrepareResult carries both values into its totals.
            Assert.Equal(600, events[0].EventDuration);
            Assert.Equal(30m, events[1].Level.Change);

            ScanFuelResultType r = h.PrepareResult(series, events);
            Assert.Equal(new[] { 50m, 30m }, new[] { r.FillVolume, r.DischargeVolume });
        }

        [Fact]
        public void Algorithm2FindsChangesOverTheMinimumsAtStops()
        {
            // Stops fall at indices 1–3, 5–7 and 9–11, each separated by one reading at speed 40.
            FuelHistory2 h = History(new FuelAnalyser2(Config(2), null, null, 3, "test"));
            // Stops: a rise of 60, a fall of 40, a rise of 10 (under the minimum fill of 20).
            List<ScanFuelItemType> events = h.GetFuelEvents(Series(
                new decimal[] { 100, 100, 130, 160, 160, 160, 140, 120, 120, 120, 125, 130, 130 },
                new[] { 40, 0, 0, 0, 40, 0, 0, 0, 40, 0, 0, 0, 40 }), 0);

            Assert.Equal(new[] { "FILL", "DISCHARGE" }, events.Select(e => e.EventCode));
            Assert.Equal(new[] { 100m, 160m, 60m }, new[] { events[0].Level.Begin, events[0].Level.Finish, events[0].Level.Change });
            Assert.Equal(new[] { 160m, 120m, 40m }, new[] { events[1].Level.Begin, events[1].Level.Finish, events[1].Level.Change });
            // Algorithm 2 gives the discharge change as a positive 40, unlike algorithm 0 at
            // stops; the discharge spans indices 5–7, which is 120 s.
            Assert.Equal(120, events[1].EventDuration);
        }

        [Fact]
        public void MedianChainDropsZerosAndSmoothsSpikes()
        {
            FuelHistory2 h = History(null);
            // SetFuelFilter(3) builds the chain whose Info lines are asserted below.
            h.SetFuelFilter(3);
            List<FuelLevelType> filtered = h.FuelFilter.DoFilter(Series(new decimal[] { 100, 0, 100, 100, 180, 100, 100 }, new int[7]));

            // Seven readings go in and six come out: the 0 is removed, and the lone 180 becomes
            // 100, since the median of 100, 180, 100 is 100.
            Assert.Equal(6, filtered.Count);
            Assert.All(filtered, l => Assert.Equal(100m, l.Volume));
            // Info joins one line per filter in the chain with '\n'.
            Assert.Equal(new[] { "Медианный фильтр.", "Фильтр 0-х значений уровня топлива.", "Пустой фильтр." }, h.FuelFilter.Info.Split('\n'));
        }

        [Fact]
        public void HandedInSecondMedianFilterIsUsedForEvents()
        {
            FuelHistory2 h = History(new FuelAnalyser2(Config(2), null, null, 3, "test"));
            // A dip to 60 at index 4, the last stopped reading before speed 40.
            List<FuelLevelType> series = Series(new decimal[] { 100, 100, 100, 100, 60, 100, 100, 100 }, new[] { 0, 0, 0, 0, 0, 40, 40, 40 });
            // With the filter History leaves in place, algorithm 2 reports the dip as one event.
            Assert.Single(h.GetFuelEvents(series, 0));

            h.SetFuelFilter(new FuelSecondMediaFilter(new FuelEmptyFilter(), Config(2)));
            // A window of 5 around index 4 holds 100, 100, 60, 100, 100, whose median is 100, so
            // the dip vanishes and no event remains.
            Assert.Empty(h.GetFuelEvents(series, 0));
            // Its aperture of 5 keeps the first and the last reading.
            Assert.Equal(series.Select(l => l.TimeEvent), h.FuelFilter.DoFilter(series).Select(l => l.TimeEvent));
        }

        [Fact]
        public void PrepareResultSumsThePeriod()
        {
            List<FuelLevelType> series = Series(new decimal[] { 49, 50, 51, 150, 149, 29, 30, 31 }, new int[8]);
            List<ScanFuelItemType> events = new List<ScanFuelItemType>
            {
                new ScanFuelItemType { EventCode = "FILL", FuelBoxID = 0, Level = new FactLevelType { Change = 100 } },
                new ScanFuelItemType { EventCode = "DISCHARGE", FuelBoxID = 0, Level = new FactLevelType { Change = 20 } },
                new ScanFuelItemType { EventCode = "FILL", FuelBoxID = 1, Level = new FactLevelType { Change = 70 } }
            };
            // Only FuelBoxID 0 events count: box 1's fill of 70 is left out of FillVolume and
            // FillCount.
            ScanFuelResultType r = History(null).PrepareResult(series, events);

            // 50 and 30 equal the means of the first three (49, 50, 51) and last three (29, 30,
            // 31) readings; UseVolume 120 matches Begin + Fill − End = 50 + 100 − 30, with the
            // discharge not subtracted.
            Assert.Equal(new[] { 50m, 30m, 100m, 20m, 120m }, new[] { r.BeginVolume, r.EndVolume, r.FillVolume, r.DischargeVolume, r.UseVolume });
            Assert.Equal(1, r.FillCount);
            Assert.Equal(1, r.DischargeCount);
            // The mean times are asserted as the first and last reading times, T0 and T0+7 min.
            Assert.Equal(T0, r.FirstMeanTime);
            Assert.Equal(T0.AddMinutes(7), r.LastMeanTime);

            // With only two readings, the result carries no fill events and a fill count of 0.
            ScanFuelResultType shortResult = History(null).PrepareResult(series.Take(2).ToList(), events);
            Assert.Null(shortResult.FillEvents);
            Assert.Equal(0, shortResult.FillCount);
        }

        [Fact]
        public void JobsNeedTheirPartsSetFirst()
        {
            FuelHistory2 h = History(null);
            // Assert.Throws<Exception> requires the exact base Exception type, not a subclass; the
            // messages name the missing FuelAnalyser and FuelSelector.
            Assert.Equal("Объект FuelAnalyser не создан!", Assert.Throws<Exception>(() => h.GetFuelEvents(new List<FuelLevelType>(), 0)).Message);
            Assert.Equal("Объект FuelSelector не создан!", Assert.Throws<Exception>(() => h.GetFuelSelection("T1", T0, T0)).Message);
        }
    }
}
