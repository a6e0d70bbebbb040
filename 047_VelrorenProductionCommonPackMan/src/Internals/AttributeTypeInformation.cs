/*
 * Records which attribute classes mark assemblies, modules and components as plug-ins, and turns a
 * matching attribute on a target into a display name and description.
 * AttributeTypeInformationCollection holds the registrations and matches an attribute type against
 * them by walking its base-class names, so subclasses of a registered attribute also match.
 * Binding pairs the first matching registration with the attribute's data and its target, which is
 * either a type or an assembly. The bound object then reads the configured name and description
 * arguments, falling back to DisplayNameAttribute, DescriptionAttribute and the target's own name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.PackMan.Internals;

namespace Velroren.Production.Common.PackMan.Internals
{
	class AttributeTypeInformation
	{
		/// <summary>
		/// Only the attribute type's full name is kept, so all later matching is by name;
		/// AttributeConstructorArgument parses each selector string.
		/// </summary>
		public AttributeTypeInformation(PlugInAttributeKind kind, Type attributeType, string nameArgument = null, string descriptionArgument = null)
		{
			this.Kind = kind;
			this.AttributeTypeName = attributeType.FullName;
			this.NameArgument = new AttributeConstructorArgument(nameArgument);
			this.DescriptionArgument = new AttributeConstructorArgument(descriptionArgument);
		}

		public PlugInAttributeKind Kind { get; set; }
		public string AttributeTypeName { get; set; }
		public AttributeConstructorArgument NameArgument { get; set; }
		public AttributeConstructorArgument DescriptionArgument { get; set; }
	}

	class AttributeTypeInformationCollection : List<AttributeTypeInformation>
	{
		/// <summary>
		/// Registration is keyed on kind plus exact full name. A second Add for the same pair is
		/// ignored, so the first name and description selectors stay in force.
		/// </summary>
		public void Add(PlugInAttributeKind kind, Type attributeType, string nameArgument, string descriptionArgument)
		{
			string attributeTypeName = attributeType.FullName;
			AttributeTypeInformation existing = this.FirstOrDefault(
				(AttributeTypeInformation ai) => (ai.Kind == kind) && (ai.AttributeTypeName == attributeTypeName));

			if (existing == null)
			{
				this.Add(new AttributeTypeInformation(kind, attributeType, nameArgument, descriptionArgument));
			}
		}

		/// <summary>
		/// True when the attribute type, or any class it derives from, is registered under the
		/// given kind.
		/// </summary>
		public bool ContainsAttributeType(PlugInAttributeKind kind, Type attributeType)
		{
			return this.FirstOrDefault(
				(AttributeTypeInformation ai) => (ai.Kind == kind) && (attributeType.ReflectionOnlyDerivesFrom(ai.AttributeTypeName))) != null;
		}

		public bool ContainsAssemblyAttributeType(Type attributeType)
		{
			return ContainsAttributeType(PlugInAttributeKind.Assembly, attributeType);
		}

		public bool ContainsModuleAttributeType(Type attributeType)
		{
			return ContainsAttributeType(PlugInAttributeKind.Module, attributeType);
		}

		public bool ContainsComponentAttributeType(Type attributeType)
		{
			return ContainsAttributeType(PlugInAttributeKind.Component, attributeType);
		}

		/// <summary>
		/// Uses the first registration in list order whose name appears in the attribute type's
		/// base chain, and returns null when no registration of that kind matches.
		/// </summary>
		public BoundAttributeTypeInformation BindAttributeType(PlugInAttributeKind kind, Type attributeType, Assembly target, CustomAttributeData attributeData)
		{
			var attrInfo = this.FirstOrDefault(
				(AttributeTypeInformation ai) => (ai.Kind == kind) && attributeType.ReflectionOnlyDerivesFrom(ai.AttributeTypeName));

			if (attrInfo == null)
				return null;

			return new BoundAttributeTypeInformation(target, attributeData, attrInfo);
		}

		public BoundAttributeTypeInformation BindAttributeType(PlugInAttributeKind kind, Type attributeType, Type target, CustomAttributeData attributeData)
		{
			var attrInfo = this.FirstOrDefault(
				(AttributeTypeInformation ai) => (ai.Kind == kind) && attributeType.ReflectionOnlyDerivesFrom(ai.AttributeTypeName));

			if (attrInfo == null)
				return null;

			return new BoundAttributeTypeInformation(target, attributeData, attrInfo);
		}

		public BoundAttributeTypeInformation BindAssemblyAttributeType(Type attributeType, Assembly targetAssembly, CustomAttributeData attributeData)
		{
			return BindAttributeType(PlugInAttributeKind.Assembly, attributeType, targetAssembly, attributeData);
		}

		public BoundAttributeTypeInformation BindModuleAttributeType(Type attributeType, Type targetType, CustomAttributeData attributeData)
		{
			return BindAttributeType(PlugInAttributeKind.Module, attributeType, targetType, attributeData);
		}

		public BoundAttributeTypeInformation BindComponentAttributeType(Type attributeType, Type targetType, CustomAttributeData attributeData)
		{
			return BindAttributeType(PlugInAttributeKind.Component, attributeType, targetType, attributeData);
		}
	}

	/// <summary>
	/// Only one of TargetType and TargetAssembly is set, depending on which constructor is used;
	/// GetName and GetDescription pick the target by checking TargetType for null.
	/// </summary>
	class BoundAttributeTypeInformation
	{
		public BoundAttributeTypeInformation(Type targetType, CustomAttributeData attributeData, AttributeTypeInformation attributeInformation)
		{
			if (targetType == null)
				throw new ArgumentNullException("targetType");

			this.TargetType = targetType;
			this.AttributeData = attributeData;
			this.AttributeInformation = attributeInformation;
		}

		public BoundAttributeTypeInformation(Assembly targetAssembly, CustomAttributeData attributeData, AttributeTypeInformation attributeInformation)
		{
			if (targetAssembly == null)
				throw new ArgumentNullException("targetAssembly");

			this.TargetAssembly = targetAssembly;
			this.AttributeData = attributeData;
			this.AttributeInformation = attributeInformation;
		}

		public Type TargetType { get; private set; }
		public Assembly TargetAssembly { get; private set; }
		public CustomAttributeData AttributeData { get; private set; }
		public AttributeTypeInformation AttributeInformation { get; private set; }

		public string GetName(IStatus status)
		{
			if (status == null)
				throw new ArgumentNullException("status");

			string name = null;
			
			// The configured argument is read even when a DisplayNameAttribute later overrides it,
			// so its warnings still reach status.
			if ((this.AttributeInformation != null) && (this.AttributeData != null))
			{
				name = this.AttributeInformation.NameArgument.GetArgumentValue(this.AttributeData, status);
			}

			var attributeData = (this.TargetType != null) ?
				CustomAttributeData.GetCustomAttributes(this.TargetType) :
				CustomAttributeData.GetCustomAttributes(this.TargetAssembly);

			// Precedence runs as follows: a one-argument DisplayNameAttribute on the target wins,
			// then the configured name argument, then the type's short name or the assembly's
			// simple name. For example, a class Acme.Tool marked DisplayName("Tool Kit") is named
			// "Tool Kit". Without that attribute, and with an empty configured argument, it is
			// named "Tool".
			string displayNameAttrValue = AttributeConstructorArgument.GetSingleConstructorArgument(attributeData,
				"System.ComponentModel.DisplayNameAttribute");

			if (!String.IsNullOrEmpty(displayNameAttrValue))
			{
				name = displayNameAttrValue;
			}
			else if (String.IsNullOrEmpty(name))
			{
				name = (this.TargetType != null) ?
					this.TargetType.Name :
					this.TargetAssembly.GetName().Name;
			}

			return name ?? String.Empty;
		}

		public string GetDescription(IStatus status)
		{
			if (status == null)
				throw new ArgumentNullException("status");

			string description = String.Empty;

			if ((this.AttributeInformation != null) && (this.AttributeData != null))
			{
				description = this.AttributeInformation.DescriptionArgument.GetArgumentValue(this.AttributeData, status);
			}

			// Unlike GetName, the configured argument takes precedence here, and
			// DescriptionAttribute is read only when that argument yields nothing. With neither,
			// the result is an empty string.
			if (String.IsNullOrEmpty(description))
			{
				var attributeData = (this.TargetType != null) ?
			CustomAttributeData.GetCustomAttributes(this.TargetType) :
			CustomAttributeData.GetCustomAttributes(this.TargetAssembly);

				string attrValue = AttributeConstructorArgument.GetSingleConstructorArgument(attributeData,
					"System.ComponentModel.DescriptionAttribute");

				if (!String.IsNullOrEmpty(attrValue))
				{
					description = attrValue;
				}
			}

			return description ?? String.Empty;
		}
	}
}
