/*
 * Builds and registers three entity definitions in the model's metadata: wire entries, STTUs and
 * buoys. Each initializer follows the same order: create the entity under a named parent fetched
 * with GetEntity, add its own attributes ahead of the parent's, define keys from those attributes
 * by name, inherit the parent's relationships, then register it with AddEntity. A parent has to be
 * reachable through GetEntity before its child's initializer runs.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Validation;
using QueryDataTypes = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes;
using MetaData = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Defines the instantiable wire-entries entity, which derives from the entity registered
        /// as "Entity".
        /// </summary>
        private void InitializeWireEntriesEntity(){
                // The third argument is the parent definition; the same GetEntity("Entity") lookup
                // below supplies the attributes and relationships it passes on.
                EntityDefinitionBase entity=new Seabed_510_2013_MetaModel.Entity(this,"Seabed_510_2013WireEntries",GetEntity("Entity"),false,"",EntityModifier.INSTANTIABLE,(EntityScope)1);
                // Each attribute's trailing object array is a flat list of name/value pairs, here
                // a DefaultValue of 0 and a ChangeableType that lets users edit the value.
                entity.SetAttributes(new IAttributeDefinition[]{
                new Seabed_510_2013_MetaModel.Attribute(entity,"EntryName",QueryDataTypes.NVARCHAR,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                    },GetEntity("Entity").Attributes);
                                    // Keys fetch attributes by name through entity.GetAttribute,
                                    // so this call has to follow SetAttributes. The primary key is
                                    // the single "Oid" attribute, no keys go in the second array,
                                    // and four foreign keys each wrap one named attribute.
                                    entity.SetKeys(new EntityKey("Oid",EntityKeyType.PRIMARY,new IAttributeDefinition[]{entity.GetAttribute("Oid")}),new IEntityKey[]{             },new IEntityKey[]{             new EntityKey("AppliedStress",EntityKeyType.FOREIGN,new IAttributeDefinition[]{entity.GetAttribute("AppliedStressConversionGroup")}),new EntityKey("MaximumTension",EntityKeyType.FOREIGN,new IAttributeDefinition[]{entity.GetAttribute("MaximumTensionConversionGroup")}),new EntityKey("MaximumDepth",EntityKeyType.FOREIGN,new IAttributeDefinition[]{entity.GetAttribute("MaximumDepthConversionGroup")}),new EntityKey("WireMaterial",EntityKeyType.FOREIGN,new IAttributeDefinition[]{entity.GetAttribute("WireMaterialAttribute")})});
                                    // No relationships are added here; the entity only carries
                                    // over those of its parent.
                                    entity.SetRelationships(new IRelationship[]{             },GetEntity("Entity").Relationships);
                // The registration name matches the name passed to the constructor.
                AddEntity("Seabed_510_2013WireEntries",entity);}

        /// <summary>
        /// Defines the instantiable STTU entity, which derives from "Aggregation" rather than
        /// "Entity".
        /// </summary>
        private void InitializeSttusEntity(){
                EntityDefinitionBase entity=new Seabed_510_2013_MetaModel.Entity(this,"Seabed_510_2013STTUs",GetEntity("Aggregation"),false,"",EntityModifier.INSTANTIABLE,(EntityScope)1);
                // Nine user-editable attributes, all optional with a default of 0, mix INTEGER
                // codes with DOUBLE values; STTUType and Ycurtype also carry a ListOfValues entry
                // in their option pairs.
                entity.SetAttributes(new IAttributeDefinition[]{
                new Seabed_510_2013_MetaModel.Attribute(entity,"LineType",QueryDataTypes.INTEGER,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"MaxCont",QueryDataTypes.DOUBLE,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"MinCont",QueryDataTypes.DOUBLE,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"STTUType",QueryDataTypes.INTEGER,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ListOfValues",string.Empty,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"UserValueDepthOffset",QueryDataTypes.DOUBLE,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"UserValueFunct",QueryDataTypes.DOUBLE,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"UserValueOffset",QueryDataTypes.DOUBLE,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"Xtype",QueryDataTypes.INTEGER,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"Ycurtype",QueryDataTypes.INTEGER,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ListOfValues",string.Empty,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                    },GetEntity("Aggregation").Attributes);
                                    // Only the "Oid" primary key is set; both other key arrays are
                                    // empty.
                                    entity.SetKeys(new EntityKey("Oid",EntityKeyType.PRIMARY,new IAttributeDefinition[]{entity.GetAttribute("Oid")}),new IEntityKey[]{             },new IEntityKey[]{             });
                                    // Relationships come only from the "Aggregation" parent.
                                    entity.SetRelationships(new IRelationship[]{             },GetEntity("Aggregation").Relationships);
                AddEntity("Seabed_510_2013STTUs",entity);}

        /// <summary>
        /// Defines the buoys entity, which derives from "Id102".
        /// </summary>
        private void InitializeBuoysEntity(){
                // EntityModifier.ABSTRACT sets this entity apart from the two instantiable ones
                // above.
                EntityDefinitionBase entity=new Seabed_510_2013_MetaModel.Entity(this,"Seabed_510_2013_Buoys",GetEntity("Id102"),false,"",EntityModifier.ABSTRACT,(EntityScope)1);
                // WetWeight and WetForce pass their own name as the fifth constructor argument,
                // where every other attribute in this file passes an empty string.
                entity.SetAttributes(new IAttributeDefinition[]{
                new Seabed_510_2013_MetaModel.Attribute(entity,"Type",QueryDataTypes.INTEGER,Optionality.OPTIONAL,"",new object[]{"DefaultValue",0,"ListOfValues",string.Empty,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"WetWeight",QueryDataTypes.DOUBLE,Optionality.OPTIONAL,"WetWeight",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                new Seabed_510_2013_MetaModel.Attribute(entity,"WetForce",QueryDataTypes.DOUBLE,Optionality.OPTIONAL,"WetForce",new object[]{"DefaultValue",0,"ChangeableType",ChangeableType.CHANGEABLE_BY_USER}),
                    },GetEntity("Id102").Attributes);
                                    // Same key layout as the STTU entity: "Oid" primary key only.
                                    entity.SetKeys(new EntityKey("Oid",EntityKeyType.PRIMARY,new IAttributeDefinition[]{entity.GetAttribute("Oid")}),new IEntityKey[]{             },new IEntityKey[]{             });
                                    // Relationships are inherited unchanged from "Id102".
                                    entity.SetRelationships(new IRelationship[]{             },GetEntity("Id102").Relationships);
                // Unlike the other two registration names, this one has an underscore before
                // "Buoys"; a lookup must use this exact spelling.
                AddEntity("Seabed_510_2013_Buoys",entity);}
    }
}
