using System.Collections.Generic;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// The innermost filter of a chain: returns the readings as they are.
    /// </summary>
    public class FuelEmptyFilter : IFuelFilter
    {
        public string Info
        {
            get
            {
                return "Пустой фильтр.";
            }
        }

        public List<FuelLevelType> DoFilter(List<FuelLevelType> FuelLevels)
        {
            return FuelLevels;
        }
    }
}
