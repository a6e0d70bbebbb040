/*
 * Presents one result node as a grid row and resolves its equipment in the background. The
 * constructor and UpdateResultNode each start a task that looks up the equipment, records its top
 * measured depth, and builds the details data and template name. Tag and
 * DetailsTemplateResourceName block until that task finishes. Md stays NaN until then, and also
 * when the equipment or a downhole location is not found. The indexer maps column keys onto node
 * values, and the nested comparer orders rows by case, then by depth.
 */
using Velroren.Production.Engineering.Common;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Results.Extensions;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
	public class NodeRowViewModel : ViewModel, IEquipmentDetails
	{
		public double Md { get; private set; }
		public int CaseId { get; private set; }

		public ResultGroup CaseGroup
		{
			get;
			set;
		}

		public bool IsInterlacedRow
		{
			get;
			set;
		}

		public ResultNode Node
		{
			get { return resultNode; }
		}
		private readonly string caseOrBranchName;
		public NodeRowViewModel(ResultGroup caseGroup, ResultNode resultNode, string caseOrBranchName, int id, INuDataSource dataSource)
		{
			this.CaseGroup = caseGroup;
			this.resultNode = resultNode;
			this.caseOrBranchName = caseOrBranchName;
			this.dataSource = dataSource;
			this.CaseId = id;
			this.Md = double.NaN;
			BeginCreateTag();
		}

		public class ValveParameterComparer : IComparer, IComparer<NodeRowViewModel>
		{
			public int Compare(object x, object y)
			{
				return CompareTVD((NodeRowViewModel)x, (NodeRowViewModel)y);
			}

			 public int Compare(NodeRowViewModel x, NodeRowViewModel y)
			{
				 return CompareTVD(x, y);
			}

			 /// <summary>
			 /// Sorts by case id ascending, then by measured depth descending.
			 /// Comparer&lt;double&gt;.Default ranks NaN below every number, so rows without a
			 /// depth fall to the end of their case.
			 /// </summary>
			 static int CompareTVD(NodeRowViewModel x, NodeRowViewModel y)
			 {
				 int compareCase = DoubleComparer.Compare(x.CaseId, y.CaseId);
				 if (compareCase != 0)
				 {
					 return compareCase;
				 }
				 return DoubleComparer.Compare (y.Md, x.Md);
			 }

			static readonly IComparer<double> DoubleComparer = Comparer<double>.Default;
		}

		public object this[string variableKey]
		{
			get
			{
				if (variableKey == "BranchEquipmentTypes")
				{
					// The raw value is unboxed as a nullable double, a missing value becomes -1,
					// and the integer is cast to EquipmentDataType for its display text; for
					// example, 3.0 becomes enum value 3.
					var equipType = (int) ((double?) ((object) resultNode[variableKey]) ?? -1.0);
					return new EnumResource((Enum) (EquipmentDataType) equipType, false).DisplayValue;
				}
				else if (variableKey == "BranchOrCaseNames")
				{
					return caseOrBranchName;
				}
				else if (variableKey == "MeasuredDepth")
				{
					return this.Md;
				}
				else
				{
					// A key that matches a mapped variable's resource key is translated to that
					// variable's name before the node is read; any unmatched key is read as given.
					var variableInfo = ResultMapping.NodeResultVarMap.Values.FirstOrDefault(x => x.VariableResourceKey == variableKey);

					return variableInfo != null ? resultNode[variableInfo.Name] : resultNode[variableKey];
				}
			}
		}

		private string detailsTemplateResourceName;

		public string DetailsTemplateResourceName
		{
			get
			{
				// Waiting makes the name written by the background task visible here. A failed
				// task surfaces as an AggregateException, as it does from Tag.
				createTagTask.Wait();
				return detailsTemplateResourceName;
			}
		}

		private Task<object> createTagTask;
		public object Tag
		{
			get { return createTagTask.Result; }
		}

		private void BeginCreateTag()
		{
			// The new task replaces the previous reference atomically, so later reads of Tag wait
			// on the latest node.
			Interlocked.Exchange(ref createTagTask, Task.Factory.StartNew(() => CreateTagMain()));
		}

		private object CreateTagMain()
		{
			if (resultNode == null)
				return null;

			var equipment = FacadeAccessor.Resolve<Equipment>(new DurableId(dataSource.Id, resultNode.EntityId));

			if (equipment == null)
				return null;

			var downholeLocation = equipment.Location as DownholeLocation;
			if (downholeLocation != null)
			{
				Md = downholeLocation.TopMeasuredDepth;
			}

			object data;
			resultNode.DataItems.GenerateEquipmentData(this.caseOrBranchName, equipment, out data, out detailsTemplateResourceName);

			return data;
		}

		private readonly INuDataSource dataSource;
		private ResultNode resultNode;

		public void UpdateResultNode(ResultNode updatedResultNode)
		{
			resultNode = updatedResultNode;
			BeginCreateTag();
			// Raising both notifications makes bindings re-read these properties, and those reads
			// block on the new task.
			OnPropertyChanged("DetailsTemplateResourceName");
			OnPropertyChanged("Tag");
		}

		public override string Title
		{
			get { return string.Empty; }
		}
	} 
}
