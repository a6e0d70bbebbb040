/*
 * Builds and caches six parameterised select queries, one each for the PhysicalLine, PhysicalPipe,
 * PhysicalFacility, PhysicalProcess, PhysicalSpool and PhysicalModule entities, and handles two
 * content-change events. Each query builder takes a query model and a structured-query factory. It
 * returns its own static cached query when that query exists and the model is the same reference
 * as the one held in r6ps5j1b. Otherwise it builds a new query, stores it and records the model in
 * that field. Every query reads one table under alias "d" and filters System by an integer
 * parameter named PhysicalIntervalId. The two handlers test the sender's Dirty flag and call an
 * uncache method only when it is set.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Well head at seabed
	/// </summary>
	public partial class WellHeadSeabedImpl : EquipmentSeabedImpl, IImplWellHead
	{
	    #region Statements
	
	    /// <summary>
	    /// The method is static and its cache fields are used from static code, so one cached
	    /// PhysicalLine query is shared by every WellHeadSeabedImpl instance rather than held per
	    /// well head.
	    /// </summary>
	    private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetPhysicalLineQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory) {
	        // Reuse needs both a built query and the identical model instance, compared by
	        // reference and not by value. On the first call z387gqrsz0l2vt0zt2x is null, so the
	        // query is built. All six builders write r6ps5j1b, so it holds the model used by
	        // whichever build ran most recently.
	        if ((z387gqrsz0l2vt0zt2x != null) && (ReferenceEquals(model, r6ps5j1b))) {
	            return z387gqrsz0l2vt0zt2x;
	        }
	        // The entity and its attributes are looked up by name, so these strings must match the
	        // model's definitions exactly. GetEntity and GetAttribute run only on a rebuild, never
	        // on a cache hit.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition a = model.GetEntity("PhysicalLine");
	        // The same table reference, aliased "d", is passed to every attribute operand below
	        // and to the filter. All columns and the condition therefore refer to one table, and
	        // the query has no joins.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference b = factory.CreateSimpleTableReference(a, "d");
	        // Selects four attributes in this order: PhysicalInterval, PhysicalLineType, System
	        // and "1101". This is the shortest select list of the six builders.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression c = factory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {                                    factory.CreateAttributeOperand(a.GetAttribute("PhysicalInterval"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("PhysicalLineType"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("System"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("1101"), b)});
	        // The condition is System EQUAL_TO an INTEGER parameter operand named
	        // PhysicalIntervalId, and the query is stored in the cache field. This method only
	        // defines the parameter and binds no interval value to it.
	        z387gqrsz0l2vt0zt2x = factory.CreateSelectQuery(c, b, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(a.GetAttribute("System"), b), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "PhysicalIntervalId", 0)), null);
	        // Recording the model here lets the check at the top return the stored query on the
	        // next call that passes this same model instance.
	        r6ps5j1b = model;
	        // The return value is the instance just stored, so later cache hits hand back this
	        // same object.
	        return z387gqrsz0l2vt0zt2x;
	    }
	
	    /// <summary>
	    /// Builds the PhysicalPipe query with the same build-and-cache steps as
	    /// GetPhysicalLineQuery. Its own cache field is j0ntimbs_v_3n7sb_hu, and it shares the
	    /// model field r6ps5j1b.
	    /// </summary>
	    private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetPhysicalPipeQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory) {
	        // Uses the same reuse rule as the line query. If another builder has recorded a
	        // different model since this query was built, the reference check fails and the query
	        // is rebuilt.
	        if ((j0ntimbs_v_3n7sb_hu != null) && (ReferenceEquals(model, r6ps5j1b))) {
	            return j0ntimbs_v_3n7sb_hu;
	        }
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition a = model.GetEntity("PhysicalPipe");
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference b = factory.CreateSimpleTableReference(a, "d");
	        // Selects twelve attributes, the widest list of the six. Compared with the facility
	        // and spool queries, it adds OutsideDiameter and EndNodeSystem and keeps the rest in
	        // the same relative order.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression c = factory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {                                    factory.CreateAttributeOperand(a.GetAttribute("OutsideDiameter"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("Description"), b),                                     factory.CreateAttributeOperand(a.GetAttribute("PipeType"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("PipeRoughness"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("WallRoughness"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("StartNodeSystem"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("StartNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("EndNodeSystem"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("EndNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("System"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("41205"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("1101"), b)});
	        // Uses the same filter as the other builders: System compared with the
	        // PhysicalIntervalId integer parameter.
	        j0ntimbs_v_3n7sb_hu = factory.CreateSelectQuery(c, b, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(a.GetAttribute("System"), b), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "PhysicalIntervalId", 0)), null);
	        // Overwrites whatever model an earlier build of any of the six queries recorded.
	        r6ps5j1b = model;
	        return j0ntimbs_v_3n7sb_hu;
	    }
	
	    /// <summary>
	    /// Builds the PhysicalFacility query with the same steps as the other builders, caching it
	    /// in ovmsyjkk3k8yoy_0q3_.
	    /// </summary>
	    private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetPhysicalFacilityQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory) {
	        if ((ovmsyjkk3k8yoy_0q3_ != null) && (ReferenceEquals(model, r6ps5j1b))) {
	            return ovmsyjkk3k8yoy_0q3_;
	        }
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition a = model.GetEntity("PhysicalFacility");
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference b = factory.CreateSimpleTableReference(a, "d");
	        // Selects ten attributes. Unlike the pipe query it has no OutsideDiameter or
	        // EndNodeSystem, so the result includes EndNodeId without a matching end-node system
	        // column.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression c = factory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {                                    factory.CreateAttributeOperand(a.GetAttribute("Description"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("PipeType"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("PipeRoughness"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("WallRoughness"), b),                                     factory.CreateAttributeOperand(a.GetAttribute("StartNodeSystem"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("StartNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("EndNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("System"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("41205"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("1101"), b)});
	        // The filter is built the same way as in the other builders. Only the entity
	        // definition behind the "d" alias differs.
	        ovmsyjkk3k8yoy_0q3_ = factory.CreateSelectQuery(c, b, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(a.GetAttribute("System"), b), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "PhysicalIntervalId", 0)), null);
	        r6ps5j1b = model;
	        return ovmsyjkk3k8yoy_0q3_;
	    }
	
	    /// <summary>
	    /// Builds the PhysicalProcess query with the same steps as the other builders, caching it
	    /// in vme2ndwrbeqx107dfhx.
	    /// </summary>
	    private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetPhysicalProcessQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory) {
	        if ((vme2ndwrbeqx107dfhx != null) && (ReferenceEquals(model, r6ps5j1b))) {
	            return vme2ndwrbeqx107dfhx;
	        }
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition a = model.GetEntity("PhysicalProcess");
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference b = factory.CreateSimpleTableReference(a, "d");
	        // Selects nine attributes: the facility list without Description, starting at
	        // PipeType.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression c = factory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {                                    factory.CreateAttributeOperand(a.GetAttribute("PipeType"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("PipeRoughness"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("WallRoughness"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("StartNodeSystem"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("StartNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("EndNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("System"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("41205"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("1101"), b)});
	        // The filter is again System compared with the PhysicalIntervalId integer parameter.
	        vme2ndwrbeqx107dfhx = factory.CreateSelectQuery(c, b, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(a.GetAttribute("System"), b), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "PhysicalIntervalId", 0)), null);
	        r6ps5j1b = model;
	        return vme2ndwrbeqx107dfhx;
	    }
	
	    /// <summary>
	    /// Builds the PhysicalSpool query with the same steps as the other builders, caching it in
	    /// vtmt5ipba8g9sl7ye7v.
	    /// </summary>
	    private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetPhysicalSpoolQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory) {
	        if ((vtmt5ipba8g9sl7ye7v != null) && (ReferenceEquals(model, r6ps5j1b))) {
	            return vtmt5ipba8g9sl7ye7v;
	        }
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition a = model.GetEntity("PhysicalSpool");
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference b = factory.CreateSimpleTableReference(a, "d");
	        // Selects the same ten attributes, in the same order, as the facility query. Only the
	        // entity they are read from differs.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression c = factory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {                                    factory.CreateAttributeOperand(a.GetAttribute("Description"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("PipeType"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("PipeRoughness"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("WallRoughness"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("StartNodeSystem"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("StartNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("EndNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("System"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("41205"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("1101"), b)});
	        vtmt5ipba8g9sl7ye7v = factory.CreateSelectQuery(c, b, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(a.GetAttribute("System"), b), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "PhysicalIntervalId", 0)), null);
	        r6ps5j1b = model;
	        return vtmt5ipba8g9sl7ye7v;
	    }
	
	    /// <summary>
	    /// Builds the PhysicalModule query with the same steps as the other builders, caching it in
	    /// rgbnrbg4l6qsoopxwtj.
	    /// </summary>
	    private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetPhysicalModuleQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory) {
	        if ((rgbnrbg4l6qsoopxwtj != null) && (ReferenceEquals(model, r6ps5j1b))) {
	            return rgbnrbg4l6qsoopxwtj;
	        }
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition a = model.GetEntity("PhysicalModule");
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference b = factory.CreateSimpleTableReference(a, "d");
	        // Selects the same nine attributes, in the same order, as the process query, read from
	        // PhysicalModule.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression c = factory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {                                    factory.CreateAttributeOperand(a.GetAttribute("PipeType"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("PipeRoughness"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("WallRoughness"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("StartNodeSystem"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("StartNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("EndNodeId"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("System"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("41205"), b),                                    factory.CreateAttributeOperand(a.GetAttribute("1101"), b)});
	        // The filter matches the other builders, so all six queries take one integer parameter
	        // under the same name.
	        rgbnrbg4l6qsoopxwtj = factory.CreateSelectQuery(c, b, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(a.GetAttribute("System"), b), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "PhysicalIntervalId", 0)), null);
	        r6ps5j1b = model;
	        return rgbnrbg4l6qsoopxwtj;
	    }
	
	    /// <summary>
	    /// Responds to a content change by calling UncacheWellOutletEquipment, but only when the
	    /// sending object reports itself dirty. The event arguments are not read.
	    /// </summary>
	    private void HandleContentChanged(object sender, System.EventArgs e) {
	        // The sender must be an IDictionaryObjectEx. Any other type throws
	        // InvalidCastException here. A null sender passes the cast but throws
	        // NullReferenceException when State is read on the next line.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx a = ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(sender));
	        // Masks State with the Dirty flag and compares the result to Dirty, so the test passes
	        // whenever the Dirty bits are set, whatever other flags come with them. For example, a
	        // State that combines Dirty with another flag still masks down to exactly Dirty.
	        // Senders that are not dirty cause no action.
	        if ((int)((a.State & Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObjectStates.Dirty))
	                    == ((int)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObjectStates.Dirty))) {
	            // Passes true to UncacheWellOutletEquipment. This is the handler's only effect on
	            // the instance.
	            UncacheWellOutletEquipment(true);
	        }
	    }

	    /// <summary>
	    /// Applies the same dirty-sender check as HandleContentChanged, but calls
	    /// UncacheWellStreamOutlet instead of UncacheWellOutletEquipment.
	    /// </summary>
	    private void HandleOtherContentChanged(object sender, System.EventArgs e) {
	        // Has the same cast as the other handler, so the same exceptions follow for a null
	        // sender or one of another type.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx a = ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(sender));
	        // The int casts make the masked state and the Dirty flag compare as plain numbers. The
	        // result is the same as the check in HandleContentChanged.
	        if ((int)((a.State & Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObjectStates.Dirty))
	                    == ((int)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObjectStates.Dirty))) {
	            // Reached only for dirty senders. It passes true, the same argument the other
	            // handler passes to its uncache method.
	            UncacheWellStreamOutlet(true);
	        }
	    }

		#endregion

	}
}
