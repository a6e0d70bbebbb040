/*
 * Stores a normalization equation and derives its name by adding "_" in front, so "a/b" gives
 * "_a/b".
 */
namespace Velroren.Production.Ofm.Charts.Common
{
    public class NormalizationVariableModel
    {
        public string Equation { get; }
        public string Name { get; }
        public NormalizationVariableModel(string equation)
        {
            Equation = equation;
            Name = "_" + equation;
        }
    }
}
