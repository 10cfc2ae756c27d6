-- Test data: T1 two digital sensors (algorithm 0), T2 analog stabilized (algorithm 2, aperture 5),
-- T3 analog not stabilized (algorithm 1), T4 no fuel configuration, T5 LLS1 with A/INP1 (readings at other times).
-- A reading every minute from 10:00.
USE GlobeRSU
GO
INSERT INTO dbo.Car (Car_ID, Car_GarageNumber, Element_ID, Source_SerialNumber) VALUES
    (1, N'T1', 11, 101), (2, N'T2', 12, 102), (3, N'T3', 13, 103), (4, N'T4', 14, 104), (5, N'T5', 15, 105);
INSERT INTO dbo.ElementProperty (ElementProperty_ID, Element_ID, Property_Code, Property_Value) VALUES
    (1, 11, N'PROPCAR.SENSOR.FUEL.LEVEL.PORT.1', N'lls1 '), (2, 11, N'PROPCAR.SENSOR.FUEL.LEVEL.PORT.2', N'LLS2'),
    (3, 12, N'PROPCAR.SENSOR.FUEL.LEVEL.PORT.1', N'A/INP1'), (4, 13, N'PROPCAR.SENSOR.FUEL.LEVEL.PORT.1', N'A/INP1'),
    (5, 15, N'PROPCAR.SENSOR.FUEL.LEVEL.PORT.1', N'LLS1'), (6, 15, N'PROPCAR.SENSOR.FUEL.LEVEL.PORT.2', N'A/INP1');
INSERT INTO dbo.FuelController (FuelController_ID, FuelController_SerialNumber) VALUES (1, 101), (2, 105);
INSERT INTO dbo.FuelSensorType (FuelSensorType_ID, FuelSensorType_Code) VALUES (1, N'FUELSENSORTYPE.STABILIZED'), (2, N'FUELSENSORTYPE.PLAIN');
INSERT INTO dbo.FuelSensor (FuelSensor_ID, FuelSensor_PortCode, FuelSensor_SerialNumber, FuelController_ID, FuelSensorType_ID) VALUES
    (1, N'LLS1', N'101', 1, 1), (2, N'A/INP1', N'102', NULL, 1), (3, N'A/INP1', N'103', NULL, 2), (4, N'LLS2', N'101', 1, 1),
    (5, N'LLS1', N'105', 2, 1), (6, N'A/INP1', N'105', NULL, 1);
INSERT INTO dbo.SensorFuelLLS (SensorFuelLLS_ID, FuelSensor_ID, SensorFuelLLS_Fuel, SensorFuelLLS_Value) VALUES
    (1, 1, 0, 0), (2, 1, 400, 4000), (3, 4, 0, 0), (4, 4, 200, 4000), (5, 5, 0, 0), (6, 5, 400, 4000);
INSERT INTO dbo.SensorFuelADUT (SensorFuelADUT_ID, FuelSensor_ID, SensorFuelADUT_Fuel, SensorFuelADUT_Input, SensorFuelADUT_Output, SensorFuelADUT_Power) VALUES
    (1, 2, 0, 0, 0, 12), (2, 2, 300, 0, 100, 12), (3, 3, 0, 0, 0, 12), (4, 3, 300, 0, 100, 12), (5, 6, 0, 0, 0, 12), (6, 6, 300, 0, 100, 12);
INSERT INTO dbo.ElementConfiguration (ElementConfiguration_ID, ElementConfiguration_Code) VALUES (1, N'CONF.0'), (2, N'CONF.2'), (3, N'CONF.1');
INSERT INTO dbo.FuelConfiguration (FuelConfiguration_ID, ElementConfiguration_ID, FuelConfiguration_Algoritm, FuelConfiguration_Media_Precision,
    FuelConfiguration_Media_Apertura, FuelConfiguration_Fill_Media_Apertura, FuelConfiguration_Fill_Time, FuelConfiguration_Fill_Speed,
    FuelConfiguration_VolumeFilter_Fill, FuelConfiguration_Discharge_Time, FuelConfiguration_Discharge_Speed, FuelConfiguration_VolumeFilter_Discharge) VALUES
    (1, 1, 0, 0.5, 3, 3, 60, 0.01, 20, 60, 0.01, 15), (2, 2, 2, 0.5, 5, 3, 60, 0.01, 20, 60, 0.01, 15), (3, 3, 1, 0.5, 3, 3, 60, 0.01, 20, 60, 0.01, 15);
INSERT INTO dbo.FuelConfigurationApp (FuelConfigurationApp_ID, Element_ID, FuelConfiguration_ID) VALUES (1, 11, 1), (2, 12, 2), (3, 13, 3);
GO
USE UniversalRSU
GO
INSERT INTO dbo.Source (Source_ID, Source_SerialNumber) VALUES (1, 101), (2, 102), (3, 103), (4, 105);
INSERT INTO dbo.Position (Position_ID, Source_ID, Position_DateTime, Position_Latitude, Position_Longitude, Position_Speed, Position_GPSStatus) VALUES
    (1, 1, '2026-12-02 09:59:30', 55.01, 37.01, 40, 3),
    (2, 1, '2026-12-02 10:00:30', 55.02, 37.02, 40, 3),
    (3, 1, '2026-12-02 10:01:30', 55.03, 37.03, 0, 3),
    (4, 1, '2026-12-02 10:02:30', 55.04, 37.04, 0, 3),
    (5, 1, '2026-12-02 10:03:30', 55.05, 37.05, 0, 3),
    (6, 1, '2026-12-02 10:04:30', 55.06, 37.06, 0, 3),
    (7, 1, '2026-12-02 10:05:30', 55.07, 37.07, 40, 3),
    (8, 1, '2026-12-02 10:06:30', 55.08, 37.08, 40, 3),
    (9, 1, '2026-12-02 10:07:30', 55.09, 37.09, 0, 3),
    (10, 1, '2026-12-02 10:08:30', 55.10, 37.10, 0, 3),
    (11, 1, '2026-12-02 10:09:30', 55.11, 37.11, 0, 3),
    (12, 1, '2026-12-02 10:10:30', 55.12, 37.12, 0, 3),
    (13, 1, '2026-12-02 10:11:30', 55.13, 37.13, 40, 3),
    (14, 1, '2026-12-02 10:12:30', 55.14, 37.14, 40, 3);
