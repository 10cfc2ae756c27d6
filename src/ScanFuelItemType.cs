namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// One found event: its begin and end points, code ("FILL" or "DISCHARGE"), duration in
    /// seconds, fuel box and level change.
    /// </summary>
    public class ScanFuelItemType
    {
        public EventPointType BeginPoint { get; set; }
        public EventPointType EndPoint { get; set; }
        public string EventCode { get; set; }
        public int EventDuration { get; set; }
        public int FuelBoxID { get; set; }
        public FactLevelType Level { get; set; }
    }
}
