using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for a set of records with fixed list of fields
	/// </summary>
    [ComVisible(false)]
    public interface IFieldSet : ISet, IIdentifier
	{
		List<IField> Fields { get; }

		/// <summary>
		/// KeyField marks the field that identifies records in this set.
		/// </summary>
		IField KeyField { get; set; }

        IField FindField(string name);

        List<IField> GetFields(FieldType fieldType);

        List<String> GetFieldNames();

        List<String> GetStandardFieldNames();
    }
}
