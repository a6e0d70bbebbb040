using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using System.Windows.Media;
using Velroren.Production.Ofm.Common.Extensions;

using NamedWorkspaceItem = Velroren.Production.Ofm.Api.NamedWorkspaceItem;


using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
	public class CurveCalculator : ViewModelBase
	{
		/// This is used to cache the PointType and Color values for Entities, 
		/// for the shape/color assignments which would otherwise be continuously changing.
		private static readonly Dictionary<NamedWorkspaceItem, Tuple<Entity, OfmPointType>> EntityToPointTypeDict
			= new Dictionary<NamedWorkspaceItem, Tuple<Entity, OfmPointType>>();
		private static readonly Dictionary<NamedWorkspaceItem, Tuple<Entity, Color>> EntityToColorDict
			= new Dictionary<NamedWorkspaceItem, Tuple<Entity, Color>>();
		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }

		private readonly Dictionary<Entity, Dictionary<DateTime, ScatterSeriesItem>> _entitytoDateTimeToDisplayItemMap =
			new Dictionary<Entity, Dictionary<DateTime, ScatterSeriesItem>>();

		public ContainerVariableViewModel XVariable
		{
			get { return GetValue<ContainerVariableViewModel>("XVariable"); }
			set { SetValue(value, "XVariable"); }
		}

		public ContainerVariableViewModel YVariable
		{
			get { return GetValue<ContainerVariableViewModel>("YVariable"); }
			set { SetValue(value, "YVariable"); }
		}

		private readonly ICurveContainer _curveContainer;
		private readonly IWorkspaceFacade _workspaceService;
		private readonly DimensionsViewModel _dimensions;
		private RangeDouble _xValueRange;

		private bool HasValidXRange { get; set; }

		public RangeDouble XValueRange
		{
			get { return _xValueRange; }
			private set { Set(ref _xValueRange, value, nameof(XValueRange)); }
		}

		private RangeDouble _yValueRange;

		private bool HasValidYRange { get; set; }

		public RangeDouble YValueRange
		{
			get { return _yValueRange; }
			private set { Set(ref _yValueRange, value, nameof(YValueRange)); }
		}

		public CurveCalculator(IAnalysisDataOptions analysisDataOptions, ICurveContainer curveContainer,
			ContainerVariableViewModel xVariable, IWorkspaceFacade workspaceService, bool isLog, bool isLocked = false)
		{
			_workspaceService = workspaceService;
			_curveContainer = curveContainer;
			YVariable = curveContainer.ContainerVariable;
			XVariable = xVariable;
			_dimensions = curveContainer.DimensionsViewModel;
			PopulateColorByAndShapeByDictionaries();

			Calculate(analysisDataOptions, curveContainer.GetCurrentEntities(isLocked), curveContainer.SplitByCategory);
			SetRanges(curveContainer.DimensionsViewModel, isLog);
		}

		public CurveCalculator(IAnalysisDataOptions analysisDataOptions, Entity entity, ContainerVariableViewModel xVariable, 
			ContainerVariableViewModel yVariable, IWorkspaceFacade workspaceService, bool isLog)
		{
			_workspaceService = workspaceService;
			YVariable = yVariable;
			XVariable = xVariable;
			// A standalone single-entity calculator with no curve container, so GetCurves, which
			// uses the container, cannot be called on it.
			_dimensions = new DimensionsViewModel(new Dimensions(50));
			PopulateColorByAndShapeByDictionaries();
			// A "None" split category with default type is passed, taking the unsplit path.
			Calculate(analysisDataOptions, new List<Entity>() { entity }, new EntityIdentifierViewModel(new EntityIdentifier { CategoryValueName = "None", CategoryTypeName = "None" }));
			SetRanges(_dimensions, isLog);
		}

		private List<DateTime> dateRange;
		public List<DateTime> DateRange
		{
			get { return dateRange; }
			set
			{
				dateRange = value;

				OnPropertyChanged("DateRange");
			}
		}
		#region ColorByAndShapeBy

		private IEnumerable<Entity> _colorByEntities = new List<Entity>();
		private IEnumerable<Entity> _shapeByEntities = new List<Entity>();

		private IEnumerable<Entity> GetEntitiesForCategoryName(EntityIdentifierViewModel identifier)
		{
			// An empty, null or "None" category value means no category is selected, so no
			// entities are coloured or shaped.
			if (string.IsNullOrEmpty(identifier?.CategoryValueName) || identifier.CategoryValueName == "None")
			{
				return new List<Entity>();

			}
			return OfmServices.WorkspaceFacade.GetEntitiesForCategory(identifier.CategoryType,
				identifier.CategoryValueName, false);
		}

		/// <summary>
		/// Called when the user chooses a Color By Category or Shape By Category from the Dimensions Panel.
		/// Assigns a unique fill color or shape to each of the Entities that are in the selected category.
		/// </summary>
		private void PopulateColorByAndShapeByDictionaries()
		{
			if (_dimensions == null)
				return;
			int i = 0;
			// Unassigned and Diamond are excluded from the shapes handed to shape-by entities.
			var optionsList = Enum.GetValues(typeof(OfmPointType)).Cast<OfmPointType>().ToList();
			optionsList.Remove(OfmPointType.Unassigned);
			optionsList.Remove(OfmPointType.Diamond);
			_colorByEntities = GetEntitiesForCategoryName(_dimensions.ColorByCategory);
			_shapeByEntities = GetEntitiesForCategoryName(_dimensions.ShapeByCategory);

			foreach (var entity in _colorByEntities)
			{
				var color = OfmServices.WorkspaceFacade.EntityColor(entity).ToColor();
				// Keyed by the entity's Target, and the dictionaries are static, so assignments
				// persist across calculator instances and stay stable between redraws; later calls
				// overwrite entries for the same Target.
				EntityToColorDict[entity.Target] = Tuple.Create(entity, // keep the entity here so you can call Equals()
					color);
			}

			foreach (var entity in _shapeByEntities)
			{
				// The cycle restarts when i reaches Count - 1, so the last remaining point type is
				// never handed out; with five options only the first four are used.
				if (optionsList.Count - 1 == i)
					i = 0;
				// Shape assignment depends on enumeration order of the category's entities,
				// starting again at the first option on every call.
				EntityToPointTypeDict[entity.Target] = Tuple.Create(entity, optionsList[i]);
				i += 1;
			}

		}

		#endregion ColorByAndShapeBy

		public bool IsXAxisDateTime => XVariable.IsValid() && XVariable.IsVariableTypeDate;

		/// <summary>
		/// Returns a list of "curve" view models, based on the <see cref="ScatterSeriesItem"/>s in a <see cref="_entitytoDateTimeToDisplayItemMap"/>.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<CurveViewModel> GetCurves()
		{
			var curves = new List<CurveViewModel>();
			// these are used to track any Entities that have had a color/shape transferred to them from the DimensionsPanel.SelectedCategory
			var coloredByEntities = new HashSet<Entity>();
			var shapedByEntities = new HashSet<Tuple<Entity, OfmPointType>>();
			var currentEntity = OfmServices.WorkspaceFacade?.GetCurrentEntity();
			foreach (var entity in _entitytoDateTimeToDisplayItemMap.Keys)
			{
				IEnumerable<ScatterSeriesItem> scatterSeriesItems;
				if (IsXAxisDateTime)
				{
					// Date-axis curves are sorted by date so lines join points in time order;
					// value-vs-value curves keep dictionary order.
					scatterSeriesItems =
						_entitytoDateTimeToDisplayItemMap[entity].OrderBy(k => k.Key).Select(x => x.Value);
				}
				else
				{
					scatterSeriesItems = _entitytoDateTimeToDisplayItemMap[entity].Values;
				}

				var correspondingEntityId =
					_curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>().FirstOrDefault(
						x => x.EntityName == entity.Name);

				// if it is a category, find the appropriate category in the list
				if (correspondingEntityId == null)
				{
					// Category rows have an empty EntityName; an entity matches the first such row
					// whose category value occurs in its path, excluding "Current".
					correspondingEntityId =
						_curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>()
							.Where(x => x.EntityName == string.Empty)
							.FirstOrDefault(x => x.CategoryValueName != null && x.CategoryValueName != "Current" &&
												 entity.Path.Contains(x.CategoryValueName));
				}

				// Without a matching identifier row, the curve is current only when the entity
				// equals the workspace's current entity.
				bool isCurrentEntity = correspondingEntityId?.IsCurrentEntity ?? (entity == currentEntity);
				var newCurve = new CurveViewModel(new OfmCurveBase(entity.ToEntityIdentifier(), _curveContainer.ContainerVariable.VariableName), _curveContainer as CurveContainerViewModel
					, scatterSeriesItems)
				{
					ContainerVariable = _curveContainer.ContainerVariable,
					IsCreatedWithCurrentEntity = isCurrentEntity,
					DisplayTitle = $"{OfmServices.WorkspaceFacade.GetEntityDisplayName(entity)} {_curveContainer.ContainerVariable.FullDisplayName}",
					DimensionsViewModel = _curveContainer.DimensionsViewModel
				};
				// call SetCurveShapeOrColorBasedOnEntity if any Entities have Shape or Color overridded properties
				var tempEntity = entity.ToEntityIdentifier();
				if (IsShapeByCategoryValid)
				{
					if (tempEntity.CategoryValueName == _dimensions.ShapeByCategory.CategoryValueName)
					{
						SetCurveShapeBasedOnEntity(entity, newCurve, shapedByEntities);
					}
					else
					{
						// When the entity is not itself in the shape category, the first related
						// entity by name in that category decides its shape.
						var associatedEntity = OfmServices.WorkspaceFacade
							.GetRelatedEntities(entity, _dimensions.ShapeByCategory.CategoryType,
								_dimensions.ShapeByCategory.CategoryValueName).OrderBy(x => x.Name)
							.FirstOrDefault();
						if (associatedEntity != null)
							SetCurveShapeBasedOnEntity(associatedEntity, newCurve, shapedByEntities);
					}
				}
				if (IsColorByCategoryValid)
				{
					if (tempEntity.CategoryValueName == _dimensions.ColorByCategory.CategoryValueName)
					{
						SetCurveColorBasedOnEntity(entity, newCurve, coloredByEntities);
					}
					else
					{
						var associatedEntity = OfmServices.WorkspaceFacade
							.GetRelatedEntities(entity, _dimensions.ColorByCategory.CategoryType,
								_dimensions.ColorByCategory.CategoryValueName).OrderBy(x => x.Name).FirstOrDefault();
						if (associatedEntity != null)
							SetCurveColorBasedOnEntity(associatedEntity, newCurve, coloredByEntities);
					}
				}
				
				newCurve.IsColored = IsColorByCategoryValid || _dimensions.HasValidColorByRange;
				newCurve.IsShaped = IsShapeByCategoryValid;
				newCurve.IsSized = _dimensions.HasValidSizeByRange;
				curves.Add(newCurve);
			}
			// Written back so the dimensions panel lists only entities actually used for colour or
			// shape in this set of curves.
			_curveContainer.DimensionsViewModel.ColoredByEntities = coloredByEntities.Select(x => new EntityViewModel(x)).ToList();
			_curveContainer.DimensionsViewModel.ShapedByEntities = shapedByEntities.ToList();
			return curves;
		}

		/// <summary>
		/// Assigns a style and color (PointType/fillColor) to a CurveViewModel. Should only be called if entity is
		/// tied to the DimensionsPanel.ShapeByCategory
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="curve"></param>
		/// <param name="shapedByEntities"></param>
		private static void SetCurveShapeBasedOnEntity(Entity entity, CurveViewModel curve,
			HashSet<Tuple<Entity, OfmPointType>> shapedByEntities)
		{
			Tuple<Entity, OfmPointType> val;
			if (EntityToPointTypeDict.TryGetValue(entity.Target, out val))
			{
				curve.DimensionPointType = val.Item2.ToString();
				shapedByEntities.Add(val);
				foreach (var curveItem in curve.CurveItems)
				{
					curveItem.ShapeByName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity);
				}
			}
		}
		/// <summary>
		/// Assigns a style and color (PointType/fillColor) to a CurveViewModel. Should only be called if entity is
		/// tied to the DimensionsPanel.ColorByCategory.
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="curve"></param>
		/// <param name="coloredByEntities"></param>
		private static void SetCurveColorBasedOnEntity(Entity entity, CurveViewModel curve,
			HashSet<Entity> coloredByEntities)
		{
			Tuple<Entity, Color> val;
			if (EntityToColorDict.TryGetValue(entity.Target, out val))
			{
				curve.DimensionMarkerColor = new SolidColorBrush(val.Item2);
				curve.DimensionColor = curve.DimensionMarkerColor;
				coloredByEntities.Add(val.Item1);
				foreach (var curveItem in curve.CurveItems)
				{
					curveItem.ColorByName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity);
				}
			}
		}

		private bool IsColorByCategoryValid
		{
			get { return _dimensions != null && _dimensions.ColorByCategory != null && _dimensions.ColorByCategory.CategoryType != CategoryType.NoCategory; }
		}

		private bool IsShapeByCategoryValid
		{
			get { return _dimensions != null && _dimensions.ShapeByCategory != null && _dimensions.ShapeByCategory.CategoryType != CategoryType.NoCategory; }
		}

		#region Data Point Utility
		/// <summary>
		/// Calls GetResultsFor to use data caching. For every entity, find the data associated with the entity
		/// </summary>
		/// <param name="analysisDataOptions">The View Model for the chart analysis panel</param>
		/// <param name="entities">The collection of entities on the chart</param>
		private void Calculate(IAnalysisDataOptions analysisDataOptions, IEnumerable<Entity> entities, EntityIdentifierViewModel splitByCategory)
		{
			var childEntities = new List<Entity>();
			// Cleared first so a repeated Calculate does not mix in entities from an earlier run.
			_entitytoDateTimeToDisplayItemMap.Clear();
			var colorByVariable = _dimensions.ColorByVariable;
			var sizeByVariable = _dimensions.SizeByVariable;

			var variableToActions
				= new Dictionary<ContainerVariableViewModel, Action<ScatterSeriesItem, double>>();

			// On a date X axis no X action is registered, so XValue is never filled here and the
			// item's Date serves as the X position instead.
			if (!IsXAxisDateTime)
				variableToActions[XVariable] = (x, y) => x.XValue = y;

			if (YVariable.IsValid())
				variableToActions[YVariable] = (x, y) =>
				{
					// NaN is stored as is because OfmDateToDateTime is not fed NaN; a non-NaN
					// date-typed Y is converted from an OFM date to an OLE Automation date so it
					// plots on a numeric axis.
					if (double.IsNaN(y))
						x.YValue = y;
					else
						x.YValue = YVariable.IsVariableTypeDate
							? DateUtilities.OfmDateToDateTime(y).ToOADate()
							: y;
					// Value mirrors YValue, so it follows whatever the Y action last wrote.
					x.Value = x.YValue;
				};

			if (colorByVariable.IsValid())
				variableToActions[colorByVariable] = (x, y) =>
				{
					// Same NaN guard and date conversion as for Y, applied to the colour-by value.
					if (double.IsNaN(y))
						x.ColorByValue = y;
					else
						x.ColorByValue = colorByVariable.IsVariableTypeDate
							? DateUtilities.OfmDateToDateTime(y).ToOADate()
							: y;
				};

			if (sizeByVariable.IsValid())
				variableToActions[sizeByVariable] = (x, y) => x.RadiusValue = y;


			if (splitByCategory != null && splitByCategory.CategoryType != CategoryType.NoCategory)
			{
				// Split by Sub Entity.

				foreach (var entity in entities)
				{
					if (entity == null)
						continue;
					// Get data for entities
					childEntities.Clear();
					// Children replace the previous parent's list before fetching, and each child
					// is paired with its parent for the cache lookup.
					childEntities.AddRange(_workspaceService.GetRelatedEntities(entity, splitByCategory.CategoryType, splitByCategory.CategoryValueName, true));
					var results = GetResultsFor(analysisDataOptions, childEntities,
						variableToActions.Keys.ToList(), entity);
					// In split mode each parent overwrites StartDate and EndDate, so the values
					// kept are those of the last non-null parent entity.
					StartDate = results.StartDate;
					EndDate = results.EndDate;
					PopulateEntityDictionary(results, variableToActions, analysisDataOptions);
				}
			}
			else
			{
				// Not split by category.

				var results = GetResultsFor(analysisDataOptions, entities, variableToActions.Keys.ToList(), null);
				StartDate = results.StartDate;
				EndDate = results.EndDate;
				PopulateEntityDictionary(results, variableToActions, analysisDataOptions);
			}
		}

		/// <summary>
		/// Called from Calculate, populates _entityToDateTimeToDisplayItemMap with formatted <see cref="ScatterSeriesItem"/>s.
		/// </summary>
		/// <param name="results">data for those analyses</param>
		/// <param name="variableToActions">The variable that needs to be populated</param>
		private void PopulateEntityDictionary(AnalysisResults results, Dictionary<ContainerVariableViewModel, Action<ScatterSeriesItem, double>> variableToActions, IAnalysisDataOptions analysisDataOptions)
		{
			foreach (var analysisResult in results.Results())
			{
				var tokens = analysisResult.Key.Split('|');
				// The variable name is read as the seventh token from the end of the "|"-separated
				// result key; keys with seven or fewer tokens map to "None" and match no action
				// unless a variable is named "None".
				var variableName = tokens.Length > 7 ? tokens[tokens.Length - 7] : "None";

				var mappedActions
					= variableToActions.Where(x => x.Key.VariableName == variableName);
				if (mappedActions.Equals(null))
				{
					continue;
				}

				foreach (var mappedAction in mappedActions)
				{
					var entity = analysisResult.Value.EntityPair.Entity;
					Dictionary<DateTime, ScatterSeriesItem> dateDictionary;
					if (!_entitytoDateTimeToDisplayItemMap.TryGetValue(entity, out dateDictionary))
					{
						// Items are keyed by entity and then by sample time, so X, Y, colour and
						// size values for the same entity and time accumulate on one
						// ScatterSeriesItem.
						dateDictionary = _entitytoDateTimeToDisplayItemMap[entity] = new Dictionary<DateTime, ScatterSeriesItem>();
					}

					var action = mappedAction.Value;
					PopulateValues(analysisResult.Value, dateDictionary, entity, action, analysisDataOptions);
				}
			}

			foreach (var dict in _entitytoDateTimeToDisplayItemMap.Values)
			{
				CleanupValues(dict);
			}
		}

		/// <summary>
		/// Used within PopulateEntityDictionary, as a helper function that utilized deferred execution to perform a less repetitive task.
		/// </summary>
		/// <param name="result">The <see cref="AnalysisResult" /> the <see cref="ScatterSeriesItem"/> is based upon </param>
		/// <param name="dateDictionary">The original dictionary, used to check/modify the <see cref="ScatterSeriesItem"/> by date. </param>
		/// <param name="entity">,The current entity we are working with, which we base the <see cref="ScatterSeriesItem"/> on</param>
		/// <param name="action">The function called on the entity to set it properties</param>
		private static void PopulateValues(AnalysisResult result, Dictionary<DateTime, ScatterSeriesItem> dateDictionary, Entity entity, Action<ScatterSeriesItem, double> action, IAnalysisDataOptions analysisDataOptions)
		{
			if (action == null)
				return;
			if (result == null)
				return;
			foreach (var time in result.SampleTimes)
			{
				ScatterSeriesItem dataItem;
				if (!dateDictionary.TryGetValue(time, out dataItem))
				{
					// New items start as cornflower-blue ellipses; category colours and shapes are
					// applied later per curve in GetCurves.
					dataItem = dateDictionary[time] = new ScatterSeriesItem()
					{
						Date = time,
						DateGroupBy = analysisDataOptions.GroupByOption,
						Entity = entity,
						DisplayEntityName = OfmServices.WorkspaceFacade.GetEntityDisplayName(entity),
						Color = Colors.CornflowerBlue,
						PointType = OfmPointType.Ellipse
					};
				}

				// Only double samples invoke the action; any other type or null leaves the item's
				// field at its default, which is why the NaN branch below is never taken.
				if (result.GetValueAtTime(time) is double)
				{
					var value = result.GetValueAtTime(time) != null ? (double) result.GetValueAtTime(time) : double.NaN;
					action.Invoke(dataItem, value);
				}
			}
		}


		/// <summary>
		/// Removes rows in the dictionary where there is no data for either or both variables if .
		/// </summary>
		private void CleanupValues(Dictionary<DateTime, ScatterSeriesItem> dict)
		{
			// Static propagation and pair filtering run only for value-vs-value plots; a null X
			// variable or a date X axis keeps every dated item as fetched.
			if (this.XVariable != null && !this.XVariable.IsVariableTypeDate)
			{
				PropogateStaticVariableValuesToAllItemsForXYPlot(dict);
				FilterOutPairLessValuesForXYPlot(dict);
			}
		}

		/// <summary>
		/// if one is visible all pairs should find that value appropriately
		/// </summary>
		/// <param name="dict"></param>
		private void FilterOutPairLessValuesForXYPlot(Dictionary<DateTime, ScatterSeriesItem> dict)
		{
			foreach (var key in dict.Keys.ToList())
			{
				var item = dict[key];
				// An item is dropped only when both X and Y are NaN, so points with just one of
				// the pair set remain and reach the range calculation.
				if (Double.IsNaN(item.XValue) && Double.IsNaN(item.YValue))
					dict.Remove(key);
			}
		}

		/// <summary>
		/// propogates the singular value to all time points for x y pairs
		/// removes
		/// </summary>
		private void PropogateStaticVariableValuesToAllItemsForXYPlot(Dictionary<DateTime, ScatterSeriesItem> dict)
		{
			ScatterSeriesItem staticData;
			// Static (non time-varying) data is stored under DateTime.MinValue. It is removed and
			// merged into the dated items only when other dates exist; if it is the only entry it
			// stays as the single point.
			if (dict.TryGetValue(DateTime.MinValue, out staticData))
			{
				if (dict.Count == 1) //no other values to re-set
					return;
				dict.Remove(DateTime.MinValue);

				// A static value counts as present when it is neither NaN nor zero: a value with no
				// sample stays 0, and a static 0 is what the dated items hold already. Each present
				// static X or Y is copied to the dated items.
				var xStatic = staticData.XValue < 0 || staticData.XValue > 0;
				var yStatic = staticData.YValue < 0 || staticData.YValue > 0;
				foreach (var scatterSeriesItem in dict.Values)
				{
					if (xStatic)
						scatterSeriesItem.XValue = staticData.XValue;
					if (yStatic)
						scatterSeriesItem.YValue = staticData.YValue;
				}
			}
		}

		//VALUED RANGE IS TIED TO THE GRAPH DRAWING
		private void SetRanges(DimensionsViewModel dimensions, bool isLog)
		{
			// Ranges are reset on each call and then widened point by point; on log axes only
			// positive values count, since zero and negatives have no logarithm.
			XValueRange = RangeDouble.DefaultRange;
			YValueRange = RangeDouble.DefaultRange;
			var sizeRange = RangeDouble.DefaultRange;
			var colorByRange = RangeDouble.DefaultRange;
			foreach (var keyValuePair in _entitytoDateTimeToDisplayItemMap)
			{
				foreach (var item in keyValuePair.Value.Values)
				{
					if (isLog ? item.XValue > 0 : !double.IsNaN(item.XValue))
					{
						HasValidXRange = true;
						XValueRange.SetRange(item.XValue);
					}
					if (isLog ? item.YValue > 0 : !double.IsNaN(item.YValue))
					{
						HasValidYRange = true;
						YValueRange.SetRange(item.YValue);
					}
					if (dimensions.SizeByVariable.IsValid() && !double.IsNaN(item.RadiusValue))
						sizeRange.SetRange(item.RadiusValue);
					if (dimensions.ColorByVariable.IsValid() && !double.IsNaN(item.ColorByValue))
						colorByRange.SetRange(item.ColorByValue);
				}
			}

			if (!HasValidXRange)
			{
				// With no usable point the range becomes NaN to NaN rather than the default range,
				// marking the axis as having no data.
				XValueRange = new RangeDouble(double.NaN, double.NaN);
			}

			if (!HasValidYRange)
			{
				YValueRange = new RangeDouble(double.NaN, double.NaN);
			}

			dimensions.ColorByValueRange = colorByRange;
			dimensions.SizeByValueRange = sizeRange;
		}

		private AnalysisResults GetResultsFor(IAnalysisDataOptions viewModel, IEnumerable<Entity> entities, IList<ContainerVariableViewModel> variables, Entity parentEntity)
		{
			var entityPairs = new List<EntityPair>();
			foreach (var entity in entities)
			{
				entityPairs.Add(new EntityPair(entity, parentEntity));
			}
			// Results come through the shared cache, which merges data for all entity pairs and
			// variables in one request.
			var results = AnalysisDataCache.Instance.GetAndMergeResultsFor(entityPairs, variables, viewModel.DataOptions);
			return results;
		}
		#endregion
	}
}
