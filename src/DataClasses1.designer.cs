#pragma warning disable 1591

namespace Navigator.Brivetia.Services.FuelFunctions2
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq;
	using System;
	
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="GlobeRSU")]
	public class GlobeDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public GlobeDataContext() : 
				base(global::Navigator.Brivetia.Services.FuelFunctions2.Properties.Settings.Default.GlobeRSUConnectionString, mappingSource)
		{
		}
		
		public GlobeDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public GlobeDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public GlobeDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public GlobeDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<FuelConfiguration> FuelConfigurations
		{
			get
			{
				return this.GetTable<FuelConfiguration>();
			}
		}
		
		public System.Data.Linq.Table<SensorFuelLLS> SensorFuelLLS
		{
			get
			{
				return this.GetTable<SensorFuelLLS>();
			}
		}
		
		public System.Data.Linq.Table<SensorFuelADUT> SensorFuelADUTs
		{
			get
			{
				return this.GetTable<SensorFuelADUT>();
			}
		}
		
		public System.Data.Linq.Table<FuelSensor> FuelSensors
		{
			get
			{
				return this.GetTable<FuelSensor>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Car_GetSourceByGarageNumberExt", IsComposable=true)]
		[return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
		public System.Nullable<int> Car_GetSourceByGarageNumberExt([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GarageNumber", DbType="NVarChar(32)")] string garageNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserName", DbType="NVarChar(64)")] string userName)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), garageNumber, userName).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Car_GetElementIDByGarageNumber", IsComposable=true)]
		[return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
		public System.Nullable<int> Car_GetElementIDByGarageNumber([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GarageNumber", DbType="NVarChar(32)")] string garageNumber)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), garageNumber).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Car_GetElementIDBySourceNumber", IsComposable=true)]
		[return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
		public System.Nullable<int> Car_GetElementIDBySourceNumber([global::System.Data.Linq.Mapping.ParameterAttribute(Name="SourceNumber", DbType="Int")] System.Nullable<int> sourceNumber)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), sourceNumber).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GetPropertyValue", IsComposable=true)]
		[return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(256)")]
		public string GetPropertyValue([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ElementID", DbType="Int")] System.Nullable<int> elementID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PropertyCode", DbType="NVarChar(128)")] string propertyCode)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), elementID, propertyCode).ReturnValue));
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FuelConfiguration")]
	public class FuelConfiguration
	{
		
		private int _FuelConfiguration_ID;
		
		private int _ElementConfiguration_ID;
		
		private int _FuelConfiguration_Algoritm;
		
		private decimal _FuelConfiguration_Media_Precision;
		
		private int _FuelConfiguration_Media_Apertura;
		
		private int _FuelConfiguration_Fill_Media_Apertura;
		
		private int _FuelConfiguration_Fill_Time;
		
		private decimal _FuelConfiguration_Fill_Speed;
		
		private double _FuelConfiguration_VolumeFilter_Fill;
		
		private int _FuelConfiguration_Discharge_Time;
		
		private decimal _FuelConfiguration_Discharge_Speed;
		
		private double _FuelConfiguration_VolumeFilter_Discharge;
		
		private EntityRef<ElementConfiguration> _ElementConfiguration;
		
		public FuelConfiguration()
		{
			this._ElementConfiguration = default(EntityRef<ElementConfiguration>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int FuelConfiguration_ID
		{
			get
			{
				return this._FuelConfiguration_ID;
			}
			set
			{
				if ((this._FuelConfiguration_ID != value))
				{
					this._FuelConfiguration_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElementConfiguration_ID", DbType="Int NOT NULL")]
		public int ElementConfiguration_ID
		{
			get
			{
				return this._ElementConfiguration_ID;
			}
			set
			{
				if ((this._ElementConfiguration_ID != value))
				{
					this._ElementConfiguration_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_Algoritm", DbType="Int NOT NULL")]
		public int FuelConfiguration_Algoritm
		{
			get
			{
				return this._FuelConfiguration_Algoritm;
			}
			set
			{
				if ((this._FuelConfiguration_Algoritm != value))
				{
					this._FuelConfiguration_Algoritm = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_Media_Precision", DbType="Decimal(18,4) NOT NULL")]
		public decimal FuelConfiguration_Media_Precision
		{
			get
			{
				return this._FuelConfiguration_Media_Precision;
			}
			set
			{
				if ((this._FuelConfiguration_Media_Precision != value))
				{
					this._FuelConfiguration_Media_Precision = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_Media_Apertura", DbType="Int NOT NULL")]
		public int FuelConfiguration_Media_Apertura
		{
			get
			{
				return this._FuelConfiguration_Media_Apertura;
			}
			set
			{
				if ((this._FuelConfiguration_Media_Apertura != value))
				{
					this._FuelConfiguration_Media_Apertura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_Fill_Media_Apertura", DbType="Int NOT NULL")]
		public int FuelConfiguration_Fill_Media_Apertura
		{
			get
			{
				return this._FuelConfiguration_Fill_Media_Apertura;
			}
			set
			{
				if ((this._FuelConfiguration_Fill_Media_Apertura != value))
				{
					this._FuelConfiguration_Fill_Media_Apertura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_Fill_Time", DbType="Int NOT NULL")]
		public int FuelConfiguration_Fill_Time
		{
			get
			{
				return this._FuelConfiguration_Fill_Time;
			}
			set
			{
				if ((this._FuelConfiguration_Fill_Time != value))
				{
					this._FuelConfiguration_Fill_Time = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_Fill_Speed", DbType="Decimal(18,4) NOT NULL")]
		public decimal FuelConfiguration_Fill_Speed
		{
			get
			{
				return this._FuelConfiguration_Fill_Speed;
			}
			set
			{
				if ((this._FuelConfiguration_Fill_Speed != value))
				{
					this._FuelConfiguration_Fill_Speed = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_VolumeFilter_Fill", DbType="Float NOT NULL")]
		public double FuelConfiguration_VolumeFilter_Fill
		{
			get
			{
				return this._FuelConfiguration_VolumeFilter_Fill;
			}
			set
			{
				if ((this._FuelConfiguration_VolumeFilter_Fill != value))
				{
					this._FuelConfiguration_VolumeFilter_Fill = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_Discharge_Time", DbType="Int NOT NULL")]
		public int FuelConfiguration_Discharge_Time
		{
			get
			{
				return this._FuelConfiguration_Discharge_Time;
			}
			set
			{
				if ((this._FuelConfiguration_Discharge_Time != value))
				{
					this._FuelConfiguration_Discharge_Time = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_Discharge_Speed", DbType="Decimal(18,4) NOT NULL")]
		public decimal FuelConfiguration_Discharge_Speed
		{
			get
			{
				return this._FuelConfiguration_Discharge_Speed;
			}
			set
			{
				if ((this._FuelConfiguration_Discharge_Speed != value))
				{
					this._FuelConfiguration_Discharge_Speed = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelConfiguration_VolumeFilter_Discharge", DbType="Float NOT NULL")]
		public double FuelConfiguration_VolumeFilter_Discharge
		{
			get
			{
				return this._FuelConfiguration_VolumeFilter_Discharge;
			}
			set
			{
				if ((this._FuelConfiguration_VolumeFilter_Discharge != value))
				{
					this._FuelConfiguration_VolumeFilter_Discharge = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ElementConfiguration_FuelConfiguration", Storage="_ElementConfiguration", ThisKey="ElementConfiguration_ID", OtherKey="ElementConfiguration_ID", IsForeignKey=true)]
		public ElementConfiguration ElementConfiguration
		{
			get
			{
				return this._ElementConfiguration.Entity;
			}
			set
			{
				this._ElementConfiguration.Entity = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ElementConfiguration")]
	public class ElementConfiguration
	{
		
		private int _ElementConfiguration_ID;
		
		private string _ElementConfiguration_Code;
		
		public ElementConfiguration()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElementConfiguration_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ElementConfiguration_ID
		{
			get
			{
				return this._ElementConfiguration_ID;
			}
			set
			{
				if ((this._ElementConfiguration_ID != value))
				{
					this._ElementConfiguration_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElementConfiguration_Code", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string ElementConfiguration_Code
		{
			get
			{
				return this._ElementConfiguration_Code;
			}
			set
			{
				if ((this._ElementConfiguration_Code != value))
				{
					this._ElementConfiguration_Code = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SensorFuelLLS")]
	public class SensorFuelLLS
	{
		
		private int _SensorFuelLLS_ID;
		
		private int _FuelSensor_ID;
		
		private decimal _SensorFuelLLS_Fuel;
		
		private int _SensorFuelLLS_Value;
		
		private EntityRef<FuelSensor> _FuelSensor;
		
		public SensorFuelLLS()
		{
			this._FuelSensor = default(EntityRef<FuelSensor>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SensorFuelLLS_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int SensorFuelLLS_ID
		{
			get
			{
				return this._SensorFuelLLS_ID;
			}
			set
			{
				if ((this._SensorFuelLLS_ID != value))
				{
					this._SensorFuelLLS_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelSensor_ID", DbType="Int NOT NULL")]
		public int FuelSensor_ID
		{
			get
			{
				return this._FuelSensor_ID;
			}
			set
			{
				if ((this._FuelSensor_ID != value))
				{
					this._FuelSensor_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SensorFuelLLS_Fuel", DbType="Decimal(18,4) NOT NULL")]
		public decimal SensorFuelLLS_Fuel
		{
			get
			{
				return this._SensorFuelLLS_Fuel;
			}
			set
			{
				if ((this._SensorFuelLLS_Fuel != value))
				{
					this._SensorFuelLLS_Fuel = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SensorFuelLLS_Value", DbType="Int NOT NULL")]
		public int SensorFuelLLS_Value
		{
			get
			{
				return this._SensorFuelLLS_Value;
			}
			set
			{
				if ((this._SensorFuelLLS_Value != value))
				{
					this._SensorFuelLLS_Value = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FuelSensor_SensorFuelLLS", Storage="_FuelSensor", ThisKey="FuelSensor_ID", OtherKey="FuelSensor_ID", IsForeignKey=true)]
		public FuelSensor FuelSensor
		{
			get
			{
				return this._FuelSensor.Entity;
			}
			set
			{
				this._FuelSensor.Entity = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SensorFuelADUT")]
	public class SensorFuelADUT
	{
		
		private int _SensorFuelADUT_ID;
		
		private int _FuelSensor_ID;
		
		private decimal _SensorFuelADUT_Fuel;
		
		private decimal _SensorFuelADUT_Input;
		
		private decimal _SensorFuelADUT_Output;
		
		private decimal _SensorFuelADUT_Power;
		
		private EntityRef<FuelSensor> _FuelSensor;
		
		public SensorFuelADUT()
		{
			this._FuelSensor = default(EntityRef<FuelSensor>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SensorFuelADUT_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int SensorFuelADUT_ID
		{
			get
			{
				return this._SensorFuelADUT_ID;
			}
			set
			{
				if ((this._SensorFuelADUT_ID != value))
				{
					this._SensorFuelADUT_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelSensor_ID", DbType="Int NOT NULL")]
		public int FuelSensor_ID
		{
			get
			{
				return this._FuelSensor_ID;
			}
			set
			{
				if ((this._FuelSensor_ID != value))
				{
					this._FuelSensor_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SensorFuelADUT_Fuel", DbType="Decimal(18,4) NOT NULL")]
		public decimal SensorFuelADUT_Fuel
		{
			get
			{
				return this._SensorFuelADUT_Fuel;
			}
			set
			{
				if ((this._SensorFuelADUT_Fuel != value))
				{
					this._SensorFuelADUT_Fuel = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SensorFuelADUT_Input", DbType="Decimal(18,4) NOT NULL")]
		public decimal SensorFuelADUT_Input
		{
			get
			{
				return this._SensorFuelADUT_Input;
			}
			set
			{
				if ((this._SensorFuelADUT_Input != value))
				{
					this._SensorFuelADUT_Input = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SensorFuelADUT_Output", DbType="Decimal(18,4) NOT NULL")]
		public decimal SensorFuelADUT_Output
		{
			get
			{
				return this._SensorFuelADUT_Output;
			}
			set
			{
				if ((this._SensorFuelADUT_Output != value))
				{
					this._SensorFuelADUT_Output = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SensorFuelADUT_Power", DbType="Decimal(18,4) NOT NULL")]
		public decimal SensorFuelADUT_Power
		{
			get
			{
				return this._SensorFuelADUT_Power;
			}
			set
			{
				if ((this._SensorFuelADUT_Power != value))
				{
					this._SensorFuelADUT_Power = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FuelSensor_SensorFuelADUT", Storage="_FuelSensor", ThisKey="FuelSensor_ID", OtherKey="FuelSensor_ID", IsForeignKey=true)]
		public FuelSensor FuelSensor
		{
			get
			{
				return this._FuelSensor.Entity;
			}
			set
			{
				this._FuelSensor.Entity = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FuelSensor")]
	public class FuelSensor
	{
		
		private int _FuelSensor_ID;
		
		private string _FuelSensor_PortCode;
		
		private string _FuelSensor_SerialNumber;
		
		private System.Nullable<int> _FuelController_ID;
		
		private System.Nullable<int> _FuelSensorType_ID;
		
		private EntityRef<FuelController> _FuelController;
		
		private EntityRef<FuelSensorType> _FuelSensorType;
		
		public FuelSensor()
		{
			this._FuelController = default(EntityRef<FuelController>);
			this._FuelSensorType = default(EntityRef<FuelSensorType>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelSensor_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int FuelSensor_ID
		{
			get
			{
				return this._FuelSensor_ID;
			}
			set
			{
				if ((this._FuelSensor_ID != value))
				{
					this._FuelSensor_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelSensor_PortCode", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string FuelSensor_PortCode
		{
			get
			{
				return this._FuelSensor_PortCode;
			}
			set
			{
				if ((this._FuelSensor_PortCode != value))
				{
					this._FuelSensor_PortCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelSensor_SerialNumber", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string FuelSensor_SerialNumber
		{
			get
			{
				return this._FuelSensor_SerialNumber;
			}
			set
			{
				if ((this._FuelSensor_SerialNumber != value))
				{
					this._FuelSensor_SerialNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelController_ID", DbType="Int")]
		public System.Nullable<int> FuelController_ID
		{
			get
			{
				return this._FuelController_ID;
			}
			set
			{
				if ((this._FuelController_ID != value))
				{
					this._FuelController_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelSensorType_ID", DbType="Int")]
		public System.Nullable<int> FuelSensorType_ID
		{
			get
			{
				return this._FuelSensorType_ID;
			}
			set
			{
				if ((this._FuelSensorType_ID != value))
				{
					this._FuelSensorType_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FuelController_FuelSensor", Storage="_FuelController", ThisKey="FuelController_ID", OtherKey="FuelController_ID", IsForeignKey=true)]
		public FuelController FuelController
		{
			get
			{
				return this._FuelController.Entity;
			}
			set
			{
				this._FuelController.Entity = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FuelSensorType_FuelSensor", Storage="_FuelSensorType", ThisKey="FuelSensorType_ID", OtherKey="FuelSensorType_ID", IsForeignKey=true)]
		public FuelSensorType FuelSensorType
		{
			get
			{
				return this._FuelSensorType.Entity;
			}
			set
			{
				this._FuelSensorType.Entity = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FuelController")]
	public class FuelController
	{
		
		private int _FuelController_ID;
		
		private int _FuelController_SerialNumber;
		
		public FuelController()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelController_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int FuelController_ID
		{
			get
			{
				return this._FuelController_ID;
			}
			set
			{
				if ((this._FuelController_ID != value))
				{
					this._FuelController_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelController_SerialNumber", DbType="Int NOT NULL")]
		public int FuelController_SerialNumber
		{
			get
			{
				return this._FuelController_SerialNumber;
			}
			set
			{
				if ((this._FuelController_SerialNumber != value))
				{
					this._FuelController_SerialNumber = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FuelSensorType")]
	public class FuelSensorType
	{
		
		private int _FuelSensorType_ID;
		
		private string _FuelSensorType_Code;
		
		public FuelSensorType()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelSensorType_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int FuelSensorType_ID
		{
			get
			{
				return this._FuelSensorType_ID;
			}
			set
			{
				if ((this._FuelSensorType_ID != value))
				{
					this._FuelSensorType_ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuelSensorType_Code", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string FuelSensorType_Code
		{
			get
			{
				return this._FuelSensorType_Code;
			}
			set
			{
				if ((this._FuelSensorType_Code != value))
				{
					this._FuelSensorType_Code = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
