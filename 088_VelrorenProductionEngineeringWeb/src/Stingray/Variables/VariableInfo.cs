/*
 * Describes one variable exposed by the API, with equality and hashing based on EngineName alone
 * (case-sensitive), so two instances with different ids but the same engine name compare equal.
 */
using System;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
    public class VariableInfo
    {
        public string Id { get; set; }
        public string ShortName { get; set; }
        public string LongName { get; set; }
        public string DataType { get; set; }

        public UnitInfo Unit { get; set; }
        public MeasurementInfo Measurement { get; set; }
        public string EngineName { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }

        public VariableType VariableType { get; set; }

        public VariableInfo()
        {
            // Each new instance starts with a fresh GUID string as its id.
            Id = Guid.NewGuid().ToString();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is VariableInfo variable))
            {
                return false;
            }

            return variable.EngineName == EngineName;
        }

        public override int GetHashCode()
        {
            // EngineName must be set before hashing, such as when the object is added to a
            // HashSet; a null EngineName throws NullReferenceException here.
            return EngineName.GetHashCode();
        }
    }
}
