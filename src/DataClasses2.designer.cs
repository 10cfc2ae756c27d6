#pragma warning disable 1591

namespace Navigator.Brivetia.Services.FuelFunctions2
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Data.Linq.SqlClient;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System;
	
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="UniversalRSU")]
	public class UniversalDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public UniversalDataContext() : 
				base(global::Navigator.Brivetia.Services.FuelFunctions2.Properties.Settings.Default.UniversalRSUConnectionString, mappingSource)
		{
		}
		
		public UniversalDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public UniversalDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public UniversalDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public UniversalDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<ViewADUTFuelHistory> ViewADUTFuelHistories
		{
			get
			{
				return this.GetTable<ViewADUTFuelHistory>();
			}
		}
		
		public System.Data.Linq.Table<ViewKDUTFuelHistory> ViewKDUTFuelHistories
		{
			get
			{
				return this.GetTable<ViewKDUTFuelHistory>();
			}
		}
		
		public System.Data.Linq.Table<Position> Positions
		{
			get
			{
				return this.GetTable<Position>();
			}
		}
		
		public System.Data.Linq.Table<Source> Sources
		{
			get
			{
				return this.GetTable<Source>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Fuel_SelectHistory", IsComposable=true)]
		public IQueryable<Fuel_SelectHistoryResult> Fuel_SelectHistory([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> p_SourceNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(32)")] string p_PortCode, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> p_BeginPeriod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> p_EndPeriod)
		{
			return this.CreateMethodCallQuery<Fuel_SelectHistoryResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), p_SourceNumber, p_PortCode, p_BeginPeriod, p_EndPeriod);
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewADUTFuelHistory")]
	public class ViewADUTFuelHistory
	{
		
		private int _SnapShot_ID;
		
		private string _SnapShot_GUID;
		
		private System.Nullable<System.DateTime> _BaseMeasure_EventTime;
		
		private int _BaseMeasure_DAC1;
		
		private int _BaseMeasure_DAC2;
		
		private int _BaseMeasure_DAC3;
		
		private int _BaseMeasure_DAC4;
		
		private int _BaseMeasure_DACPower;
		
		private decimal _Position_Latitude;
		
		private decimal _Position_Longitude;
		
		private int _Position_Speed;
		
		private int _Position_GPSStatus;
		
		private System.Nullable<int> _Source_ID;
		
		public ViewADUTFuelHistory()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SnapShot_ID", DbType="Int NOT NULL")]
		public int SnapShot_ID
		{
			get
			{
				return this._SnapShot_ID;
			}
			set
			{
				if ((this._SnapShot_ID != value))
				{
					this._SnapShot_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SnapShot_GUID", DbType="NVarChar(48) NOT NULL", CanBeNull=false)]
		public string SnapShot_GUID
		{
			get
			{
				return this._SnapShot_GUID;
			}
			set
			{
				if ((this._SnapShot_GUID != value))
				{
					this._SnapShot_GUID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseMeasure_EventTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> BaseMeasure_EventTime
		{
			get
			{
				return this._BaseMeasure_EventTime;
			}
			set
			{
				if ((this._BaseMeasure_EventTime != value))
				{
					this._BaseMeasure_EventTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseMeasure_DAC1", DbType="Int NOT NULL")]
		public int BaseMeasure_DAC1
		{
			get
			{
				return this._BaseMeasure_DAC1;
			}
			set
			{
				if ((this._BaseMeasure_DAC1 != value))
				{
					this._BaseMeasure_DAC1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseMeasure_DAC2", DbType="Int NOT NULL")]
		public int BaseMeasure_DAC2
		{
			get
			{
				return this._BaseMeasure_DAC2;
			}
			set
			{
				if ((this._BaseMeasure_DAC2 != value))
				{
					this._BaseMeasure_DAC2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseMeasure_DAC3", DbType="Int NOT NULL")]
		public int BaseMeasure_DAC3
		{
			get
			{
				return this._BaseMeasure_DAC3;
			}
			set
			{
				if ((this._BaseMeasure_DAC3 != value))
				{
					this._BaseMeasure_DAC3 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseMeasure_DAC4", DbType="Int NOT NULL")]
		public int BaseMeasure_DAC4
		{
			get
			{
				return this._BaseMeasure_DAC4;
			}
			set
			{
				if ((this._BaseMeasure_DAC4 != value))
				{
					this._BaseMeasure_DAC4 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseMeasure_DACPower", DbType="Int NOT NULL")]
		public int BaseMeasure_DACPower
		{
			get
			{
				return this._BaseMeasure_DACPower;
			}
			set
			{
				if ((this._BaseMeasure_DACPower != value))
				{
					this._BaseMeasure_DACPower = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_Latitude", DbType="Decimal(22,10) NOT NULL")]
		public decimal Position_Latitude
		{
			get
			{
				return this._Position_Latitude;
			}
			set
			{
				if ((this._Position_Latitude != value))
				{
					this._Position_Latitude = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_Longitude", DbType="Decimal(22,10) NOT NULL")]
		public decimal Position_Longitude
		{
			get
			{
				return this._Position_Longitude;
			}
			set
			{
				if ((this._Position_Longitude != value))
				{
					this._Position_Longitude = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_Speed", DbType="Int NOT NULL")]
		public int Position_Speed
		{
			get
			{
				return this._Position_Speed;
			}
			set
			{
				if ((this._Position_Speed != value))
				{
					this._Position_Speed = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_GPSStatus", DbType="Int NOT NULL")]
		public int Position_GPSStatus
		{
			get
			{
				return this._Position_GPSStatus;
			}
			set
			{
				if ((this._Position_GPSStatus != value))
				{
					this._Position_GPSStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source_ID", DbType="Int")]
		public System.Nullable<int> Source_ID
		{
			get
			{
				return this._Source_ID;
			}
			set
			{
				if ((this._Source_ID != value))
				{
					this._Source_ID = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewKDUTFuelHistory")]
	public class ViewKDUTFuelHistory
	{
		
		private int _SnapShot_ID;
		
		private string _SnapShot_GUID;
		
		private System.DateTime _KDutMeasure_DateTime;
		
		private int _KDutMeasure_Serial;
		
		private int _KDutMeasure_LLS1;
		
		private int _KDutMeasure_LLS2;
		
		private System.Nullable<int> _Source_ID;
		
		public ViewKDUTFuelHistory()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SnapShot_ID", DbType="Int NOT NULL")]
		public int SnapShot_ID
		{
			get
			{
				return this._SnapShot_ID;
			}
			set
			{
				if ((this._SnapShot_ID != value))
				{
					this._SnapShot_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SnapShot_GUID", DbType="NVarChar(48) NOT NULL", CanBeNull=false)]
		public string SnapShot_GUID
		{
			get
			{
				return this._SnapShot_GUID;
			}
			set
			{
				if ((this._SnapShot_GUID != value))
				{
					this._SnapShot_GUID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KDutMeasure_DateTime", DbType="DateTime NOT NULL")]
		public System.DateTime KDutMeasure_DateTime
		{
			get
			{
				return this._KDutMeasure_DateTime;
			}
			set
			{
				if ((this._KDutMeasure_DateTime != value))
				{
					this._KDutMeasure_DateTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KDutMeasure_Serial", DbType="Int NOT NULL")]
		public int KDutMeasure_Serial
		{
			get
			{
				return this._KDutMeasure_Serial;
			}
			set
			{
				if ((this._KDutMeasure_Serial != value))
				{
					this._KDutMeasure_Serial = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KDutMeasure_LLS1", DbType="Int NOT NULL")]
		public int KDutMeasure_LLS1
		{
			get
			{
				return this._KDutMeasure_LLS1;
			}
			set
			{
				if ((this._KDutMeasure_LLS1 != value))
				{
					this._KDutMeasure_LLS1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KDutMeasure_LLS2", DbType="Int NOT NULL")]
		public int KDutMeasure_LLS2
		{
			get
			{
				return this._KDutMeasure_LLS2;
			}
			set
			{
				if ((this._KDutMeasure_LLS2 != value))
				{
					this._KDutMeasure_LLS2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source_ID", DbType="Int")]
		public System.Nullable<int> Source_ID
		{
			get
			{
				return this._Source_ID;
			}
			set
			{
				if ((this._Source_ID != value))
				{
					this._Source_ID = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Position")]
	public class Position
	{
		
		private int _Position_ID;
		
		private System.Nullable<int> _Source_ID;
		
		private System.DateTime _Position_DateTime;
		
		private decimal _Position_Latitude;
		
		private decimal _Position_Longitude;
		
		private int _Position_Speed;
		
		private int _Position_GPSStatus;
		
		private EntityRef<Source> _Source;
		
		public Position()
		{
			this._Source = default(EntityRef<Source>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Position_ID
		{
			get
			{
				return this._Position_ID;
			}
			set
			{
				if ((this._Position_ID != value))
				{
					this._Position_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source_ID", DbType="Int")]
		public System.Nullable<int> Source_ID
		{
			get
			{
				return this._Source_ID;
			}
			set
			{
				if ((this._Source_ID != value))
				{
					this._Source_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_DateTime", DbType="DateTime NOT NULL")]
		public System.DateTime Position_DateTime
		{
			get
			{
				return this._Position_DateTime;
			}
			set
			{
				if ((this._Position_DateTime != value))
				{
					this._Position_DateTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_Latitude", DbType="Decimal(22,10) NOT NULL")]
		public decimal Position_Latitude
		{
			get
			{
				return this._Position_Latitude;
			}
			set
			{
				if ((this._Position_Latitude != value))
				{
					this._Position_Latitude = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_Longitude", DbType="Decimal(22,10) NOT NULL")]
		public decimal Position_Longitude
		{
			get
			{
				return this._Position_Longitude;
			}
			set
			{
				if ((this._Position_Longitude != value))
				{
					this._Position_Longitude = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_Speed", DbType="Int NOT NULL")]
		public int Position_Speed
		{
			get
			{
				return this._Position_Speed;
			}
			set
			{
				if ((this._Position_Speed != value))
				{
					this._Position_Speed = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_GPSStatus", DbType="Int NOT NULL")]
		public int Position_GPSStatus
		{
			get
			{
				return this._Position_GPSStatus;
			}
			set
			{
				if ((this._Position_GPSStatus != value))
				{
					this._Position_GPSStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Source_Position", Storage="_Source", ThisKey="Source_ID", OtherKey="Source_ID", IsForeignKey=true)]
		public Source Source
		{
			get
			{
				return this._Source.Entity;
			}
			set
			{
				this._Source.Entity = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Source")]
	public class Source
	{
		
		private int _Source_ID;
		
		private int _Source_SerialNumber;
		
		public Source()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Source_ID
		{
			get
			{
				return this._Source_ID;
			}
			set
			{
				if ((this._Source_ID != value))
				{
					this._Source_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source_SerialNumber", DbType="Int NOT NULL")]
		public int Source_SerialNumber
		{
			get
			{
				return this._Source_SerialNumber;
			}
			set
			{
				if ((this._Source_SerialNumber != value))
				{
					this._Source_SerialNumber = value;
				}
			}
		}
	}
	
	public class Fuel_SelectHistoryResult
	{
		
		private System.DateTime _EventTime;
		
		private decimal _Position_Latitude;
		
		private decimal _Position_Longitude;
		
		private int _Speed;
		
		private int _Position_GPSStatus;
		
		private int _MeanValue;
		
		private int _PowerLevel;
		
		public Fuel_SelectHistoryResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventTime", DbType="DateTime NOT NULL")]
		public System.DateTime EventTime
		{
			get
			{
				return this._EventTime;
			}
			set
			{
				if ((this._EventTime != value))
				{
					this._EventTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_Latitude", DbType="Decimal(22,10) NOT NULL")]
		public decimal Position_Latitude
		{
			get
			{
				return this._Position_Latitude;
			}
			set
			{
				if ((this._Position_Latitude != value))
				{
					this._Position_Latitude = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_Longitude", DbType="Decimal(22,10) NOT NULL")]
		public decimal Position_Longitude
		{
			get
			{
				return this._Position_Longitude;
			}
			set
			{
				if ((this._Position_Longitude != value))
				{
					this._Position_Longitude = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Speed", DbType="Int NOT NULL")]
		public int Speed
		{
			get
			{
				return this._Speed;
			}
			set
			{
				if ((this._Speed != value))
				{
					this._Speed = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position_GPSStatus", DbType="Int NOT NULL")]
		public int Position_GPSStatus
		{
			get
			{
				return this._Position_GPSStatus;
			}
			set
			{
				if ((this._Position_GPSStatus != value))
				{
					this._Position_GPSStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeanValue", DbType="Int NOT NULL")]
		public int MeanValue
		{
			get
			{
				return this._MeanValue;
			}
			set
			{
				if ((this._MeanValue != value))
				{
					this._MeanValue = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PowerLevel", DbType="Int NOT NULL")]
		public int PowerLevel
		{
			get
			{
				return this._PowerLevel;
			}
			set
			{
				if ((this._PowerLevel != value))
				{
					this._PowerLevel = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
