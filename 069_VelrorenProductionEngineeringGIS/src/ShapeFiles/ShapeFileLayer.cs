/*
 * Reads the shapefile behind a layer view model and reports its errors and warnings. It then
 * builds one map layer from the records of a single geometry family, trying points first, then
 * polylines, then polygons, and returns the first Id that is not the default. Coordinates are
 * reprojected from the file's CRS to Web Mercator before being handed to the polygon layer
 * manager. Ids created here are remembered, so Delete and SetVisibility act only on layers this
 * service made. ShapeLogger writes a count summary for each layer.
 */
namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles {
	using System;
	using System.Collections.Generic;
	using System.Collections.Immutable;
	using System.Linq;

	using Velroren.Production.Common.Visualization.Integration;
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;
	using Velroren.Production.Engineering.GISNetwork.Data;
	using Velroren.Production.Engineering.GISNetwork.Layers;
	using Velroren.Production.Engineering.GISNetwork.Shape;
	using Velroren.Production.Engineering.GISNetwork.Utilities;
	using Velroren.Production.Engineering.GISNetwork.Properties;
	using Velroren.Production.Engineering.Model.Infrastructure.System;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using CoordinateSystem = Velroren.Production.Engineering.GISNetwork.Data.CoordinateSystem;

	internal sealed class ShapeFileLayerService {
		/// <summary>
		/// Each array groups the plain, M and Z variants of one geometry, so Create filters all
		/// three as one family.
		/// </summary>
		private static readonly ShapeFileType[] PointShapeTypes = new[] { ShapeFileType.Point, ShapeFileType.PointM, ShapeFileType.PointZ };

		private static readonly ShapeFileType[] PolygonShapeTypes = new[] { ShapeFileType.Polygon, ShapeFileType.PolygonM, ShapeFileType.PolygonZ };

		private static readonly ShapeFileType[] PolyLineShapeTypes = new[] { ShapeFileType.PolyLine, ShapeFileType.PolyLineM, ShapeFileType.PolyLineZ };

		/// <summary>
		/// Maps each style to a shape builder: points all go into a single inner list, while lines
		/// and polygons get one inner list per part; a style missing here throws
		/// KeyNotFoundException on lookup.
		/// </summary>
		private static readonly Dictionary<PolygonStyle,
			Func<IEnumerable<ShapeFileRecord>, ICoordinateSystem, List<List<IShape>>>> ShapeConverters =
			new Dictionary<PolygonStyle, Func<IEnumerable<ShapeFileRecord>, ICoordinateSystem, List<List<IShape>>>> {
				{ PolygonStyle.FromPoints, CreatePointShapes },
				{ PolygonStyle.FromLines, CreatePartShapes },
				{ PolygonStyle.FromPolygons, CreatePartShapes }
			};

		private readonly IPolygonLayerManager polygonLayerManager;

		/// <summary>
		/// Holds only the Ids returned by CreateLayer; an Id not in this list is ignored by Delete
		/// and SetVisibility.
		/// </summary>
		private readonly List<Id> layerIds = new List<Id>();

		public ShapeFileLayerService(IPolygonLayerManager polygonLayerManager) {
			this.polygonLayerManager = polygonLayerManager;
		}

		public Id Create(BaseLayerViewModel layer) {
			bool isVisible = layer.IsVisible;
			// The default Id stands for "no layer", both on read failure and when no family yields
			// shapes.
			Id result = default(Id);
			ShapeFileReader shapeFileReader = new ShapeFileReader(layer.ShapeFileFullPath);
			ShapeFileReaderResult shapeFileReaderResult = shapeFileReader.ReadShapeFile();

			if (!shapeFileReaderResult.IsSuccessful) {
				shapeFileReaderResult.ErrorMessages.ForEach(
					o => MapUtilities.ShowMessage(
						JournalEntrySeverity.Error,
						string.Format(Resources.Text17, layer.Name, MessageFormatter.AddFullStop(o)),
						false
					));

				return result;
			}

			if (shapeFileReaderResult.WarningMessages.Any()) {
				shapeFileReaderResult.WarningMessages
					.ForEach(o => MapUtilities.ShowMessage(JournalEntrySeverity.Warning, o, false));
			}

			// Because points are tried first, a file holding both point and polygon records yields
			// only the point layer; the later families are reached only when every earlier one
			// produced no shapes.
			Id pointLayerId = CreateLayer(
				shapeFileReaderResult.ShapeFile.Records.Where(x => PointShapeTypes.Contains(x.ShapeType)),
				shapeFileReaderResult.ShapeFile.Crs,
				PolygonStyle.FromPoints,
				isVisible);

			if (!pointLayerId.Equals(result)) {
				return pointLayerId;
			}

			Id lineLayerId = CreateLayer(
				shapeFileReaderResult.ShapeFile.Records.Where(x => PolyLineShapeTypes.Contains(x.ShapeType)),
				shapeFileReaderResult.ShapeFile.Crs,
				PolygonStyle.FromLines,
				isVisible);

			if (!lineLayerId.Equals(result)) {
				return lineLayerId;
			}

			return
				CreateLayer(
					shapeFileReaderResult.ShapeFile.Records.Where(
						x => PolygonShapeTypes.Contains(x.ShapeType)),
					shapeFileReaderResult.ShapeFile.Crs,
					PolygonStyle.FromPolygons,
					isVisible);
		}

		public void Delete(Id id) {
			if (!this.layerIds.Contains(id)) {
				return;
			}

			// The Id is removed from the list before the manager call, so if that call throws, the
			// layer is no longer tracked here.
			this.layerIds.Remove(id);
			this.polygonLayerManager.Delete(id);
		}

		public void SetVisibility(Id id, bool isVisible) {
			if (!this.layerIds.Contains(id)) {
				return;
			}

			this.polygonLayerManager.SetVisibility(id, isVisible);
		}

		/// <summary>
		/// Shapes that are not IPoint are dropped, so each inner list becomes a sequence of X/Y
		/// pairs only.
		/// </summary>
		private static ImmutableList<Coordinates2D<ModelCT>> ToCoordinates(List<IShape> shapes) {
			return shapes.OfType<IPoint>()
				.Select(
					convertedGisPoint => new Coordinates2D<ModelCT>(
						convertedGisPoint.X,
						convertedGisPoint.Y)).ToImmutableList();
		}

		/// <summary>
		/// Flattens every record's points into one list: for example, records with 3 and 2 points
		/// give one inner list of 5. With no points, the outer list stays empty, so CreateLayer
		/// returns the default Id.
		/// </summary>
		private static List<List<IShape>> CreatePointShapes(
			IEnumerable<ShapeFileRecord> shapeFileRecords, ICoordinateSystem coordinateSystem) {
			var points = shapeFileRecords.Select(
				shapeFileRecord => shapeFileRecord.Points).SelectMany(
				recordPoints => recordPoints.Select(point => new Point(point.X, point.Y, coordinateSystem)))
				.OfType<IShape>()
				.ToList();

			var convertedListOfPoints = new List<List<IShape>>();

			if (points.Any()) {
				convertedListOfPoints.Add(points);
			}

			return convertedListOfPoints;
		}

		/// <summary>
		/// Each part becomes its own inner list: a record with 2 parts gives 2 lists. A part with
		/// no points still adds an empty inner list.
		/// </summary>
		private static List<List<IShape>> CreatePartShapes(IEnumerable<ShapeFileRecord> shapeFileRecords, ICoordinateSystem coordinateSystem)
			=> shapeFileRecords.SelectMany(shapeFileRecord => shapeFileRecord.PartShapes)
				.Select(partShape => partShape.Points.Select(point => new Point(point.X, point.Y, coordinateSystem)).OfType<IShape>().ToList())
				.ToList();

		private Id CreateLayer(
			IEnumerable<ShapeFileRecord> shapeFileRecords, ICoordinateSystem coordinateSystem,
			PolygonStyle polygonStyle, bool isVisible) {
			string errorMessage;

			// The records are materialized once, because both the converter and First() enumerate
			// them.
			var records = shapeFileRecords as ShapeFileRecord[] ?? shapeFileRecords.ToArray();

			List<List<IShape>> listOfShapes = ShapeConverters[polygonStyle](records, coordinateSystem);

			if (!listOfShapes.Any()) {
				return default(Id);
			}

			// The log uses the first record's type, which stands for the whole family. First()
			// cannot throw here, because non-empty shapes come only from non-empty records.
			ShapeLogger.LogShapes(listOfShapes, polygonStyle, records.First().ShapeType);

			var lineColor = System.Drawing.Color.Magenta;

			var points = new List<ImmutableList<Coordinates2D<ModelCT>>>();

			// Each group is converted separately into Web Mercator, and errorMessage is
			// overwritten on each conversion.
			points.AddRange(
				listOfShapes.Select(shapes => MapUtilities.ConvertData(shapes, coordinateSystem, CoordinateSystem.GetWebMercator(), out errorMessage)).Select(
					ToCoordinates));

			var id = this.polygonLayerManager.Create(
				polygonStyle,
				points.ToImmutableList(),
				isVisible,
				lineColor);

			// Registering the Id is what lets Delete and SetVisibility act on this layer later.
			this.layerIds.Add(id);

			return id;
		}
	}

	internal static class ShapeLogger {
		public static void LogShapes<T>(
			List<List<T>> shapes, PolygonStyle style,
			ShapeFileType shapeType) {
			// Any exception is swallowed, including the InvalidOperationException that Max throws
			// on an empty list, so a logging failure never stops layer creation.
			try {
				var shapesInfo = new System.Text.StringBuilder();
				shapesInfo.AppendFormat("  Converted shape of type '{0}' with '{1}' shape type", style, shapeType);
				shapesInfo.AppendFormat(" of total count '{0}'", shapes.Count);
				shapesInfo.AppendFormat(" with maximum of '{0}' shapes and", shapes.Max(x => x.Count));
				shapesInfo.AppendFormat(" with total of '{0}' shapes'", shapes.Sum(x => x.Count));

				NuLogger.Info(shapesInfo.ToString());
			} catch (Exception) {
			}
		}
	}
}
