-- UniversalRSU: data sources (controllers), positions and fuel sensor readings.
CREATE DATABASE UniversalRSU
GO
USE UniversalRSU
GO
CREATE TABLE dbo.Source (
    Source_ID int NOT NULL PRIMARY KEY,
    Source_SerialNumber int NOT NULL
);
CREATE TABLE dbo.Position (
    Position_ID int NOT NULL PRIMARY KEY,
    Source_ID int NULL,
    Position_DateTime datetime NOT NULL,
    Position_Latitude decimal(22,10) NOT NULL,
    Position_Longitude decimal(22,10) NOT NULL,
    Position_Speed int NOT NULL,
    Position_GPSStatus int NOT NULL
);
-- Digital (LLS) sensor readings; a table with the view's columns.
CREATE TABLE dbo.ViewKDUTFuelHistory (
    SnapShot_ID int NOT NULL PRIMARY KEY,
    SnapShot_GUID nvarchar(48) NOT NULL,
    KDutMeasure_DateTime datetime NOT NULL,
    KDutMeasure_Serial int NOT NULL,
    KDutMeasure_LLS1 int NOT NULL,
    KDutMeasure_LLS2 int NOT NULL,
    Source_ID int NULL
);
-- Analog sensor readings with their positions; a table with the view's columns.
CREATE TABLE dbo.ViewADUTFuelHistory (
    SnapShot_ID int NOT NULL PRIMARY KEY,
    SnapShot_GUID nvarchar(48) NOT NULL,
    BaseMeasure_EventTime datetime NULL,
    BaseMeasure_DAC1 int NOT NULL,
    BaseMeasure_DAC2 int NOT NULL,
    BaseMeasure_DAC3 int NOT NULL,
    BaseMeasure_DAC4 int NOT NULL,
    BaseMeasure_DACPower int NOT NULL,
    Position_Latitude decimal(22,10) NOT NULL,
    Position_Longitude decimal(22,10) NOT NULL,
    Position_Speed int NOT NULL,
    Position_GPSStatus int NOT NULL,
    Source_ID int NULL
);
GO
