/*
 * Time and position of one point, used as the begin or end of a fuel event.
 */
using System;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class EventPointType
    {
        public String PointGUID { get; set; }
        public DateTime TimeEvent { get; set; }
        public Decimal Longitude { get; set; }
        public Decimal Latitude { get; set; }
    }
}
