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
		private static void ForwardObjectDeleted1(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).fqrk20mmnjvjbnjxnje02obkncm475vnrqvrrva2boxppx(e.DeletedObject, null);
		}

		private static void ForwardObjectDeleted2(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).x10o7w93s24l5ryidtbfv1vt3ltqqti635nl1p(e.DeletedObject, null);
		}

		private static void ForwardObjectDeleted3(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).fm8p5y4x9kyr9j3bm8_fse1etbft8wcivd9kv(e.DeletedObject, null);
		}

		private static void ForwardObjectDeleted4(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).d9f4k0qwaghr1g_phet9xyg8ifnbnh5maok2qinwsk_edqt(e.DeletedObject, null);
		}

		private static void ForwardObjectDeleted5(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).vxmgxbpube6m97ty4tonqypat1o2_m0ha8yawrrplxr4w2vchbl(e.DeletedObject, null);
		}

		private static void ForwardObjectDeleted6(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).uu8thnobf79cujqozq192x4gm1eez5ijjq0yns51i9rl7la8qgr6h(e.DeletedObject, null);
		}

		private static void ForwardObjectDeleted7(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).igwr62vlrabgjfnhpzq1ufwj24k20tkupjgfeue34ve4eb92shcas6xyu(e.DeletedObject, null);
		}

		private static void ForwardObjectDeleted8(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).o_ay1utarjd2vxrm41lgcr63j64(e.DeletedObject, null);
		}

		private static void ForwardObjectDeleted9(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).tjhf3darn_9j056xxa303g20t_rcksrp78hhczdhyy(e.DeletedObject, null);
		}

		private static void ForwardObjectDeleted10(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((SinglePointCalibrationSeabedImpl)e.TargetObject).h3ifg3j8d_uv9i3m4_8bavd4nkpijkiokvqgk4pp737n5vfi(e.DeletedObject, null);
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged1(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				zb7lxlihxc8w8uchr92bojrgbpkjkw(true);
			}
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged2(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx p = (IDictionaryObjectEx)sender;
			if ((p.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				jir1h4ohhzwk8fhuoetzoz(true);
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
				qrnzb3742_zfj5osxi1(true);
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
				ko5h8q5fc_2uwloj2d385xznnip2y8rowbr(true);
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
				vtzmzbne151_xtn_d2gqkl(true);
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
				ngs2_a1s7i3bz0o3k8_8lbkix4d(true);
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
				u258tup4juf2l_0l2m_(true);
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
				z9ojk0i0aut4fsreyyes_vmngi5vlr4(true);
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
				e22gqtw20d3uwqbcmhs(true);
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
				bf28o9l2acbmcrqscev_u5z9(true);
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

			if (!((SinglePointCalibrationSeabedImplAccessor)
				  (this.GetImplAccessor<IImplSinglePointCalibration>(this.DataSource))).
				nui1kln0i5jn2(this))
			{
				return false;
			}

			var txn = NuDataManager.TransactionManager.
				GetCurrent(OdtTransactionManager.DefaultCurrentContext);

			if (this.BubblepointSatGas != null)
			{
				objAsIDOI = (IDomainObjectImpl)this.BubblepointSatGas;
				if
					(((CalibrationPointSeabedImpl)(object)objAsIDOI).
					 CanDelete(objectsToDelete))
				{
					txn.Lock(new object[]
							 	{
							 	(this.Accessor.Host.Admin.ToFacade(objAsIDOI))
							 	});
					objectsToDelete.Add((AbstractDOGObject)this.BubblepointSatGas);
				}
				else
				{
					return false;
				}
			}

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

			if (this.n_wi12tche9as_2v.TrueForAll(g_vvutxtyytegpco9, impl => (((CalibrationTestDataSeabedImpl)(object)impl).CanDelete(objectsToDelete))))
			{
				this.n_wi12tche9as_2v.ForEach(g_vvutxtyytegpco9,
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

			return base.CanDelete(objectsToDelete);
		}

		/// <summary>
		/// Handles a state change of a referenced dictionary object.
		/// </summary>
		private void OnReferencedObjectStateChanged11(object sender, System.EventArgs e)
		{
			IDictionaryObjectEx c = (IDictionaryObjectEx)sender;
			if ((c.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				h8h_jc5m9xgvq2gv59wo80tm2hahux1uwhlw74m9t21_(true);
			}
		}

		internal override bool Delete()
		{
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

			if (!CanDelete(objectsToDelete))
			{
				return false;
			}

			return base.Delete(objectsToDelete);
		}

		bool IEquatable<IImplSinglePointCalibration>.Equals(IImplSinglePointCalibration other)
		{
			return this.Equals((object)other);
		}

		/// <summary>
		/// Fetches an object from db based on its database identity.
		/// </summary>
		private IImplCalibrationPoint FetchCalibrationPointById()
		{
			IImplCalibrationPoint result = null;
			object id = DBNull.Value;

			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null)
			{
				id = rootPart.Get(QTisEDyHkVguNYVqRqqGKrKunRjySts.StarfishBelowBBPLiveOilViscosityIdProp_ahT54VW2eJmoLHzSNg9);
			}

			if (id != DBNull.Value)
			{
				var selectQuery = pbi5u0ugyfqbhd77
					(
					 OdtDataSource.StarfishMetaModel,
					 StarfishQueryFactory);

				if (result == null)
				{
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

			SubscribeToObjectDeleted(
				(IDomainObjectImpl)result,
				this,
				new ObjectDeletedDispatchedHandler(u77_fu8nx_aallvw8mwe7o6js9uxmggvfdybkrfno4y_i2j));
			return result;
		}
	}
}
