using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    /// <summary>
    /// Some useful utility functions
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// parameterValues is indexed in parallel with parameters and must be at least as long.
        /// Hidden parameters are left out of both the listing and the NaN warning.
        /// </summary>
        public static void PrintResults(string methodName, List<Parameter> parameters, double[] parameterValues)
        {
            var resultBuilder = new StringBuilder();
            resultBuilder.AppendLine("Best results for " + methodName + " method:");
            var warningList = new List<string>();

            for (var i = 0; i < parameters.Count; i++)
            {
                if (!parameters[i].IsVisible)
                {
                    continue;
                }

                resultBuilder.AppendLine($"---------- {parameters[i].Name}: {parameterValues[i]}");

                if (double.IsNaN(parameterValues[i]))
                {
                    warningList.Add(parameters[i].Name);
                }
            }

            if (warningList.Any())
            {
                var stringBuilder = new StringBuilder();
                var warningListSize = warningList.Count;
                for (var i = 0; i < warningListSize; i++)
                {
                    // Joins names with ", " and leaves no trailing separator.
                    stringBuilder.Append(warningList[i] + (i == warningListSize - 1 ? "" : ", "));
                }
                resultBuilder.AppendLine($"Note: [{stringBuilder}] contains [NaN] value after calculation!");
            }

            Console.WriteLine(resultBuilder.ToString());
        }
    }

    /// <summary>
    /// Constraints on the input values for a <see cref="Parameter"/>, specifies a minimum or maximum value.
    /// </summary>
    public struct Constraint
    {
        public enum ConstraintType
        {
            /// <summary>
            /// Floor meaning input values cannot drop below a stated value.
            /// </summary>
            Floor = 0,

            /// <summary>
            /// Ceiling meaning input values cannot exceed a stated value.
            /// </summary>
            Ceiling = 1,
        }

        /// <summary>
        /// Whether this <see cref="Constraint"/> defines a bound either in the floor or ceiling calculations.
        /// </summary>
        public ConstraintType Type { get; private set; }

        /// <summary>
        /// The limit to the <see cref="Parameter"/>'s value to which this <see cref="Constraint"/> applies.
        /// </summary>
        public double Value { get; private set; }

        /// <summary>
        /// Convert the minimum or maximum limit to a string.
        /// </summary>
        public override string ToString()
        {
            return $"{Type}: {Value:N4}";
        }
        /// <summary>
        /// Construct a new instance of a <see cref="Constraint"/>.
        /// </summary>
        public Constraint(ConstraintType type, double value) : this()
        {
            Type = type;
            Value = value;
        }

        /// <summary>
        /// Enforce the <see cref="Constraint"/> with input-argument and a calculated output-argument (usually the results of an f[n]
        /// calculation).
        /// </summary>
        /// <param name="inp">The input used</param>
        public double Enforce(double inp)
        {
            // Clamps to the bound. With Floor 0, -3 becomes 0 and 2 stays 2. NaN never violates,
            // so it passes through unchanged.
            if (!IsViolated(inp))
            {
                return inp;
            }

            switch (Type)
            {
                case ConstraintType.Floor:
                    return Value;

                case ConstraintType.Ceiling:
                    return Value;
            }

            // Reached only for a ConstraintType value outside the enum.
            return inp;
        }
        /// <summary>
        /// Test to see whether a given input-argument violates this <see cref="Constraint"/>.
        /// </summary>
        public bool IsViolated(double inp)
        {
            // Bounds are inclusive: a value equal to Value is not a violation.
            switch (Type)
            {
                case ConstraintType.Floor:
                    return inp < Value;

                case ConstraintType.Ceiling:
                    return inp > Value;
            }

            return false;
        }
    }

    /// <summary>
    /// Defines an input <see cref="Parameter"/> to an f[n] function, contains limits in the form of <see cref="Constraint"/>(s) as well
    /// as ranges and initial values.
    /// </summary>
    public struct Parameter
    {
        private readonly Constraint[] constraints;

        /// <summary>
        /// Creates a new <see cref="Parameter"/>.
        /// </summary>
        /// <param name="name">The name of the new <see cref="Parameter"/>.</param>
        /// <param name="initialValue">The initial value this <see cref="Parameter"/> should start at.</param>
        /// <param name="scaleRange">The scale of the range over which this parameter should vary.</param>
        /// <param name="constraints">The limits applied to this <see cref="Parameter"/>.</param>
        /// <param name="isVisible">If this <see cref="Parameter"/> is used in the calculation, consider converting this into an argument
        /// too and calling this method on n + 1 times, n being the number of parameters, for a settable range to be supplied.</param>
        public Parameter(string name, double initialValue, double scaleRange, IEnumerable<Constraint> constraints, bool isVisible = true) : this()
        {
            Name = name;
            InitialValue = initialValue;
            ScaleRange = scaleRange;
            // The sequence is copied, so later changes to the source do not affect this parameter.
            // A null argument leaves Constraints null, as does default(Parameter), which also has
            // a null Name and IsVisible set to false.
            this.constraints = constraints != null ? constraints.ToArray() : null;
            IsVisible = isVisible;
        }

        /// <summary>
        /// Gets or sets the name of a <see cref="Parameter"/>, used to identify it in an f[n] calculation function.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The beginning value of a <see cref="Parameter"/> in an optimization run.
        /// </summary>
        public double InitialValue { get; private set; }

        /// <summary>
        /// Gets or sets the scale of the parameter - this value is used as a guide to how far around 0 this parameter may vary.
        /// </summary>
        public double ScaleRange { get; private set; }

        /// <summary>
        /// Gets or sets the states as to whether this <see cref="Parameter"/> is used in the calculation, if false, then an argument should be
        /// used in order to define this <see cref="Parameter"/>s visible component.
        /// </summary>
        public bool IsVisible { get; private set; }

        /// <summary>
        /// An array of <see cref="Constraint"/>(s) which define limits to the values this <see cref="Parameter"/> can take
        /// in an optimization run.
        /// </summary>
        public Constraint[] Constraints => constraints;
    }

    /// <summary>
    /// A custom structure for use in representing a 2 dimensional point for an optimizer to operate on
    /// </summary>
    public struct DataPoint
    {
        /// <summary>
        /// X coordinate, time value
        /// </summary>
        public double Time;
        /// <summary>
        /// Y coordinate, production rate value
        /// </summary>
        public double ProductionRate;

        public DataPoint(double time, double productionRate)
        {
            Time = time;
            ProductionRate = productionRate;
        }
        public override string ToString()
        {
            return $"Time: {Time}, Production rate: {ProductionRate}";
        }
    }

    public class DataSet
    {
        /// <summary>
        /// The arrays are kept by reference. Times and Values pair by index, but their lengths are
        /// not checked.
        /// </summary>
        public double[] Times { get; protected set; }
        public double[] Values { get; protected set; }

        public DataSet(double[] times, double[] values)
        {
            Times = times;
            Values = values;
        }
    }
}
