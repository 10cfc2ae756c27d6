using System.Collections.Generic;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// Поисковый интерфейс
    /// </summary>
    public interface IFuelAnalyser
    {
        /// <summary>
        /// Short human-readable description of the implementation.
        /// </summary>
        string Info { get; }
        
        /// <summary>
        /// Метод поиска на истории данных из датчиков уровня топлива сливов и заправок
        /// </summary>
        /// <param name="FuelHistory">История топлива</param>
        /// <param name="FuelBoxID">ID датчика топлива</param>
        /// <param name="theFuelFilter">Фильтр показаний</param>
        /// <returns></returns>
        List<ScanFuelItemType> GetFuelEvents(List<FuelLevelType> FuelHistory, int FuelBoxID, IFuelFilter theFuelFilter);

        /// <summary>
        /// Code of the fuel configuration the analyser was built with.
        /// </summary>
        string GetFuelConfigurationCode();
    }
}
