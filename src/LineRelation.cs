using System;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    /// <summary>
    /// Прямая через две точки. Для события: deltaX - длительность в секундах, deltaY - величина
    /// изменения уровня, Coef - их отношение (все три по модулю).
    /// </summary>
    class LineRelation
    {
        public decimal deltaX;
        public decimal deltaY;
        public decimal Coef;
        private decimal x0;
        private decimal y0;

        public LineRelation(decimal x1, decimal y1, decimal x2, decimal y2)
        {
            x0 = x1;
            y0 = y1;
            deltaX = x2 - x1;
            deltaY = y2 - y1;
            Coef = deltaY / deltaX;
        }

        public LineRelation(FuelFunctionMeanType a, FuelFunctionMeanType b)
            : this(a.PowerOutput, a.Volume, b.PowerOutput, b.Volume)
        {
        }

        public LineRelation(ScanFuelItemType xItem)
        {
            deltaX = (decimal)Math.Abs((xItem.EndPoint.TimeEvent - xItem.BeginPoint.TimeEvent).TotalSeconds);
            deltaY = Math.Abs(xItem.Level.Finish - xItem.Level.Begin);
            Coef = deltaY / deltaX;
        }

        public decimal GetY(decimal x)
        {
            return y0 + Coef * (x - x0);
        }
    }
}
