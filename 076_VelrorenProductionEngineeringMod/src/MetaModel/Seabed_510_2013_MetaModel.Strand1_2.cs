/*
 * Defines the meta-model entity Strand_1_2 on top of the existing Coupling entity and registers it
 * with the model. The steps run in order: create the entity, add its attributes, set the key, set
 * the relationships and the restricting relationships, then add it. Coupling, SegmentConnection
 * and SegmentPlacement are looked up by name, so their definitions must be available first.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System.Diagnostics.CodeAnalysis;



namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {

    /// <summary>
    /// Production Engineering Infrastructure Model defining the meta-definitions. This class contains the meta-model itself.
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase {

        private void DefineStrand_1_2Entity() {
            #region --- [Strand_1_2] ---
            EntityDefinitionBase entityStrand_1_2 = new Entity(this, @"Strand_1_2", GetEntity(@"Coupling"), false, String.Empty, EntityModifier.FINAL, EntityScope.ENGINE_SIZING);
            // All three new attributes are optional; Coupling's attributes are passed beside them
            // as the second argument.
            entityStrand_1_2.SetAttributes(new IAttributeDefinition[] {
                new Attribute(entityStrand_1_2, @"number_of_segments", QueryDataTypes.INTEGER, Optionality.OPTIONAL, String.Empty, 0, @"NUMBER_SEGMENTS", ChangeableType.SystemChangeable),
                new Attribute(entityStrand_1_2, @"length_of_segment", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, String.Empty, 0, ChangeableType.SystemChangeable),
                new Attribute(entityStrand_1_2, @"submerged_weight_vector", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, String.Empty, 0, ChangeableType.SystemChangeable)
            }, GetEntity(@"Coupling").Attributes);

            // The primary key fetches number_of_segments through GetAttribute, so this must follow
            // SetAttributes; both further key arrays are empty.
            entityStrand_1_2.SetKeys(new EntityKey(@"StrandKey", EntityKeyType.PRIMARY, new IAttributeDefinition[]{
                entityStrand_1_2.GetAttribute(@"number_of_segments")}), 
                new IEntityKey[] {}, new IEntityKey[] {});

            // The entity adds no relationships of its own and takes Coupling's.
            entityStrand_1_2.SetRelationships(new IRelationship[0], GetEntity(@"Coupling").Relationships);

            // The strand relationships of SegmentConnection and SegmentPlacement become this
            // entity's restricting relationships.
            entityStrand_1_2.SetRestrictingRelationships(
                new IRelationship[] {GetEntity(@"SegmentConnection").GetRelationship(@"strand"), 
                GetEntity(@"SegmentPlacement").GetRelationship(@"strand")}
            );

            AddEntity(@"Strand_1_2", entityStrand_1_2);
            #endregion --- [Strand_1_2] ---
        }
    } // Class

} // Namespace
