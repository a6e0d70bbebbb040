/*
 * A RasterSet that also carries one historical value and a flag saying whether that value is read
 * as a date; AnimatableRasterSet uses the value as its ordering key and the Id as its name.
 */
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    public class HistoricalRasterSet : RasterSet,
        IHistoricalRasterSet
    {
        private string _historicalValue;

        /// <summary>
        /// if true interpret the historical value as a date
        /// </summary>
        private bool _historicalDate;

        public HistoricalRasterSet(IHistoricalShapeRecordSet historicalShapeRecordSet, IRasterCreateOperation rasterCreateOperation)
            : base(historicalShapeRecordSet, rasterCreateOperation)
        {
            this._historicalDate = historicalShapeRecordSet.HistoricalByDate;
            this._historicalValue = historicalShapeRecordSet.HistoricalValue;
            this.Id = historicalShapeRecordSet.Id;
        }

        /// <summary>
        /// Takes the flag and value explicitly and the Id from the animatable record set, which
        /// callers may overwrite. The base constructor builds the extent from the bounds of that
        /// whole record set.
        /// </summary>
        public HistoricalRasterSet(IAnimatableShapeRecordSet historicalShapeRecordSet,
            IRasterCreateOperation rasterCreateOperation,
            bool historicalByDate,
            string historicalValue)
            : base(historicalShapeRecordSet, rasterCreateOperation)
        {
            this._historicalDate = historicalByDate;
            this._historicalValue = historicalValue;
            this.Id = historicalShapeRecordSet.Id;
        }

        public string HistoricalValue
        {
            get { return _historicalValue; }
            set { _historicalValue = value; }
        }

        public bool HistoricalByDate
        {
            get { return _historicalDate; }
            set { _historicalDate = value; }
        }
    }
}
