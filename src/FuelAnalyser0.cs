/*
 * Finds fuel fills and discharges in a fuel level history by how fast the level changes.
 * GetFuelEvents splits the history into parts at readings whose Delta exceeds 300, passes each
 * part through the supplied IFuelFilter, and runs GetItems on it. GetItems turns consecutive
 * readings into rise, flat or fall states, groups runs of rises or falls into candidate events in
 * a FuelHipotesa0, lets that object glue and filter them, and keeps those whose span passes the
 * IsStop speed test. Volume jumps across each gap are then added as events of their own, and the
 * result is returned sorted by start time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
  public class FuelAnalyser0 : FuelBase, IFuelAnalyser
  {
    /// <summary>
    /// Thresholds built once in the constructor: CoefPrec separates flat steps from changing ones,
    /// the fill and discharge MinVolume values gate events across gaps, and the whole set is handed
    /// to each FuelHipotesa0.
    /// </summary>
    private FuelMeaningParamSet __Params = null;
    #region Constructors
    /// <summary>
    /// Copies the configuration into __Params; FactTime and FactValue start at zero, and
    /// MinimumSpeed later serves as the speed limit for IsStop.
    /// </summary>
    public FuelAnalyser0(FuelConfiguration theFuelConfig, GlobeDataContext _GlobeDB, UniversalDataContext _UniversalDB, int _MinimumSpeed, string _UserName):base(_GlobeDB, _UniversalDB, _UserName)
    {
      __Params = new FuelMeaningParamSet();
      __Params.CoefPrec = theFuelConfig.FuelConfiguration_Media_Precision;
      __Params.FuelConfigurationCode = theFuelConfig.ElementConfiguration.ElementConfiguration_Code;
      __Params.FillParams = new FuelEventParamSet() { CoefTime = theFuelConfig.FuelConfiguration_Fill_Time, CoefValue = theFuelConfig.FuelConfiguration_Fill_Speed, FactTime = 0, FactValue = 0, MinVolume = (decimal)theFuelConfig.FuelConfiguration_VolumeFilter_Fill };
      __Params.DischargeParams = new FuelEventParamSet() { CoefTime = theFuelConfig.FuelConfiguration_Discharge_Time, CoefValue = theFuelConfig.FuelConfiguration_Discharge_Speed, FactTime = 0, FactValue = 0, MinVolume = (decimal)theFuelConfig.FuelConfiguration_VolumeFilter_Discharge };
      MinimumSpeed = _MinimumSpeed;
    }
    #endregion
    #region IFuelAnalyser Members
    public string Info { get { return "Класс поиска сливов-заправок по скорости изменения уровня топлива."; } }
    public List<ScanFuelItemType> GetFuelEvents(List<FuelLevelType> FuelHistory, int FuelBoxID, IFuelFilter theFuelFilter)
    {
      List<ScanFuelItemType> r = new List<ScanFuelItemType>();
      List<List<FuelLevelType>> theParts = this.GetParts(FuelHistory, 300, theFuelFilter);
      // One part needs no boundary checks; with no parts at all, the empty list is returned.
      if (theParts.Count == 1)
        r = this.GetItems(theParts[0]);
      else if (theParts.Count > 1)
      {
        for (int t = 0; t < theParts.Count; t++)
        {
          r.AddRange(this.GetItems(theParts[t]));
        }
        // Compares the last reading of each part with the first of the next one. Fill is tested
        // first, so a boundary yields at most one event; unlike GetItems, volumes are not rounded,
        // Change is positive for both kinds and FuelBoxID is kept. Example with both MinVolume
        // values at 10: 40 then 55 gives a FILL of 15, 55 then 40 a DISCHARGE of 15, 40 then 48
        // nothing.
        for (int t = 1; t < theParts.Count; t++)
        {
          FuelLevelType theBegin = theParts[t - 1][theParts[t - 1].Count - 1];
          FuelLevelType theEnd = theParts[t][0];
          //proceed scanFuelItems
          if ((theEnd.Volume - theBegin.Volume) > __Params.FillParams.MinVolume)
          {
            ScanFuelItemType theFill = new ScanFuelItemType();
            theFill.BeginPoint = new EventPointType() { TimeEvent = theBegin.TimeEvent, Latitude = theBegin.Latitude, Longitude = theBegin.Longitude };
            theFill.EndPoint = new EventPointType() { TimeEvent = theEnd.TimeEvent, Latitude = theEnd.Latitude, Longitude = theEnd.Longitude };
            theFill.EventCode = "FILL";
            theFill.EventDuration = (int)(theEnd.TimeEvent - theBegin.TimeEvent).TotalSeconds;
            theFill.FuelBoxID = FuelBoxID;
            theFill.Level = new FactLevelType() { Begin = theBegin.Volume, Finish = theEnd.Volume, Change = theEnd.Volume - theBegin.Volume };
            r.Add(theFill);
          }
          else if ((theBegin.Volume - theEnd.Volume) > __Params.DischargeParams.MinVolume)
          {
            ScanFuelItemType theDischarge = new ScanFuelItemType();
            theDischarge.BeginPoint = new EventPointType() { TimeEvent = theBegin.TimeEvent, Latitude = theBegin.Latitude, Longitude = theBegin.Longitude };
            theDischarge.EndPoint = new EventPointType() { TimeEvent = theEnd.TimeEvent, Latitude = theEnd.Latitude, Longitude = theEnd.Longitude };
            theDischarge.EventCode = "DISCHARGE";
            theDischarge.EventDuration = (int)(theEnd.TimeEvent - theBegin.TimeEvent).TotalSeconds;
            theDischarge.FuelBoxID = FuelBoxID;
            theDischarge.Level = new FactLevelType() { Begin = theBegin.Volume, Finish = theEnd.Volume, Change = theBegin.Volume - theEnd.Volume };
            r.Add(theDischarge);
          }
          else
          {
            //event empty or not found filter rules
          }
        }
      }
      // Sorting is needed because each part lists its fills before its discharges and the boundary
      // events are appended after all parts.
      return r.OrderBy(e => e.BeginPoint.TimeEvent).ToList();
    }
    private List<List<FuelLevelType>> GetParts(List<FuelLevelType> FuelHistory, int GapDuration, IFuelFilter theFuelFilter)
    {
      List<List<FuelLevelType>> theParts = new List<List<FuelLevelType>>();

      // Each reading whose Delta exceeds GapDuration starts a new part and is itself the first
      // reading of that part.
      List<FuelLevelType> theGaps = FuelHistory.Where(m => m.Delta > GapDuration).ToList();//time gaps
      if (theGaps.Count() == 0)
      {
        // Without gaps the filtered history is the only part, kept even if it has fewer than two
        // readings.
        theParts.Add(theFuelFilter.DoFilter(FuelHistory));
      }
      else
      {
        // Example: ten readings with gaps at indexes 3 and 7 give the ranges 0 to 2, 3 to 6 and 7
        // to 9, each filtered separately; after filtering, a part with fewer than two readings is
        // dropped.
        for (int t = 0; t < theGaps.Count; t++)
        {
          FuelLevelType theGap = theGaps[t];
          // IndexOf finds the first position equal to the gap reading, which bounds the range
          // taken from the history.
          int theGapIndex = FuelHistory.IndexOf(theGap);
          List<FuelLevelType> thePart = null;

          if (t == 0)
          {//first
            thePart = theFuelFilter.DoFilter(FuelHistory.GetRange(0, theGapIndex));
            if (thePart.Count > 1)
              theParts.Add(thePart);
          }
          else
          {
            FuelLevelType theLastGap = theGaps[t - 1];
            int theLastGapIndex = FuelHistory.IndexOf(theLastGap);
            thePart = theFuelFilter.DoFilter(FuelHistory.GetRange(theLastGapIndex, theGapIndex - theLastGapIndex));
            if (thePart.Count > 1)
              theParts.Add(thePart);
          }

          if (t == theGaps.Count - 1)
          {//last
            // From the last gap reading through the end of the history.
            thePart = theFuelFilter.DoFilter(FuelHistory.GetRange(theGapIndex, FuelHistory.Count - theGapIndex));
            if (thePart.Count > 1)
              theParts.Add(thePart);
          }
        }

      }
      return theParts;
    }
    public string GetFuelConfigurationCode()
    {
      string theReturn = string.Empty;
      // Returns an empty string only when __Params is null.
      if (this.__Params != null)
        theReturn = this.__Params.FuelConfigurationCode;
      return theReturn;
    }
    #endregion
    /// <summary>
    /// здесь включаются в дальнейшую обсчетную схему все отсеченные фильтрами точки.
    /// получается пооперационный разбор их. есть заправки есть сливы, 
    /// есть заправки ошибочные и т.д., конечно если они есть.
    /// </summary>
    /// <param name="FuelHistory"></param>
    /// <returns></returns>
    private List<ScanFuelItemType> GetItems(List<FuelLevelType> FuelHistory)
    {
      List<ScanFuelItemType> theReturn = new List<ScanFuelItemType>();
      FuelHipotesa0 theHipotesa = new FuelHipotesa0(this.__Params);

      // The state list has one entry per reading after the first, so readings are compared
      // pairwise before any grouping.
      List<FuelLevelStateType> theFuelStateHistory = SetLevelState(FuelHistory, __Params.CoefPrec);

      this.DoAnalize(theHipotesa, theFuelStateHistory);
      //1. если присутствует заправка и/или слив, выделить события.
      //ограничение по минимальному развороту не ушатывает фронт и тыл литровки...
      foreach (ScanFuelItemType theItem in theHipotesa.theFills)
      {
        Debug.WriteLine("FuelHistory [DoAnalize] " + theItem.BeginPoint.TimeEvent.ToLocalTime() + " - " + theItem.EndPoint.TimeEvent.ToLocalTime()+ " Begin level: " + theItem.Level.Begin + " finish level: " + theItem.Level.Finish);
      }

      //2. устраняем неверные склейки (2/3 и т.д.).
      theHipotesa.GlueScanFuelItems();
      foreach (ScanFuelItemType theItem in theHipotesa.theFills)
      {
        Debug.WriteLine("FuelHistory [GlueScanFuelItems] " + theItem.BeginPoint.TimeEvent.ToLocalTime() + " - " + theItem.EndPoint.TimeEvent.ToLocalTime() + " Begin level: " + theItem.Level.Begin + " finish level: " + theItem.Level.Finish);
      }
      //3. устраняем заправки и сливы по критериям фильтра.
      //здесь убираются все неверные сливы или заправки по критериям:
      //-только сливы
      //-только заправки
      //-длительность заправки
      //-длительность слива
      //-минимальная заправка
      //-минимальный слив
      theHipotesa.DoFilter();

      foreach (ScanFuelItemType theItem in theHipotesa.theFills)
      {
        Debug.WriteLine("FuelHistory [DoFilter] " + theItem.BeginPoint.TimeEvent.ToLocalTime() + " - " + theItem.EndPoint.TimeEvent.ToLocalTime() + " Begin level: " + theItem.Level.Begin + " finish level: " + theItem.Level.Finish);
      }

      // Only candidates whose span passes IsStop against this part's readings survive; fills are
      // added before discharges, so the caller sorts the combined list.
      List<ScanFuelItemType> trueFills = new List<ScanFuelItemType>();
      foreach (ScanFuelItemType theFillItem in theHipotesa.theFills)
      {
        if (IsStop(theFillItem, FuelHistory, MinimumSpeed))
        {//проверить что за заправка - не заезд на АЗС
          trueFills.Add(theFillItem);
        }
      }
      foreach (ScanFuelItemType theItem in trueFills)
      {
        Debug.WriteLine("FuelHistory [trueFills] " + theItem.BeginPoint.TimeEvent.ToLocalTime() + " - " + theItem.EndPoint.TimeEvent.ToLocalTime() + " Begin level: " + theItem.Level.Begin + " finish level: " + theItem.Level.Finish);
      }
      theReturn.AddRange(trueFills);
      List<ScanFuelItemType> trueDischarges = new List<ScanFuelItemType>();
      foreach (ScanFuelItemType theDischargeItem in theHipotesa.theDischarge)
      {
        if (IsStop(theDischargeItem, FuelHistory, MinimumSpeed))
        {//проверить что за слив - не заезд почти в стоп - ползком
          trueDischarges.Add(theDischargeItem);
        }
      }
      theReturn.AddRange(trueDischarges);
      //чистим привязку к bfb
      foreach (ScanFuelItemType e in theReturn)
      {
        // Events from GetItems leave with FuelBoxID 0, while gap events built in GetFuelEvents
        // carry the supplied id.
        e.FuelBoxID = 0;
      }
      return theReturn;
    }
    private List<FuelLevelStateType> SetLevelState(List<FuelLevelType> theSourceList, decimal CoefPrec)
    {
      List<FuelLevelStateType> r = new List<FuelLevelStateType>();
      //set state      
      if (theSourceList.Count < 2) return r;
      // Result entry t-1 holds reading t together with the state of the step from reading t-1 to
      // reading t.
      for (int t = 1; t < theSourceList.Count; t++)
      {
        r.Add(new FuelLevelStateType() { FuelLevel = theSourceList[t], State = GetStateCode(theSourceList[t - 1], theSourceList[t], CoefPrec) });
      }
      return r;
    }
    private void DoAnalize(FuelHipotesa0 theHipotesa, List<FuelLevelStateType> FuelStateHistory)
    {
      // At least two states, that is three readings, are needed before any run is examined.
      if (FuelStateHistory.Count < 2) return;
      //type: 
      //0 - decrease
      //1 - flat no change
      //2 - increase
      for (int t = 1; t < FuelStateHistory.Count; t++)
      {
        int ThisState = FuelStateHistory[t].State;
        // Flat steps never start an event; a run begins at the first rising or falling state
        // reached.
        if (ThisState == 1) continue;
        // The event begins at the reading of the state before the run, where the level last stood
        // before changing, and ends at the last state of the run. Example: states 1,2,2,1 at t=1
        // give a fill from the reading held by state 0 to the one held by state 2, then t steps
        // back to 2 and the loop resumes at 3.
        FuelLevelStateType theBegin = FuelStateHistory[t - 1];
        FuelLevelStateType theEnd = FuelStateHistory[t];
        //proceed scanFuelItems
        while (FuelStateHistory[t].State == ThisState)
        {
          theEnd = FuelStateHistory[t];
          t++;
          // When the run reaches the last state, t is clamped and the loop exits; that state still
          // matches, so no step back happens and the for loop then ends.
          if (t > FuelStateHistory.Count - 1)
          {
            t = FuelStateHistory.Count - 1;
            break;
          }

        }
        // Steps back onto the last state of the run, so the loop's increment starts the next run
        // at the state that ended this one.
        if (FuelStateHistory[t].State != ThisState) t--;
        ScanFuelItemType r = new ScanFuelItemType();
        r.BeginPoint = new EventPointType();
        r.BeginPoint.TimeEvent = theBegin.FuelLevel.TimeEvent;
        r.BeginPoint.Longitude = theBegin.FuelLevel.Longitude;
        r.BeginPoint.Latitude = theBegin.FuelLevel.Latitude;
        r.EndPoint = new EventPointType();
        r.EndPoint.TimeEvent = theEnd.FuelLevel.TimeEvent;
        r.EndPoint.Longitude = theEnd.FuelLevel.Longitude;
        r.EndPoint.Latitude = theEnd.FuelLevel.Latitude;
        // The preset FILL is overwritten below; theEnd always has the run's state, so each event
        // goes to exactly one list.
        r.EventCode = "FILL";
        r.EventDuration = Convert.ToInt32(theEnd.FuelLevel.TimeEvent.Subtract(theBegin.FuelLevel.TimeEvent).TotalSeconds);
        r.Level = new FactLevelType();
        // Volumes are rounded to one decimal and Change is end minus begin, so discharges get a
        // negative Change here.
        r.Level.Begin = Math.Round(theBegin.FuelLevel.Volume, 1);
        r.Level.Finish = Math.Round(theEnd.FuelLevel.Volume, 1);
        r.Level.Change = Math.Round(theEnd.FuelLevel.Volume - theBegin.FuelLevel.Volume, 1);
        if (theEnd.State == 0)
        {//discharge
          r.EventCode = "DISCHARGE";
          theHipotesa.theDischarge.Add(r);
        }
        if (theEnd.State == 2)
        {//fill
          r.EventCode = "FILL";
          theHipotesa.theFills.Add(r);
        }

      }
    }
    /// <summary>
    /// Returns 1 when the change does not exceed CoefPrec, else 2 for a rise and 0 for a fall.
    /// Example with CoefPrec 0.5: 40.0 to 40.4 gives 1, 40.0 to 41.0 gives 2, 40.0 to 39.0 gives 0.
    /// </summary>
    int GetStateCode(FuelLevelType xPrev, FuelLevelType xCurr, decimal CoefPrec)
    {
      int theState = 1;//flat
      if (Math.Abs(xCurr.Volume - xPrev.Volume) > CoefPrec)
        if (xCurr.Volume > xPrev.Volume)
        {//increase
          theState = 2;
        }
        else
        {//decrease
          theState = 0;
        }
      return theState;
    }
    /// <summary>
    /// Decides whether the vehicle was slow enough during an event by counting readings whose Speed
    /// is at or below SpeedLimit. If either end time matches no reading, the event is kept.
    /// </summary>
    private bool IsStop(ScanFuelItemType theItem, List<FuelLevelType> FuelHistory, int SpeedLimit)
    {
      bool theReturn = true;
      FuelLevelType theFirstItem = FuelHistory.FirstOrDefault(f => f.TimeEvent == theItem.BeginPoint.TimeEvent);
      FuelLevelType theLastItem = FuelHistory.FirstOrDefault(f => f.TimeEvent == theItem.EndPoint.TimeEvent);
      if (theFirstItem != null && theLastItem != null)
      {
        int myFirst = FuelHistory.IndexOf(theFirstItem);
        int myLast = FuelHistory.IndexOf(theLastItem);
        // The slice runs from the begin reading to the end reading inclusive, but is shortened by
        // one when that would cover the whole history.
        int thecount = (myLast - myFirst + 1 < FuelHistory.Count) ? (myLast - myFirst + 1) : (myLast - myFirst);
        List<FuelLevelType> theItems = FuelHistory.GetRange(myFirst, thecount);
        Debug.WriteLine("FuelHistory theItems.Count=" + theItems.Count);
        Debug.WriteLine("FuelHistory SpeedLimit=" + SpeedLimit);

        // Fewer than two readings reject the event; two to four need at least one slow reading;
        // five to eight need more slow readings than the count minus four, so six readings need
        // three; nine or more need a slow share above 0.6.
        switch (theItems.Count)
        {
          case 0:
            theReturn = false;
            break;
          case 1:
            theReturn = false;
            break;
          case 2:
            if (theItems.Where(p => p.Speed <= SpeedLimit).Count() == 0)
            {
              theReturn = false;
            }
            break;
          case 3:
            if (theItems.Where(p => p.Speed <= SpeedLimit).Count() == 0)
            {
              theReturn = false;
            }
            break;
          case 4:
            if (theItems.Where(p => p.Speed <= SpeedLimit).Count() == 0)
            {
              theReturn = false;
            }
            break;
          case 5:
            if (theItems.Where(p => p.Speed <= SpeedLimit).Count() <= 1)
            {
              theReturn = false;
            }
            break;
          case 6:
            if (theItems.Where(p => p.Speed <= SpeedLimit).Count() <= 2)
            {
              theReturn = false;
            }
            break;
          case 7:
            if (theItems.Where(p => p.Speed <= SpeedLimit).Count() <= 3)
            {
              theReturn = false;
            }
            break;
          case 8:
            if (theItems.Where(p => p.Speed <= SpeedLimit).Count() <= 4)
            {
              theReturn = false;
            }
            break;
          default:
            Debug.WriteLine("FuelHistory koef=" + ((double)theItems.Where(i => i.Speed <= SpeedLimit).Count() / theItems.Count()));
            // Example: ten readings with six slow give exactly 0.6 and reject the event, while
            // seven slow keep it.
            if ((double)theItems.Where(i => i.Speed <= SpeedLimit).Count() / theItems.Count() <= 0.6)
            {
              theReturn = false;
            }
            break;
        }

      }
      return theReturn;

    }
  }
}
