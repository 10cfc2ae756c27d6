/*
 * Fuel sample that also marks whether it falls on a stop.
 */
namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class FuelLevelType2 : FuelLevelType
    {
        public bool IsStopPoint { get; set; }
    }
}
