using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Associates a resource key wich can simplify localization for the annotated property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
	public sealed class SensitivityResourceKeyAttribute : Attribute
	{
		/// <summary>
		/// Resource key to use with development and perhaps also displaying.
		/// </summary>
		public readonly string ResourceKey;

		/// <summary>
		/// Creates an empty attribute, used where a sensitivity is detected by the engine itself.
		/// </summary>
		public SensitivityResourceKeyAttribute() { }

		/// <summary>
		/// Attribute for user-managed sensitiviuties. Should be used together with <see cref="SensitivityAttribute"/>.
		/// </summary>
		/// <param name="resourceKey">Broadly used: CoreResourceStrings.PressureMovementVariableDescription</param>
		public SensitivityResourceKeyAttribute(string resourceKey)
		{
			ResourceKey = resourceKey;
		}
	}
}
