/*
 * Shows one row of a results grid for a single point of a ResultProfile, picked by index. The
 * string indexer reads that point from the profile's named arrays and turns a few keys into
 * display text. The constructor builds a tag from the equipment that is resolved through the data
 * source id and the result node's entity id. UpdateResultNode swaps the node, rebuilds the tag and
 * announces Tag and DetailsTemplateResourceName. Setting TotalDistanceOffset raises "Item[]" so
 * that bound cells read the indexer again with the new offset.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.Extensions;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
    public class ProfileRowViewModel : ViewModel, IEquipmentDetails, IInterlacedRow
    {
        /// <summary>
        /// Also returned as InterlacedGroup, so rows built from the same profile share one group.
        /// </summary>
        private readonly ResultProfile profile;
        private readonly int index;
        private readonly INuDataSource dataSource;
        /// <summary>
        /// May be null or be replaced by UpdateResultNode; while it is null, GetEquipment returns
        /// null and the tag stays null.
        /// </summary>
        private ResultNode resultNode;
        private object tag;
        /// <summary>
        /// Filled only as an out parameter of GenerateEquipmentData in CreateTagMain, so it stays
        /// null when no tag is built.
        /// </summary>
        private string detailsTemplateResourceName;
        private double totalDistanceOffset;
        private bool isInterlacedRow;

        /// <summary>
        /// interface IInterlacedRow inherits IInterlaced impl
        /// </summary>
        public object InterlacedGroup { get { return profile; } }

        /// <summary>
        /// interface IInterlacedRow inherits IInterlaced impl
        /// </summary>
        public bool IsInterlacedRow
        {
            get { return isInterlacedRow; }
            set
            {
                isInterlacedRow = value;
                OnPropertyChanged(GetPropertyName(() => IsInterlacedRow));
            }
        }
        
        public double TotalDistanceOffset 
        {
            private get { return totalDistanceOffset; }
            set 
            {
                // Setting the same value raises nothing. NaN never equals itself, so each NaN
                // assignment notifies again.
                if (totalDistanceOffset != value)
                {
                    totalDistanceOffset = value;
                    //since we do not get a notification in usual way for change in TotalDistanceOffset,
                    //but only when user drags chart slider, we need to notofy that property is changed to refresh cell value.
                    OnPropertyChanged("Item[]");
                }
            }
        }

        public string DetailsTemplateResourceName
        {
            get { return detailsTemplateResourceName; }
        }
        public int Index
        {
            get { return index; }
        }
        public ResultProfile Profile
        {
            get { return profile; }
        }
        public object Tag
        {
            get { return tag; }
        }
        public override string Title
        {
            get { return string.Empty; }
        }

        #region IEquipmentDetails
        public Equipment GetEquipment()
        {
            if (resultNode == null)
            {
                return null;
            }
            // The equipment is looked up by the pair of data source id and node entity id, so the
            // constructor must assign dataSource before CreateTag runs.
            Equipment e = FacadeAccessor
                            .Resolve<Equipment>(new DurableId(dataSource.Id, resultNode.EntityId));
            return e;
        }
        #endregion

        public ProfileRowViewModel(ResultProfile profile, int index, ResultNode resultNode, INuDataSource dataSource)
        {
            this.profile = profile;
            this.index = index;
            this.resultNode = resultNode;
            // Set through the property, so PropertyChanged is raised while the row is still being
            // built.
            this.IsInterlacedRow = true;
            this.dataSource = dataSource;
            // Must come after the field assignments above, because CreateTagMain reads resultNode,
            // dataSource and Profile.
            CreateTag();
        }

        public object this[string variableKey]
        {
            get
            {
                // Returns the profile name for every index, without reading any array.
                if (variableKey == "BranchOrCaseNames")
                {
                    return profile.Name;
                }

                bool isNan = false;

                /* some columns can have a different number of rows,
                 * so a column with fewer rows than index returns null
                */
                var tempArr = profile[variableKey];
                // With index 5 and an array of length 5 the row is past the end, so the cell is
                // empty (null).
                if (tempArr == null || tempArr.Length <= index)
                {
                    return null;
                }

                var value = tempArr.GetValue(index);

                // The offset is added before the NaN check. For example, 120.0 plus an offset of
                // 30 gives 150.0, and a NaN value stays NaN. The default offset of 0 changes
                // nothing.
                if (variableKey == "OV_Total_Distance" &&
                    !double.IsNaN(TotalDistanceOffset))
                {
                    return System.Convert.ToDouble(value) + TotalDistanceOffset;
                }

                // Only a boxed double can mark NaN. Other types leave isNan false and go straight
                // to Convert.ToInt32.
                if (value is double)
                {
                    var doub = (double)value;
                    isNan = doub.IsNaN();
                }

                if (variableKey == "BranchEquipmentTypes")
                {
                    if (isNan)
                    {
                        // -1 is passed as the enum value when the point has no data.
                        const EquipmentDataType noDataValue = (EquipmentDataType)(-1);
                        return new EnumResource(noDataValue, false).DisplayValue;
                    }

                    // For a double, Convert.ToInt32 rounds to the nearest even number, so 2.5
                    // gives 2.
                    int enumValue = Convert.ToInt32(value);
                    return new EnumResource((EquipmentDataType)enumValue, false).DisplayValue;
                }
                if (variableKey == "OV_Flow_Regime_Number_GL")
                {
                    if (isNan)
                    {
                        return string.Empty;
                    }
                    int valueAsInt = Convert.ToInt32(value);
                    return DataHelperExtension.ConvertFlowRegimeNumberGLToString(valueAsInt);
                }
                if (variableKey == "OV_Flow_Regime_Number_OW")
                {
                    if (isNan)
                    {
                        return string.Empty;
                    }
                    int valueAsInt = Convert.ToInt32(value);
                    return DataHelperExtension.ConvertFlowRegimeNumberOWToString(valueAsInt);
                }
                // Any other key gets the raw array element, unchanged.
                return tempArr.GetValue(index);
            }
        }

        private void CreateTag()
        {
            tag = CreateTagMain();
        }

        private object CreateTagMain()
        {
            if (resultNode == null)
            {
                return null;
            }

            Equipment e = GetEquipment();
            if (e == null)
            {
                return null;
            }

            object tag;
           
            // Uses the text of the profile key before the first ';' as the type name, so the key
            // "A;B" gives "A".
            string equipmentTypeName = this.Profile.Key.Split(';')[0];
            resultNode.DataItems.GenerateEquipmentData(equipmentTypeName, e, out tag,
                out detailsTemplateResourceName);
            return tag;
        }

        public void UpdateResultNode(ResultNode updatedResultNode)
        {
            // No notice is raised for the node itself, only for the two values that depend on it.
            resultNode = updatedResultNode;
            CreateTag();
            OnPropertyChanged("DetailsTemplateResourceName");
            OnPropertyChanged("Tag");
        }
    }
}
