/*
 * Carries the level figures of a fuel event: the volume where it begins, where it finishes, and
 * the change between them, all as decimals.
 */
namespace Navigator.Brivetia.Services.FuelFunctions2
{
  public class FactLevelType
  {
    private decimal _Begin;
    private decimal _Change;
    private decimal _Finish;

    public decimal Begin
    {
      get { return _Begin; }
      set { _Begin = value; }
    }
    public decimal Change
    {
      get { return _Change; }
      set { _Change = value; }
    }

    public decimal Finish
    {
      get { return _Finish; }
      set { _Finish = value; }
    }
  }
}
