using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Rules;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{    /// <summary>
/// Description of the meta model.
/// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        private void DefineVersionBuildEntity()
        {
            var _ = new Entity(this, _42079, GetEntity(Constants.MODELVERSIONENTITY), false, "", EntityModifier.FINAL, EntityScope.GLOBAL);_.SetAttributes(new IAttributeDefinition[]{new Attribute(_, Constants.RADIXNAME, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{RepresentationTypes.USER_VISIBLE, 0, CategoryNames.CATEGORY, ChangeableType.SYSTEM}),new Attribute(_, _54300, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{RepresentationTypes.USER_VISIBLE, 0, CategoryNames.CATEGORY, ChangeableType.SYSTEM}),new Attribute(_, _55030, QueryDataTypes.INTEGER, Optionality.OPTIONAL, _27652, new object[]{RepresentationTypes.USER_VISIBLE, 0, RepresentationTypes.AUITYPE, RepresentationTypes.INTEGERAUITYPE, CategoryNames.CATEGORY, ChangeableType.SYSTEM}),new Attribute(_, _22725, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{RepresentationTypes.USER_VISIBLE, 0, CategoryNames.CATEGORY, ChangeableType.SYSTEM}),new Attribute(_, _47734, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{RepresentationTypes.USER_VISIBLE, 0, CategoryNames.CATEGORY, ChangeableType.SYSTEM}),new Attribute(_, _4565, QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{RepresentationTypes.USER_VISIBLE, 0, CategoryNames.CATEGORY, ChangeableType.SYSTEM}),new Attribute(_, _29695, QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{RepresentationTypes.USER_VISIBLE, 0, CategoryNames.CATEGORY, ChangeableType.SYSTEM})}, GetEntity(Constants.MODELVERSIONENTITY).Attributes);_.SetKeys(new EntityKey(Constants.UIDATTRIBUTE, EntityKeyType.PRIMARY, new[]{_.GetAttribute(Constants.UIDATTRIBUTE)}), new IEntityKey[0], new IEntityKey[]{new EntityKey(Constants.IDVERSIONATTRIBUTE, EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute("majorBuild")}),new EntityKey(_42560, EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute(_4565)}),new EntityKey(_40180, EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute("revisionBuild")}),new EntityKey(Constants.MODELNAMEATTRIBUTE, EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute(_29695)}),new EntityKey(_49299, EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș")}),new EntityKey("ƹưƺƿƸƿƾƶƺƻƸƧƹƽƲƶƺƹƺƻƿƲ", EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute("currentRevisionBuild")}),new EntityKey(_35379, EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute("lastMajorBuild")}),new EntityKey(_42272, EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute("lastMinorBuild")}),new EntityKey("ƵƾƻƿƸƿƾƶƺƻƸƧƹƽƲƶƺƹƺƻƿƲ", EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute("lastRevisionBuild")})});_.SetRelationships(new[]{new Relationship(this, _42560, false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, _, _.ForeignKeys[1], Cardinality.ZERO_OR_ONE, _9062, Constants.UIDATTRIBUTE, false, true),new Relationship(this, Constants.MODELNAMEATTRIBUTE, false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, _, _.ForeignKeys[3], Cardinality.ZERO_OR_ONE, "ǈǟǖǁǬǨǽǝǻǨǧǺǯǬǻǆǹǽǠǦǧǺ", Constants.UIDATTRIBUTE, false, true)}, GetEntity(Constants.MODELVERSIONENTITY).Relationships);AddEntity(_42079, _);
        }

        private void DefineVersionedResourceEntity()
        {
            var _ = new Entity(this, _41105, GetEntity(Constants.ABSTRACTWELLDOMAINRESOURCEENTITY), false, XmlType, EntityModifier.INSTANTIABLE, EntityScope.GLOBAL);_.SetAttributes(new IAttributeDefinition[]{new Attribute(_, "version", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "ϿϞψϘωϒϋϏϒϔϕΛϒψΛϖϒψψϒϕϜΛϒϕΛϖϞϏϚΛϟϚϏϚ", new object[]{RepresentationTypes.USER_VISIBLE, 0, RepresentationTypes.AUITYPE, _42079, CategoryNames.CATEGORY, ChangeableType.MUTABLE})}, GetEntity(Constants.ABSTRACTWELLDOMAINRESOURCEENTITY).Attributes);_.SetKeys(new EntityKey(Constants.UIDATTRIBUTE, EntityKeyType.PRIMARY, new[]{_.GetAttribute(Constants.UIDATTRIBUTE),_.GetAttribute(Constants.MODELNAMEATTRIBUTE),_.GetAttribute("version")}), new IEntityKey[0], new IEntityKey[]{new EntityKey(_24464, EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute(Constants.UIDATTRIBUTE),_.GetAttribute("version")}),new EntityKey("Ư̸ƿ̼ƿ̸Ǝơ̼̺̼̿ưƧơƹ̸̸̸ǆ", EntityKeyType.FOREIGN, new IAttributeDefinition[]{_.GetAttribute(Constants.UIDATTRIBUTE),_.GetAttribute(Constants.MODELNAMEATTRIBUTE)})});_.SetRelationships(new Relationship[0], GetEntity(Constants.ABSTRACTWELLDOMAINRESOURCEENTITY).Relationships);AddEntity(_41105, _);
        }
    }
}
