using System;
using System.Collections.Generic;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// Интерфейс, который определяет особенности выборки исходных данных для анализа датчиков уровня топлива
    /// </summary>
    public interface IFuelSelector
    {
        /// <summary>
        /// Short human-readable description of the selector.
        /// </summary>
        string Info { get; }
        /// <summary>
        /// Метод получения исходных данных для анализа. Из универсальной базы могут выбираться данные по одному ТС (номер),
        /// по группе ТС (группа ТС), по смене ТС-Датчик. Кроме того нужно фильтровать данные по датам - из предлагаемого List-а
        /// сформировать ассоциативный массив.
        /// </summary>
        /// <param name="GarageNumber"></param>
        /// <param name="From"></param>
        /// <param name="To"></param>
        /// <returns></returns>
        Dictionary<int, List<FuelLevelType>> GetFuelSelection(string GarageNumber, DateTime From, DateTime To);
    }
}
