/*
 * Finds the fuel configuration assigned to a vehicle. A raw SQL join of Car to
 * FuelConfigurationApp, matched on garage number, gives the configuration ID, and that ID then
 * selects the FuelConfiguration row through LINQ to SQL.
 */
using System.Linq;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public partial class FuelFactory
    {
        /// <summary>
        /// Топливная конфигурация, назначенная машине с этим гаражным номером (null - не назначена).
        /// </summary>
        private FuelConfiguration GetFuelConfiguration(string GarageNumber)
        {
            // ExecuteQuery sends {0} as a query parameter rather than as text; if several rows
            // match, only the first one is used.
            GarageEntityRow theRow = GlobeDB.ExecuteQuery<GarageEntityRow>(
                "SELECT a.FuelConfiguration_ID AS FuelConfigurationAppPropertyID, c.Element_ID AS EntityID, c.Car_GarageNumber AS GarageNumber " +
                "FROM dbo.Car AS c INNER JOIN dbo.FuelConfigurationApp AS a ON a.Element_ID = c.Element_ID " +
                "WHERE c.Car_GarageNumber = {0}", GarageNumber).FirstOrDefault();
            if (theRow == null)
                return null;
            return GlobeDB.FuelConfigurations.FirstOrDefault(f => f.FuelConfiguration_ID == theRow.FuelConfigurationAppPropertyID);
        }
    }
}
