/*
 * Median filter stage that runs its inner filter first and then smooths volume with a sliding
 * window. Each output point gets the median volume of the window centred on it, with the first and
 * last points repeated to fill windows at the edges. Each point keeps its own time, position,
 * speed and other fields. Apertures of two or less, or lists shorter than the aperture, come back
 * as a copy of the inner filter's output.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class FuelSecondMediaFilter : IFuelFilter
    {
        /// <summary>
        /// Inner stage whose output becomes this filter's input.
        /// </summary>
        private IFuelFilter theFuelFilter;
        private int ApertureSize = 3;

        /// <summary>
        /// Names this stage, followed by the inner stage's description.
        /// </summary>
        public String Info
        {
            get
            {
                return "Медианный фильтр.\n" + theFuelFilter.Info;
            }
        }

        public FuelSecondMediaFilter(IFuelFilter xFuelFilter, FuelConfiguration theFuelConfig)
        {
            theFuelFilter = xFuelFilter;
            // The configured fill aperture replaces the default of 3.
            ApertureSize = theFuelConfig.FuelConfiguration_Fill_Media_Apertura;
        }


        #region IFuelFilter Members

        public List<FuelLevelType> DoFilter(List<FuelLevelType> FuelLevels)
        {
            FuelLevels = theFuelFilter.DoFilter(FuelLevels);
            List<FuelLevelType> theResults = new List<FuelLevelType>();
            if (ApertureSize <= 2)
            {
                foreach (FuelLevelType L in FuelLevels)
                {
                    theResults.Add(L);
                }
                return theResults;
            }
            if (FuelLevels.Count < ApertureSize)
            {
                foreach (FuelLevelType L in FuelLevels)
                {
                    theResults.Add(L);
                }
                return theResults;
            }
            // Points on each side of the centre: aperture 5 gives 2, and an even aperture of 4
            // gives 1, so that window actually holds 3 points.
            int i0 = (ApertureSize - 1) / 2;
            // Every point gets a window; the edges are filled out below.
            for (int i = 0; i < FuelLevels.Count; i++)
            {
                // At i = 0 with aperture 5, the window holds the first point three times, then
                // points 1 and 2.
                List<FuelLevelType> xLevels = new List<FuelLevelType>();
                //Левая Апертура
                for (int k = i - i0; k < i; k++)
                {
                    if (k < 0)
                        xLevels.Add(FuelLevels[0]);
                    else
                        xLevels.Add(FuelLevels[k]);
                }
                //Основа
                xLevels.Add(FuelLevels[i]);
                //Правая Апертура
                for (int k = i + 1; k <= i + i0; k++)
                {
                    if (k < FuelLevels.Count)
                        xLevels.Add(FuelLevels[k]);
                    else
                        xLevels.Add(FuelLevels[FuelLevels.Count - 1]);
                }
                // A new object is built instead of changing the input; Delta is not copied and
                // stays 0.
                FuelLevelType xFuelLevel = new FuelLevelType();
                xFuelLevel.Volume = GetMedia(xLevels);
                xFuelLevel.TimeEvent = FuelLevels[i].TimeEvent;

                xFuelLevel.Latitude = FuelLevels[i].Latitude;
                xFuelLevel.Longitude = FuelLevels[i].Longitude;
                xFuelLevel.Speed = FuelLevels[i].Speed;
                xFuelLevel.PowerLevel = FuelLevels[i].PowerLevel;
                xFuelLevel.IsCorrect = FuelLevels[i].IsCorrect;
                xFuelLevel.Distance = FuelLevels[i].Distance;

                theResults.Add(xFuelLevel);
            }
            return theResults;
        }

        private decimal GetMedia(List<FuelLevelType> Levels)
        {
            // Sorts the window by volume and takes index (count - 1) / 2, the middle of an odd
            // window: volumes 5, 9 and 7 give 7.
            return Levels.OrderBy(l => l.Volume).ToList()[(Levels.Count - 1) / 2].Volume;
        }

        #endregion
    }
}
