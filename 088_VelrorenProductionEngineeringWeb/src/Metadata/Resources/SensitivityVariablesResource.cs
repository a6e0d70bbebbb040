/*
 * Wraps a list of sensitivity variable entries under one key and describes that list for clients.
 * The static MetaData is built on first read and cached. It declares a single POST that takes the
 * empty request class and a query string carrying an id. It also declares a list property typed by
 * SensitivityVariableEntryResource's metadata and a warnings list of strings.
 */
#region

using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

#endregion

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Sensitivity variable meta data.
    /// </summary>
    public class SensitivityVariablesResource : ResourceBase
    {
        #region Constants

        private const string ClassName = "SensitivityVariables";

        /// <summary>
        /// Holds the same text as ClassName, so the operation name, the list key and the class name
        /// all read SensitivityVariables. VariablesLinkName adds a dollar sign in front, giving
        /// $SensitivityVariables.
        /// </summary>
        private const string Variables = "SensitivityVariables";

        /// <summary>
        /// Passed as given to GetUri together with the operation name; the {id} part is a literal
        /// placeholder inside this text.
        /// </summary>
        private const string QueryString = "operation=Node?id={id}";

        public const string VariablesLinkName = "$" + Variables;

        #endregion

        #region Static Fields

        protected static DomainObjectMetadata _metaData;

        #endregion

        #region Constructors and Destructors
        public SensitivityVariablesResource(IEnumerable<SensitivityVariableEntryResource> variables)
        {
            this.Add(Variables, variables);
        }

        /// <summary>
        /// Meta data for the <see cref="SensitivityVariablesResource"/> .
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // The only operation is a POST, and its declared input is the empty request class.
                // The id travels in the query string template rather than in an input type.
                var operations = new[] 
                                     {
                    new SupportedOperationMetadata(
                        Variables,
                        "Gets the sensitivity variables",
                        SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName(Variables),
                        GetUri(Variables, QueryString))
                        { InputType = EmptyRequestResource.MetaData.ClassMetaName, }
                                     };


                _metaData = new DomainObjectMetadata(
                    ClassName, 
                    typeof(SensitivityVariablesResource).FullName, 
                    operations) { Description = "Sensitibity variable" };

                // ParentName uses Variables here, which has the same value as ClassName.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Variables, 
                            Type = DomainObjectPropertyType.listObject, 
                            CustomType = SensitivityVariableEntryResource.MetaData.ClassMetaName, 
                            Target = typeof(SensitivityVariableEntryResource).Name, 
                            Description = "collection of sensitivity variables.", 
                            ParentName = Variables
                        });

                // Warnings is inherited, and its ParentName is read from the built object's Name.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Warnings,
                        Type = DomainObjectPropertyType.listObject,
                        CustomType = "http://www.w3.org/2001/XMLSchema#string",
                        Description = "Sensitivity variables warnings.",
                        ParentName = _metaData.Name
                    });

                return _metaData;
            }
        }

        #endregion
    }
}
