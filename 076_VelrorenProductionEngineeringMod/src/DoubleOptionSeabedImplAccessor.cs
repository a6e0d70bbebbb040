using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain {
	/// <summary> <b>DoubleOptionSeabedImplAccessor</b> is the implementation accessor for IImplDoubleOption mapped to the Seabed data store. </summary>
	[Description("<b>DoubleOptionSeabedImplAccessor</b> is the implementation accessor for IImplDoubleOption mapped to the Seabed data store.")]
	#region reSharper thinks this toolkit generated class is rubbish
	[ExcludeFromCodeCoverage]
	#endregion
	public class DoubleOptionSeabedImplAccessor : ImplAccessor<IImplDoubleOption>
		, IAbstractEntityImplAccessor<IImplDoubleOptionBase>
		, IAbstractEntityImplAccessor<IImplOption>
		, IAbstractEntityImplAccessor<IImplModelItem>
	{

		#region Private

		private DoubleOptionSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService ) 
			: base( dataSource, host, associationService ) 
		{
			ImplRemoving += OnImplRemoving;
		}
															
		private static StringDataModelType StaticDataModelType = new StringDataModelType("DoubleOption");
		protected override StringDataModelType DataModelType { get { return StaticDataModelType; } }
		#endregion Private

		#region Internal
		internal bool BaseOnImplRemoving(IImplDoubleOption impl) { return base.OnImplRemoving(impl); }

		/// <summary> Constructor for class DoubleOptionSeabedImplAccessor </summary>
		/// <param name="dataSource">Data store</param>
		/// <param name="host">Domain object host</param> 
		/// <param name="associationService">Association service for domain objects</param> 
		internal static DoubleOptionSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) { return new DoubleOptionSeabedImplAccessor(dataSource, host, associationService); }
		#endregion Internal


		/// <summary> An interfacing implementation method for <see cref="IAbstractEntityImplAccessor{IImplModelItem}" /> (aka backdoor if you wish) </summary>
		/// <seealso cref="IAbstractEntityImplAccessor{IImplModelItem}" />
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) {
			return GetImpl(id);
		}

		/// <summary> An interfacing implementation method for <see cref="IAbstractEntityImplAccessor{IImplOption}" /> (aka backdoor if you wish) </summary>
		/// <seealso cref="IAbstractEntityImplAccessor{IImplOption}" />
		IImplOption IAbstractEntityImplAccessor<IImplOption>.GetImpl(DurableId id) {
			return GetImpl(id);
		}

		/// <summary> An interfacing implementation method for <see cref="IAbstractEntityImplAccessor{IImplDoubleOptionBase}" /> (aka backdoor if you wish) </summary>
		/// <seealso cref="IAbstractEntityImplAccessor{IImplDoubleOptionBase}" />
		IImplDoubleOptionBase IAbstractEntityImplAccessor<IImplDoubleOptionBase>.GetImpl(DurableId id) {
			return GetImpl(id);
		}

		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
			if(propertyName == "value"
			) {
				partName = null;
				attributeNames = new[]{"value"};
				return true;
			}
			if(propertyName == "minimumValue"
			) {
				partName = null;
				attributeNames = new[]{"minimumValue"};
				return true;
			}
			if(propertyName == "durableId"
			) {
				partName = null;
				attributeNames = new[]{"durableId"};
				return true;
			}
			if(propertyName == "minimumValidValue"
			) {
				partName = null;
				attributeNames = new[]{"minimumValidValue"};
				return true;
			}
			if(propertyName == "name"
			) {
				partName = null;
				attributeNames = new[]{"name"};
				return true;
			}
			if(propertyName == "version"
			) {
				partName = null;
				attributeNames = new[]{"version"};
				return true;
			}
			if(propertyName == "maximumValue"
			) {
				partName = null;
				attributeNames = new[]{"maximumValue"};
				return true;
			}
			if(propertyName == "maximumValidValue"
			) {
				partName = null;
				attributeNames = new[]{"maximumValidValue"};
				return true;
			}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		protected override String[] GetPartConditionsAndParameters(
			String partName,
			IModel metaModel,
			IStructuredQueryFactory queryFactory,
			GetSimpleTableReference getSimpleTableReference,
			IDictionary<String, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions,
			IList<IJoinedTableReference> joins,
			IList<String> otherAttributes) {
			IEntityDefinition entity0 = metaModel.GetEntity("DoubleOption");
			var t1 = getSimpleTableReference.Invoke("DoubleOption", entity0);
			return new string[0];
		}

		/// <summary> An interfacing implementation method for <see cref="IAbstractEntityImplAccessor{IImplModelItem}" /> (aka backdoor if you wish) </summary>
		/// <seealso cref="IAbstractEntityImplAccessor{IImplModelItem}" />
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) {
			return HasImpl(id);
		}

		/// <summary> An interfacing implementation method for <see cref="IAbstractEntityImplAccessor{IImplOption}" /> (aka backdoor if you wish) </summary>
		/// <seealso cref="IAbstractEntityImplAccessor{IImplOption}" />
		bool IAbstractEntityImplAccessor<IImplOption>.HasImpl(DurableId id) {
			return HasImpl(id);
		}

		/// <summary> An interfacing implementation method for <see cref="IAbstractEntityImplAccessor{IImplDoubleOptionBase}" /> (aka backdoor if you wish) </summary>
		/// <seealso cref="IAbstractEntityImplAccessor{IImplDoubleOptionBase}" />
		bool IAbstractEntityImplAccessor<IImplDoubleOptionBase>.HasImpl(DurableId id) {
			return HasImpl(id);
		}


		#region Implementation

		#region OnImplRemoving
		
		private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplDoubleOption> e) {
			DoubleOption facade = Host.Admin.ToFacade<DoubleOption>(e.Impl);
			Accessor<DoubleOption, IImplDoubleOption> facadeAccessor = (Accessor<DoubleOption, IImplDoubleOption>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (facade != null) {
				if (!facadeAccessor.OnFacadeDeleting(facade)) {
					e.SetCancelled();
					return;
				}
			} 
			
		}


		#endregion



		#region IImplDoubleOption 
		protected override IImplDoubleOption MakeNewImpl(IDictionaryObjectEx rootPart) {
			IImplDoubleOption newImpl = new DoubleOptionSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			ImplCache.Register(newImpl);
			Host.Admin.ToFacade<DoubleOption>(newImpl);

			return newImpl;
		}

		/// <summary> An interfacing implementation method for <see cref="IAbstractEntityImplAccessor{IImplDoubleOptionBase}" /> (aka backdoor if you wish) </summary>
		/// <seealso cref="IAbstractEntityImplAccessor{IImplDoubleOptionBase}" />
		IImplDoubleOptionBase IAbstractEntityImplAccessor<IImplDoubleOptionBase>.MakeNewImpl(IDictionaryObjectEx rootPart) {
			return MakeNewImpl(rootPart);
		}

		/// <summary> An interfacing implementation method for <see cref="IAbstractEntityImplAccessor{IImplOption}" /> (aka backdoor if you wish) </summary>
		/// <seealso cref="IAbstractEntityImplAccessor{IImplOption}" />
		IImplOption IAbstractEntityImplAccessor<IImplOption>.MakeNewImpl(IDictionaryObjectEx rootPart) {
			return MakeNewImpl(rootPart);
		}

		protected override IImplDoubleOption MakeNewImpl(object[] initValuePairs) {
			return new DoubleOptionSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary> An interfacing implementation method for <see cref="IAbstractEntityImplAccessor{IImplModelItem}" /> (aka backdoor if you wish) </summary>
		/// <seealso cref="IAbstractEntityImplAccessor{IImplModelItem}" />
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
			return MakeNewImpl(rootPart);
		}

		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
			return new QueryProcessor(metaModel);
		}

		public override bool DeleteImpl(IImplDoubleOption impl) {
			return impl.IsGood && ((DoubleOptionSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}
		
		#endregion IImplDoubleOption

	
		#region QueryProcessor class

		#region reSharper thinks this toolkit generated class is rubbish
		[ExcludeFromCodeCoverage]
		#endregion
		internal class QueryProcessor : DoubleOptionBaseSeabedImplAccessor.QueryProcessor
		{

			static private string[] ms_ConcreteSubtypeNames = new string[1] { "DoubleOption" };
			
			public QueryProcessor(IModel metaModel) : base(metaModel) { }


			protected override string RootEntityTypeName { get { return "DoubleOption"; } }

			protected override string[] GetConcreteSubtypeNames() { return ms_ConcreteSubtypeNames; }


			/// <summary>Returns all of the attributes of a DoubleOption entity that are needed to uniquely identify it.</summary>
			public override IOperand[] GetPrimaryKeyAttributes() {
				IEntityDefinition entity0 = Model.GetEntity("DoubleOption");

				return new IOperand[1] { 
					StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute("durableId"), GetSimpleTableReference("DoubleOption", entity0)),
				};
			}
	
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
				var queryFactory = new StructuredQueryFactory();

				//  Cast the generic query criteria object to the specific kind.
				DoubleOptionAccessor.QueryCriteria criteria = (DoubleOptionAccessor.QueryCriteria)xcriteria;

				bool isOn = true;
				isOn = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);


				TableReferences["DoubleOption"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("DoubleOption"), "DoubleOption");

				IEntityDefinition entity0 = Model.GetEntity("DoubleOption");

				var t0 = GetSimpleTableReference("DoubleOption", entity0);
				return isOn;
			}
		}
		#endregion QueryProcessor

		#endregion Implementation
	}
}
