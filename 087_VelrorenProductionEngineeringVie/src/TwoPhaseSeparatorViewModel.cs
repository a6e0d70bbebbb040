/*
 * Presents a two-phase separator, keeping its product and separated fluids paired and its outlet
 * connection on the port that suits the product fluid. Setting ProductFluidType or
 * SeparatedFluidType writes the model and then sets the other property to its complement. The
 * chain stops once the complement already matches. When the model's ProductFluid changes,
 * SetSeparatorOutletType recomputes the outlet side; if that side flips, SwapOutletConnections
 * moves a lone connection between the top and bottom ports in a transaction. The static
 * constructor builds FluidTypes, from which the filtered ProductFluidTypes and SeparatedFluidTypes
 * lists are derived.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views
{
    public class TwoPhaseSeparatorViewModel : DomainObjectPropertyBagViewModel<TwoPhaseSeparator>
    {
        /// <summary>
        /// Outlet side implied by the product fluid: top for gas or in-situ emulsion, bottom for
        /// liquid; only these two values are assigned here.
        /// </summary>
        private SeparatorOutletType _currentOutletType;

        #region Constructors
 
        public TwoPhaseSeparatorViewModel(Velroren.Production.Engineering.Model.StandardDomain.TwoPhaseSeparator model)
            : base(model)
        {
            //Set new outlet type variable
            this.SetSeparatorOutletType();
            
            // The subscription follows the outlet initialization, so the first ProductFluid change
            // is compared with the fluid at construction.
            this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed));            
        }

        static TwoPhaseSeparatorViewModel()
        {
            // The order gas, emulsion, water, liquid is kept by the filtered lists below.
            FluidTypes = new ObservableCollection<SeparatorFluidType>();
            FluidTypes.Add(SeparatorFluidType.gas);
            FluidTypes.Add(SeparatorFluidType.InSituEmulsion);
            FluidTypes.Add(SeparatorFluidType.water);
            FluidTypes.Add(SeparatorFluidType.liquid);
        }

        #endregion

        #region Data Source Event Handling
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only ProductFluid and SeparatedFluid are handled; other changed properties raise no
            // notification from this handler.
            foreach (string propertyName in e.PropertyNames)
            {
				// Outlets are swapped before ProductFluidType is announced, so the view is
				// notified after any rewiring.
				if (propertyName == nameof(TwoPhaseSeparator.ProductFluid))
				 {
                    if (SetSeparatorOutletType())
                    {
                        //If the Separator fluid changed, swap outlet connections
                        this.SwapOutletConnections();
                    }

					// Notify that the calculated property "ProductFluidType" has changed
                    this.OnPropertyChanged(ViewModel.GetPropertyName(() => this.ProductFluidType));
                }

				if (propertyName == nameof(TwoPhaseSeparator.SeparatedFluid))
				{
					// Notify that the calculated property "SeparatedFluidType" has changed
					this.OnPropertyChanged(ViewModel.GetPropertyName(() => this.SeparatedFluidType));
				}
            }
        }
        #endregion

        #region Methods
        
        /// <summary>
        /// Reads through ProductFluidType, so a null DataSource is treated as gas. Returns true
        /// only for a move from bottom to top or from top to bottom. Water, or any other value,
        /// leaves _currentOutletType as it was and returns false.
        /// </summary>
        private bool SetSeparatorOutletType()
        {
            bool typeChanged = false;

			switch (this.ProductFluidType)
			{
                case SeparatorFluidType.gas:
                case SeparatorFluidType.InSituEmulsion:
                    if (this._currentOutletType == SeparatorOutletType.bottom)
                    {
                        typeChanged = true;
                    }
                    _currentOutletType = SeparatorOutletType.top;

                    break;

                case SeparatorFluidType.liquid:
                    if (this._currentOutletType == SeparatorOutletType.top)
                    {
                        typeChanged = true;
                    }
                    _currentOutletType = SeparatorOutletType.bottom;

                    break;
            }

            return typeChanged;
        }

        public static ObservableCollection<SeparatorFluidType> FluidTypes { get; private set; }

        /// <summary>
        /// Only fluids that are products of this separator.
        /// </summary>
		public static ObservableCollection<SeparatorFluidType> ProductFluidTypes
		{
			// A new collection is built on each read and FluidTypes is left unchanged; water is
			// excluded, giving gas, emulsion, liquid.
			get { return new ObservableCollection<SeparatorFluidType>(FluidTypes.Where(fl => fl.Equals(SeparatorFluidType.water) == false)); }
		}

		/// <summary>
		/// Only fluids that are separated by this separator.
		/// </summary>
		public static ObservableCollection<SeparatorFluidType> SeparatedFluidTypes
		{
			// Same pattern, excluding in-situ emulsion: gas, water, liquid.
			get { return new ObservableCollection<SeparatorFluidType>(FluidTypes.Where(fl => fl.Equals(SeparatorFluidType.InSituEmulsion) == false)); }
		}

        /// <summary>
        /// The getter falls back to gas without a DataSource; the setter ignores writes in that
        /// case, and also ignores writes equal to the current value.
        /// </summary>
        public SeparatorFluidType ProductFluidType
        {
            get
            {
                if (this.DataSource != null)
                {
                    return this.DataSource.ProductFluid;
                }

                return SeparatorFluidType.gas;
            }
            set
            {
                if (this.DataSource != null)
                {
                    if (value != ProductFluidType)
                    {
                        base.SetValue("ProductFluid", value);

                        this.OnPropertyChanged("ProductFluidType");

                        SeparatorFluidType sft;
                        // Picks the complementary separated fluid: liquid and gas swap, and
                        // emulsion pairs with water; any other product keeps the model's current
                        // separated fluid.
                        switch (this.ProductFluidType)
                        {
                            case SeparatorFluidType.liquid:
                                sft = SeparatorFluidType.gas;
                                break;
                            case SeparatorFluidType.gas:
                                sft = SeparatorFluidType.liquid;
                                break;
                            case SeparatorFluidType.InSituEmulsion:
                                sft = SeparatorFluidType.water;
                                break;
                            default:
                                sft = this.DataSource.SeparatedFluid;
                                break;
                        }

                        // Fire the appropriate notification for the related property
                        // so that the results viewer can be automatically updated.
                        if (sft != this.SeparatedFluidType)
                        {
                            // Example: the product changes from liquid to gas, so sft is liquid.
                            // If the separated fluid is currently gas, its setter stores liquid
                            // and maps it back to gas. That matches the product, so it stops
                            // without calling back here.
                            this.SeparatedFluidType = sft;
                        }
                    }
                }
            }
        }

        public SeparatorFluidType SeparatedFluidType
        {
            get
            {
                if (this.DataSource != null)
                {
                    return this.DataSource.SeparatedFluid;
                }

                return SeparatorFluidType.gas;
            }
            set
            {
                if (this.DataSource != null)
                {
                    if (value != SeparatedFluidType)
                    {
                        base.SetValue("SeparatedFluid", value);

                        this.OnPropertyChanged("SeparatedFluidType");

                        // Fire the appropriate notification for the related property
                        // so that the results viewer can be automatically updated.
                        SeparatorFluidType pft;
                        // Mirror of the mapping above: liquid and gas swap, and water pairs with
                        // emulsion; other values take the model's separated fluid.
                        switch (this.SeparatedFluidType)
                        {
                            case SeparatorFluidType.liquid:
                                pft = SeparatorFluidType.gas;
                                break;
                            case SeparatorFluidType.gas:
                                pft = SeparatorFluidType.liquid;
                                break;
                            case SeparatorFluidType.water:
                                pft = SeparatorFluidType.InSituEmulsion;
                                break;
                            default:
                                pft = this.DataSource.SeparatedFluid;
                                break;
                        }
                        
                        if (pft != this.ProductFluidType)
                        {
                            this.ProductFluidType = pft;
                        }
                    }
                }
            }
        }

        #endregion

        #region Public Properties
 
        /// <summary>
        /// Acts only when exactly one of the two ports is connected; the both-connected and
        /// neither-connected cases return before a transaction opens.
        /// </summary>
        private void SwapOutletConnections()
        {
            Connection topConnect = DataSource.GetConnections(DataSource.TopOutletPort).FirstOrDefault();
            Connection bottomConnect = DataSource.GetConnections(DataSource.BottomOutletPort).FirstOrDefault();
            if (topConnect == null && bottomConnect == null)
            {
                return;
            }
            if (topConnect != null && bottomConnect != null)
            {
                return;
            }
            using (var trx = NuDataManager.NewTransaction())
            {
                // A top connection moves to the bottom port unless the product is gas or emulsion,
                // and a bottom connection moves to the top port unless the product is liquid or
                // water. Example: the product goes from gas to liquid with only the top port
                // connected, so that connection is reconnected to the bottom port.
                if (topConnect != null && this.ProductFluidType != SeparatorFluidType.gas && this.ProductFluidType != SeparatorFluidType.InSituEmulsion)
                {
                    trx.Lock(topConnect);
                    topConnect.ReconnectToSeparatorOutlet(DataSource, DataSource.BottomOutletPort);
                }
                if (bottomConnect != null && this.ProductFluidType != SeparatorFluidType.liquid && this.ProductFluidType != SeparatorFluidType.water)
                {
                    trx.Lock(bottomConnect);
                    bottomConnect.ReconnectToSeparatorOutlet(DataSource, DataSource.TopOutletPort);
                }
                // Commit is reached whether or not either branch ran.
                trx.Commit();
            }
        }
        
        public override ImageSource Image
        {
            get { return ImageKey.TwoPhaseSeparator.ToImageSource(ImageSizes.Size16); }
        }
        #endregion

    }
}
