namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// This class is used for various item based validator to provide
	/// a fixed object to the correct child and the parent, the method
	/// is the fixed to provide the validation result in absolute path.
	/// </summary>
	public class ValidationItem
	{
		public bool UseLegacyScoping { get; private set; }

		public static ValidationItem CreateLegacyScopingValidationItem(IValidation targetObject, IValidation rootObject, string pathToTargetObject)
		{
			return new ValidationItem(targetObject, rootObject, pathToTargetObject) { UseLegacyScoping = true };
		}

		public readonly IValidation TargetObject;
		public readonly IValidation RootObject;
		public readonly string PathToTargetObject;

		public ValidationItem(IValidation targetObject, IValidation rootObject, string pathToTargetObject)
		{
			TargetObject = targetObject;
			RootObject = rootObject;
			PathToTargetObject = pathToTargetObject;
		}
	}
}
