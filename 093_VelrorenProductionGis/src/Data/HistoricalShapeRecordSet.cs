/*
 * Holds shape records that all share one historical value and one kind of history, either by date
 * or by sequence. Every add goes through the typed Add, which counts the record and checks it
 * against the first record accepted before passing it to the base set. The first record fixes both
 * the value and the date flag, replacing what the key constructor derived.
 */
using System;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Data
{
    public class HistoricalShapeRecordSet : ShapeRecordSet, IHistoricalShapeRecordSet
    {
        int _count = 0;
        string _historicalValue;
        bool _historicalDate = false;

        private String _theSignature = "HistoricalShapeRecordSet: ";

        public HistoricalShapeRecordSet ()
        {
        }

        public HistoricalShapeRecordSet(String historicalKey)
        {
            _historicalValue = historicalKey;

            try
            {
                // Only whether the parse succeeds matters; any exception leaves the flag false.
                DateTime.Parse(historicalKey);
                _historicalDate = true;
            }
            catch (Exception)
            {
                _historicalDate = false;
            }
        }

        public int Add(IHistoricalShapeRecord record)
        {
            // Counted before Validate so that the first record sees 1; the catch undoes this when
            // validation or the base add throws.
            _count = _count + 1;
            try
            {
                Validate(record);
                return base.Add(record);
            }
            catch
            {
                _count = _count - 1;
                throw;
            }
        }

        public override int Add(IShapeRecord record)
        {
            // Records without the historical interface are rejected rather than added unchecked.
            IHistoricalShapeRecord h = record as IHistoricalShapeRecord;

            if (h == null)
                throw new Exception(_theSignature + "--> Add ... Not a historical record");

            return Add(h);
        }

        private void Validate (IHistoricalShapeRecord record)
        {
            String hv = record.HistoricalValue;

            if (_count == 1)
                _historicalValue = hv;
            else
            {
                if (!_historicalValue.Equals(hv))
                    throw new Exception(_theSignature + "--> Validate ... Historical value not constant in set");
            }

            if (_count == 1)
                _historicalDate = record.HistoricalByDate;
            else
            {
                // Checked after the value, so a record whose value differs fails on the value
                // check first.
                if (_historicalDate != record.HistoricalByDate)
                    throw new Exception(_theSignature + "--> Validate ... Cannot mix date and sequence");
            }
        }

        public String HistoricalValue
        {
            get { return _historicalValue; }
        }

        public bool HistoricalByDate
        {
            get { return _historicalDate; }
        }
    }
}
