/*
 * Wraps another fuel filter: it runs the wrapped filter first, then removes readings whose Volume
 * is zero or negative. Info puts its own line in front of the wrapped filter's text.
 */
using System.Linq;
using System.Collections.Generic;


namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class FuelZeroFilter : IFuelFilter
    {
        private IFuelFilter theFuelFilter;

        public FuelZeroFilter(IFuelFilter xFuelFilter)
        {
            theFuelFilter = xFuelFilter;
        }

        public string Info
        {
            get
            {
                return "Фильтр 0-х значений уровня топлива.\n" + theFuelFilter.Info;
            }
        }

        public List<FuelLevelType> DoFilter(List<FuelLevelType> FuelLevels)
        {
            List<FuelLevelType> xFuelLevels = theFuelFilter.DoFilter(FuelLevels);

            // A null or empty result from the wrapped filter is returned as it is, without
            // filtering.
            if (xFuelLevels != null && xFuelLevels.Count > 0)
                xFuelLevels = xFuelLevels.Where(l => l.Volume > 0).ToList();
            return xFuelLevels;
        }
    }
}
