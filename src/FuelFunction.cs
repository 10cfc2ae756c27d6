/*
 * Converts raw fuel sensor readings to volumes through a calibration table of points. Each point
 * carries a volume and either a digital reading or analog output and supply levels. Prepare must
 * run after the table is filled, because it sets the direction flag and builds the line segments
 * between neighbouring points that the lookups evaluate. CalcVolume and the two Advanced methods
 * wrap a lookup in a FuelLevelType with the time, position and speed of the record. Digital
 * lookups clamp to the end points. Analog lookups send a reading below the second point to the
 * first segment, with no separate lower clamp, and multi-point results below zero become zero.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// База данных топливных функций
    /// </summary>
    /// 
    class FuelFunction
    {
        /// <summary>
        /// True when the table uses digital readings (MeanValue) as its x axis. When false, Prepare
        /// and CalcVolume use analog PowerOutput instead.
        /// </summary>
        public bool IsDigital;
        /// <summary>
        /// Set by Prepare: true when x rises from the first point to the last, which picks the
        /// ascending or descending scan in every lookup. Before Prepare runs it stays true.
        /// </summary>
        public bool IsDirect;
        /// <summary>
        /// Prepare sets it false only for an empty table and true otherwise.
        /// </summary>
        public bool IsCorrect;
        /// <summary>
        /// Set by Prepare when the table holds exactly one point.
        /// </summary>
        public bool IsPoint;
        /// <summary>
        /// Calibration points. Lookups assume they are ordered so x changes monotonically from
        /// first to last, because Prepare only compares the two ends and the scans stop at the
        /// first point past the reading.
        /// </summary>
        public List<FuelFunctionMeanType> theFunctionItems;

        /// <summary>
        /// When true, analog lookups ignore the supply level. When false, they rescale the reading
        /// by the ratio of the table's supply level to the measured one.
        /// </summary>
        public bool IsStabilized;

        /// <summary>
        /// The defaults describe a digital, direct, stabilized table with no points; Prepare
        /// recomputes the direction and correctness flags.
        /// </summary>
        public FuelFunction()
        {
            IsDigital = true;
            IsDirect = true;
            IsCorrect = true;
            IsPoint = false;
            theFunctionItems = new List<FuelFunctionMeanType>();

            IsStabilized = true;
        }

        public void Prepare()
        {
            // n is the index of the last point, so -1 means an empty table.
            int n = theFunctionItems.Count - 1;
            if (n < 0)
                IsCorrect = false;
            else
            {
                IsCorrect = true;
                if (n == 0)
                    IsPoint = true;
                else
                {
                    IsPoint = false;
                    decimal xBegin, xFinish;
                    if (IsDigital)
                    {
                        xBegin = theFunctionItems[0].MeanValue;
                        xFinish = theFunctionItems[n].MeanValue;
                        // Each point gets the segment to its successor. When two neighbours share
                        // the same x, no segment is built and that point keeps whatever xRelation
                        // it had; lookups fall back to its plain volume if it is null.
                        for (int i = 1; i <= n; i++)
                        {
                            if (theFunctionItems[i - 1].MeanValue != theFunctionItems[i].MeanValue)
                            {
                                theFunctionItems[i - 1].xRelation = new LineRelation(theFunctionItems[i - 1].MeanValue, theFunctionItems[i - 1].Volume,
                                    theFunctionItems[i].MeanValue, theFunctionItems[i].Volume);

                            }
                        }
                    }
                    else
                    {
                        xBegin = theFunctionItems[0].PowerOutput;
                        xFinish = theFunctionItems[n].PowerOutput;
                        for (int i = 1; i <= n; i++)
                        {
                            if (theFunctionItems[i - 1].PowerOutput != theFunctionItems[i].PowerOutput)
                            {
                                // The analog segment is built from the two points themselves
                                // rather than from explicit x and y values.
                                theFunctionItems[i - 1].xRelation = new LineRelation(theFunctionItems[i - 1], theFunctionItems[i]);
                            }
                        }
                    }
                    // Only the end points decide direction: readings 10 … 400 make IsDirect true
                    // and 400 … 10 make it false. Equal ends count as falling.
                    if (xBegin < xFinish)
                        IsDirect = true;
                    else
                        IsDirect = false;
                }
            }
        }

        public FuelLevelType CalcVolume(Fuel_SelectHistoryResult xRow)
        {
            // Speed is the record's speed times 1.853, truncated by the int cast, so 10 gives 18.
            // IsCorrect holds only when bits 0 and 1 of the GPS status are set and bit 7 is clear:
            // 0x03 and 0x07 pass, while 0x83 and 0x01 fail.
            FuelLevelType theResult = new FuelLevelType()
            {
                TimeEvent = xRow.EventTime,
                Latitude = xRow.Position_Latitude,
                Longitude = xRow.Position_Longitude,
                Speed = (int)(xRow.Speed * 1.853),
                IsCorrect = ((xRow.Position_GPSStatus & 0x83) == 3)
            };

            // Chooses the lookup: digital uses the reading alone, and analog uses the power level
            // only when the table is not stabilized.
            if (IsDigital)
                theResult.Volume = __CalcDigital(xRow.MeanValue);
            else
                if (IsStabilized)
                    theResult.Volume = __CalcAnalog(xRow.MeanValue);
                else
                    theResult.Volume = __CalcAnalog(xRow.MeanValue, xRow.PowerLevel);
            return theResult;
        }

        #region Analog Functions

        private decimal __CalcAnalog(int intMeanValue)
        {
            // The raw reading is divided by 32.6531 before being compared with the table's
            // PowerOutput values.
            decimal xValue = new decimal(intMeanValue) / 32.6531M;
            decimal xResult = 0;
            // Tables with fewer than two points give 0.
            if (theFunctionItems.Count > 1)
            {
                if (IsDirect)
                {
                    // Readings at or above the last point's output return the last volume.
                    // Otherwise the scan finds the first point whose output exceeds the reading
                    // and evaluates the segment that ends there. A reading below the second point
                    // lands on the first segment.
                    if (xValue < theFunctionItems[theFunctionItems.Count - 1].PowerOutput)
                        for (int i = 1; i <= theFunctionItems.Count - 1; i++)
                        {
                            decimal xT = theFunctionItems[i].PowerOutput;
                            if (xValue == xT)
                            {
                                xResult = theFunctionItems[i].Volume;
                            }
                            else
                                if (xValue < xT)
                                {
                                    // Without a segment (equal neighbouring outputs), the left
                                    // point's volume is used as is.
                                    if (theFunctionItems[i - 1].xRelation != null)
                                        xResult = theFunctionItems[i - 1].xRelation.GetY(xValue);
                                    else
                                        xResult = theFunctionItems[i - 1].Volume;
                                    break;
                                }
                        }
                    else
                        xResult = theFunctionItems[theFunctionItems.Count - 1].Volume;
                }
                else
                {
                    // Mirror image for a falling table: readings at or below the last output
                    // return the last volume, and the scan stops at the first point whose output
                    // is below the reading.
                    if (xValue > theFunctionItems[theFunctionItems.Count - 1].PowerOutput)
                        for (int i = 1; i <= theFunctionItems.Count - 1; i++)
                        {
                            decimal xT = theFunctionItems[i].PowerOutput;
                            if (xValue == xT)
                            {
                                xResult = theFunctionItems[i].Volume;
                            }
                            else
                                if (xValue > xT)
                                {
                                    if (theFunctionItems[i - 1].xRelation != null)
                                        xResult = theFunctionItems[i - 1].xRelation.GetY(xValue);
                                    else
                                        xResult = theFunctionItems[i - 1].Volume;
                                    break;
                                }
                        }
                    else
                        xResult = theFunctionItems[theFunctionItems.Count - 1].Volume;
                }
            }
            // Negative volumes from the line are cut to 0.
            return xResult > 0 ? xResult : 0;
        }

        private decimal __CalcAnalog(int intMeanValue, int intPowerLevel)
        {
            decimal xValue = new decimal(intMeanValue) / 32.6531M;
            // The measured supply level is scaled by the same divisor as the reading before it
            // forms a ratio with the table's PowerLevel.
            decimal xPowerLevel = new decimal(intPowerLevel) / 32.6531M;
            decimal xResult = 0;
            if (theFunctionItems.Count > 1)
            {
                if (IsDirect)
                {
                    decimal xQ = 1;
                    // xQ rescales the reading to the supply level at which the table was taken.
                    // For example, a table level of 12 and a measured level of 10 give xQ 1.2, so
                    // a scaled reading of 3 is treated as 3.6. A zero on either side leaves xQ at
                    // 1.
                    if (xPowerLevel > 0 && theFunctionItems[theFunctionItems.Count - 1].PowerLevel > 0)
                        xQ = theFunctionItems[theFunctionItems.Count - 1].PowerLevel / xPowerLevel;
                    if (xValue * xQ < theFunctionItems[theFunctionItems.Count - 1].PowerOutput)
                        for (int i = 1; i <= theFunctionItems.Count - 1; i++)
                        {
                            decimal xT = theFunctionItems[i].PowerOutput;
                            // xQ is recomputed from each point's own supply level, so every
                            // comparison and the final segment lookup use the ratio for the point
                            // being tested.
                            xQ = 1;
                            if (xPowerLevel > 0 && theFunctionItems[i].PowerLevel > 0)
                                xQ = theFunctionItems[i].PowerLevel / xPowerLevel;
                            if (xValue * xQ == xT)
                            {
                                xResult = theFunctionItems[i].Volume;
                            }
                            else if (xValue * xQ < xT)
                            {
                                if (theFunctionItems[i - 1].xRelation != null)
                                    xResult = theFunctionItems[i - 1].xRelation.GetY(xValue * xQ);
                                else
                                    xResult = theFunctionItems[i - 1].Volume;
                                break;
                            }
                        }
                    else
                        xResult = theFunctionItems[theFunctionItems.Count - 1].Volume;
                }
                else
                {
                    // Same rescaling for a falling table, with the comparisons reversed.
                    decimal xQ = 1;
                    if (xPowerLevel > 0 && theFunctionItems[theFunctionItems.Count - 1].PowerLevel > 0)
                        xQ = theFunctionItems[theFunctionItems.Count - 1].PowerLevel / xPowerLevel;
                    if (xValue * xQ > theFunctionItems[theFunctionItems.Count - 1].PowerOutput)
                        for (int i = 1; i <= theFunctionItems.Count - 1; i++)
                        {
                            decimal xT = theFunctionItems[i].PowerOutput;
                            xQ = 1;
                            if (xPowerLevel > 0 && theFunctionItems[i].PowerLevel > 0)
                                xQ = theFunctionItems[i].PowerLevel / xPowerLevel;
                            if (xValue * xQ == xT)
                            {
                                xResult = theFunctionItems[i].Volume;
                            }
                            else
                                if (xValue * xQ > xT)
                                {
                                    if (theFunctionItems[i - 1].xRelation != null)
                                        xResult = theFunctionItems[i - 1].xRelation.GetY(xValue * xQ);
                                    else
                                        xResult = theFunctionItems[i - 1].Volume;
                                    break;
                                }
                        }
                    else
                        xResult = theFunctionItems[theFunctionItems.Count - 1].Volume;
                }
            }
            return xResult > 0 ? xResult : 0;
        }

        #endregion

        #region Digital Function

        private decimal __CalcDigital(int intMeanValue)
        {
            // An empty table gives 0, and a single point gives its volume unchanged, without the
            // final cut at zero.
            if (theFunctionItems.Count < 1)
                return 0;
            else
                if (theFunctionItems.Count == 1)
                    return theFunctionItems[0].Volume;
                else
                {
                    // Digital readings are compared with MeanValue unscaled.
                    decimal xValue = new decimal(intMeanValue);
                    decimal xResult = 0;
                    int n = theFunctionItems.Count - 1;
                    decimal xB = theFunctionItems[0].MeanValue;
                    decimal xF = theFunctionItems[n].MeanValue;
                    if (IsDirect)
                    {
                        // Readings at or below the first point take the first volume, and those at
                        // or above the last point take the last volume, so nothing is
                        // extrapolated. Only readings strictly between the ends reach the scan.
                        if (xValue <= xB)
                        {
                            xResult = theFunctionItems[0].Volume;
                        }
                        else if (xF <= xValue)
                        {
                            xResult = theFunctionItems[n].Volume;
                        }
                        else
                        {
                            // For points with readings 0, 100 and 200, a reading of 150 passes
                            // point 1 and stops at point 2, so the segment from point 1 to point 2
                            // gives the volume.
                            for (int i = 1; i <= n; i++)
                            {
                                decimal xT = theFunctionItems[i].MeanValue;
                                if (xValue == xT)
                                {
                                    xResult = theFunctionItems[i].Volume;
                                }
                                else
                                    if (xValue < xT)
                                    {
                                        if (theFunctionItems[i - 1].xRelation != null)
                                            xResult = theFunctionItems[i - 1].xRelation.GetY(xValue);
                                        else
                                            xResult = theFunctionItems[i - 1].Volume;
                                        break;
                                    }
                            }
                        }
                    }
                    else
                    {
                        // For a falling table the ends swap roles: readings at or below the last
                        // point take the last volume, and those at or above the first take the
                        // first volume.
                        if (xValue <= xF)
                        {
                            xResult = theFunctionItems[n].Volume;
                        }
                        else if (xB <= xValue)
                        {
                            xResult = theFunctionItems[0].Volume;
                        }
                        else
                        {
                            // The scan stops at the first point whose reading is below the value
                            // and evaluates the segment leading to it.
                            for (int i = 1; i <= n; i++)
                            {
                                decimal xT = theFunctionItems[i].MeanValue;
                                if (xValue == xT)
                                {
                                    xResult = theFunctionItems[i].Volume;
                                }
                                else
                                    if (xValue > xT)
                                    {
                                        if (theFunctionItems[i - 1].xRelation != null)
                                            xResult = theFunctionItems[i - 1].xRelation.GetY(xValue);
                                        else
                                            xResult = theFunctionItems[i - 1].Volume;
                                        break;
                                    }
                            }
                        }
                    }
                    return xResult > 0 ? xResult : 0;
                }
        }

        #endregion

        #region Advanced Functions

        /// <summary>
        /// Analog lookup for a record whose reading is supplied separately. It ignores IsDigital
        /// and always takes the analog path, using the record's DAC power as the supply level when
        /// the table is not stabilized.
        /// </summary>
        public FuelLevelType CalcAnalogVolume(ViewADUTFuelHistory xRow, int MeanValue)
        {
            // Speed and GPS validity follow the same rules as in CalcVolume.
            FuelLevelType theResult = new FuelLevelType()
            {
                TimeEvent = xRow.BaseMeasure_EventTime.Value,
                Latitude = xRow.Position_Latitude,
                Longitude = xRow.Position_Longitude,
                Speed = (int)(xRow.Position_Speed * 1.853),
                IsCorrect = ((xRow.Position_GPSStatus & 0x83) == 3)

            };

            if (IsStabilized)
                theResult.Volume = __CalcAnalog(MeanValue);
            else
                theResult.Volume = __CalcAnalog(MeanValue, xRow.BaseMeasure_DACPower);

            return theResult;
        }

        /// <summary>
        /// Digital lookup without a record: position and speed are zero and IsCorrect stays false.
        /// </summary>
        public FuelLevelType CalcDigitalVolume(DateTime EventTime, int MeanValue)
        {
            FuelLevelType theResult = new FuelLevelType()
            {
                TimeEvent = EventTime,
                Latitude = 0,
                Longitude = 0,
                Speed = 0,
                Volume = __CalcDigital(MeanValue)
            };

            return theResult;
        }

        #endregion

    }

    /// <summary>
    /// One calibration point. Digital points use MeanValue, and analog points use PowerInput,
    /// PowerOutput and PowerLevel. xRelation is the segment to the next point and is set only by
    /// FuelFunction.Prepare.
    /// </summary>
    class FuelFunctionMeanType
    {
        public int OrderNo;

        public Boolean IsDigital;

        public Decimal Volume;

        public Decimal PowerInput;
        public Decimal PowerOutput;
        public Decimal PowerLevel;

        public Decimal MeanValue;

        public LineRelation xRelation;

        public FuelFunctionMeanType()
        {
            OrderNo = 0;
            IsDigital = true;

            Volume = 0;

            PowerInput = 0;
            PowerOutput = 0;
            PowerLevel = 0;

            MeanValue = 0;
        }

        /// <summary>
        /// Digital point from an LLS row: volume and reading, with the analog fields left at zero.
        /// </summary>
        public FuelFunctionMeanType(int ordno, SensorFuelLLS xRow)
        {
            OrderNo = ordno;
            IsDigital = true;

            Volume = xRow.SensorFuelLLS_Fuel;

            PowerInput = 0;
            PowerOutput = 0;
            PowerLevel = 0;

            MeanValue = xRow.SensorFuelLLS_Value;
        }

        /// <summary>
        /// Analog point from an ADUT row: volume, input, output and supply level, with MeanValue
        /// left at zero.
        /// </summary>
        public FuelFunctionMeanType(int ordno, SensorFuelADUT xRow)
        {
            OrderNo = ordno;
            IsDigital = false;

            Volume = xRow.SensorFuelADUT_Fuel;

            PowerInput = xRow.SensorFuelADUT_Input;
            PowerOutput = xRow.SensorFuelADUT_Output;
            PowerLevel = xRow.SensorFuelADUT_Power;

            MeanValue = 0;
        }

        /// <summary>
        /// Copies every value field but not xRelation, so a table built from copies needs Prepare
        /// again before lookups can use segments.
        /// </summary>
        public FuelFunctionMeanType(FuelFunctionMeanType xOriginal)
        {
            OrderNo = xOriginal.OrderNo;
            IsDigital = xOriginal.IsDigital;

            Volume = xOriginal.Volume;

            PowerInput = xOriginal.PowerInput;
            PowerOutput = xOriginal.PowerOutput;
            PowerLevel = xOriginal.PowerLevel;

            MeanValue = xOriginal.MeanValue;
        }
    }

}
