/*
 * Builds a fuel-level pipeline over two data contexts. FuelHistory2 creates a factory from them,
 * and the Set methods use it to pick a selector, a filter and an analyser. GetFuelSelection,
 * GetFuelEvents and PrepareResult then run in that order: they read the readings, find the events
 * and total the volumes. GetFuelSelection and GetFuelEvents throw until SetFuelSelector and
 * SetFuelAnalyser have been called, while the filter starts out non-null. FuelMainMediaFilter
 * wraps another filter and replaces each reading's volume with a median over a window.
 * NavigatorLogger writes prefixed lines to Debug output, and defining DEBUG keeps those
 * Debug.WriteLine calls compiled in this file.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using Navigator.Brivetia.Services.FuelFunctions2.Properties;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class NavigatorLogger
    {
        /// <summary>
        /// Static switch shared by every logging method; when false, each call returns without
        /// writing.
        /// </summary>
        public static bool IsEnable = true;
        public static string Prefix = "FuelHistory library";

        public static void Add( string msg )
        {
            if ( IsEnable )
            {
                Debug.WriteLine( Prefix + ": " + msg );
            }
        }

        public static void AddWarning( string msg )
        {
            if ( IsEnable )
            {
                Debug.WriteLine( Prefix + ".Warning: " + msg );
            }
        }

        public static void AddError( string msg )
        {
            if ( IsEnable )
            {
                Debug.WriteLine( Prefix + ".Error: " + msg );
            }
        }
        
        public static void AddCriticalError( string msg )
        {
            if ( IsEnable )
            {
                Debug.WriteLine( Prefix + ".CriticalError: " + msg );
            }
        }
        
        public static void Add( Exception e, string msg )
        {
            if ( IsEnable )
            {
                Debug.WriteLine( Prefix + ".Exception: " + msg + " : " + e );
            }
        }

        /// <summary>
        /// The FuelHistory2 constructor passes an empty method name, so its line reads "Error in :
        /// " followed by the exception.
        /// </summary>
        public static void MethodError( Exception e, string MethodName )
        {
            if ( IsEnable )
            {
                Debug.WriteLine( Prefix + ": Error in " + MethodName + ": " + e );
            }
        }
    }
    
    public class FuelHistory2
    {
        /// <summary>
        /// Passed to the factory only when SetFuelSelector runs, so it must be set before that call
        /// to take effect.
        /// </summary>
        public int SelectorMode = 1;

        /// <summary>
        /// Read only by SetFuelFilter(string), at the moment it is called.
        /// </summary>
        public int FilterMode = 1;
		
		private string UserName = string.Empty;

        /// <summary>
        /// Handed to the analyser in SetFuelAnalyser; changing it afterwards does not affect an
        /// analyser already created.
        /// </summary>
        public int MinimumSpeed = 3;

        public GlobeDataContext GlobeDB = null;
        public UniversalDataContext UniversalDB = null;

        private FuelFactory theFactory = null;

        public IFuelSelector FuelSelector = null;
        /// <summary>
        /// Starts as FuelEmptyFilter, so GetFuelEvents has a filter to pass even if SetFuelFilter
        /// is never called.
        /// </summary>
        public IFuelFilter FuelFilter = new FuelEmptyFilter();
        public IFuelAnalyser FuelAnalyser = null;

        /// <summary>
        /// If creating either data context or the factory throws, the error is logged and thrown
        /// on to the caller.
        /// </summary>
        public FuelHistory2( string GlobeDB_ConnectionString, string UniversalDB_ConnectionString, string _UserName )
        {
            try
            {
                GlobeDB = new GlobeDataContext( GlobeDB_ConnectionString );
                UniversalDB = new UniversalDataContext( UniversalDB_ConnectionString );
                // DataContext.CommandTimeout is in seconds, so queries on this context may run for
                // up to 30 minutes.
                UniversalDB.CommandTimeout = 1800;

                // Every Set method goes through this factory, which holds both contexts.
                theFactory = new FuelFactory( GlobeDB, UniversalDB );
            }
            catch ( Exception e )
            {
                NavigatorLogger.MethodError( e, "" );
                throw;
            }
			
			// Reached only when both contexts and the factory were created; otherwise the
			// constructor has already rethrown.
			UserName = _UserName;
			
        }

        /// <summary>
        /// Runs the three-argument constructor first and then overrides MinimumSpeed, so the
        /// default of 3 applies only to the other constructor.
        /// </summary>
        public FuelHistory2( string GlobeDB_ConnectionString, string UniversalDB_ConnectionString, int _MinimumSpeed, string _UserName )
            : this( GlobeDB_ConnectionString, UniversalDB_ConnectionString, _UserName )
        {

            MinimumSpeed = _MinimumSpeed;
        }

        public void SetFuelSelector()
        {
            FuelSelector = theFactory.GetFuelSelector( SelectorMode, UserName ); 
        }

        public void SetFuelFilter( string GarageNumber )
        {
            FuelFilter = theFactory.GetFuelFilter( GarageNumber, FilterMode );
        }

        public void SetFuelFilter( int ApertureSize) 
        {
            FuelFilter = theFactory.GetFuelFilter( ApertureSize );
        }

        public void SetFuelFilter( IFuelFilter theFuelFilter )
        {
            FuelFilter = theFuelFilter;
        }

        public void SetFuelAnalyser( string GarageNumber )
        {
            FuelAnalyser = theFactory.GetFuelAnalyser( GarageNumber, MinimumSpeed, UserName );
        }

        public List<ScanFuelItemType> GetFuelEvents( List<FuelLevelType> FuelSelection, int FuelBoxID )
        {

            List<ScanFuelItemType> result = new List<ScanFuelItemType>();

            if ( FuelAnalyser == null )
                throw new Exception( "Объект FuelAnalyser не создан!" );

            // Replaces the empty list created above; the current FuelFilter is passed into the
            // analyser's search.
            result = FuelAnalyser.GetFuelEvents( FuelSelection, FuelBoxID, FuelFilter );

            return result; 
        }
		
		public Dictionary<int, List<FuelLevelType>> GetFuelSelection( string GarageNumber, DateTime DateFrom, DateTime DateTo )
        {
            if ( FuelSelector == null )
                throw new Exception( "Объект FuelSelector не создан!" );

            return FuelSelector.GetFuelSelection( GarageNumber, DateFrom, DateTo );
        }
		
		/// <summary>
		/// Averages the first three and last three readings to damp noise at both ends. With two or
		/// fewer readings, every field keeps its default value. For example, first volumes 50, 51,
		/// 52 give BeginVolume 51.0, last volumes 30, 31, 32 give EndVolume 31.0, and with fills of
		/// 20 the UseVolume is 51 + 20 − 31 = 40.
		/// </summary>
		public ScanFuelResultType PrepareResult( List<FuelLevelType> FuelHistory, List<ScanFuelItemType> FuelEvents)
        {

            ScanFuelResultType result = new ScanFuelResultType();
            // чтобы отбросить заправки и слияния с пустыми баками. 
            List<ScanFuelItemType> FillList = FuelEvents.Where( e => ( e.EventCode == "FILL" && ( e.FuelBoxID == 0 ) ) ).ToList();
            // Only events with FuelBoxID 0 are counted, for both fills and discharges.
            List<ScanFuelItemType> DischargeList = FuelEvents.Where( e => ( e.EventCode == "DISCHARGE" && ( e.FuelBoxID == 0 ) ) ).ToList();

            // чтобы не считать заправки в самом начале и в самом конце
            if ( FuelHistory.Count() > 2 )
            {
                result.DischargeEvents = DischargeList;
                result.FillEvents = FillList;
                result.BeginVolume = Math.Round( ( FuelHistory[0].Volume + FuelHistory[1].Volume + FuelHistory[2].Volume ) / 3, 1 );
                result.EndVolume = Math.Round( ( FuelHistory[FuelHistory.Count - 3].Volume + FuelHistory[FuelHistory.Count - 2].Volume + FuelHistory[FuelHistory.Count - 1].Volume ) / 3, 1 );
                result.DischargeCount = DischargeList.Count();
                result.FillCount = FillList.Count();
			
                result.DischargeVolume = decimal.Round( DischargeList.Sum( d => d.Level.Change ), 1 );
                result.FillVolume = decimal.Round( FillList.Sum( f => f.Level.Change ), 1 );
			
                // These times come from the raw first and last readings, not from the averaged
                // triples.
                result.FirstMeanTime = FuelHistory[0].TimeEvent;
                result.LastMeanTime = FuelHistory[FuelHistory.Count - 1].TimeEvent;
			
                // DischargeVolume is not part of this sum; any discharge appears only through a
                // lower EndVolume.
                result.UseVolume = result.BeginVolume + result.FillVolume - result.EndVolume;
            }

            return result;
        }
    }

    
    /// <summary>
    /// Decorator: the wrapped filter runs first, then this class smooths its output.
    /// </summary>
    public class FuelMainMediaFilter : IFuelFilter
    {
        private IFuelFilter theFuelFilter;

        public string Info
        {
            get
            {
                return "Медианный фильтр.\n" + theFuelFilter.Info;
            }
        }

        /// <summary>
        /// Overwritten by both constructors; 3 is only the value before construction finishes.
        /// </summary>
        private int ApertureSize = 3;

        public FuelMainMediaFilter( IFuelFilter xFuelFilter, FuelConfiguration theFuelConfig )
        {

            theFuelFilter = xFuelFilter;

            ApertureSize = theFuelConfig.FuelConfiguration_Media_Apertura;

        }
        
        public FuelMainMediaFilter( IFuelFilter xFuelFilter, int apertureSize )
        {

            theFuelFilter = xFuelFilter;

            ApertureSize = apertureSize;

        }

        public List<FuelLevelType> DoFilter( List<FuelLevelType> FuelLevels )
        {

            FuelLevels = theFuelFilter.DoFilter( FuelLevels );

            List<FuelLevelType> result = new List<FuelLevelType>();

            // если число элементов в выборке 1 или 2, то просто возвращаем ее (нет смысла искать медиану)
            if (ApertureSize <= 2)
            {
                foreach ( FuelLevelType level in FuelLevels )
                {
                    result.Add( level );
                }

                return result;
            }

            // A list shorter than the window comes back as a new list holding the same reading
            // objects, unsmoothed.
            if (FuelLevels.Count < ApertureSize)
            {
                foreach ( FuelLevelType level in FuelLevels )
                {
                    result.Add( level );
                }

                return result;
            }

            // Half-width of the window: aperture 5 gives step 2 (five items). An even aperture 4
            // gives step 1, so the window holds only three items.
            int step = ( ApertureSize - 1 ) / 2;

            // Every reading gets an aperture, so the output has as many items as the input.
            for ( int i = 0; i < FuelLevels.Count(); i++ )
            {

                List<FuelLevelType> anAperture = new List<FuelLevelType>();


                // собственно делаем выборку
                for ( int j = i - step; j < i; j++ )
                {
					// Indices before the start are clamped to the first reading. For i = 0 and
					// step 2, the window is L0, L0, L0, L1, L2.
					if (j<0)
					{
						anAperture.Add(FuelLevels[0]);
					}
					else
					{
						anAperture.Add( FuelLevels[j] );
					}
                }

                anAperture.Add( FuelLevels[i] );

                for ( int j = i + 1; j <= i + step; j++ )
                {
					if (j<FuelLevels.Count)
					{
						anAperture.Add( FuelLevels[j] );
					}
					else
					{
						// Indices past the end repeat the last reading, mirroring the padding at
						// the start.
						anAperture.Add( FuelLevels[FuelLevels.Count-1] );
					}
                }


                // A new item is built so the wrapped filter's readings are not changed. Only the
                // fields listed below are copied across.
                FuelLevelType item = new FuelLevelType();

                item.Volume = GetMedia( anAperture );
                item.TimeEvent = FuelLevels[i].TimeEvent;
                item.Latitude = FuelLevels[i].Latitude;
                item.Longitude = FuelLevels[i].Longitude;
                item.Speed = FuelLevels[i].Speed;
                item.PowerLevel = FuelLevels[i].PowerLevel;
                item.IsCorrect = FuelLevels[i].IsCorrect;
                item.Distance = FuelLevels[i].Distance;

                result.Add( item );
            }

            return result;
        }

        /// <summary>
        /// Sorts a copy by Volume and takes index (Count − 1) / 2. An odd count gives the middle
        /// value (40, 10, 30 → 10, 30, 40 → 30). An even count gives the lower of the two middle
        /// values.
        /// </summary>
        private decimal GetMedia(List<FuelLevelType> Levels )
        {

            List<FuelLevelType> temp = Levels.OrderBy( l => l.Volume ).ToList();
            return temp[( Levels.Count - 1 ) / 2].Volume;

        }
    }

    /// <summary>
    /// Holds the contexts and user name shared by derived classes; the constructor is protected, so
    /// only subclasses can create one.
    /// </summary>
    public class FuelBase
    {

        protected string UserName = "";

        public int MinimumSpeed = 3;
        protected GlobeDataContext GlobeDB = null;
        protected UniversalDataContext UniversalDB = null;


        protected FuelBase( GlobeDataContext _GlobeDB, UniversalDataContext _UniversalDB, string _UserName )
        {
            GlobeDB = _GlobeDB;
            UniversalDB = _UniversalDB;
            
            UserName = _UserName;
        }

    }

    public class ScanFuel2MeaningParamSet
    {
		public int ApertureSize { get; set; }
		public decimal MinFillVolume { get; set; }
		public decimal MinDischargeVolume { get; set; }
		public string FuelConfigurationCode { get; set; }
	}
}
