/*
 * Presents one compressor curve point scaled to the compressor's operating conditions, and
 * validates those scaled values. The constructor fixes a head factor and a speed from the catalog
 * data. Each Operation property passes them, with the catalog base speed, to the curve data's own
 * scaling methods, and efficiency can be derived from the other three. Validation maps view
 * property names onto model names and checks the model against the scaled value rather than the
 * stored one.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Views
{
  public class CompressorCurveDataViewModel : DomainObjectPropertyBagViewModel<CompressorCurveData>
  {
    private CompressorCatalogData _catalogData;
    private double headFactor;
    private double speed;

    public CompressorCurveDataViewModel(CompressorCurveData modelItem, CompressorCatalogData catalogData)
      : base(modelItem)
    {
      _catalogData = catalogData;
      // A NaN head factor is replaced by 1.0, and a NaN operating speed falls back to base speed,
      // e.g. BaseSpeed 3000 with OperatingSpeed NaN gives speed 3000. Both values are read only
      // here, so later catalog changes to them are not seen by the Operation properties.
      headFactor = double.IsNaN(_catalogData.HeadFactor)
        ? 1.0
        : _catalogData.HeadFactor;
      speed = double.IsNaN(_catalogData.OperatingSpeed)
        ? _catalogData.BaseSpeed
        : _catalogData.OperatingSpeed;
    }

    public double OperationFlowrate
    {
      get
      {
        // NaN is the result when either the data source or the catalog data is missing.
        if (this.DataSource == null || _catalogData == null)
        {
          return double.NaN;
        }

        return this.DataSource.GetOperationRate(speed, _catalogData.BaseSpeed);
      }
    }

    public double OperationHead
    {
      get
      {
        if (this.DataSource == null || _catalogData == null)
        {
          return double.NaN;
        }

        return this.DataSource.GetOperationHead(speed, _catalogData.BaseSpeed, 1.0, headFactor);
      }
    }

    public double OperationPower
    {
      get
      {
        if (this.DataSource == null || _catalogData == null)
        {
          return double.NaN;
        }

        return this.DataSource.GetOperationPower(speed, _catalogData.BaseSpeed, 1.0);
      }
    }

    public double OperationEfficiency
    {
      get
      {
        if (this.DataSource == null || _catalogData == null)
        {
          return double.NaN;
        }

        // A stored efficiency is used as is; only when it is NaN is one derived from the scaled
        // power, head and flowrate.
        var eff = double.IsNaN(this.DataSource.Efficiency)
          ? this.DataSource.GetOperationEfficiency(OperationPower, OperationHead, OperationFlowrate)
          : this.DataSource.Efficiency;

        return eff;
      }
    }

    protected override string GetPropertyError(string propertyName)
    {
      // A missing validation service or data source reports no error, as does a property with no
      // issue.
      var validationService = ServiceDirectory.GetService<IValidationService>();
      if (validationService == null)
      {
        return string.Empty;
      }

      if (this.DataSource == null)
      {
        return string.Empty;
      }

      // The model validator and GetPropertyValue both work with the model names Flowrate, Head,
      // Power and Efficiency, so view names are translated first.
      propertyName = this.GetValidationPropertyNameFromViewModelPropertyName(propertyName);

      // The value passed is the scaled one, e.g. OperationHead is checked as Head using
      // GetOperationHead's result.
      var issue = validationService.ValidateProperty(
        this.DataSource,
        propertyName,
        null,
        null,
        true,
        this.GetPropertyValue(propertyName));

      if (issue == null)
      {
        return string.Empty;
      }

      // The helper's return value is not used; the message is read from issue afterwards.
      ValidationIssueMessageHelper.FormatValidationMessage(issue);
      return issue.Message;
    }

    protected override string GetValidationPropertyNameFromViewModelPropertyName(string propertyName)
    {
      switch (propertyName)
      {
        case "OperationFlowrate":
          return "Flowrate";
        case "OperationHead":
          return "Head";
        case "OperationPower":
          return "Power";
        case "OperationEfficiency":
          return "Efficiency";
        default:
          return propertyName;
      }
    }

    /// <summary>
    /// Names other than the four model names give NaN.
    /// </summary>
    private double GetPropertyValue(string propertyName)
    {
      switch (propertyName)
      {
        case "Power":
          return this.OperationPower;
        case "Efficiency":
          return this.OperationEfficiency;
        case "Head":
          return this.OperationHead;
        case "Flowrate":
          return this.OperationFlowrate;
        default:
          return double.NaN;
      }
    }
  }
}