INSERT INTO dbo.ViewKDUTFuelHistory (SnapShot_ID, SnapShot_GUID, KDutMeasure_DateTime, KDutMeasure_Serial, KDutMeasure_LLS1, KDutMeasure_LLS2, Source_ID) VALUES
    (1, N'k1', '2026-12-02 10:00:00', 1, 1000, 500, 1),
    (2, N'k2', '2026-12-02 10:01:00', 1, 1000, 500, 1),
    (3, N'k3', '2026-12-02 10:02:00', 1, 1000, 500, 1),
    (4, N'k4', '2026-12-02 10:03:00', 1, 1300, 500, 1),
    (5, N'k5', '2026-12-02 10:04:00', 1, 1600, 500, 1),
    (6, N'k6', '2026-12-02 10:05:00', 1, 1600, 500, 1),
    (7, N'k7', '2026-12-02 10:06:00', 1, 1600, 500, 1),
    (8, N'k8', '2026-12-02 10:07:00', 1, 1600, 500, 1),
    (9, N'k9', '2026-12-02 10:08:00', 1, 1600, 500, 1),
    (10, N'k10', '2026-12-02 10:09:00', 1, 1400, 500, 1),
    (11, N'k11', '2026-12-02 10:10:00', 1, 1200, 500, 1),
    (12, N'k12', '2026-12-02 10:11:00', 1, 1200, 500, 1),
    (13, N'k13', '2026-12-02 10:12:00', 1, 1200, 500, 1),
    (14, N'k14', '2026-12-02 10:13:00', 1, 1200, 500, 1),
    (15, N'k15', '2026-12-02 10:01:00', 1, 1000, 0, 4),
    (16, N'k16', '2026-12-02 10:02:00', 1, 1000, 0, 4);
INSERT INTO dbo.ViewADUTFuelHistory (SnapShot_ID, SnapShot_GUID, BaseMeasure_EventTime, BaseMeasure_DAC1, BaseMeasure_DAC2, BaseMeasure_DAC3, BaseMeasure_DAC4,
    BaseMeasure_DACPower, Position_Latitude, Position_Longitude, Position_Speed, Position_GPSStatus, Source_ID) VALUES
    (1, N'a1', '2026-12-02 10:00:00', 1088, 0, 0, 0, 392, 55.5, 37.5, 40, 3, 2),
    (2, N'a2', '2026-12-02 10:01:00', 1088, 0, 0, 0, 392, 55.5, 37.5, 40, 3, 2),
    (3, N'a3', '2026-12-02 10:02:00', 1088, 0, 0, 0, 392, 55.5, 37.5, 40, 3, 2),
    (4, N'a4', '2026-12-02 10:03:00', 1088, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (5, N'a5', '2026-12-02 10:04:00', 1088, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (6, N'a6', '2026-12-02 10:05:00', 1415, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (7, N'a7', '2026-12-02 10:06:00', 1741, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (8, N'a8', '2026-12-02 10:07:00', 1741, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (9, N'a9', '2026-12-02 10:08:00', 1741, 0, 0, 0, 392, 55.5, 37.5, 40, 3, 2),
    (10, N'a10', '2026-12-02 10:09:00', 1741, 0, 0, 0, 392, 55.5, 37.5, 40, 3, 2),
    (11, N'a11', '2026-12-02 10:10:00', 1741, 0, 0, 0, 392, 55.5, 37.5, 40, 3, 2),
    (12, N'a12', '2026-12-02 10:11:00', 1741, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (13, N'a13', '2026-12-02 10:12:00', 1741, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (14, N'a14', '2026-12-02 10:13:00', 1524, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (15, N'a15', '2026-12-02 10:14:00', 1306, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (16, N'a16', '2026-12-02 10:15:00', 1306, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 2),
    (17, N'a17', '2026-12-02 10:16:00', 1306, 0, 0, 0, 392, 55.5, 37.5, 40, 3, 2),
    (18, N'a18', '2026-12-02 10:17:00', 1306, 0, 0, 0, 392, 55.5, 37.5, 40, 3, 2),
    (19, N'a19', '2026-12-02 10:18:00', 1306, 0, 0, 0, 392, 55.5, 37.5, 40, 3, 2),
    (100, N'b0', '2026-12-02 10:00:00', 1633, 0, 0, 0, 784, 55.5, 37.5, 0, 3, 3),
    (101, N'b1', '2026-12-02 10:01:00', 1633, 0, 0, 0, 784, 55.5, 37.5, 0, 3, 3),
    (102, N'b2', '2026-12-02 10:02:00', 1633, 0, 0, 0, 784, 55.5, 37.5, 0, 3, 3),
    (103, N'c0', '2026-12-02 10:00:00', 1088, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 4),
    (104, N'c1', '2026-12-02 10:01:00', 1088, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 4),
    (105, N'c3', '2026-12-02 10:03:00', 1088, 0, 0, 0, 392, 55.5, 37.5, 0, 3, 4);
GO
