using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
#region Using Directives
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;

using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using System.ServiceModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
#endregion Using Directives

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Validation extensions
	/// <summary>
	/// These extension methods can be covered in validation core extension however that class
	/// is defined in Model infra assembly which is an assembly at a lower level.
	/// These methods are used by more than one validator such as absolute validation,
	/// ESP validation and so on.
	/// </summary>
	public static class ValidationExtensions
	{
		#region ValidationRule
		public static ValidationIssue ValidatePropertyWithRule(
			this IValidation item,
			string propertyName,
			ValidationRule rule,
			string path = null,
			IValidation rootItem = null,
			bool specifyPropertyValue = false,
			double propertyValue = double.NaN,
			bool ignoreRequired = false)
		{
			// No rule and nothing to do.
			if (rule == null)
			{
				return null;
			}

			object propertyValueObject = null;
			if (specifyPropertyValue)
			{
				propertyValueObject = propertyValue;
			}
			else
			{
				if (item is OdtDictionaryBase odtDictionaryBase)
				{
					odtDictionaryBase.TryGetValue(propertyName, out propertyValueObject);
				}
			}

			// Now validate with is most likely what the caller moth more in mind.
			if (!ValidatePropertyWithRule(rule, propertyValueObject, ignoreRequired, numOfSignificantDigits: rule.NumberOfSignificantDigits, messageType: out ValidationMessageType messageType))
			{
				ValidationIssue issue = null;

				switch (messageType)
				{
					case ValidationMessageType.MustBeSpecified:
						issue = new ValidationIssue(path, rootItem, propertyName, item, rule, messageType, null);
						break;

					case ValidationMessageType.GreaterThan:
						issue = new ValidationIssue(path, rootItem, propertyName, item, rule, messageType, String.Format(CoreResourceStrings.Validation_GreaterThan, rule.GreaterThan));
						break;

					case ValidationMessageType.GreaterThanOrEqualTo:
						issue = new ValidationIssue(path, rootItem, propertyName, item, rule, messageType, String.Format(CoreResourceStrings.Validation_GreaterThanOrEqualTo, rule.GreaterThanOrEqualTo));
						break;

					case ValidationMessageType.LessThan:
						issue = new ValidationIssue(path, rootItem, propertyName, item, rule, messageType, String.Format(CoreResourceStrings.Validation_LessThan, rule.LessThan));
						break;

					case ValidationMessageType.LessThanOrEqualTo:
						issue = new ValidationIssue(path, rootItem, propertyName, item, rule, messageType, String.Format(CoreResourceStrings.Validation_LessThanOrEqualTo, rule.LessThanOrEqualTo));
						break;
				}

				return issue;
			}

			// No issue found.
			return null;
		}

		public static bool ValidatePropertyWithRule(this ValidationRule rule, object objectValue, bool ignoreRequired, int numOfSignificantDigits, out ValidationMessageType messageType)
		{
			//set to any value other than MustBeSpecified to make sure condition "messageType == ValidationMessageType.MustBeSpecified" does not get true
			messageType = ValidationMessageType.GreaterThan;

			bool required = rule.Required && !ignoreRequired;

			if (objectValue is string stringValue)
			{
				// Check if the string is non-empty
				messageType = ValidationMessageType.MustBeSpecified;
				return !required || SafeRegex.Match(objectValue.ToString(), @"\S", RegexOptions.None).Success; //Check if the string is not nothing
			}

			if (objectValue is int && DataHelper.IsNaN((int)objectValue))
			{
				messageType = ValidationMessageType.MustBeSpecified;
				return !required;
			}

			// Numeric test in here is simple.
			double doubleValue = objectValue != null ? Convert.ToDouble(objectValue) : double.NaN;
			if (double.IsNaN(doubleValue))
			{
				messageType = ValidationMessageType.MustBeSpecified;
				return !required;
			}

			// Rule validation
			if (!double.IsNaN(rule.GreaterThan))
			{
				if (!DataHelper.AlmostGreaterThan(doubleValue, rule.GreaterThan, numOfSignificantDigits))
				{
					messageType = ValidationMessageType.GreaterThan;
					return false;
				}
			}

			if (!double.IsNaN(rule.GreaterThanOrEqualTo))
			{
				if (!DataHelper.AlmostGreaterThanOrEqualTo(doubleValue, rule.GreaterThanOrEqualTo, numOfSignificantDigits))
				{
					messageType = ValidationMessageType.GreaterThanOrEqualTo;
					return false;
				}
			}

			if (!double.IsNaN(rule.LessThan))
			{
				if (!DataHelper.AlmostLessThan(doubleValue, rule.LessThan, numOfSignificantDigits))
				{
					messageType = ValidationMessageType.LessThan;
					return false;
				}
			}

			if (!double.IsNaN(rule.LessThanOrEqualTo))
			{
				if (!DataHelper.AlmostLessThanOrEqualTo(doubleValue, rule.LessThanOrEqualTo, numOfSignificantDigits))
				{
					messageType = ValidationMessageType.LessThanOrEqualTo;
					return false;
				}
			}

			// Nothing wrong found.
			return true;
		}

		// requiredPropOverride and isMandatory (the names two callers give it) make every row's value
		// required, whatever the rule says.
		public static bool ValidateColumn<T>(this ModelItem modelItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
			Dictionary<ValidationRuleKey, ValidationRule> rules, IList<T> collection, string propertyName, string path,
			ValidationRule specialRule = null, ModelItem redirectTo = null, bool skipAfterFirstIssue = true,
			bool requiredPropOverride = false, bool isMandatory = false) where T : ModelItem
		{
			if (collection == null || !collection.Any())
			{
				return true;
			}

			ValidationRule rule;
			if (specialRule != null)
			{
				rule = specialRule;
			}
			else
			{
				HasValidationRule(collection[0], propertyName, rules, out rule);
			}

			if (requiredPropOverride || isMandatory)
			{
				rule = rule == null ? new ValidationRule { Required = true } : new ValidationRule(rule) { Required = true };
			}

			if (rule == null)
			{
				return true;
			}

			bool hadIssue = false;

			foreach (T item in collection)
			{
				ValidationIssue issue = item.ValidatePropertyWithRule(propertyName, rule, path, modelItem);
				if (issue != null)
				{
					issue.RedirectTo = redirectTo;

					var key = new ValidationIssueKey(modelItem, item, propertyName);
					issues.TryAdd(key, issue);
					hadIssue = true;

					if (skipAfterFirstIssue)
					{
						return false;
					}
				}
			}

			return !hadIssue;
		}

		public static string AddNameToPath(string path, NamedItem item)
		{
			if (item == null)
			{
				return path;
			}

			string name = String.IsNullOrEmpty(item.Name) ? CoreResourceStrings.Validation_AnonymousObject : item.Name;

			return ValidationPathHelper.GetPath(path, name);
		}

		/// <summary>
		/// Adding validation issues for properties defined by property list.
		/// </summary>
		/// <param name="modelItem"></param>
		/// <param name="issues"></param>
		/// <param name="rules"></param>
		/// <param name="path">The path string will be displayed in Production Platform UI to tell user where is the invalid input.</param>
		/// <param name="rootItem">The path string will be displayed in Production Platform UI to tell user where is the invalid input.</param>
		/// <param name="propertyNameList"></param>
		public static void ValidatePropertyList(ModelItem modelItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules,
			string path, ModelItem rootItem, List<string> propertyNameList)
		{
			if (propertyNameList == null || propertyNameList.Count == 0 || path == null)
			{
				return;
			}

			string actualPath = (StringHelper.IsEmptyOrWhiteSpace(path)) ? CoreResourceStrings.Validation_AnonymousObject : path;
			string propertyPath = actualPath.EndsWith(ValidationIssue.PATH_SEPARATOR) ? actualPath : actualPath + CoreResourceStrings.Validation_PathSeparator;
			foreach (var propertyName in propertyNameList)
			{
				if (HasValidationRule(modelItem, propertyName, rules, out var rule))
				{
					path = $"{propertyPath}{(string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName)}";
					var issue = modelItem.ValidatePropertyWithRule(propertyName, rule, path, rootItem);
					if (issue != null)
					{
						var key = new ValidationIssueKey(rootItem, modelItem, propertyName);
						issues.TryAdd(key, issue);
					}
				}
			}
		}

		public static IEnumerable<ValidationIssue> GetPropertyListIssues(ModelItem modelItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules,
			string path, ModelItem rootItem, List<string> propertyNameList)
		{
			if (propertyNameList == null || propertyNameList.Count == 0)
			{
				yield break;
			}

			if (path == null)
			{
				yield break;
			}
			string actualPath = (StringHelper.IsEmptyOrWhiteSpace(path)) ? CoreResourceStrings.Validation_AnonymousObject : path;
			string propertyPath = actualPath.EndsWith(ValidationIssue.PATH_SEPARATOR) ? actualPath : actualPath + CoreResourceStrings.Validation_PathSeparator;
			foreach (var propertyName in propertyNameList)
			{
				if (HasValidationRule(modelItem, propertyName, rules, out var rule))
				{
					path = $"{propertyPath}{(string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName)}";
					var issue = modelItem.ValidatePropertyWithRule(propertyName, rule, path, rootItem);
					if (issue != null)
					{
						var key = new ValidationIssueKey(rootItem, modelItem, propertyName);
						issues.TryAdd(key, issue);
						yield return issue;
					}
				}
			}
		}

		public static void ValidateWellMultipointing(SingleBranchOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
		{
			var issue = operation.ValidateWellMultiPointing(operation.Producer as WellHead);
			if (issue != null)
				AddNewIssue(issue, issues);
		}
		/// <summary>
		/// Add well VPC issue.
		/// </summary>
		/// <param name="operation"></param>
		/// <param name="issues"></param>
		public static void ValidateWellVpc(SingleBranchOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
		{
			var issue = operation.ValidateWellVpc(operation.Producer as WellHead);
			if (issue != null)
				AddNewIssue(issue, issues);
		}

		public static void ValidateWellVpc(Operation operation, WellHead well, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
		{
			var issue = operation.ValidateWellVpc(well);
			if (issue != null)
				AddNewIssue(issue, issues);
		}

		public static void AddNewIssue(this ValidationIssue issue, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
		{
			if (issue == null || issue.RootItem == null || issue.PropertyOwner == null || string.IsNullOrEmpty(issue.Property))
				return;
			// remove previous issue for the same rootItem and property owner
			ValidationIssueKey key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
			ValidationIssue existIssue;
			issues.TryRemove(key, out existIssue);
			issues.TryAdd(key, issue);
		}
		// Called on the dictionary as well: issues.AddNewIssue(issue).
		public static void AddNewIssue(this ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ValidationIssue issue)
		{
			AddNewIssue(issue, issues);
		}
		#endregion ValidationRule

		/// <summary>
		/// This method is used by child validators to validate model item.
		/// </summary>
		/// <param name="modelItem"></param>
		/// <param name="issues"></param>
		/// <param name="rules"></param>
		/// <param name="path"></param>
		/// <param name="rootItem"></param>
		/// <param name="excludedProps"></param>
		public static void ValidateByRule(ModelItem modelItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
			Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, IEnumerable<string> excludedProps = null)
		{
			PropertyInfo[] itemProperties = modelItem.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

			string actualPath = path ?? CoreResourceStrings.Validation_AnonymousObject;

			foreach (PropertyInfo itemProperty in itemProperties)
			{
				string propertyName = itemProperty.Name;
				if (excludedProps != null && excludedProps.Contains(propertyName))
				{
					continue;
				}

				if (HasValidationRule(modelItem, propertyName, rules, out ValidationRule rule))
				{
					path = actualPath + CoreResourceStrings.Validation_PathSeparator + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
					var issue = modelItem.ValidatePropertyWithRule(propertyName, rule, path, rootItem);
					if (issue != null)
					{
						var key = new ValidationIssueKey(rootItem, modelItem, propertyName);
						issues.TryAdd(key, issue);
					}
				}
			}
		}

		/// <summary>
		/// This method is used to check whether has validation rule defined.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="propertyName"></param>
		/// <param name="validationRules"></param>
		/// <param name="validationRule"></param>
		/// <returns>returns true if there are validation rules defined and returns false otherwise</returns>
		public static bool HasValidationRule(this IValidation item, string propertyName, Dictionary<ValidationRuleKey, ValidationRule> validationRules, out ValidationRule validationRule)
		{
			return item is ModelItem actualItem
				? HasValidationRule(actualItem, propertyName, validationRules, out validationRule)
				: HasValidationRule(item.GetType(), propertyName, validationRules, out validationRule);
		}

		public static bool HasValidationRule(ModelItem modelItem, string propertyName, Dictionary<ValidationRuleKey, ValidationRule> validationRules, out ValidationRule validationRule)
		{
			return HasValidationRule(modelItem.GetType(), propertyName, validationRules, out validationRule);
		}

		/// <summary>
		/// Find the validation rule with the validation key fit the keys in rules dictionary.
		/// </summary>
		/// <param name="itemType">The type you want to search the related validation key against.</param>
		/// <param name="propertyName">The property name which is also share the property key.</param>
		/// <param name="validationRules">The rules dictionary which should be keyed by validation key with rule content.</param>
		/// <param name="validationRule">The result will be returned in this out parameter.</param>
		/// <returns>A value indicated the key of rule by pair of type fullname and property name is found.</returns>
		public static bool HasValidationRule(this Type itemType, string propertyName, Dictionary<ValidationRuleKey, ValidationRule> validationRules, out ValidationRule validationRule)
		{
			validationRule = null;

			if (itemType == null)
			{
				return false;
			}

			for (Type type = itemType; type != null && type != typeof(ModelItem); type = type.BaseType)
			{
				if (validationRules.TryGetValue(new ValidationRuleKey(type.FullName, propertyName), out validationRule))
				{
					return true;
				}
			}

			Type[] typeInterfaces = itemType.GetInterfaces();

			foreach (Type typeInterface in typeInterfaces)
			{
				if (validationRules.TryGetValue(new ValidationRuleKey(typeInterface.FullName, propertyName), out validationRule))
				{
					return true;
				}
			}

			validationRule = null;
			return false;
		}

		/// <summary>
		/// Checks if the property contains any invalid characters and create the name validation issue accordingly.
		/// If invalidForUI is true, it creates a less restricted validation issue for the UI.
		/// Otherwise the validation issue is more strict.
		/// </summary>
		/// <param name="modelItem">The ModelItem whose property is to be checked for invalid characters.</param>
		/// <param name="issues">The issue collection to be updated with new issue if there are invalid characters in the property.</param>
		/// <param name="rules">The mapping between validation rule key and validation rules, which is used to retrieve validation rules.</param>
		/// <param name="rootItem">The root item of the validation.</param>
		/// <param name="pathPrefix">The path prefix of this item.</param>
		/// <param name="invalidForUI"></param>
		/// <param name="propertyName">The property to be checked for invalid characters.</param>
		public static void AddInvalidNameValidationIssue(ModelItem modelItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
			Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, string pathPrefix, bool invalidForUI = false, string propertyName = "Name")
		{
			if (HasValidationRule(modelItem, propertyName, rules, out ValidationRule ruleValue))
			{
				var path = ValidationPathHelper.GetPath(pathPrefix, ruleValue, propertyName);
				var message = invalidForUI ? CoreResourceStrings.Validation_NameCannotContainSpecialcharacter_LessStrict : CoreResourceStrings.Validation_NameCannotContainSpecialcharacter;
				ValidationIssue issue = new ValidationIssue(path, rootItem, propertyName, modelItem, null, ValidationMessageType.Others, message);
				var key = new ValidationIssueKey(rootItem, modelItem, propertyName);
				issues.TryAdd(key, issue);
			}
		}

		/// <summary>
		/// Adding a single validation issue to <see cref="issues"/> for the model item.
		/// </summary>
		/// <param name="modelItem">The model item will be validated.</param>
		/// <param name="issues">The validation result will be appended to.</param>
		/// <param name="rules">The rule set will be used to valid the item.</param>
		/// <param name="path">The path indicating where is the issues located.</param>
		/// <param name="rootItem">The root item in the runtime object model.</param>
		/// <param name="propertyName">The property name of the item of which will be validated.</param>
		/// <param name="validationName">The display name which will be used in the path and let validation higher level tips the validation issue origin.</param>
		public static void ValidateProperty(ModelItem modelItem,
			ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
			Dictionary<ValidationRuleKey, ValidationRule> rules,
			string path,
			ModelItem rootItem,
			string propertyName,
			string validationName)
		{
			var previousPath = StringHelper.IsEmptyOrWhiteSpace(path) ? CoreResourceStrings.Validation_AnonymousObject : path;
			if (HasValidationRule(modelItem, propertyName, rules, out var itemSciVaporPressureRule))
			{
				path = ValidationPathHelper.GetPath(previousPath, validationName);
				var issue = modelItem.ValidatePropertyWithRule(propertyName, itemSciVaporPressureRule, path, rootItem);
				if (issue != null)
				{
					var key = new ValidationIssueKey(rootItem, modelItem, propertyName);
					issues.TryAdd(key, issue);
				}
			}
		}
	}
	#endregion Validation extensions
}
