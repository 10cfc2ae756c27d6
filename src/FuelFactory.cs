/*
 * Builds the fuel processing objects for a vehicle: analysers chosen by the configured algorithm
 * number, a selector for one selection mode, and chains of level filters. The garage-number
 * methods first fetch that vehicle's fuel configuration and return null when none is found. Each
 * factory method also returns null for an unsupported mode, algorithm or aperture, so callers must
 * check the result before using it.
 */
namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public partial class FuelFactory
    {
        /// <summary>
        /// Each factory keeps its own contexts and hands them to the selectors and analysers it
        /// creates.
        /// </summary>
        private GlobeDataContext GlobeDB = null;
        private UniversalDataContext UniversalDB = null;

        /// <summary>
        /// Stores both contexts as given, without checking them.
        /// </summary>
        public FuelFactory(GlobeDataContext _GlobeDB, UniversalDataContext _UniversalDB)
        {
            GlobeDB = _GlobeDB;
            UniversalDB = _UniversalDB;
        }

        /// <summary>
        /// Returns an analyser only for algorithm codes 0 and 2; any other code, or a garage number
        /// with no configuration, yields null. MinimumSpeed and UserName are passed straight to the
        /// analyser.
        /// </summary>
        public IFuelAnalyser GetFuelAnalyser(string GarageNumber, int MinimumSpeed, string UserName)
        {
            IFuelAnalyser theAnalyser = null;
            FuelConfiguration theFuelConfig = GetFuelConfiguration(GarageNumber);
            if (theFuelConfig != null)
            {
                switch (theFuelConfig.FuelConfiguration_Algoritm)
                {
                    case 0:
                        theAnalyser = new FuelAnalyser0(theFuelConfig, GlobeDB, UniversalDB, MinimumSpeed, UserName);
                        break;
                    case 2:
                        theAnalyser = new FuelAnalyser2(theFuelConfig, GlobeDB, UniversalDB, MinimumSpeed, UserName);
                        break;
                    default: break;
                }
            }
            return theAnalyser;
        }
        /// <summary>
        /// Only SelectionMode 1 is supported; any other value returns null.
        /// </summary>
        public IFuelSelector GetFuelSelector(int SelectionMode, string UserName)
        {
            IFuelSelector theSelector = null;
            if (SelectionMode == 1)
                theSelector = new FuelSelector1(GlobeDB, UniversalDB, UserName);
            return theSelector;
        }
        /// <summary>
        /// Фабрика фильтрующих обработчиков
        /// </summary>
        /// <param name="GarageNumber">Гаражный номер техники</param>
        /// <param name="FilterMode">Режим фильтра [1 - разрешены все фильтры на основании данных из FuelConfigurationApp]</param>
        /// <returns>Готовый к употреблению фильтр уровня топлива</returns>
        public IFuelFilter GetFuelFilter(string GarageNumber, int FilterMode)
        {
            IFuelFilter theFilter = null;
            if (FilterMode == 1)
            {
                FuelConfiguration theFuelConfig = GetFuelConfiguration(GarageNumber);
                if (theFuelConfig != null)
                {
                    // Wraps FuelEmptyFilter in FuelZeroFilter and that in FuelMainMediaFilter,
                    // which receives the vehicle's configuration.
                    theFilter = new FuelMainMediaFilter(new FuelZeroFilter(new FuelEmptyFilter()), theFuelConfig);
                }
            }
            return theFilter;
        }
        /// <summary>
        /// Фабрика фильтрующих обработчиков
        /// </summary>
        /// <param name="ApertureSize">Размер апертуры медианного фильтра</param>
        /// <returns>Готовый к употреблению фильтр уровня топлива</returns>
        public IFuelFilter GetFuelFilter(int ApertureSize)
        {
            IFuelFilter theFilter = null;
            // A zero or negative aperture returns null. Otherwise the same three-stage chain is
            // built, but the median stage gets the aperture directly instead of a configuration.
            if (ApertureSize > 0)
            {
                theFilter = new FuelMainMediaFilter(new FuelZeroFilter(new FuelEmptyFilter()), ApertureSize);
            }
            return theFilter;
        }

        /// <summary>
        /// Row shape holding a configuration property id, an entity id and a garage number.
        /// </summary>
        private sealed class GarageEntityRow
        {
            public int FuelConfigurationAppPropertyID;
            public int EntityID;
            public string GarageNumber;
        }

    }
}
