/*
 * Declares the callback signatures of the map data layer. Most take a string record id and return
 * an object, a shape, a flag or the next record id, and the rest report operation, drawing and
 * reverse-geocode results.
 */
using System.Collections.Generic;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	public delegate object MapTipCallBack(string recordId);

	public delegate string NextRecordCallBack(object dataSet, bool reset);

	public delegate void OperationCallBack(OperationType mapActionType, OperationResultType mapActionResultType, object result);

	/// <summary>
	/// Gets the record's shape type, extent and field values keyed by field name, plus a draw phase
	/// and a count.
	/// </summary>
	public delegate object RendererDrawCallBack(object dataSet, string recordId, ShapeType shapeType, IExtent extent, Dictionary<string, object> fieldValues, DrawPhase drawPhase, int count);

	public delegate void ReverseGeocodeLocationCallBack(bool status, IShape inputShape, string location);

	public delegate IShape ShapeFactoryCallBack(string recordId);

	public delegate bool SplittableCallBack(string recordId);

	public delegate object SymbolFactoryCreateCallBack(object symbol);
}
