/*
 * Wraps the list of boundary conditions from a reset as a dictionary-backed resource. Once, it
 * publishes a schema with a POST operation whose input is the empty request schema. The schema
 * declares the Conditions list against the node base class metadata, and it also declares a
 * Warnings property whose key comes from ResourceBase.
 */
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    public class ResetBoundaryConditionsResource : ResourceBase
    {
        private const string ClassName = "ResetBoundaryConditions";

        private const string Conditions = "Conditions";
        /// <summary>
        /// Starts with the ResourceBase.RootRelation prefix "$" used for action link relations,
        /// followed by this class's name.
        /// </summary>
        public const string VariablesLinkName = "$ResetBoundaryConditions";

        /// <summary>
        /// GetUri produces "/api/ResetBoundaryConditions?operation=Node?id={id}"; everything after
        /// the first '?' is this string exactly as written.
        /// </summary>
        private const string QueryString = "operation=Node?id={id}";

        #region Public Overrides

        public ResetBoundaryConditionsResource(IEnumerable<object> conditions)
        {
            // Conditions are typed as plain objects, so any condition can be stored here; the
            // schema describes them with NodeBaseClassResource's metadata.
            Add(Conditions, conditions);
        }

        #endregion

        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Provides the definition of the ResetBoundaryConditionsResource resource.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName,
                        "Resets the boundary conditions",
                        SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName, QueryString))
                    {
                        // The POST declares the empty request schema as its input, so callers send
                        // no fields.
                        InputType = EmptyRequestResource.MetaData.ClassMetaName
                    }
                };

                _metaData = new DomainObjectMetadata(ClassName,
                    typeof(ResetBoundaryConditionsResource).FullName, supportedOperations)
                {
                    Description = "Reset conditions"
                };
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Conditions,
                    Type = DomainObjectPropertyType.Object,
                    CustomType = NodeBaseClassResource.MetaData.ClassMetaName,
                    Target = typeof(ResetBoundaryConditionsResource).Name,
                    Description = "list of boundary conditions.",
                    ParentName = ClassName
                });

                // Warnings is the inherited constant "Warnings", the name
                // ResourceBase.HasWarningsProperty searches for. The constructor stores no value
                // under it. Its parent name is read from the metadata object just built rather
                // than from ClassName.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Warnings,
                    Type = DomainObjectPropertyType.Object,
                    CustomType = Core.PrimitiveTypes.String,
                    Description = "Sensitivity variables warnings.",
                    ParentName = _metaData.Name
                });

                return _metaData;
            }
        }
    }
}
