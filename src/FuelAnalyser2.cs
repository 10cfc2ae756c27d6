using System;
using System.Collections.Generic;
using System.Linq;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// Этот класс отвечает за поиск сливов-заправок по остановкам ТС.
    /// </summary>
    public class FuelAnalyser2 : FuelBase, IFuelAnalyser
    {
        // Параметры поиска
        ScanFuel2MeaningParamSet __Params;
        
        #region Свойства объекта
        /// <summary>
        /// Информация о текущем экземпляре класса
        /// </summary>
        public string Info
        {
            get
            {
                return "Класс поиска сливов-заправок по остановкам ТС.";
            }
        }
        #endregion

        #region Конструктор
        /// <summary>
        /// Конструктор класса, кроме инициализации атрибутов
        /// </summary>
        /// <param name="theFuelConfig"></param>
        /// <param name="_GlobeDB"></param>
        /// <param name="_UniversalDB"></param>
        /// <param name="_MinimumSpeed"></param>
        /// <param name="_UserName"></param>
        public FuelAnalyser2(FuelConfiguration theFuelConfig, GlobeDataContext _GlobeDB, UniversalDataContext _UniversalDB, int _MinimumSpeed, string _UserName) : base(_GlobeDB, _UniversalDB, _UserName)
        {
            // ApertureSize is stored here but never read in this class; only the code, fill and
            // discharge minimums and MinimumSpeed drive the search.
            __Params = new ScanFuel2MeaningParamSet();

            __Params.FuelConfigurationCode = theFuelConfig.ElementConfiguration.ElementConfiguration_Code;
            __Params.ApertureSize = theFuelConfig.FuelConfiguration_Media_Apertura;
            __Params.MinFillVolume = (decimal)theFuelConfig.FuelConfiguration_VolumeFilter_Fill;
            __Params.MinDischargeVolume = (decimal)theFuelConfig.FuelConfiguration_VolumeFilter_Discharge;
            // A sample counts as stopped when its Speed is at most this value, so zero treats only
            // fully stationary samples as stops.
            MinimumSpeed = _MinimumSpeed;
        }
        #endregion

        #region Публичные методы
        /// <summary>
        /// Метод поиска событий по истории топлива
        /// </summary>
        /// <param name="FuelHistory">Список данных о топливе</param>
        /// <param name="FuelBoxID">ID датчика топлива</param>
        /// <returns></returns>
        public List<ScanFuelItemType> GetFuelEvents(List<FuelLevelType> FuelHistory, int FuelBoxID, IFuelFilter theFuelFilter)
        {
            // Filtering runs before stop detection, so the filter decides which samples and
            // volumes the stop boundaries and changes are taken from.
            FuelHistory = theFuelFilter.DoFilter(FuelHistory);

            // Список периодов остановки
            List<Tuple<FuelLevelType, FuelLevelType>> StopPeriods = GetStopPeriods(FuelHistory);

            // Список событий, найденных по периодам остановки
            List<ScanFuelItemType> thelevels = GetItems(StopPeriods);

            // Stops are found in list order, so this sort only matters if the filter returns
            // samples out of time order.
            thelevels = thelevels.OrderBy(l => l.BeginPoint.TimeEvent).ToList();
            
            return thelevels;
        }
        #endregion

        #region Закрытые методы
        /// <summary>
        /// Метод получения списка событий по периодам остановки
        /// </summary>
        /// <param name="StopPeriods"></param>
        /// <returns></returns>
        private List<ScanFuelItemType> GetItems(List<Tuple<FuelLevelType, FuelLevelType>> StopPeriods)
        {
            // Список событий
            List<ScanFuelItemType> thelevels = new List<ScanFuelItemType>();

            // Перебираем периоды в поиске событий
            foreach (Tuple<FuelLevelType, FuelLevelType> sp in StopPeriods)
            {
                // Если в начале периода уровень топлива ниже, чем в конце, то возможно
                // это заправка, но надо проверить чтобы разница была больше __Params.MinFillVolume
                if (sp.Item1.Volume < sp.Item2.Volume)
                {
                    // The bound is inclusive: with MinFillVolume 20, a rise from 30.0 to 50.0 is
                    // reported as a fill.
                    if (sp.Item2.Volume - sp.Item1.Volume >= __Params.MinFillVolume)
                    {
                        ScanFuelItemType sfit = new ScanFuelItemType();

                        sfit.BeginPoint = new EventPointType { Latitude = sp.Item1.Latitude, Longitude = sp.Item1.Longitude, TimeEvent = sp.Item1.TimeEvent };
                        sfit.EndPoint = new EventPointType { Latitude = sp.Item2.Latitude, Longitude = sp.Item2.Longitude, TimeEvent = sp.Item2.TimeEvent };
                        sfit.EventCode = "FILL";
                        // Whole seconds from first to last stopped sample; a stop of one sample
                        // gives 0.
                        sfit.EventDuration = (int)(sp.Item2.TimeEvent - sp.Item1.TimeEvent).TotalSeconds;
                        // Volumes are rounded to one decimal only for output; the threshold test
                        // above uses the unrounded difference.
                        sfit.Level = new FactLevelType { Begin = Decimal.Round(sp.Item1.Volume,1), Finish = Decimal.Round(sp.Item2.Volume,1), Change = Decimal.Round(sp.Item2.Volume - sp.Item1.Volume,1) };
                        // FuelBoxID is always 0 here; the FuelBoxID argument of GetFuelEvents is
                        // not used.
                        sfit.FuelBoxID = 0;

                        thelevels.Add(sfit);
                    }
                }
            // если в начале периода уровень топлива выше, то возможно это слив
            // надо проверить, что разница больше __Params.MinDischargeVolume
                else
                    if (sp.Item1.Volume > sp.Item2.Volume)
                    {
                        if (sp.Item1.Volume - sp.Item2.Volume >= __Params.MinDischargeVolume)
                        {
                            ScanFuelItemType sfit = new ScanFuelItemType();

                            sfit.BeginPoint = new EventPointType { Latitude = sp.Item1.Latitude, Longitude = sp.Item1.Longitude, TimeEvent = sp.Item1.TimeEvent };
                            sfit.EndPoint = new EventPointType { Latitude = sp.Item2.Latitude, Longitude = sp.Item2.Longitude, TimeEvent = sp.Item2.TimeEvent };
                            sfit.EventCode = "DISCHARGE";
                            sfit.EventDuration = (int)(sp.Item2.TimeEvent - sp.Item1.TimeEvent).TotalSeconds;
                            // Change is positive for a drain as well, e.g. 80.0 down to 55.0 gives
                            // Change 25.0.
                            sfit.Level = new FactLevelType { Begin = Decimal.Round(sp.Item1.Volume,1), Finish = Decimal.Round(sp.Item2.Volume,1), Change = Decimal.Round(sp.Item1.Volume - sp.Item2.Volume,1) };
                            sfit.FuelBoxID = 0;

                            thelevels.Add(sfit);
                        }
                    }
            }
            return thelevels;
        }

        #endregion

        public string GetFuelConfigurationCode()
        {
            string result = string.Empty;

            // Returns an empty string when no parameters are set; the constructor always sets
            // them, so this branch holds only for a null field.
            if (__Params != null)
                result = __Params.FuelConfigurationCode;

            return result;
        }

        /// <summary>
        /// Метод выделения периодов остановки ТС от истории датчиков уровня топлива
        /// </summary>
        /// <param name="FuelHistory"></param>
        /// <returns></returns>
        private List<Tuple<FuelLevelType, FuelLevelType>> GetStopPeriods(List<FuelLevelType> FuelHistory)
        {
            List<Tuple<FuelLevelType, FuelLevelType>> result = new List<Tuple<FuelLevelType, FuelLevelType>>();

            // Fewer than two samples give no stop periods; a single stopped sample inside a longer
            // list still forms a period whose start and end are the same sample.
            if (FuelHistory.Count > 1)
            {
                FuelLevelType f1 = null, f2 = null;

                for (int i = 0; i < FuelHistory.Count; i++)
                {
                    // Если текущая скорость больше минимальной, то пролетаем дальше
                    if (FuelHistory[i].Speed > MinimumSpeed) continue;
                    // В первую точку периода остановки - заносим текущий элемент
                    f1 = FuelHistory[i];
                    // i advances until the first moving sample or past the end; after the loop i
                    // points at that moving sample, which the outer for then skips with its own
                    // increment.
                    while (FuelHistory[i].Speed <= MinimumSpeed)
                    {
                        i++;

                        if (i > FuelHistory.Count - 1)
                            // Если дошли до конца истории, то выходим
                            break;
                    }
                    // The last stopped sample is i - 1; when the stop runs to the end of the
                    // history i equals Count, so this is the final sample.
                    f2 = FuelHistory[i - 1];

                    // Добавляем период в список периодов
                    result.Add(new Tuple<FuelLevelType, FuelLevelType>(f1, f2));
                }
            }

            return result;
        }


    }
}
