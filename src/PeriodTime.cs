/*
 * Time span given by a begin and an end moment.
 */
using System;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class PeriodTime
    {
        public DateTime BeginPeriod { get; set; }
        public DateTime EndPeriod { get; set; }
    }

}
