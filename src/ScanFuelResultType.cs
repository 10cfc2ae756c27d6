using System;
using System.Collections.Generic;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// Summary of a period: the events, their counts and sums, and the volumes at its ends.
    /// </summary>
    public class ScanFuelResultType
    {
        public List<ScanFuelItemType> FillEvents { get; set; }
        public List<ScanFuelItemType> DischargeEvents { get; set; }
        public int FillCount { get; set; }
        public int DischargeCount { get; set; }
        public Decimal BeginVolume { get; set; }
        public Decimal EndVolume { get; set; }
        public Decimal FillVolume { get; set; }
        public Decimal DischargeVolume { get; set; }
        public Decimal UseVolume { get; set; }
        public DateTime FirstMeanTime { get; set; }
        public DateTime LastMeanTime { get; set; }
    }
}
