/*
 * Web API model of an output variable, either left empty or copied from the standard-domain
 * variable with a supplied type, whose equality and hash depend only on Code and VariableType.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
	/// <summary>
	/// The output variable.
	/// </summary>
	public class OutputVariable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OutputVariable" /> class.
		/// </summary>
		public OutputVariable()
		{
		}

		/// <summary>
		/// Copies the source's names, key, unit, measurement and code. IsStandard and
		/// VariableShortNameKey are not copied, so they stay false and null.
		/// </summary>
		public OutputVariable(Model.StandardDomain.OutputVariable var, VariableType varType)
		{
			Name = var.Name;
			DisplayShortName = var.DisplayShortName;
			DisplayLongName=var.DisplayLongName;
			VariableType = varType;
			VariableKey = var.VariableKey;
			Unit = var.Unit;
			Measurement = var.Measurement;
			Code = var.Code;
		}

		public string Code { get; set; }

		public string Name { get; set; }

		public VariableType VariableType { get; set; }

		public bool IsStandard { get; set; }

		public string VariableKey { get; set; }

		public string VariableShortNameKey { get; set; }

		public string DisplayLongName { get; set; }

		public string DisplayShortName { get; set; }

		public string Unit { get; set; }

		public string Measurement { get; set; }


		public override bool Equals(object obj)
		{
			return Equals(obj as OutputVariable);
		}

		public bool Equals(OutputVariable obj)
		{
			if (obj == null)
			{
				return false;
			}

			// Ordinal, case-sensitive code comparison. Two null codes count as equal.
			return string.Equals(Code, obj.Code) && VariableType == obj.VariableType;
		}

		public override int GetHashCode()
		{
			// A null Code concatenates as empty, so objects that compare equal always hash alike.
			return (Code + VariableType.ToString()).GetHashCode();
		}

	}


}
