/*
 * Clears cached references and deletes a single-point calibration together with the objects it
 * owns. Static forwarders 1 to 10 handle dispatched object-deleted events by casting the event's
 * target back to this type and calling the matching UncachePointN(true). Instance handlers 1 to 10
 * do the same when a referenced dictionary object's State gains the Deleted flag, and handler 11
 * drops the cached test data instead. Delete builds an empty collection and runs CanDelete, which
 * checks, locks and collects each owned point, factor-data object and test-data item before asking
 * the base class, then hands the collection to the base Delete. FetchCalibrationPointById reads an
 * id from the root part, queries the matching calibration point and subscribes to its deletion.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

	/// <summary>
	/// Hosting class for interface:
	/// IImplSinglePointCalibration.
	/// </summary>
	public partial class SinglePointCalibrationSeabedImpl :
		BlackOilCalibrationSeabedImpl,
		IImplSinglePointCalibration
	{
		/// <summary>
		/// Being static, the forwarder takes the instance from e.TargetObject rather than from
		/// this; the cast throws InvalidCastException if the target is any other type. It passes
		/// true to UncachePoint1, the same argument the state-change handler for point 1 uses.
		/// </summary>
		private static void ForwardObjectDeleted1(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint1(true);
		}

		/// <summary>
		/// Same pattern as ForwardObjectDeleted1; each forwarder N calls only UncachePointN, so a
		/// forwarder wired to the wrong slot would clear the wrong cached point.
		/// </summary>
		private static void ForwardObjectDeleted2(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint2(true);
		}

		private static void ForwardObjectDeleted3(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint3(true);
		}

		private static void ForwardObjectDeleted4(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint4(true);
		}

		private static void ForwardObjectDeleted5(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint5(true);
		}

		private static void ForwardObjectDeleted6(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint6(true);
		}

		private static void ForwardObjectDeleted7(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint7(true);
		}

		private static void ForwardObjectDeleted8(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint8(true);
		}

		private static void ForwardObjectDeleted9(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint9(true);
		}

		/// <summary>
		/// Last of the forwarders; slot 10 maps to UncachePoint10 exactly as the others map to
		/// their own numbers.
		/// </summary>
		private static void ForwardObjectDeleted10(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).UncachePoint10(true);
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged1(object sender, System.EventArgs e)
		{
			// The sender is cast without a check, so raising this handler from anything that is
			// not an IDictionaryObjectEx throws InvalidCastException.
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			// State is tested as a flag set, so Deleted combined with other flags still matches;
			// for example Deleted together with a modified flag uncaches the point, while a change
			// that leaves Deleted unset keeps the cached point.
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncachePoint1(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged2(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			// Same flag test as handler 1; only a state change that includes Deleted clears cached
			// point 2.
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncachePoint2(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged3(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncachePoint3(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged4(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncachePoint4(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged5(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncachePoint5(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged6(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				// Handlers 1 to 10 differ only in which UncachePointN they call; keep the handler
				// number and the point number in step when adding or moving one.
				UncachePoint6(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged7(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncachePoint7(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged8(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncachePoint8(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged9(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncachePoint9(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged10(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				// As with the forwarders, the true argument here matches the one passed by
				// ForwardObjectDeleted10.
				UncachePoint10(true);
			}
		}

		/// <summary>
		/// Checks whether this calibration and all objects it owns can be deleted,
		/// locking them in the current transaction and collecting them.
		/// </summary>
		/// <param name="objectsToDelete">
		/// Collection that receives the objects to delete.
		/// </param>
		/// <returns>
		/// boolean value indicating whether
		/// the calibration can be deleted.
		/// </returns>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			IDomainObjectImpl objAsIDOI;

			// The accessor's check runs before any lock is taken or any object is collected, so a
			// refusal here leaves the transaction and objectsToDelete untouched.
			if (!((SinglePointCalibrationSeabedImplAccessor)
				  (this.GetImplAccessor<IImplSinglePointCalibration>(this.DataSource))).
				CanDelete(this))
			{
				return false;
			}

			// One transaction is fetched up front and shared by every lock below, including the
			// one inside the test-data lambda, which captures it.
			var txn = NuDataManager.TransactionManager.
				GetCurrent(OdtTransactionManager.DefaultCurrentContext);

			// A null reference means there is no owned object to check, lock or collect, so the
			// block is skipped rather than treated as a refusal.
			if (this.BubblepointSatGas != null)
			{
				// The child's CanDelete gets the same collection, so anything it adds for its own
				// dependents is added before the child itself is added two steps later.
				objAsIDOI = (IDomainObjectImpl)this.BubblepointSatGas;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					// The lock is taken on the facade from Host.Admin.ToFacade, not on the
					// implementation object, and only after the child has agreed to be deleted.
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.BubblepointSatGas);
				}
				else
				{
					// Returning here does not release the locks taken above or remove entries
					// already added; objects checked earlier in this method stay locked and
					// collected, and Delete simply stops when it sees false.
					return false;
				}
			}

			// Each remaining calibration-point property follows the same check, lock and add
			// sequence; the order of these blocks fixes the order in which objects enter
			// objectsToDelete and the first refusal ends the walk.
			if (this.AboveBBPDensity != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.AboveBBPDensity;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.AboveBBPDensity);
				}
				else
				{
					return false;
				}
			}

			if (this.AboveBBPOFVF != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.AboveBBPOFVF;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.AboveBBPOFVF);
				}
				else
				{
					return false;
				}
			}

			if (this.AboveBBPUndersatOilViscosity != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.AboveBBPUndersatOilViscosity;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.AboveBBPUndersatOilViscosity);
				}
				else
				{
					return false;
				}
			}

			if (this.AboveBBPCompressibility != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.AboveBBPCompressibility;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.AboveBBPCompressibility);
				}
				else
				{
					return false;
				}
			}

			if (this.BelowBBPDensity != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.BelowBBPDensity;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.BelowBBPDensity);
				}
				else
				{
					return false;
				}
			}

			if (this.BelowBBPOFVF != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.BelowBBPOFVF;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.BelowBBPOFVF);
				}
				else
				{
					return false;
				}
			}

			if (this.BelowBBPLiveOilViscosity != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.BelowBBPLiveOilViscosity;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.BelowBBPLiveOilViscosity);
				}
				else
				{
					return false;
				}
			}

			if (this.BelowBBPGasViscosity != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.BelowBBPGasViscosity;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.BelowBBPGasViscosity);
				}
				else
				{
					return false;
				}
			}

			// BelowBBPGasZ is the last calibration point handled; the blocks after it cast to
			// CalibrationFactorDataSeabedImpl instead.
			if (this.BelowBBPGasZ != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.BelowBBPGasZ;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.BelowBBPGasZ);
				}
				else
				{
					return false;
				}
			}

			// Factor-data objects use their own CanDelete through a cast to
			// CalibrationFactorDataSeabedImpl, which throws InvalidCastException if the property
			// holds a different implementation type.
			if (this.GorCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.GorCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.GorCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			if (this.OilFvfAboveBpCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.OilFvfAboveBpCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.OilFvfAboveBpCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			if (this.OilFvfAtOrBelowBpCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.OilFvfAtOrBelowBpCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.OilFvfAtOrBelowBpCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			if (this.OilViscosityAboveBpCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.OilViscosityAboveBpCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.OilViscosityAboveBpCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			if (this.OilViscosityAtOrBelowBpCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.OilViscosityAtOrBelowBpCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.OilViscosityAtOrBelowBpCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			if (this.DeadOilViscosityCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.DeadOilViscosityCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.DeadOilViscosityCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			// Gas Z, gas viscosity and the two water factor-data objects repeat the same check,
			// lock and add steps as the factor-data blocks above.
			if (this.GasZCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.GasZCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.GasZCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			if (this.GasViscosityCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.GasViscosityCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.GasViscosityCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			if (this.WaterFvfCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.WaterFvfCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.WaterFvfCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			if (this.WaterViscosityCalibrationFactorData != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.WaterViscosityCalibrationFactorData;
				if
					(((CalibrationFactorDataSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.WaterViscosityCalibrationFactorData);
				}
				else
				{
					return false;
				}
			}

			// Unlike the single properties above, every test-data item is asked first and none is
			// locked until TrueForAll succeeds, so one refusing item leaves all test data unlocked
			// and uncollected.
			if (this.testDataCache.TrueForAll(TeInputModelDataCollection, impl => (((CalibrationTestDataSeabedImpl)(object)impl).CanDelete(objectsToDelete))))
			{
				// The second pass walks the same TeInputModelDataCollection, locking each item's
				// facade and adding it in the order ForEach yields them.
				this.testDataCache.ForEach(TeInputModelDataCollection,
										  obj =>
										  	{
										  		txn.Lock(new object[]
															{
															(this.Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj))
															});
										  		objectsToDelete.Add((AbstractDOGObject)obj);
										  	});
			}
			else
			{
				return false;
			}

			// The base class is consulted last, after all owned objects have been locked and
			// collected, and its answer becomes the result.
			return base.CanDelete(objectsToDelete);
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged11(object sender, System.EventArgs e)
		{
			// This handler clears the cached test data rather than a calibration point, using the
			// same Deleted flag test as handlers 1 to 10.
			IDictionaryObjectEx c = (IDictionaryObjectEx)sender;
			if ((c.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncacheTestData(true);
			}
		}

		internal override bool Delete()
		{
			// A new collection on each call means nothing collected by an earlier, refused attempt
			// is carried into this deletion.
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

			// On false this method deletes nothing and the partly filled collection is dropped.
			if (!CanDelete(objectsToDelete))
			{
				return false;
			}

			// base.Delete receives exactly the objects gathered by CanDelete, in the order they
			// were added.
			return base.Delete(objectsToDelete);
		}

		bool IEquatable<IImplSinglePointCalibration>.Equals(IImplSinglePointCalibration other)
		{
			// The cast to object makes Equals(object) the overload chosen, so interface equality
			// follows the same rule as object equality.
			return this.Equals((object)other);
		}

		/// <summary>
		/// Fetches an object from db based on its database identity.
		/// </summary>
		private IImplCalibrationPoint FetchCalibrationPointById()
		{
			// result starts null and DBNull.Value marks the lack of an id, so a missing root part
			// or a missing stored id both skip the query.
			IImplCalibrationPoint result = null;
			object id = DBNull.Value;

			// DoNotCreate keeps a read from creating the root part; if none exists, id stays
			// DBNull.Value.
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null)
			{
				id = rootPart.Get(QTisEDyHkVguNYVqRqqGKrKunRjySts.StarfishBelowBBPLiveOilViscosityIdProp_ahT54VW2eJmoLHzSNg9);
			}

			// The check compares the reference against DBNull.Value, so only a stored id of some
			// other value leads to a query.
			if (id != DBNull.Value)
			{
				var selectQuery = CreateCalibrationPointQuery
					(
					 OdtDataSource.StarfishMetaModel,
					 StarfishQueryFactory);

				// result is still null at this point, so the query runs whenever an id was found.
				if (result == null)
				{
					// The id is wrapped as an INTEGER data value and used as the operand for
					// selecting a single entity from the query's table reference.
					result = this.QueryEntity<IImplCalibrationPoint>(
						(ISimpleTableReference)selectQuery.TableReference,
						selectQuery,
						StarfishQueryFactory.CreateValueOperand
							(
							 StarfishQueryFactory.CreateDataValue(
								 id,
								 QueryDataTypes.INTEGER,
								 QTisEDyHkVguNYVqRqqGKrKunRjySts.StarfishBubblepointSatGasId_mfF1eNQblXzFymzjQ9cCfznOdYNvrZmJCOzPTuEYsrcHu)));
				}
			}

			// The subscription routes a later deletion of the fetched point to
			// OnBelowBBPLiveOilViscosityDeleted on this instance.
			SubscribeToObjectDeleted(
				(IDomainObjectImpl)result,
				this,
				new ObjectDeletedDispatchedHandler(OnBelowBBPLiveOilViscosityDeleted));
			// The result is null when there is no root part or the stored id is DBNull.Value;
			// otherwise it is whatever QueryEntity returned.
			return result;
		}
	}
}
