/*
 * Registers five entity definitions with the model's shared entity registry. Each method builds an
 * Entity on top of a parent that it looks up by name through base.GetEntity. It then sets the
 * entity's own attributes next to the parent's, a primary key on ID plus any foreign keys, and
 * relationships, and adds the entity with base.AddEntity. Each parent must already be registered,
 * so ncbop7jogtww5lfeu2h54p8peq has to run before f3rrmom5g5tbwejr0ks1bfdc, which builds on its
 * Seabed_Configuration_Data.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase
    {
        /// <summary>
        /// Defines a FINAL, PUBLIC entity over Configuration_Data whose single foreign key is
        /// composite, spanning COMPLETION and WELL_NAME in that order.
        /// </summary>
        private void u1lwyylljrv0v15mm6ktzqgxkrjpq4we1wx()
        {
            var entity = new Entity(this, "Seabed_510_2013_Configuration_Data", base.GetEntity("Configuration_Data"), false, "", EntityModifier.FINAL, EntityScope.PUBLIC);
            // No own attributes are declared, so ID, COMPLETION and WELL_NAME looked up below can
            // only resolve through the parent's attribute list passed here.
            entity.SetAttributes(new IAttributeDefinition[0], base.GetEntity("Configuration_Data").Attributes);
            // The arguments are the primary key, an empty second key set and the foreign keys,
            // matching the pattern used by every method here.
            entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
    entity.GetAttribute("ID")
}), new IEntityKey[0], new IEntityKey[] {
    new EntityKey("Well->COMP_TUBULAR_ANNULUS_SCHEM ±|'3l:|\":(:4i%*&:0?+[?lG", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
        entity.GetAttribute("COMPLETION"),
        entity.GetAttribute("WELL_NAME")
    })
});
            // Adds no relationships of its own and carries over those of Configuration_Data.
            entity.SetRelationships(new IRelationship[0], base.GetEntity("Configuration_Data").Relationships);
            base.AddEntity("Seabed_510_2013_Configuration_Data", entity);
        }

        /// <summary>
        /// Defines an abstract entity that adds COMPLETION and WELL_NAME to Configuration_Base and
        /// serves as the parent for Seabed_Completion_Data.
        /// </summary>
        private void ncbop7jogtww5lfeu2h54p8peq()
        {
            // Unlike the entity at the top, this one passes only the ABSTRACT modifier and no
            // scope argument.
            var entity = new Entity(this, "Seabed_Configuration_Data", base.GetEntity("Configuration_Base"), false, "", EntityModifier.ABSTRACT);
            entity.SetAttributes(new IAttributeDefinition[] {
        new Attribute(entity, "COMPLETION", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
            "defaultValue",
            0,
            "displayAs",
            "",
            "howToDerive",
            ChangeableType.SELECTABLE_IMMUTABLE
        }),
        new Attribute(entity, "WELL_NAME", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {
            "defaultValue",
            0,
            "howToDerive",
            ChangeableType.SELECTABLE_IMMUTABLE
        })
    }, base.GetEntity("Configuration_Base").Attributes);
            // This entity has only a primary key; both other key sets are empty, so it declares no
            // foreign keys.
            entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
    entity.GetAttribute("ID")
}), new IEntityKey[0], new IEntityKey[0]);
            entity.SetRelationships(new IRelationship[0], base.GetEntity("Configuration_Base").Relationships);
            base.AddEntity("Seabed_Configuration_Data", entity);
        }

        /// <summary>
        /// Builds the completion entity on Arun_Configuration_Data and declares COMPLETION and
        /// WELL_NAME as its own attributes.
        /// </summary>
        private void c2e_a8xs4dpr5w2p035ct6fk59jpubpbzgy3i()
        {
            var entity = new Entity(this, "Seabed_510_2013_Completion_Data", base.GetEntity("Arun_Configuration_Data"), false, "");
            entity.SetAttributes(new IAttributeDefinition[] {
        new Attribute(entity, "COMPLETION", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
            "defaultValue",
            0,
            "displayAs",
            "",
            "howToDerive",
            ChangeableType.SELECTABLE_IMMUTABLE
        }),
        new Attribute(entity, "WELL_NAME", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {
            "defaultValue",
            0,
            "howToDerive",
            ChangeableType.SELECTABLE_IMMUTABLE
        })
    }, base.GetEntity("Arun_Configuration_Data").Attributes);
            // The foreign key uses ComponentID, which is not among the attributes declared in this
            // method, so the lookup depends on the attribute list passed into SetAttributes.
            entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
    entity.GetAttribute("ID")
}), new IEntityKey[0], new IEntityKey[] {
    new EntityKey("Completion->COMP_TUBULAR_ANNULUS_SCHEM ±|'3l:|\":(:4i%*&:0?+[?lG", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
        entity.GetAttribute("ComponentID")
})
});
            entity.SetRelationships(new IRelationship[0], base.GetEntity("Arun_Configuration_Data").Relationships);
            base.AddEntity("Seabed_510_2013_Completion_Data", entity);
        }

        /// <summary>
        /// Builds on Seabed_Configuration_Data, so GetEntity here only finds a parent after
        /// ncbop7jogtww5lfeu2h54p8peq has added it. It declares WELL_NAME again even though the
        /// parent already declares it, and adds ComponentID.
        /// </summary>
        private void f3rrmom5g5tbwejr0ks1bfdc()
        {
            var entity = new Entity(this, "Seabed_Completion_Data", base.GetEntity("Seabed_Configuration_Data"), false, "");
            entity.SetAttributes(new IAttributeDefinition[] {
        new Attribute(entity, "WELL_NAME", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {
            "defaultValue",
            0,
            "howToDerive",
            ChangeableType.SELECTABLE_IMMUTABLE
        }),
        new Attribute(entity, "ComponentID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
            "defaultValue",
            0,
            "howToDerive",
            ChangeableType.SELECTABLE_IMMUTABLE
        })
    }, base.GetEntity("Seabed_Configuration_Data").Attributes);
            entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
    entity.GetAttribute("ID")
}), new IEntityKey[0], new IEntityKey[] {
    new EntityKey("Completion->COMP_TUBULAR_ANNULUS_SCHEM ±|'3l:|\":(:4i%*&:0?+[?lG", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
        entity.GetAttribute("ComponentID")
})
});
            // The composition binds to entity.ForeignKeys[0], the only foreign key set just above,
            // so adding or reordering foreign keys changes which key it uses. This side is
            // ZERO_OR_MORE, and the CompletionComponent side is ZERO_OR_ONE through its ID.
            entity.SetRelationships(new IRelationship[] {
        new Relationship(this, "Completion->COMP_TUBULAR_ANNULUS_SCHEM ±|'3l:|\":(:4i%*&:0?+[?lG", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "CompletionComponent", "ID", true, false)
}, base.GetEntity("Seabed_Configuration_Data").Relationships);
            base.AddEntity("Seabed_Completion_Data", entity);
        }

        /// <summary>
        /// Defines the well entity on Well_Base, adding COMPLETION and declaring three
        /// single-attribute foreign keys: ComponentID, AnnulusRule and TubularRule.
        /// </summary>
        private void tsi74lg2o4sjhoqcz7spl377in4yqql1mtny()
        {
            var entity = new Entity(this, "Seabed_Well_Data", base.GetEntity("Well_Base"), false, "");
            entity.SetAttributes(new IAttributeDefinition[] {
        new Attribute(entity, "COMPLETION", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
            "defaultValue",
            0,
            "displayAs",
            "",
            "howToDerive",
            ChangeableType.SELECTABLE_IMMUTABLE
        })
    }, base.GetEntity("Well_Base").Attributes);
            entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
    entity.GetAttribute("ID")
}), new IEntityKey[0], new IEntityKey[] {
    new EntityKey("Completion->COMP_TUBULAR_ANNULUS_SCHEM ±|'3l:|\":(:4i%*&:0?+[?lG", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
        entity.GetAttribute("ComponentID")
}), new EntityKey("Annulus->TubLinkAnn Â£y/.y:/1k(i04z", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
        entity.GetAttribute("AnnulusRule")
}), new EntityKey("Tubular->WellTubulars #i%Z)').uh\" l2i6kwfqcema6d8n", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
        entity.GetAttribute("TubularRule")
})
});
            // Although three foreign keys are declared, no relationship is built on them here;
            // only the relationships of Well_Base are carried over.
            entity.SetRelationships(new IRelationship[0], base.GetEntity("Well_Base").Relationships);
            base.AddEntity("Seabed_Well_Data", entity);
        }
    }
}
