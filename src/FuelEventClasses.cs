/*
 * Plain settable property holders for fuel-event parameters, with no validation or logic.
 * FuelMeaningParamSet groups one FuelEventParamSet for fills and one for discharges, plus CoefPrec
 * and a configuration code.
 */
namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// Holds two separate FuelEventParamSet references, so fill and discharge settings can differ.
    /// A property stays null until it is assigned.
    /// </summary>
    public class FuelMeaningParamSet
    {
        private FuelEventParamSet fillParams;
        private FuelEventParamSet dischargeParams;
        private decimal coefPrec;
        private string fuelConfigurationCode;

        public FuelEventParamSet FillParams
        {
            set { fillParams = value; }
            get { return fillParams; }
        }

        public FuelEventParamSet DischargeParams
        {
            set { dischargeParams = value; }
            get { return dischargeParams; }
        }

        public decimal CoefPrec
        {
            set { coefPrec = value; }
            get { return coefPrec; }
        }

        public string FuelConfigurationCode
        {
            set { fuelConfigurationCode = value; }
            get { return fuelConfigurationCode; }
        }
    }

    /// <summary>
    /// Holds one set of coefficient, time and volume thresholds. Its fields keep their default
    /// values (zero) until they are set, and the setters store any value unchecked.
    /// </summary>
    public class FuelEventParamSet
    {
        private decimal coefValue;
        private int coefTime;
        private decimal factValue;
        private int factTime;
        private decimal minVolume;
        public decimal CoefValue
        {
            set { coefValue = value; }
            get { return coefValue; }
        }

        public int CoefTime
        {
            set { coefTime = value; }
            get { return coefTime; }
        }

        public decimal FactValue
        {
            set { factValue = value; }
            get { return factValue; }
        }

        public int FactTime
        {
            set { factTime = value; }
            get { return factTime; }
        }

        public decimal MinVolume
        {
            set { minVolume = value; }
            get { return minVolume; }
        }
    }
}
