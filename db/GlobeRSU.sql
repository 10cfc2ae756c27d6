-- GlobeRSU: vehicles and their properties, fuel sensors with calibration, fuel configurations.
CREATE DATABASE GlobeRSU
GO
USE GlobeRSU
GO
CREATE TABLE dbo.Car (
    Car_ID int NOT NULL PRIMARY KEY,
    Car_GarageNumber nvarchar(32) NOT NULL,
    Element_ID int NOT NULL,
    Source_SerialNumber int NOT NULL
);
CREATE TABLE dbo.ElementProperty (
    ElementProperty_ID int NOT NULL PRIMARY KEY,
    Element_ID int NOT NULL,
    Property_Code nvarchar(128) NOT NULL,
    Property_Value nvarchar(256) NULL
);
CREATE TABLE dbo.FuelController (
    FuelController_ID int NOT NULL PRIMARY KEY,
    FuelController_SerialNumber int NOT NULL
);
CREATE TABLE dbo.FuelSensorType (
    FuelSensorType_ID int NOT NULL PRIMARY KEY,
    FuelSensorType_Code nvarchar(64) NOT NULL
);
CREATE TABLE dbo.FuelSensor (
    FuelSensor_ID int NOT NULL PRIMARY KEY,
    FuelSensor_PortCode nvarchar(32) NOT NULL,
    FuelSensor_SerialNumber nvarchar(32) NOT NULL,
    FuelController_ID int NULL,
    FuelSensorType_ID int NULL
);
CREATE TABLE dbo.SensorFuelLLS (
    SensorFuelLLS_ID int NOT NULL PRIMARY KEY,
    FuelSensor_ID int NOT NULL,
    SensorFuelLLS_Fuel decimal(18,4) NOT NULL,
    SensorFuelLLS_Value int NOT NULL
);
CREATE TABLE dbo.SensorFuelADUT (
    SensorFuelADUT_ID int NOT NULL PRIMARY KEY,
    FuelSensor_ID int NOT NULL,
    SensorFuelADUT_Fuel decimal(18,4) NOT NULL,
    SensorFuelADUT_Input decimal(18,4) NOT NULL,
    SensorFuelADUT_Output decimal(18,4) NOT NULL,
    SensorFuelADUT_Power decimal(18,4) NOT NULL
);
CREATE TABLE dbo.ElementConfiguration (
    ElementConfiguration_ID int NOT NULL PRIMARY KEY,
    ElementConfiguration_Code nvarchar(64) NOT NULL
);
CREATE TABLE dbo.FuelConfiguration (
    FuelConfiguration_ID int NOT NULL PRIMARY KEY,
    ElementConfiguration_ID int NOT NULL,
    FuelConfiguration_Algoritm int NOT NULL,
    FuelConfiguration_Media_Precision decimal(18,4) NOT NULL,
    FuelConfiguration_Media_Apertura int NOT NULL,
    FuelConfiguration_Fill_Media_Apertura int NOT NULL,
    FuelConfiguration_Fill_Time int NOT NULL,
    FuelConfiguration_Fill_Speed decimal(18,4) NOT NULL,
    FuelConfiguration_VolumeFilter_Fill float NOT NULL,
    FuelConfiguration_Discharge_Time int NOT NULL,
    FuelConfiguration_Discharge_Speed decimal(18,4) NOT NULL,
    FuelConfiguration_VolumeFilter_Discharge float NOT NULL
);
-- The fuel configuration assigned to a vehicle (its element).
CREATE TABLE dbo.FuelConfigurationApp (
    FuelConfigurationApp_ID int NOT NULL PRIMARY KEY,
    Element_ID int NOT NULL,
    FuelConfiguration_ID int NOT NULL
);
GO
CREATE FUNCTION dbo.Car_GetSourceByGarageNumberExt(@GarageNumber nvarchar(32), @UserName nvarchar(64))
RETURNS int
AS
BEGIN
    RETURN (SELECT Source_SerialNumber FROM dbo.Car WHERE Car_GarageNumber = @GarageNumber)
END
GO
CREATE FUNCTION dbo.Car_GetElementIDByGarageNumber(@GarageNumber nvarchar(32))
RETURNS int
AS
BEGIN
    RETURN (SELECT Element_ID FROM dbo.Car WHERE Car_GarageNumber = @GarageNumber)
END
GO
CREATE FUNCTION dbo.Car_GetElementIDBySourceNumber(@SourceNumber int)
RETURNS int
AS
BEGIN
    RETURN (SELECT Element_ID FROM dbo.Car WHERE Source_SerialNumber = @SourceNumber)
END
GO
CREATE FUNCTION dbo.GetPropertyValue(@ElementID int, @PropertyCode nvarchar(128))
RETURNS nvarchar(256)
AS
BEGIN
    RETURN (SELECT Property_Value FROM dbo.ElementProperty WHERE Element_ID = @ElementID AND Property_Code = @PropertyCode)
END
GO
