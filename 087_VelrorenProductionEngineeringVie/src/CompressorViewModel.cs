/*
 * Views a compressor and keeps a catalog sub-view that matches its compressor type. The
 * constructor calls the model's SwitchCompressorType, builds the catalog view, and then listens
 * for model changes. The catalog view is rebuilt when the type is changed through
 * CompressorTypeDisplay or when the model reports IsReciprocating or UseCurves. Each rebuild
 * unregisters the old view and registers a reciprocating or centrifugal one, built on the model's
 * CatalogData cast to the matching type.
 */
using System.Collections.Generic;
using System.Windows.Media;

using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Views.Catalog;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Views
{
  public class CompressorViewModel : BasePumpViewModel<Compressor>
  {
    private ViewModel _catalogViewModel;
    private readonly Compressor _compressor;
    /// <summary>
    /// Lists the two types offered for selection; it is built once in the static constructor.
    /// </summary>
    public static IEnumerable<CompressorType> CompressorTypes { get; private set; }
    static CompressorViewModel()
    {
      CompressorTypes = new List<CompressorType>() { CompressorType.Centrifugal, CompressorType.Reciprocating };
    }

    public CompressorViewModel(Compressor model)
      : base(model)
    {
      _compressor = model;

      this.DataSource.SwitchCompressorType();

      this.CreateCatalogDataDomainObjectAndUpdateViewModel();

      this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed));
    }


    public ViewModel CatalogViewModel
    {
      get
      {
        return _catalogViewModel;
      }
      private set
      {
        if (_catalogViewModel != value)
        {
          _catalogViewModel = value;
          this.OnPropertyChanged("CatalogViewModel");
        }
      }
    }

    public override System.Windows.Media.ImageSource Image
    {
      get 
      { 
        return ImageKey.Compressor.ToImageSource(); 
      }
    }

    public CompressorType CompressorTypeDisplay
    {
      get
      {
        return this.DataSource.IsReciprocating ? CompressorType.Reciprocating : CompressorType.Centrifugal;
      }
      set
      {
        // Acts only when the requested type differs from the model, e.g. choosing Reciprocating
        // while IsReciprocating is already true does nothing.
        if ((value == CompressorType.Reciprocating) != this.DataSource.IsReciprocating)
        {
          this.SetValue("IsReciprocating", () => this.DataSource.IsReciprocating = value == CompressorType.Reciprocating);
          this.OnPropertyChanged("CompressorTypeDisplay");
       
          // Rebuilt here so the catalog view matches the newly chosen type.
          this.CreateCatalogDataDomainObjectAndUpdateViewModel();
        }
      }
    }

    private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
    {
      foreach (var propertyName in e.PropertyNames)
      {
        // Each matching name triggers a rebuild, so a change that reports both names rebuilds
        // twice.
        if (propertyName == "IsReciprocating" || propertyName == "UseCurves")
        {
          this.CreateCatalogDataDomainObjectAndUpdateViewModel();
        }
      }
    }

    private void CreateCatalogDataDomainObjectAndUpdateViewModel()
    {
      // The old catalog view is unregistered before the replacement is registered; on the first
      // call _catalogViewModel is still null.
      this.UnregisterContent(_catalogViewModel);

      if (this.DataSource.IsReciprocating)
      {
        // CatalogData is cast to the type that matches IsReciprocating; an object of the other
        // kind makes the cast throw InvalidCastException.
        this.CatalogViewModel = this.RegisterContent(new ReciprocatingCompressorCatalogViewModel(
          (ReciprocatingCompressorCatalogData)this.DataSource.CatalogData, _compressor));
      }
      else
      {
        this.CatalogViewModel = this.RegisterContent(new CentrifugalCompressorCatalogViewModel((CompressorCatalogData)this.DataSource.CatalogData, _compressor));
      }
    }
  }
}
