/*
 * Pairs a case name with a number; equality and hashing rest only on the hash code of Name, so
 * Number plays no part in either.
 */
using System;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    public class CaseNameAndNumber
    {
        public CaseNameAndNumber(string name, int number)
        {
            Name = name;
            Number = number;
        }
        public string Name { get; }
        public int Number { get; }
        public override bool Equals(object obj)
        {
            var caseNameAndNumber = obj as CaseNameAndNumber;
            if(caseNameAndNumber == null)
            {
                return false;
            }
            return GetHashCode().Equals(caseNameAndNumber.GetHashCode());
        }

        public override int GetHashCode()
        {
            // A null Name on either instance makes this, and therefore Equals, throw
            // NullReferenceException.
            return Name.GetHashCode();
        }
    }
}
