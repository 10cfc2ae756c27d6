using System.Collections.Generic;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// Фильтр показаний с датчика уровня топлива
    /// </summary>
    public interface IFuelFilter
    {
        /// <summary>
        /// Short human-readable description of the filter.
        /// </summary>
        string Info { get; }
        /// <summary>
        /// Returns the samples used for event search; the analyser scans the result in list order
        /// for stops.
        /// </summary>
        List<FuelLevelType> DoFilter(List<FuelLevelType> FuelLevels);
    }

}
