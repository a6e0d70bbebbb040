using System;
using System.Collections.Generic;

using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Toc;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Called when a background loading step is completed.
    /// </summary>
    public delegate void BackgroundStepIncrementedCallBack();

    /// <summary>
    /// Determines whether an operation can be executed on a target and supplies its cursor.
    /// </summary>
    public delegate bool CanExecuteOperationCallback(OperationType operationType, object target, out object cursor);

    /// <summary>
    /// Converts shapes from one coordinate system to another.
    /// </summary>
    public delegate List<IShape> ConvertDataCallBack(List<IShape> shapes, ICoordinateSystem fromCrs, ICoordinateSystem toCrs);

    /// <summary>
    /// Handles an exception raised within the map.
    /// </summary>
    public delegate void ExceptionCallBack(Exception e, string description, bool isFatal);

    /// <summary>
    /// Receives the candidate shapes found for a location.
    /// </summary>
    public delegate void GeocodeLocationCallBack(bool status, string inputLocation, Dictionary<string, IShape> candidateShapes);

    /// <summary>
    /// Returns the value of a field of a record.
    /// </summary>
    public delegate object GetFieldValueCallBack(string recordId, IField field);

    /// <summary>
    /// Returns the fields of a record.
    /// </summary>
    public delegate List<IField> GetFieldsCallBack(string recordId);

    /// <summary>
    /// Returns the legend of a data set.
    /// </summary>
    public delegate LegendItemCollection GetLegendCallBack(object dataSet);

    /// <summary>
    /// Returns the symbol scale of a data set for a change of extent.
    /// </summary>
    public delegate double GetSymbolScaleCallBack(object dataSet, IExtent oldEnvelope, IExtent newEnvelope, IExtent dataEnvelope, IExtent fullEnvelope);
}
