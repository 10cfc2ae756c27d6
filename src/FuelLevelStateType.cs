/*
 * An empty selector base class and a fuel reading paired with an integer state.
 */
namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class FuelSelectorBase
    {
    }

    public class FuelLevelStateType
    {
        public FuelLevelType FuelLevel { get; set; }
        public int State { get; set; }
    }
}
