/*
 * Holds candidate fuel fill and discharge events and reshapes them in two steps. GlueScanFuelItems
 * merges neighbouring events of the same kind whose gap is under 300 seconds into one event
 * spanning them. DoFilter drops events that fail the fill or discharge thresholds in the parameter
 * set. Both steps replace the lists with new ones rather than editing them in place, so references
 * taken earlier keep the old contents.
 */
using System;
using System.Collections.Generic;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class FuelHipotesa0
    {
        /// <summary>
        /// Threshold set that DoFilter reads, with separate values for fills and for discharges.
        /// </summary>
        public FuelMeaningParamSet __Params;
        /// <summary>
        /// Events are expected in time order, because gluing compares each event's start with the
        /// previous event's end.
        /// </summary>
        public List<ScanFuelItemType> theDischarge;
        public List<ScanFuelItemType> theFills;

        public FuelHipotesa0(FuelMeaningParamSet xParams)
        {
            __Params = xParams;
            theDischarge = new List<ScanFuelItemType>();
            theFills = new List<ScanFuelItemType>();
        }

        /// <summary>
        /// Swaps in new empty lists and keeps the parameter set.
        /// </summary>
        public void Clear()
        {
            theDischarge = new List<ScanFuelItemType>();
            theFills = new List<ScanFuelItemType>();
        }

        public void GlueScanFuelItems()
        {
            // Lists of zero or one event are left as they are.
            if (theFills.Count > 1)
            {
                List<ScanFuelItemType> LF = new List<ScanFuelItemType>();
                for (int i = 1; i < theFills.Count; i++ )
                {
                    // A gap of 300 seconds or more closes the previous event unchanged. The last
                    // event is also added here, because the loop ends before it could become a
                    // previous event.
                    if ((theFills[i].BeginPoint.TimeEvent - theFills[i - 1].EndPoint.TimeEvent).TotalSeconds >= 300) // 5 min
                    {
                        LF.Add(theFills[i - 1]);
                        if (i == theFills.Count - 1)
                            LF.Add(theFills[i]);
                    }
                    else
                    {
                        // A shorter gap starts a merged event that begins where the previous event
                        // began, at its starting level.
                        ScanFuelItemType u = new ScanFuelItemType();
                        //Начало события
                        u.BeginPoint = new EventPointType();
                        u.BeginPoint.PointGUID = theFills[i - 1].BeginPoint.PointGUID;
                        u.BeginPoint.TimeEvent = theFills[i - 1].BeginPoint.TimeEvent;
                        u.BeginPoint.Latitude = theFills[i - 1].BeginPoint.Latitude;
                        u.BeginPoint.Longitude = theFills[i - 1].BeginPoint.Longitude;

                        u.Level = new FactLevelType();
                        u.Level.Begin = theFills[i - 1].Level.Begin;

                        // Advances past every event that starts within 300 seconds of the one
                        // before it. For events A, B and C, where B starts 60 s after A ends and C
                        // starts 600 s after B ends, i stops at C. The merged event then runs from
                        // A's start to B's end, and C is added separately.
                        while ((theFills[i].BeginPoint.TimeEvent - theFills[i - 1].EndPoint.TimeEvent).TotalSeconds < 300) // 5 min
                        {
                            i++;
                            if (i > theFills.Count - 1)
                            {
                                // Running off the end sets i to the count, so i - 1 is the last
                                // event and the closing check below adds nothing extra.
                                i = theFills.Count;
                                break;
                            }
                        }

                        // The merged change is the finish level of the last merged event minus the
                        // begin level of the first, so a dip between them does not count.
                        u.Level.Finish = theFills[i - 1].Level.Finish;
                        u.Level.Change = u.Level.Finish - u.Level.Begin;

                        //Конец события
                        u.EndPoint = new EventPointType();
                        u.EndPoint.PointGUID = theFills[i - 1].EndPoint.PointGUID;
                        u.EndPoint.TimeEvent = theFills[i - 1].EndPoint.TimeEvent;
                        u.EndPoint.Latitude = theFills[i - 1].EndPoint.Latitude;
                        u.EndPoint.Longitude = theFills[i - 1].EndPoint.Longitude;

                        u.EventCode = "FILL";
                        // Duration in whole seconds from the first start to the last end, gaps
                        // included.
                        u.EventDuration = (int)(u.EndPoint.TimeEvent - u.BeginPoint.TimeEvent).TotalSeconds;

                        LF.Add(u);
                        // The event that broke the run is added here only if it is the last one.
                        // Otherwise the for loop's increment makes it the previous event of the
                        // next comparison.
                        if (i == theFills.Count - 1)
                            LF.Add(theFills[i]);
                    }
                }
                theFills = LF;
            }
            List<ScanFuelItemType> LD = new List<ScanFuelItemType>();
            // Discharges are glued by the same rules, with the event code DISCHARGE.
            if (theDischarge.Count > 1)
            {
                for (int i = 1; i < theDischarge.Count; i++)
                {
                    if ((theDischarge[i].BeginPoint.TimeEvent - theDischarge[i - 1].EndPoint.TimeEvent).TotalSeconds >= 300) // 5 min
                    {
                        LD.Add(theDischarge[i - 1]);
                        if (i == theDischarge.Count - 1)
                            LD.Add(theDischarge[i]);
                    }
                    else
                    {
                        ScanFuelItemType u = new ScanFuelItemType();
                        //Начало события
                        u.BeginPoint = new EventPointType();
                        u.BeginPoint.PointGUID = theDischarge[i - 1].BeginPoint.PointGUID;
                        u.BeginPoint.TimeEvent = theDischarge[i - 1].BeginPoint.TimeEvent;
                        u.BeginPoint.Latitude = theDischarge[i - 1].BeginPoint.Latitude;
                        u.BeginPoint.Longitude = theDischarge[i - 1].BeginPoint.Longitude;

                        u.Level = new FactLevelType();
                        u.Level.Begin = theDischarge[i - 1].Level.Begin;

                        while ((theDischarge[i].BeginPoint.TimeEvent - theDischarge[i - 1].EndPoint.TimeEvent).TotalSeconds < 300) // 5 min
                        {
                            i++;
                            if (i > theDischarge.Count - 1)
                            {
                                i = theDischarge.Count;
                                break;
                            }
                        }

                        u.Level.Finish = theDischarge[i - 1].Level.Finish;
                        u.Level.Change = u.Level.Finish - u.Level.Begin;

                        //Конец события
                        u.EndPoint = new EventPointType();
                        u.EndPoint.PointGUID = theDischarge[i - 1].EndPoint.PointGUID;
                        u.EndPoint.TimeEvent = theDischarge[i - 1].EndPoint.TimeEvent;
                        u.EndPoint.Latitude = theDischarge[i - 1].EndPoint.Latitude;
                        u.EndPoint.Longitude = theDischarge[i - 1].EndPoint.Longitude;

                        u.EventCode = "DISCHARGE";
                        u.EventDuration = (int)(u.EndPoint.TimeEvent - u.BeginPoint.TimeEvent).TotalSeconds;

                        LD.Add(u);
                        if (i == theDischarge.Count - 1)
                            LD.Add(theDischarge[i]);
                    }
                }
                theDischarge = LD;
            }
        }

        /// <summary>
        /// Keeps only events that meet the thresholds; events whose end is not after their start
        /// are dropped first.
        /// </summary>
        public void DoFilter()
        {
            List<ScanFuelItemType> LF2 = new List<ScanFuelItemType>();
            foreach (ScanFuelItemType u in theFills)
            {
                if (u.EndPoint.TimeEvent <= u.BeginPoint.TimeEvent)
                    continue;
                Boolean Corrected = false;
                LineRelation L = new LineRelation(u);
                // A fill must rise in level and pass all three checks: Coef strictly above
                // CoefValue, deltaX at least CoefTime and deltaY at least MinVolume.
                if (u.Level.Begin < u.Level.Finish)
                {
                    if (L.Coef > __Params.FillParams.CoefValue)
                    {
                        if (L.deltaX >= __Params.FillParams.CoefTime)
                        {
                            if (L.deltaY >= __Params.FillParams.MinVolume)
                            {
                                Corrected = true;
                            }
                        }
                    }
                    if (Corrected)
                        LF2.Add(u);
                }
            }
            theFills = LF2;

            List<ScanFuelItemType> LD2 = new List<ScanFuelItemType>();
            foreach (ScanFuelItemType u in theDischarge)
            {
                if (u.EndPoint.TimeEvent <= u.BeginPoint.TimeEvent)
                    continue;
                Boolean Corrected = false;
                LineRelation L = new LineRelation(u);
                // Discharges face the same three checks with their own thresholds, but the
                // direction of the level change is not tested.
                if (L.Coef > __Params.DischargeParams.CoefValue)
                {
                    if (L.deltaX >= __Params.DischargeParams.CoefTime)
                    {
                        if (L.deltaY >= __Params.DischargeParams.MinVolume)
                        {
                            Corrected = true;
                        }
                    }
                }
                if (Corrected)
                    LD2.Add(u);
            }
            theDischarge = LD2;

        }
    }
}
