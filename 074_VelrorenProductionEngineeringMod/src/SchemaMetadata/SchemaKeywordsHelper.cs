/*
 * Holds string constants used as schema metadata keywords; because they are const, their values
 * are copied into each calling assembly when it is compiled, so changing one needs those callers
 * rebuilt.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata
{
	public static class SchemaKeywordsHelper
	{
		#region Schema Metadata Keywords/Labels

		public const string AttributeLabel = "Attribute";

		public const string KeyLabel = "Key";

		public const string TargetLabel = "Target";

		public const string Program_TypeLabel = "Program_Type";

		public const string MeasurementLabel = "Measurement";

		public const string InverseLabel = "Inverse";

		public const string CustomLabel = "Custom";

		public const string DescriptionLabel = "Description";

		public const string ApiIdLabel = "ApiId";
		/// <summary>
		/// Unlike the other labels, this one's text differs from its field name by the added
		/// ForWebApi.
		/// </summary>
		public const string IsDateSupportedLabel = "IsDateSupportedForWebApi";
		#endregion
	}
}
