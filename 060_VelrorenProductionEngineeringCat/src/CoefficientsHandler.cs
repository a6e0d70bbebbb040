/*
 * Collects motor coefficient records, grouped by coefficient number, into per-index amps,
 * power-factor and efficiency triples and writes them into the motor catalog data. The constructor
 * passes every record from the catalog through AddCoefficient, which fills one Coefficient for
 * each number. UpdateCoefficients then zeroes slots 0 to 5 of the catalog data and copies each
 * collected triple into the slot with the same index.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs
{
    public class CoefficientsHandler
    {
        /// <summary>
        /// Keyed by CoefficientNo; each entry gathers the three values that arrive as separate
        /// records sharing one number.
        /// </summary>
        private readonly Dictionary<int, Coefficient> values;
        private readonly ESPMotorCatalogData _espMotorCatalogData;

        public CoefficientsHandler(ESPMotorCatalogData espMotorCatalogData, System.Collections.IEnumerable motorCoefficientsFromCatalog)
        {
            _espMotorCatalogData = espMotorCatalogData;
            values = new Dictionary<int, Coefficient>();

            foreach (IMotorCoefficient entry in motorCoefficientsFromCatalog)
            {
                AddCoefficient(entry);
            }
        }

        public void AddCoefficient(IMotorCoefficient motorCoefficient)
        {
            // The first record for a number creates the entry and later records with that number
            // reuse it, so a second AMPS record for the same number overwrites the first.
            if (!values.ContainsKey(motorCoefficient.CoefficientNo))
                values.Add(motorCoefficient.CoefficientNo, new Coefficient(motorCoefficient.CoefficientNo));
            
            Coefficient item;
            
            values.TryGetValue(motorCoefficient.CoefficientNo, out item);
            if (item == null) item = new Coefficient(motorCoefficient.CoefficientNo);
            
            // Types other than the three listed leave the entry unchanged, and a value never
            // supplied stays at the double default of 0.
            switch (motorCoefficient.GetMotorCoefficientType())
            {
                case MotorCoefficientType.AMPS:
                    item.Amps = motorCoefficient.CoefficientValue;
                    break;
                case MotorCoefficientType.PF:
                    item.Pf = motorCoefficient.CoefficientValue;
                    break;
                case MotorCoefficientType.EFF:
                    item.Eff = motorCoefficient.CoefficientValue;
                    break;
            }
        }

        public void UpdateCoefficients()
        {
            // Zeroing first means a slot with no collected entry ends at 0 instead of keeping what
            // it held before. Example: records AMPS#2=1.5 and PF#2=0.8 leave slot 2 at 1.5, 0.8, 0
            // and slots 0, 1, 3, 4 and 5 at 0.
            InitializeCoefficients();

            foreach (Coefficient coef in values.Values)
            {
                var curCoef = _espMotorCatalogData.MotorCoefficient(coef.Index);
                curCoef.AMPValue = coef.Amps;
                curCoef.PFValue = coef.Pf;
                curCoef.EFFValue = coef.Eff;
            }
        }

        private void InitializeCoefficients()
        {
            const int maxCoef = 6;
            for (int index = 0; index < maxCoef; ++index)
            {
                var curCoef = _espMotorCatalogData.MotorCoefficient(index);

                curCoef.AMPValue = 0.0;
                curCoef.PFValue = 0.0;
                curCoef.EFFValue = 0.0;
            }
        }
    }

    /// <summary>
    /// Holds the three values for one coefficient number; the index is fixed at construction.
    /// </summary>
    internal class Coefficient
    {
        public Coefficient(int index)
        {
            Index = index;
        }

        public int Index { get; }

        public double Amps { get; set; }

        public double Pf { get; set; }

        public double Eff { get; set; }
    }
}
