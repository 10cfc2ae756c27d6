/*
 * Loads a vehicle's fuel level readings for a time range and turns raw sensor values into volumes
 * through calibration tables. GetFuelSelection resolves the source number and element and reads up
 * to two configured sensor port codes. MeanFuel then builds one series per port, plus a summed
 * series when both ports are set. For each port, GetFunction builds the calibration table from the
 * Globe database, and GetMeans queries the readings from the Universal database and converts them.
 * Last, each series gets FillDelta for the seconds between readings and FillDistance for
 * cumulative distance, with implausible position jumps held back.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// The selector reuses the database contexts and user name that the FuelBase constructor
    /// stores. Its methods read GlobeDB, UniversalDB and UserName from there.
    /// </summary>
    public class FuelSelector1 : FuelBase, IFuelSelector
    {
        public FuelSelector1(GlobeDataContext _GlobeDB, UniversalDataContext _UniversalDB, string _UserName):
            base(_GlobeDB, _UniversalDB, _UserName)
        {
            
        }
        public string Info
        {
            get
            {
                return "Начальный класс выборки измерений топлива.";
            }
        }


        /// <summary>
        /// Result keys: 0 is the combined series, or the only one when a single port is configured.
        /// Keys 1 and 2 appear only when both ports are set. The dictionary is empty when the car,
        /// its element or both port codes are missing.
        /// </summary>
        public Dictionary<int, List<FuelLevelType>> GetFuelSelection(string GarageNumber, DateTime From, DateTime To)
        {
            const string ThisMethodName = "GetFuelHistory";
            
            Dictionary<int, List<FuelLevelType>> listResult = new Dictionary<int, List<FuelLevelType>>();

            // Both contexts are checked before any query, because every later step needs both
            // databases.
            if ((GlobeDB == null) || (UniversalDB == null))
            {
                throw new Exception("Нет подключения к базам данных Globe и(или) Universal!");
            }
            try
            {
                // Both lookups must succeed. If either returns null, the method returns the empty
                // dictionary without querying readings.
                int? SN = GlobeDB.Car_GetSourceByGarageNumberExt(GarageNumber, UserName);
                int? ElementID = GlobeDB.Car_GetElementIDByGarageNumber(GarageNumber);

                if (SN != null && ElementID != null)
                {
                    // Port codes are trimmed and upper-cased so they match the literal codes
                    // tested in GetFunction and GetMeans, such as "LLS1" or "A/INP1". An empty
                    // code means no sensor on that port.
                    string PortCode_1 = NavigatorUtilities.TestNull(GlobeDB.GetPropertyValue(ElementID, "PROPCAR.SENSOR.FUEL.LEVEL.PORT.1")).Trim().ToUpper();
                    string PortCode_2 = NavigatorUtilities.TestNull(GlobeDB.GetPropertyValue(ElementID, "PROPCAR.SENSOR.FUEL.LEVEL.PORT.2")).Trim().ToUpper();

                    PeriodTime xQueryPeriod = new PeriodTime() { BeginPeriod = From, EndPeriod = To};
                    listResult = MeanFuel((int)SN, PortCode_1, PortCode_2, xQueryPeriod, GlobeDB, UniversalDB);

                    // Post-processing mutates the lists in place. It runs on series 1 and 2 as
                    // well as on 0, which is why the combined series is built from copies.
                    foreach (List<FuelLevelType> TempListFuelLevels in listResult.Values)
                    {
                        FillDelta(TempListFuelLevels);
                        FillDistance(TempListFuelLevels, 250);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown unchanged, so callers still see the
                // original exception.
                NavigatorLogger.MethodError(ex, ThisMethodName);
                throw;
            }

            return listResult;
        }

        /// <summary>
        /// When both ports are set, each reading of series 1 and 2 appears in series 0 as a copy.
        /// Readings at the same TimeEvent are merged by adding their volumes: for example, 40 from
        /// sensor 1 and 35 from sensor 2 at the same second give 75.
        /// </summary>
        private Dictionary<int, List<FuelLevelType>> MeanFuel(int nSourceNumber, string PortCode_1, string PortCode_2, PeriodTime xQueryPeriod,
             GlobeDataContext globeDB, UniversalDataContext universalDB)
        {
            Dictionary<int, List<FuelLevelType>> xMeanResult = new Dictionary<int, List<FuelLevelType>>();
            Dictionary<DateTime, FuelLevelType> xCrossResult = new Dictionary<DateTime, FuelLevelType>();
            if (PortCode_1.Length > 0 && PortCode_2.Length > 0)
            {
                List<FuelLevelType> xMeanResult1 = MeanSimpleSensor(nSourceNumber, PortCode_1, xQueryPeriod.BeginPeriod, xQueryPeriod.EndPeriod, globeDB, universalDB);
                // Key 1 stores sensor 1's own list, not a copy. Later in-place processing of key 1
                // therefore does not touch the copies in series 0.
                xMeanResult.Add(1, xMeanResult1);
                foreach(FuelLevelType XT in xMeanResult1)
                {
                    FuelLevelType NewFuelLevelType = new FuelLevelType()
                    {
                        Distance = XT.Distance,
                        IsCorrect = XT.IsCorrect,
                        Latitude = XT.Latitude,
                        Longitude = XT.Longitude,
                        PowerLevel = XT.PowerLevel,
                        Speed = XT.Speed,
                        TimeEvent = XT.TimeEvent,
                        Volume = XT.Volume
                    };
                    xCrossResult[XT.TimeEvent] = NewFuelLevelType;
                        
                }
                List<FuelLevelType> xMeanResult2 = MeanSimpleSensor(nSourceNumber, PortCode_2, xQueryPeriod.BeginPeriod, xQueryPeriod.EndPeriod, globeDB, universalDB);
                xMeanResult.Add(2, xMeanResult2);
                foreach (FuelLevelType XT in xMeanResult2)
                {
                    if (xCrossResult.ContainsKey(XT.TimeEvent))
                    {
                        xCrossResult[XT.TimeEvent].Volume += XT.Volume;
                    }
                    else
                    {
                        // A copy as well, so that FillDelta and FillDistance on series 0 leave the
                        // readings of series 2 alone.
                        xCrossResult[XT.TimeEvent] = new FuelLevelType() { Distance = XT.Distance, IsCorrect = XT.IsCorrect, Latitude = XT.Latitude,
                            Longitude = XT.Longitude, PowerLevel = XT.PowerLevel, Speed = XT.Speed, TimeEvent = XT.TimeEvent, Volume = XT.Volume };
                    }

                }
                // Readings of the second sensor alone come after the first sensor's in the
                // dictionary, so series 0 is put in time order for Delta and Distance.
                xMeanResult.Add(0, xCrossResult.Values.OrderBy(l => l.TimeEvent).ToList());
            }
            else if (PortCode_1.Length > 0)
            {
                // With one port, its series goes straight under key 0 and no copies are made.
                List<FuelLevelType> xMeanResult1 = MeanSimpleSensor(nSourceNumber, PortCode_1, xQueryPeriod.BeginPeriod, xQueryPeriod.EndPeriod, globeDB, universalDB);
                xMeanResult.Add(0, xMeanResult1);
            }
            else if (PortCode_2.Length > 0)
            {
                List<FuelLevelType> xMeanResult2 = MeanSimpleSensor(nSourceNumber, PortCode_2, xQueryPeriod.BeginPeriod, xQueryPeriod.EndPeriod, globeDB, universalDB);
                xMeanResult.Add(0, xMeanResult2);
            }
            // Series 0 was already materialized by ToList, so clearing the working dictionary
            // leaves the returned lists intact.
            xCrossResult.Clear();
            return xMeanResult;
        }

        //Выборка точек измерений определенного топливного датчика

        private List<FuelLevelType> MeanSimpleSensor(int nSourceNumber, string PortCode, DateTime BeginPeriod, DateTime FinishPeriod,
            GlobeDataContext globeDB, UniversalDataContext universalDB)
        {
            // The element ID is resolved again from the source number. An unknown source gives an
            // empty series rather than an exception.
            int? ElementID = globeDB.Car_GetElementIDBySourceNumber(nSourceNumber);
            if (ElementID == null)
                return new List<FuelLevelType>();
            // The calibration function must be built first, because GetMeans converts every raw
            // reading through it.
            FuelFunction xFunction = GetFunction(nSourceNumber, (int)ElementID, PortCode, globeDB);
            List<FuelLevelType> xListMeanResult = GetMeans(xFunction, nSourceNumber, PortCode, BeginPeriod, FinishPeriod, universalDB);
            return xListMeanResult;
        }

        //Поиск контроллера топлива и датчика уровня топлива
        private FuelFunction GetFunction(int nSourceNumber, int ElementID, string PortCode, GlobeDataContext globeDB)
        {
            FuelFunction result = new FuelFunction();
            int nCount;
            // Only LLS1 and LLS2 count as digital sensors. Every other code, including unknown
            // ones, takes the analog branch.
            if (PortCode == "LLS1" || PortCode == "LLS2")
            {
                nCount = 0;
                result.IsDigital = true;

                // Digital calibration rows are matched by the controller serial number and port.
                // They are ordered by SensorFuelLLS_Fuel and numbered from 1 in that order.
                var query = globeDB.SensorFuelLLS.Where(r => r.FuelSensor.FuelController.FuelController_SerialNumber == nSourceNumber && r.FuelSensor.FuelSensor_PortCode == PortCode)
                   .OrderBy(r => r.SensorFuelLLS_Fuel);

                foreach (SensorFuelLLS TempItem in query)
                {
                    nCount++;
                    result.theFunctionItems.Add(new FuelFunctionMeanType(nCount, TempItem));
                }
            }
            else
            {
                nCount = 0;
                result.IsDigital = false;

                // Analog calibration rows are matched on the sensor's serial number, compared as a
                // string with the source number.
                var query = globeDB.SensorFuelADUTs.Where(r => r.FuelSensor.FuelSensor_PortCode == PortCode && r.FuelSensor.FuelSensor_SerialNumber == nSourceNumber.ToString())
                   .OrderBy(r => r.SensorFuelADUT_Fuel);
                foreach (SensorFuelADUT TempItem in query)
                {
                    nCount++;
                    result.theFunctionItems.Add(new FuelFunctionMeanType(nCount, TempItem));

                }

                // Only the first matching sensor decides IsStabilized. With no match, the flag
                // keeps the value FuelFunction gives it by default.
                var FuelSensorCheck = from s in globeDB.FuelSensors
                                      where s.FuelSensor_PortCode == PortCode && s.FuelSensor_SerialNumber == nSourceNumber.ToString()
                                      select s;
                foreach (FuelSensor TempItem in FuelSensorCheck)
                {
                    if (TempItem.FuelSensorType.FuelSensorType_Code == "FUELSENSORTYPE.STABILIZED")
                    {
                        result.IsStabilized = true;
                    }
                    else
                    {
                        result.IsStabilized = false;
                    }
                    break;
                }

            }
            // Prepare runs after all calibration items are added, so it sees the complete ordered
            // table.
            result.Prepare();
            return result;
        }

        // Выборка значений измерений уровня топлива
        private List<FuelLevelType> GetMeans(FuelFunction xFunction, int nSourceNumber, string PortCode, DateTime BeginPeriod,
            DateTime FinishPeriod, UniversalDataContext universalDB)
        {
            // sLastMeanPower carries the last accepted power value between loop iterations. It
            // starts at 0, so an out-of-range first reading yields 0.
            decimal sMeanPower = 0 ;
            decimal sLastMeanPower = 0;
            Dictionary<DateTime, FuelLevelType> xMeanResult = new Dictionary<DateTime, FuelLevelType>();
            int nSourceID = 0;
            // An unknown serial number leaves nSourceID at 0. The readings are then queried with
            // Source_ID 0.
            Source xSource = UniversalDB.Sources.FirstOrDefault(s => s.Source_SerialNumber == nSourceNumber);
           
            if (xSource != null)
            {
                nSourceID =  xSource.Source_ID;
            }
            // Each port reads a different column: LLS1 and LLS2 read KDUT history columns, A/INP1
            // to A/INP4 read DAC1 to DAC4. A code not listed here adds no readings, so the series
            // is empty.
            switch (PortCode)
            {
                case "LLS1":

                    var someFuelLLS1 = from r in universalDB.ViewKDUTFuelHistories
                                       where r.Source_ID == nSourceID && r.KDutMeasure_DateTime >= BeginPeriod && r.KDutMeasure_DateTime <= FinishPeriod
                                       orderby r.KDutMeasure_DateTime
                                       select r;
                    foreach (ViewKDUTFuelHistory TempElement in someFuelLLS1)
                    {

                        FuelLevelType newMeaningFuel = xFunction.CalcDigitalVolume(TempElement.KDutMeasure_DateTime, TempElement.KDutMeasure_LLS1);
                        newMeaningFuel.PowerLevel = 0;
                        newMeaningFuel.Distance = 0;
                        // Queries are ordered by time, and a later reading with an already-seen
                        // TimeEvent is dropped. Only the first reading per timestamp is kept.
                        if (!xMeanResult.ContainsKey(newMeaningFuel.TimeEvent))
                        {
                            xMeanResult.Add(newMeaningFuel.TimeEvent, newMeaningFuel);
                        }
                    }
                    break;
                case "LLS2":
                    var someFuelLLS2 = from r in universalDB.ViewKDUTFuelHistories
                                       where r.Source_ID == nSourceID && r.KDutMeasure_DateTime >= BeginPeriod && r.KDutMeasure_DateTime <= FinishPeriod
                                       orderby r.KDutMeasure_DateTime
                                       select r;
                    foreach (ViewKDUTFuelHistory TempElement in someFuelLLS2)
                    {

                        FuelLevelType newMeaningFuel = xFunction.CalcDigitalVolume(TempElement.KDutMeasure_DateTime, TempElement.KDutMeasure_LLS2);
                        newMeaningFuel.PowerLevel = 0;
                        newMeaningFuel.Distance = 0;
                        if (!xMeanResult.ContainsKey(newMeaningFuel.TimeEvent))
                        {
                            xMeanResult.Add(newMeaningFuel.TimeEvent, newMeaningFuel);
                        }
                    }
                    break;
                // The four analog cases are the same except for the DAC column passed to
                // CalcAnalogVolume. A change to one case has to be repeated in the other three.
                case "A/INP1":

                    var someFuelDUTInput1 = from s in universalDB.ViewADUTFuelHistories
                               where s.Source_ID == nSourceID && s.BaseMeasure_EventTime != null &&
                               s.BaseMeasure_EventTime >= BeginPeriod && s.BaseMeasure_EventTime <= FinishPeriod
                               orderby s.BaseMeasure_EventTime
                               select s;

                    foreach (ViewADUTFuelHistory TempElement in someFuelDUTInput1)
                    {
                        // The raw power value is divided by 32.6531. For example, 6531 gives about
                        // 200.01, which is kept.
                        sMeanPower = TempElement.BaseMeasure_DACPower / 32.6531M;
                        // Scaled values above 300 are replaced by the previous accepted value. For
                        // example, 16326.55 scales to 500 and is replaced.
                        sMeanPower = sMeanPower <= 300 ? sMeanPower : sLastMeanPower;
                        FuelLevelType newMeaningFuel = xFunction.CalcAnalogVolume(TempElement, TempElement.BaseMeasure_DAC1);
                        newMeaningFuel.PowerLevel = sMeanPower;
                        newMeaningFuel.Distance = 0;
                        if (!xMeanResult.ContainsKey(newMeaningFuel.TimeEvent))
                        {
                            xMeanResult.Add(newMeaningFuel.TimeEvent, newMeaningFuel);
                        }
                        // The value stored here is the accepted one, never an out-of-range raw
                        // value, so a run of bad readings keeps repeating the last good value.
                        sLastMeanPower = sMeanPower;
                    }
                    break;
                case "A/INP2":

                    var someFuelDUTInput2 = from s in universalDB.ViewADUTFuelHistories
                                            where s.Source_ID == nSourceID && s.BaseMeasure_EventTime != null &&
                                            s.BaseMeasure_EventTime >= BeginPeriod && s.BaseMeasure_EventTime <= FinishPeriod
                                            orderby s.BaseMeasure_EventTime
                                            select s;

                    foreach (ViewADUTFuelHistory TempElement in someFuelDUTInput2)
                    {
                        sMeanPower = TempElement.BaseMeasure_DACPower / 32.6531M;
                        sMeanPower = sMeanPower <= 300 ? sMeanPower : sLastMeanPower;
                        FuelLevelType newMeaningFuel = xFunction.CalcAnalogVolume(TempElement, TempElement.BaseMeasure_DAC2);
                        newMeaningFuel.PowerLevel = sMeanPower;
                        newMeaningFuel.Distance = 0;
                        if (!xMeanResult.ContainsKey(newMeaningFuel.TimeEvent))
                        {
                            xMeanResult.Add(newMeaningFuel.TimeEvent, newMeaningFuel);
                        }
                        sLastMeanPower = sMeanPower;
                    }
                    break;
                case "A/INP3":

                    var someFuelDUTInput3 = from s in universalDB.ViewADUTFuelHistories
                                            where s.Source_ID == nSourceID && s.BaseMeasure_EventTime != null &&
                                            s.BaseMeasure_EventTime >= BeginPeriod && s.BaseMeasure_EventTime <= FinishPeriod
                                            orderby s.BaseMeasure_EventTime
                                            select s;

                    foreach (ViewADUTFuelHistory TempElement in someFuelDUTInput3)
                    {
                        sMeanPower = TempElement.BaseMeasure_DACPower / 32.6531M;
                        sMeanPower = sMeanPower <= 300 ? sMeanPower : sLastMeanPower;
                        FuelLevelType newMeaningFuel = xFunction.CalcAnalogVolume(TempElement, TempElement.BaseMeasure_DAC3);
                        newMeaningFuel.PowerLevel = sMeanPower;
                        newMeaningFuel.Distance = 0;
                        if (!xMeanResult.ContainsKey(newMeaningFuel.TimeEvent))
                        {
                            xMeanResult.Add(newMeaningFuel.TimeEvent, newMeaningFuel);
                        }
                        sLastMeanPower = sMeanPower;
                    }
                    break;
                case "A/INP4":

                    var someFuelDUTInput4 = from s in universalDB.ViewADUTFuelHistories
                                            where s.Source_ID == nSourceID && s.BaseMeasure_EventTime != null &&
                                            s.BaseMeasure_EventTime >= BeginPeriod && s.BaseMeasure_EventTime <= FinishPeriod
                                            orderby s.BaseMeasure_EventTime
                                            select s;

                    foreach (ViewADUTFuelHistory TempElement in someFuelDUTInput4)
                    {
                        sMeanPower = TempElement.BaseMeasure_DACPower / 32.6531M;
                        sMeanPower = sMeanPower <= 300 ? sMeanPower : sLastMeanPower;
                        FuelLevelType newMeaningFuel = xFunction.CalcAnalogVolume(TempElement, TempElement.BaseMeasure_DAC4);
                        newMeaningFuel.PowerLevel = sMeanPower;
                        newMeaningFuel.Distance = 0;
                        if (!xMeanResult.ContainsKey(newMeaningFuel.TimeEvent))
                        {
                            xMeanResult.Add(newMeaningFuel.TimeEvent, newMeaningFuel);
                        }
                        sLastMeanPower = sMeanPower;
                    }
                    break;

            }
            //Позиционные точки для цифровых датчиков топлива
            if (PortCode == "LLS1" || PortCode == "LLS2")
            {
                // Only digital readings are given positions here. All positions in the period are
                // loaded once and then searched in memory for each reading.
                List<Position> queryPosition = universalDB.Positions
                  .Where(p => p.Source.Source_SerialNumber == nSourceNumber && p.Position_DateTime >= BeginPeriod && p.Position_DateTime <= FinishPeriod)
                  .OrderBy(p => p.Position_DateTime)
                  .ToList();

                foreach (FuelLevelType theMean in xMeanResult.Values)
                {
                    // The match is the last position strictly before the reading's time. A reading
                    // with no earlier position keeps the coordinates, speed and IsCorrect that
                    // CalcDigitalVolume gave it.
                    Position lastPosition =
                        queryPosition.LastOrDefault(p => p.Position_DateTime < theMean.TimeEvent);

                    if (lastPosition != null)
                    {
                        theMean.Latitude = lastPosition.Position_Latitude;
                        theMean.Longitude = lastPosition.Position_Longitude;
                        // Mask 131 keeps bits 0, 1 and 7, and the test needs exactly bits 0 and 1.
                        // For example, status 7 gives 3 (correct), while 131 gives 131 (not
                        // correct).
                        theMean.IsCorrect = (lastPosition.Position_GPSStatus & 131) == 3;
                        theMean.Speed = lastPosition.Position_Speed;
                    }
                }
            }
            // The list follows the time-ordered query results, apart from the dropped duplicates.
            return xMeanResult.Values.ToList();
        }

        //Заполнение дистанции
        private void FillDistance(List<FuelLevelType> listFuelLevels, int MaxSpeed)
        {
            // Distance is cumulative from the first element, whose own Distance is left unchanged.
            // Lists with fewer than two elements are not touched.
            if (listFuelLevels.Count > 1)
            {
                for (int i = 1; i <= listFuelLevels.Count - 1; i++)
                {
                    // A point without a correct fix, or with a zero coordinate on either end, just
                    // repeats the previous distance.
                    if (!listFuelLevels[i - 1].IsCorrect || !listFuelLevels[i].IsCorrect || listFuelLevels[i - 1].Longitude == 0 || listFuelLevels[i - 1].Latitude == 0 || listFuelLevels[i].Longitude == 0 || listFuelLevels[i].Latitude == 0)
                        listFuelLevels[i].Distance = listFuelLevels[i - 1].Distance;
                    else
                    {
                        // The segment length is scaled by 1000 and divided by the elapsed seconds.
                        // A zero or negative time gap gives speed 0, which always passes the
                        // check.
                        double xSegment = NavigatorUtilities.SegmentLength(listFuelLevels[i - 1].Longitude, listFuelLevels[i - 1].Latitude,
                            listFuelLevels[i].Longitude, listFuelLevels[i].Latitude) * 1000.0;
                        double xTime = (listFuelLevels[i].TimeEvent - listFuelLevels[i - 1].TimeEvent).TotalSeconds;
                        double xSpeed = 0.0;
                        if (xTime > 0)
                            xSpeed = xSegment / xTime;
                        // MaxSpeed is divided by 3.6. With 250 the limit is about 69.44 per
                        // second, so a segment of 1000 after 10 s (speed 100) counts as a jump.
                        if (xSpeed > MaxSpeed / 3.6)
                        {
                            // After a jump, the scan looks forward for the first point that is
                            // reachable from point i-1 within the speed limit. Each distance is
                            // measured from i-1, not from the previous point.
                            for (int j = i; j < listFuelLevels.Count; j++)
                            {
                                xSegment = NavigatorUtilities.SegmentLength(listFuelLevels[i - 1].Longitude, listFuelLevels[i - 1].Latitude,
                                                listFuelLevels[j].Longitude, listFuelLevels[j].Latitude) * 1000.0;
                                xTime = (listFuelLevels[j].TimeEvent - listFuelLevels[i - 1].TimeEvent).TotalSeconds;
                                xSpeed = 0.0;
                                if (xTime > 0)
                                    xSpeed = xSegment / xTime;
                                // The first plausible point gets i-1's distance plus the direct
                                // segment.
                                if (xSpeed <= MaxSpeed / 3.6)
                                {
                                    listFuelLevels[j].Distance = listFuelLevels[i - 1].Distance + xSegment;
                                    // Setting i to j skips the rejected points, because the outer
                                    // loop's increment resumes at j+1.
                                    i = j;
                                    break;
                                }
                                else
                                {
                                    // Rejected points are moved onto point i-1's coordinates and
                                    // distance. If no point qualifies, every remaining point is
                                    // frozen this way, and later passes then measure zero-length
                                    // segments.
                                    listFuelLevels[j].Distance = listFuelLevels[i - 1].Distance;
                                    listFuelLevels[j].Latitude = listFuelLevels[i - 1].Latitude;
                                    listFuelLevels[j].Longitude = listFuelLevels[i - 1].Longitude;


                                }
                            }
                        }
                        else
                        {
                            // A normal step adds the scaled segment to the previous running
                            // distance.
                            listFuelLevels[i].Distance = listFuelLevels[i - 1].Distance + xSegment;
                        }
                    }
                }
            }
        }


        //Заполнение поля изменений
        private void FillDelta(List<FuelLevelType> listFuelLevels)
        {
            // The first element's Delta is left as it is.
            if (listFuelLevels.Count > 1)
            {
                for (int i = 1; i <= listFuelLevels.Count - 1; i++)
                {
                    // Delta is the number of seconds since the previous reading. For example,
                    // 10:00:00 followed by 10:00:30 gives 30.
                    listFuelLevels[i].Delta = (listFuelLevels[i].TimeEvent - listFuelLevels[i - 1].TimeEvent).TotalSeconds;
                }
            }
        }

    }
}
