/*
 * Supplies the table that links each stored field of a rate constraint item to the names it maps
 * to. The table is built once and then shared by all instances through a static field. It has one
 * part entry, whose inner dictionary pairs field names with one-element lists. Most fields map to
 * themselves, while the id and type columns of the two associations map to the association names.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Common.Radix;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class RateConstraintItemSeabedImpl
    {
        /// <summary>
        /// After the first call, every call returns the same dictionary object, so any change a
        /// caller makes to it is seen by every instance.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Null only until the first call fills the static field.
            if (partToAttributePropertyPairsMap == null)
            {
                // Capacity 0x11 is 17, the exact number of entries listed. OperationId and
                // OperationType both map to Operation, and Node1Id and Node1Type both map to
                // Node1. ObCore415 maps to a differently spelled name, OPERATION.
                Dictionary<string, IList<string>> dictionary = new Dictionary<string, IList<string>>(0x11) {
                    { 
                        "Oil_Flowrate",
                        new string[] { "Oil_Flowrate" }
                    },
                    { 
                        "Water_Flowrate",
                        new string[] { "Water_Flowrate" }
                    },
                    { 
                        "Gas_Flowrate",
                        new string[] { "Gas_Flowrate" }
                    },
                    { 
                        "Liquid_Flowrate",
                        new string[] { "Liquid_Flowrate" }
                    },
                    { 
                        "Mass_Flowrate",
                        new string[] { "Mass_Flowrate" }
                    },
                    { 
                        "ConstraintName",
                        new string[] { "ConstraintName" }
                    },
                    { 
                        "ObCore600",
                        new string[] { "ObCore600" }
                    },
                    { 
                        "ObCore205",
                        new string[] { "ObCore205" }
                    },
                    { 
                        "ObCore911",
                        new string[] { "ObCore911" }
                    },
                    { 
                        "ObCore1567",
                        new string[] { "ObCore1567" }
                    },
                    { 
                        "ObCore415",
                        new string[] { "OPERATION" }
                    },
                    { 
                        "ObCore327",
                        new string[] { "ObCore327" }
                    },
                    { 
                        "ObCore041",
                        new string[] { "ObCore041" }
                    },
                    { 
                        "OperationId",
                        new string[] { "Operation" }
                    },
                    { 
                        "OperationType",
                        new string[] { "Operation" }
                    },
                    { 
                        "Node1Id",
                        new string[] { "Node1" }
                    },
                    { 
                        "Node1Type",
                        new string[] { "Node1" }
                    }
                };
                // Wraps the inner dictionary as the only part entry, keyed by string.Empty.
                // Storing it in the static field lets later calls skip the build.
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { 
                    string.Empty,
                    dictionary
                } };
            }
            return partToAttributePropertyPairsMap;
        }
    }
}
