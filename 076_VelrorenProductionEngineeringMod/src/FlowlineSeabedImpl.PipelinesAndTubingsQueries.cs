/*
 * Builds nine parameterized select queries for a flowline: its pipelines and tubings, plus lookups
 * on equipment extensions, classifications, model contexts and three lookup entities. Each static
 * builder reads one entity definition from the given model and selects a fixed set of that
 * entity's attributes from a single table aliased with the entity's name. It then filters that
 * table on one attribute being equal to parameter 0. A built query is stored in a static field and
 * handed back on later calls instead of being rebuilt. All builders share vug0wxcp, which holds
 * the model passed to whichever builder most recently built a query, and every reuse check
 * compares the caller's model against it.
 */
using System.Collections.Immutable;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;




namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// A specialization of <see cref="EquipmentSeabedImpl"/>
  ///      representing a <see cref="Flowline"/>.
  /// 		
  /// <div class='introduction'>
  /// 		
  /// A <see cref="Flowline"/> is a type of an <see cref="Equipment"/>
  ///      that can be connected with <see cref="Pipeline"/>s or <see cref="Tubing"/>s
  /// 		
  /// </div>
  ///  
  /// </summary>
  /// <see cref="EquipmentSeabedImpl"/>
  /// <see cref="FlowlineDefinitionImpl"/>
  /// <see cref="EquipmentDefinitionImpl"/>
  /// <see cref="Flowline"/>
  /// <see cref="Pipeline"/>
  /// <see cref="Tubing"/>
  /// <see cref="Equipment"/>
  public partial class FlowlineSeabedImpl: EquipmentSeabedImpl
  , IImplFlowline
  {
    #region Custom constructors
    #endregion Custom constructors
    #region Custom fields
    #endregion Custom fields
    #region Domain's Properties
    #region Property: Pipelines
    #endregion Property: Pipelines
    #region Property: Tubings
    #endregion Property: Tubings
    #endregion Domain's Properties
    #region Domain's Role players
    #region Role player: Pipelines
    #endregion Role player: Pipelines
    #region Role player: Tubings
    #endregion Role player: Tubings
    #endregion Domain's Role players
    #region BPL Queries
    #region Query: qFlowlinePipelines
    /// <summary>
    /// Builds the pipeline query, which returns Description, Identifier and OID for the Pipeline
    /// entry whose OID equals parameter 0; for example, with parameter 0 bound to 42, only Pipeline
    /// entries whose OID is 42 match.
    /// </summary>
    static ISelectQuery CreateqFlowlinePipelines(IModel model, IStructuredQueryFactory factory)
    {
      // The stored query is reused only when one exists and the caller passes the same model
      // instance last recorded in vug0wxcp; since IModel is an interface, == here compares
      // references, so an equal but distinct model object falls through and rebuilds.
      if (gej8pqop7ij5o5f2003 != null && model == vug0wxcp)
      { return gej8pqop7ij5o5f2003; }
      // The entity is fetched by name from the model passed in, so the query follows whatever
      // attribute definitions that model holds for Pipeline.
      IEntityDefinition entity = model.GetEntity("Pipeline");
      // Every operand below is bound to this one table reference, so all selected and filtered
      // attributes come from the same Pipeline table.
      ISimpleTableReference primaryTable = factory.CreateSimpleTableReference(entity, "Pipeline");
      // Attributes are named by string, so a renamed attribute in the model is not caught at
      // compile time but only when GetAttribute runs here.
      IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
factory.CreateAttributeOperand(entity.GetAttribute("Description"), primaryTable)
, factory.CreateAttributeOperand(entity.GetAttribute("Identifier"), primaryTable)
, factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable)

      });
      // The filter compares OID with parameter operand 0, an integer parameter named
      // "FlowlinePipelines", so the value supplied for it decides which entries match; the final
      // argument is passed as null.
      gej8pqop7ij5o5f2003 = factory.CreateSelectQuery(attributes, primaryTable, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FlowlinePipelines", 0)), null);
      // Recording the model after building lets the check at the top reuse this query on the next
      // call; because the field is shared, it also changes the outcome of that check in every
      // other builder in this class.
      vug0wxcp = model;
      return gej8pqop7ij5o5f2003; 
    }
    #endregion Query: qFlowlinePipelines
    #region Query: qFlowlineTubings
    /// <summary>
    /// Follows the same build-and-cache steps for Tubing, selecting InsideArea and InsideDiameter
    /// along with Description, Identifier and OID, so five attributes come back for each matching
    /// tubing.
    /// </summary>
    static ISelectQuery CreateqFlowlineTubings(IModel model, IStructuredQueryFactory factory)
    {
      if (yridup6i_5hv5sfrv2e != null && model == vug0wxcp)
      { return yridup6i_5hv5sfrv2e; }
      IEntityDefinition entity = model.GetEntity("Tubing");
      ISimpleTableReference primaryTable = factory.CreateSimpleTableReference(entity, "Tubing");
      IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
factory.CreateAttributeOperand(entity.GetAttribute("Description"), primaryTable)
, factory.CreateAttributeOperand(entity.GetAttribute("Identifier"), primaryTable)
, factory.CreateAttributeOperand(entity.GetAttribute("InsideArea"), primaryTable)
, factory.CreateAttributeOperand(entity.GetAttribute("InsideDiameter"), primaryTable)
, factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable)

      });
      // Filters on Tubing's OID with a parameter operand of the same index, integer type and name
      // as the pipeline query.
      yridup6i_5hv5sfrv2e = factory.CreateSelectQuery(attributes, primaryTable, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FlowlinePipelines", 0)), null);
      vug0wxcp = model;
      return yridup6i_5hv5sfrv2e; 
    }
    #endregion Query: qFlowlineTubings
    #region Query: qExtensions
    /// <summary>
    /// Selects only OID from EquipmentExtension, so a match yields nothing beyond the OID of the
    /// matching entry.
    /// </summary>
    static ISelectQuery CreateqExtensions(IModel model, IStructuredQueryFactory factory)
    {
      if (r0uyfjt7oa0bo3bhbif != null && model == vug0wxcp)
      { return r0uyfjt7oa0bo3bhbif; }
      IEntityDefinition entity = model.GetEntity("EquipmentExtension");
      ISimpleTableReference primaryTable = factory.CreateSimpleTableReference(entity, "EquipmentExtension");
      IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable)

      });
      // The predicate has the same OID-equals-parameter-0 shape as the pipeline and tubing
      // queries; the result is stored in r0uyfjt7oa0bo3bhbif.
      r0uyfjt7oa0bo3bhbif = factory.CreateSelectQuery(attributes, primaryTable, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FlowlinePipelines", 0)), null);
      vug0wxcp = model;
      return r0uyfjt7oa0bo3bhbif; 
    }
    #endregion Query: qExtensions
    #region Query: qClassificationRoots
    /// <summary>
    /// Same OID-only select and OID filter as the extension query, but over the Classification
    /// entity, with the result stored in r9i_fodpgl05hx7hpac.
    /// </summary>
    static ISelectQuery CreateqClassificationRoots(IModel model, IStructuredQueryFactory factory)
    {
      if (r9i_fodpgl05hx7hpac != null && model == vug0wxcp)
      { return r9i_fodpgl05hx7hpac; }
      IEntityDefinition entity = model.GetEntity("Classification");
      ISimpleTableReference primaryTable = factory.CreateSimpleTableReference(entity, "Classification");
      IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable)

      });
      r9i_fodpgl05hx7hpac = factory.CreateSelectQuery(attributes, primaryTable, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FlowlinePipelines", 0)), null);
      vug0wxcp = model;
      return r9i_fodpgl05hx7hpac; 
    }
    #endregion Query: qClassificationRoots
    #region Query: qModelContextHost
    /// <summary>
    /// Selects and filters on ModelContext's OID alone; this builder keeps its own stored query in
    /// y2k4dn87omystvz7nqp, separate from the GUID-keyed ModelContext query built by CreateqOwner.
    /// </summary>
    static ISelectQuery CreateqModelContextHost(IModel model, IStructuredQueryFactory factory)
    {
      if (y2k4dn87omystvz7nqp != null && model == vug0wxcp)
      { return y2k4dn87omystvz7nqp; }
      IEntityDefinition entity = model.GetEntity("ModelContext");
      ISimpleTableReference primaryTable = factory.CreateSimpleTableReference(entity, "ModelContext");
      IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable)

      });
      y2k4dn87omystvz7nqp = factory.CreateSelectQuery(attributes, primaryTable, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FlowlinePipelines", 0)), null);
      vug0wxcp = model;
      return y2k4dn87omystvz7nqp; 
    }
    #endregion Query: qModelContextHost
    #region Query: qLookupByOid
    /// <summary>
    /// Same OID-only pattern over LookupByOidEntity, with the result stored in wxw2g48gsm82i31kq3z.
    /// </summary>
    static ISelectQuery CreateqLookupByOid(IModel model, IStructuredQueryFactory factory)
    {
      if (wxw2g48gsm82i31kq3z != null && model == vug0wxcp)
      { return wxw2g48gsm82i31kq3z; }
      IEntityDefinition entity = model.GetEntity("LookupByOidEntity");
      ISimpleTableReference primaryTable = factory.CreateSimpleTableReference(entity, "LookupByOidEntity");
      IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable)

      });
      wxw2g48gsm82i31kq3z = factory.CreateSelectQuery(attributes, primaryTable, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FlowlinePipelines", 0)), null);
      vug0wxcp = model;
      return wxw2g48gsm82i31kq3z; 
    }
    #endregion Query: qLookupByOid
    #region Query: qOwner
    /// <summary>
    /// Unlike the OID-keyed builders, this one selects ModelContext's GUID and OID and filters on
    /// GUID; it shares the ModelContext entity with CreateqModelContextHost but is stored
    /// separately in tir_z8y_msvqgbm0b2n.
    /// </summary>
    static ISelectQuery CreateqOwner(IModel model, IStructuredQueryFactory factory)
    {
      if (tir_z8y_msvqgbm0b2n != null && model == vug0wxcp)
      { return tir_z8y_msvqgbm0b2n; }
      IEntityDefinition entity = model.GetEntity("ModelContext");
      ISimpleTableReference primaryTable = factory.CreateSimpleTableReference(entity, "ModelContext");
      IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
factory.CreateAttributeOperand(entity.GetAttribute("GUID"), primaryTable)
, factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable)

      });
      // GUID, not OID, is the attribute compared with parameter 0 here, so the value bound to that
      // parameter is matched against each context's GUID.
      tir_z8y_msvqgbm0b2n = factory.CreateSelectQuery(attributes, primaryTable, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("GUID"), primaryTable), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FlowlinePipelines", 0)), null);
      vug0wxcp = model;
      return tir_z8y_msvqgbm0b2n; 
    }
    #endregion Query: qOwner
    #region Query: qLookupByGuid
    /// <summary>
    /// Same shape as CreateqOwner, selecting GUID and OID and filtering on GUID, but over
    /// LookupByGuidEntity, with its own stored query in etfdw7yv3c9s00_s901.
    /// </summary>
    static ISelectQuery CreateqLookupByGuid(IModel model, IStructuredQueryFactory factory)
    {
      if (etfdw7yv3c9s00_s901 != null && model == vug0wxcp)
      { return etfdw7yv3c9s00_s901; }
      IEntityDefinition entity = model.GetEntity("LookupByGuidEntity");
      ISimpleTableReference primaryTable = factory.CreateSimpleTableReference(entity, "LookupByGuidEntity");
      IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
factory.CreateAttributeOperand(entity.GetAttribute("GUID"), primaryTable)
, factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable)

      });
      etfdw7yv3c9s00_s901 = factory.CreateSelectQuery(attributes, primaryTable, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("GUID"), primaryTable), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FlowlinePipelines", 0)), null);
      vug0wxcp = model;
      return etfdw7yv3c9s00_s901; 
    }
    #endregion Query: qLookupByGuid
    #region Query: qAlternateLookupByGuid
    /// <summary>
    /// Repeats the GUID-keyed pattern over AlternateLookupByGuidEntity; because the entity differs,
    /// its query is stored in v3i93uqkkodi_84b8ib rather than sharing the field used by
    /// CreateqLookupByGuid.
    /// </summary>
    static ISelectQuery CreateqAlternateLookupByGuid(IModel model, IStructuredQueryFactory factory)
    {
      if (v3i93uqkkodi_84b8ib != null && model == vug0wxcp)
      { return v3i93uqkkodi_84b8ib; }
      IEntityDefinition entity = model.GetEntity("AlternateLookupByGuidEntity");
      ISimpleTableReference primaryTable = factory.CreateSimpleTableReference(entity, "AlternateLookupByGuidEntity");
      IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
factory.CreateAttributeOperand(entity.GetAttribute("GUID"), primaryTable)
, factory.CreateAttributeOperand(entity.GetAttribute("OID"), primaryTable)

      });
      // The filter matches on GUID against parameter 0, exactly as in the other two GUID-keyed
      // builders, and the query is stored before vug0wxcp is updated.
      v3i93uqkkodi_84b8ib = factory.CreateSelectQuery(attributes, primaryTable, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("GUID"), primaryTable), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FlowlinePipelines", 0)), null);
      vug0wxcp = model;
      return v3i93uqkkodi_84b8ib; 
    }
    #endregion Query: qAlternateLookupByGuid
    #endregion BPL Queries
  }
}
