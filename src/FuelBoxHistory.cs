/*
 * Empty class with no members or behaviour.
 */
namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public class FuelBoxHistory
    {
    }
}
