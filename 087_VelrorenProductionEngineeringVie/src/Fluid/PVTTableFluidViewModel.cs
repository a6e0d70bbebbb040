/*
 * Shows a PVT table fluid's stored data as text and lets the user import a new file into it. The
 * import command only records the file name inside a transaction. The domain change subscription
 * then sees FluidFileName change, copies that file's bytes into the fluid's data stream and
 * refreshes the displayed text. The constructor also loads that text once.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
	public class PVTTableFluidViewModel : DomainObjectPropertyBagViewModel<PVTFluid>
	{
		private string _pvtFileText;

		public PVTTableFluidViewModel(PVTFluid fluid)
			: base(fluid)
		{
			this.ImportFileCommand = new RelayCommand(this.OnImportFile);
			this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed, false));
			this.CreatePVTFluidStream();
		}

		public string PVTFileText
		{
			get
			{
				return this._pvtFileText;
			}
			set
			{
				this._pvtFileText = value;
				this.OnPropertyChanged(nameof(PVTFileText));
			}
		}

		public ICommand ImportFileCommand { get; private set; }

		private void CreatePVTFluidStream()
		{
			if (this.DataSource == null)
			{
				return;
			}

			using (Stream fluidDataStream = this.DataSource.FluidData)
			{
				// Rewinds so the whole stored data is read, not just from the stream's current
				// position.
				fluidDataStream.Seek(0, SeekOrigin.Begin);
				this.PVTFileText = UI.Utilities.DeserializeTextStream(fluidDataStream);
			}
		}

		private void OnImportFile(object path)
		{
			using (var tx = NuDataManager.NewTransaction())
			{
				tx.Lock(DataSource);
				DataSource.FluidFileName = path?.ToString();
				DataSource.Name = System.IO.Path.GetFileNameWithoutExtension(DataSource.FluidFileName);
				tx.Commit();
			}
		}

		private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			if (e.PropertyNames.Contains(nameof(this.DataSource.FluidFileName)))
			{
				using (FileStream importStream = new FileStream(this.DataSource.FluidFileName, FileMode.Open, FileAccess.Read))
				{
					using (Stream fluidDataStream = this.DataSource.FluidData)
					{
						fluidDataStream.Seek(0, SeekOrigin.Begin);
						importStream.CopyTo(fluidDataStream);
						// Trims the stream to what was copied: replacing 500 stored bytes with a
						// 300-byte file leaves Position at 300, and SetLength(300) drops the 200
						// stale bytes.
						fluidDataStream.SetLength(fluidDataStream.Position);
					}
				}

				this.CreatePVTFluidStream();
			}
		}
	}
}
