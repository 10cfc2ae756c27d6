/*
 * One computed fuel sample: time, volume, position, speed, supply level, GPS validity, distance
 * and delta, as produced by the fuel table and passed through filters.
 */
using System;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class FuelLevelType
    {
        public DateTime TimeEvent { get; set; }
        public Decimal Volume { get; set; }
        public Decimal Longitude { get; set; }
        public Decimal Latitude { get; set; }
        public Int32 Speed { get; set; }
        public Decimal PowerLevel { get; set; }
        public bool IsCorrect { get; set; }
        public Double Distance { get; set; }
        public Double Delta { get; set; }
    }
}
