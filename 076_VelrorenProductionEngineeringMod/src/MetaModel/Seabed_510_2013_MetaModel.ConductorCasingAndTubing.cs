/*
 * Registers three metamodel entities, Conductor, Csg and WellTubing, each built on the
 * BaseSubsystemCriteria entity and added to the model under its own name. Each method follows the
 * same sequence: create the entity against its base, merge its own attributes with the base's,
 * declare a primary key on Guid and one foreign key, attach one composition relationship to a
 * parent entity, then register it. The steps build on state held by the entity, so their order
 * matters, and BaseSubsystemCriteria must already be registered because GetEntity looks it up
 * several times.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Defines Conductor as a child of Well, adding only OD and Quantity to what the base
        /// supplies.
        /// </summary>
        private void DefineConductor()
        {
            // The base entity is looked up here and again for SetAttributes and SetRelationships,
            // so all three calls depend on BaseSubsystemCriteria being present.
            var entity = new Seabed_510_2013_MetaModel.Entity(this, @"Conductor",
                this.GetEntity(@"BaseSubsystemCriteria"), false, @"", EntityModifier.FINAL, EntityScope.Context);
            // The base attribute list is passed alongside the local ones. Guid is not declared
            // locally, so the GetAttribute("Guid") call below succeeds only if Guid comes from
            // this inherited list. Every attribute is optional and gets the same four-element
            // settings array. Quantity alone has an empty label, while the others repeat their
            // names.
            entity.SetAttributes(new[]
            {
                new Seabed_510_2013_MetaModel.Attribute(entity, @"OD", QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL, @"OD", new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration }),
                new Seabed_510_2013_MetaModel.Attribute(entity, @"Quantity", QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL, @"", new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration })
            }, this.GetEntity(@"BaseSubsystemCriteria").Attributes);
            // Must follow SetAttributes because keys are built from attribute lookups on the
            // entity. The primary key is Guid, the middle key set is empty, and exactly one
            // foreign key is declared, which the relationship below reads as ForeignKeys[0].
            entity.SetKeys(new Seabed_510_2013_MetaModel.EntityKey(@"Guid", EntityKeyType.PRIMARY,
                new[] { entity.GetAttribute(@"Guid") }), new IEntityKey[] { },
                new IEntityKey[]
                {
                    new Seabed_510_2013_MetaModel.EntityKey(@"ParentguidfrWell", EntityKeyType.FOREIGN,
                        new[] { entity.GetAttribute(@"Quantity") })
                });
            // Composition from zero or more Conductor entries to at most one Well, matched on
            // Well's Guid. The base entity's relationships are supplied next to this one.
            entity.SetRelationships(new IRelationship[]
                {
                    new Seabed_510_2013_MetaModel.Relationship(this,
                    @"ParentguidfrWell", false, @"", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity,
                    entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, @"Well", @"Guid", true,
                    false)
                }
            ,this.GetEntity(@"BaseSubsystemCriteria").Relationships);
            // Registration comes last, so the entity is visible by name only once its keys and
            // relationships are set.
            this.AddEntity(@"Conductor", entity);
        }
        
        /// <summary>
        /// Defines Csg with the same layout as Conductor, adding CsgOffset, ID and Pipe_id, with
        /// Conductor as its parent instead of Well.
        /// </summary>
        private void DefineCsg()
        {
            var entity = new Seabed_510_2013_MetaModel.Entity(this, @"Csg", this.GetEntity(@"BaseSubsystemCriteria"),
                false, @"", EntityModifier.FINAL, EntityScope.Context);
            // Same merge as in DefineConductor: the local doubles and the integer Quantity are
            // combined with the base attributes, which supply Guid.
            entity.SetAttributes(new[]
                    {
                        new Seabed_510_2013_MetaModel.Attribute(entity, @"CsgOffset", QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL, @"CsgOffset",
                            new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration }),
                        new Seabed_510_2013_MetaModel.Attribute(entity, @"OD", QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL, @"OD",
                            new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration }),
                        new Seabed_510_2013_MetaModel.Attribute(entity, @"ID", QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL, @"ID",
                            new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration }),
                        new Seabed_510_2013_MetaModel.Attribute(entity, @"Pipe_id", QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL, @"Pipe_id",
                            new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration }),
                        new Seabed_510_2013_MetaModel.Attribute(entity, @"Quantity", QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL, @"", new object[]
                            {
                                @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration
                            })
                    }, this.GetEntity(@"BaseSubsystemCriteria").Attributes);
            // ForeignKeys[0] in the relationship refers to this single foreign key, so adding
            // another foreign key ahead of it would change what the relationship binds to.
            entity.SetKeys(new Seabed_510_2013_MetaModel.EntityKey(@"Guid", EntityKeyType.PRIMARY,
                new[] { entity.GetAttribute(@"Guid") }), new IEntityKey[] { },
                new IEntityKey[]
                {
                    new Seabed_510_2013_MetaModel.EntityKey(@"ParentguidfrWell", EntityKeyType.FOREIGN,
                        new[] { entity.GetAttribute(@"Quantity") })
                });
            // The relationship target here is Conductor, joined on its Guid, while the
            // relationship name matches the other two definitions.
            entity.SetRelationships(new IRelationship[]
                {
                    new Seabed_510_2013_MetaModel.Relationship(this,
                    @"ParentguidfrWell", false, @"", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity,
                    entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, @"Conductor", @"Guid", true,
                    false)
                }
            ,this.GetEntity(@"BaseSubsystemCriteria").Relationships);
            this.AddEntity(@"Csg", entity);
        }
        
        /// <summary>
        /// Defines WellTubing as a Well child with the same attributes as Csg except CsgOffset.
        /// </summary>
        private void DefineWellTubing()
        {
            var entity = new Seabed_510_2013_MetaModel.Entity(this, @"WellTubing",
                this.GetEntity(@"BaseSubsystemCriteria"), false, @"", EntityModifier.FINAL, EntityScope.Context);
            entity.SetAttributes(new[]
            {
                new Seabed_510_2013_MetaModel.Attribute(entity, @"OD", QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL, @"OD", new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration }),
                new Seabed_510_2013_MetaModel.Attribute(entity, @"ID", QueryDataTypes.DOUBLE,
                    Optionality.OPTIONAL, @"ID", new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration }),
                new Seabed_510_2013_MetaModel.Attribute(entity, @"Pipe_id", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, @"Pipe_id", new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration }),
                new Seabed_510_2013_MetaModel.Attribute(entity, @"Quantity", QueryDataTypes.INTEGER,
                    Optionality.OPTIONAL, @"", new object[] { @"SetPoint.Pre", 0, @"SetPoint.Post", ChangeableType.Configuration })
            }, this.GetEntity(@"BaseSubsystemCriteria").Attributes);
            // Same key layout as the other two entities, so ForeignKeys[0] below is again the only
            // foreign key.
            entity.SetKeys(new Seabed_510_2013_MetaModel.EntityKey(@"Guid", EntityKeyType.PRIMARY,
                new[] { entity.GetAttribute(@"Guid") }), new IEntityKey[] { },
                new IEntityKey[]
                {
                    new Seabed_510_2013_MetaModel.EntityKey(@"ParentguidfrWell", EntityKeyType.FOREIGN,
                        new[] { entity.GetAttribute(@"Quantity") })
                });
            // Zero or more WellTubing entries compose under at most one Well.
            entity.SetRelationships(new IRelationship[]
                {
                    new Seabed_510_2013_MetaModel.Relationship(this,
                    @"ParentguidfrWell", false, @"", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity,
                    entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, @"Well", @"Guid", true,
                    false)
                }
            ,this.GetEntity(@"BaseSubsystemCriteria").Relationships);
            // The name given here matches the one passed to the Entity constructor, so the two
            // strings must stay in step.
            this.AddEntity(@"WellTubing", entity);
        }
    }
}
