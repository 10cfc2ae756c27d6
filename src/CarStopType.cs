/*
 * Plain record of one vehicle stop: start, end, duration and area names.
 */
using System;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class CarStopType
    {
	public DateTime BeginEvent;
	public DateTime FinishEvent;
	public int StopDuration;
	public string[] AreaNames;
    }
}
