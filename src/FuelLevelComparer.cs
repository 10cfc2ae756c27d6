using System;
using System.Collections.Generic;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
  /// <summary>
  /// Two readings count as equal when their TimeEvent matches. Volume, position and speed are
  /// ignored.
  /// </summary>
  public class FuelLevelComparer:IEqualityComparer<FuelLevelType>//нужен для дистинкта для записей для insert в БД - callequal and funcequal
  {
    #region IEqualityComparer<FuelLevelType> Members
    public bool Equals(FuelLevelType x, FuelLevelType y)
    {
      // DateTime.Equals compares ticks only, so readings at the same tick count as equal whatever
      // their Kind.
      if (x.TimeEvent.Equals(y.TimeEvent))
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    public int GetHashCode(FuelLevelType obj)
    {
      return base.GetHashCode();
    }
    #endregion
  }
}
