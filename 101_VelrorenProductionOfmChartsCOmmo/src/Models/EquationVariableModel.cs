/*
 * Keeps an equation string and a read-only Name made by prefixing it with "_Eq:", so "a+b" gives
 * "_Eq:a+b".
 */
namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class EquationVariableModel
    {
        public EquationVariableModel(string equation)
        {
            Equation = equation;
            Name = "_Eq:" + equation;
        }

        public string Equation { get; }

        public string Name { get; }
    }
}
