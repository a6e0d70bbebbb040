/*
 * Registers three entity definitions in the seabed metamodel, each built the same way. A new
 * final, system-scoped entity is derived from a base entity looked up by name. It gets its own
 * attributes merged with the base attributes, a primary key on OID plus foreign keys, and
 * relationships merged with the base relationships, and is then added to the model under its name.
 * Order matters inside each method, because keys look up attributes installed by SetAttributes and
 * relationships index into the foreign keys that SetKeys creates.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Declares eight optional double-valued measurements and an optional integer
        /// SoilPropertyId, all carrying the same not-audited, privileged read-write metadata array.
        /// </summary>
        private void AddEntity_SeabedStructuralAttributes()
        {
            EntityDefinitionBase entity = new Entity(this, "Seabed_StructuralAttributes", GetEntity("EPM_InformationBase"), false, "", EntityModifier.FINAL, EntityScope.SYSTEM);
            // OID is not listed here; the primary key below expects to find it among the base
            // attributes passed as the second argument.
            entity.SetAttributes(new[]
            {
                new Attribute(entity, "Surf_Temp_Updated", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "Seabed_Temp_Updated", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "Seabed_Temp_Reference", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "Seabed_Digging_Temp_Difference", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "Seabed_Seasonal_Temp_Variation", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "Burial_Time_Constant", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "Seabed_Thermal_Conductivity", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "Water_Current_Velocity", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "SoilPropertyId", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
            }, GetEntity("EPM_InformationBase").Attributes);
            // The empty middle array adds no keys of that kind; the single foreign key is named
            // EPM_InformationID but is built over the SoilPropertyId attribute.
            entity.SetKeys(new EntityKey("OID", EntityKeyType.PRIMARY, new[] { entity.GetAttribute("OID") }), new IEntityKey[] { },
                new IEntityKey[] { new EntityKey("EPM_InformationID", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("SoilPropertyId") }) });
            // ForeignKeys[0] is the key created just above, so SetKeys must run first; the
            // relationship is a composition with cardinalities zero-or-more and zero-or-one, and
            // it passes an empty string where SeabedSnapshot passes a name.
            entity.SetRelationships(new[]
            {
                new Relationship(this, "EPM_InformationID", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "", "OID", true, false),
            }, GetEntity("EPM_InformationBase").Relationships);
            // The registration name repeats the name given to the constructor, keeping both
            // lookups consistent.
            AddEntity("Seabed_StructuralAttributes", entity);
        }

        /// <summary>
        /// Derives the snapshot from the calculation-related file base, adding a tinyint-array
        /// RawData, a free-text Note and two optional integer references.
        /// </summary>
        private void AddEntity_SeabedSnapshot()
        {
            EntityDefinitionBase entity = new Entity(this, "SeabedSnapshot", GetEntity("EPM_DataCalculationRelatedFileBase"), false, "", EntityModifier.FINAL, EntityScope.SYSTEM);
            entity.SetAttributes(new[]
            {
                new Attribute(entity, "RawData", QueryDataTypes.TINYINT_ARRAY, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "Note", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "Seabed_Structural_Attributes_Type_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
                new Attribute(entity, "SoilPropertyID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
            }, GetEntity("EPM_DataCalculationRelatedFileBase").Attributes);
            // The foreign key takes the name Seabed_Structural_Attributes_Type_ID but covers
            // SoilPropertyID, so the attribute of that same name is not part of any key here.
            entity.SetKeys(new EntityKey("OID", EntityKeyType.PRIMARY, new[] { entity.GetAttribute("OID") }), new IEntityKey[] { },
                new IEntityKey[] { new EntityKey("Seabed_Structural_Attributes_Type_ID", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("SoilPropertyID") }) });
            // Again indexes ForeignKeys[0], the only foreign key defined above, and passes
            // SeabedSnapshots as the extra name that the structural attributes relationship leaves
            // empty.
            entity.SetRelationships(new[]
            {
                new Relationship(this, "Seabed_Structural_Attributes_Type_ID", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "SeabedSnapshots", "OID", true, false),
            }, GetEntity("EPM_DataCalculationRelatedFileBase").Relationships);
            AddEntity("SeabedSnapshot", entity);
        }

        /// <summary>
        /// Derives the temperature profile from the pressure regime entity and adds only a Note,
        /// the one attribute in this class with an explicit NVARCHAR(2000) type string.
        /// </summary>
        private void AddEntity_SeabedTemperatureProfile()
        {
            EntityDefinitionBase entity = new Entity(this, "Seabed_Temperature_Profile", GetEntity("EPM_PressureRegime"), false, "", EntityModifier.FINAL, EntityScope.SYSTEM);
            entity.SetAttributes(new[]
            {
                new Attribute(entity, "Note", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "NVARCHAR(2000)", new object[] { "NOT_AUDITED_ATTRIBUTE", 0, "ChangeableType", ChangeableType.READ_WRITE_WITH_PRIVILEGE }),
            }, GetEntity("EPM_PressureRegime").Attributes);
            // Each of the three foreign keys covers an attribute of the same name. Only Note is
            // declared in this method, so GetAttribute has to find these among the pressure regime
            // attributes passed in.
            entity.SetKeys(new EntityKey("OID", EntityKeyType.PRIMARY, new[] { entity.GetAttribute("OID") }), new IEntityKey[] { },
                new IEntityKey[] { new EntityKey("Seabed_HF_Profiles_Values_SSPAT_ID", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("Seabed_HF_Profiles_Values_SSPAT_ID") }),
                    new EntityKey("SeabedSnapshot_ID", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("SeabedSnapshot_ID") }),
                    new EntityKey("Step_009_Temp_Profile_ID", EntityKeyType.FOREIGN, new[] { entity.GetAttribute("Step_009_Temp_Profile_ID") }) });
            // The empty array adds no relationships of its own, so none of the three foreign keys
            // above gets a relationship here, and the entity carries only the inherited ones.
            entity.SetRelationships(new IRelationship[] { }, GetEntity("EPM_PressureRegime").Relationships);
            AddEntity("Seabed_Temperature_Profile", entity);
        }
    }
}
