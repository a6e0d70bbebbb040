/*
 * Wraps one SurveyProfileData row for grid editing and exposes its optional readings as doubles,
 * with NaN standing for a missing value. Setters write through to the wrapped row, store NaN back
 * as null, and raise change notifications. Property errors come from the base class and then from
 * the validation service. The names of properties currently in error are remembered, so OnValidate
 * fails while any remain.
 */
namespace Velroren.Production.Engineering.Views.Catalog;

using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;

public class SurveyProfileCurveData
   : ViewModel, INewItem
{
   /// <summary>
   /// Names of properties whose last GetPropertyError call produced a message; an entry is only
   /// added or removed when that property is checked.
   /// </summary>
   private readonly HashSet<string> _propertyErrors = [];
   private readonly SurveyProfileData _surveyDataToEdit;

   /// <summary>
   /// A fresh row starts with Distance as NaN so it shows blank, like the missing optional
   /// readings.
   /// </summary>
   public SurveyProfileCurveData()
      : this(new SurveyProfileData()
      {
         Distance = double.NaN
      })
   {
   }

   public SurveyProfileCurveData(SurveyProfileData surveyProfileData)
   {
      _surveyDataToEdit = surveyProfileData;
   }

   public object AssociatedData => this;

   public double Distance
   {
      get
      {
         return _surveyDataToEdit.Distance;
      }

      set
      {
         // Unlike the readings below, Distance is written as given, with no NaN-to-null mapping.
         _surveyDataToEdit.Distance = value;
         OnPropertyChanged(nameof(Distance));
      }
   }

   public double GasHoldup
   {
      get { return _surveyDataToEdit.GasHoldup.GetValueOrDefault(double.NaN); }
      set
      {
         _surveyDataToEdit.GasHoldup = GetValue(value);
         OnPropertyChanged(nameof(GasHoldup));
      }
   }

   public int ID
   {
      get
      {
         return _surveyDataToEdit.ID;
      }

      set
      {
         _surveyDataToEdit.ID = value;
         OnPropertyChanged(nameof(ID));
      }
   }

   /// <summary>
   /// Always true for this wrapper, including rows built around existing data.
   /// </summary>
   public bool IsNewInstance => true;

   public double OilHoldup
   {
      get { return _surveyDataToEdit.OilHoldup.GetValueOrDefault(double.NaN); }
      set
      {
         _surveyDataToEdit.OilHoldup = GetValue(value);
         OnPropertyChanged(nameof(OilHoldup));
      }
   }

   public double Pressure
   {
      get { return _surveyDataToEdit.Pressure.GetValueOrDefault(double.NaN); }
      set
      {
         _surveyDataToEdit.Pressure = GetValue(value);
         OnPropertyChanged(nameof(Pressure));
      }
   }

   public double Temperature
   {
      get { return _surveyDataToEdit.Temperature.GetValueOrDefault(double.NaN); }
      set
      {
         _surveyDataToEdit.Temperature = GetValue(value);
         OnPropertyChanged(nameof(Temperature));
      }
   }

   public override string Title => string.Empty;

   public double WaterHoldup
   {
      get { return _surveyDataToEdit.WaterHoldup.GetValueOrDefault(double.NaN); }
      set
      {
         _surveyDataToEdit.WaterHoldup = GetValue(value);
         OnPropertyChanged(nameof(WaterHoldup));
      }
   }

   public double LiquidHoldup
   {
      get { return _surveyDataToEdit.LiquidHoldup.GetValueOrDefault(double.NaN); }
      set
      {
         _surveyDataToEdit.LiquidHoldup = GetValue(value);
         OnPropertyChanged(nameof(LiquidHoldup));
      }
   }

   protected override string GetPropertyError(string propertyName)
   {
      var errorMessage = base.GetPropertyError(propertyName);

      var validationService = ServiceDirectory.GetService<IValidationService>();
      if (validationService != null)
      {
         // The value is read through GetPropertyValue, so it is validated against this wrapper's
         // type and in the NaN form of a missing reading.
         var error = validationService.ValidateProperty(GetType(), propertyName, GetPropertyValue(propertyName), false);
         if (error != null)
         {
            ValidationIssueMessageHelper.FormatValidationMessage(error);
            // A validation service error replaces any base error text.
            errorMessage = error.Message;
         }
      }

      // Whitespace-only messages count as no error.
      if (string.IsNullOrWhiteSpace(errorMessage))
      {
         _propertyErrors.Remove(propertyName);
      }
      else
      {
         _propertyErrors.Add(propertyName);
      }

      return errorMessage;
   }

   protected override bool OnValidate()
   {
      // Properties never checked through GetPropertyError do not block validation.
      return base.OnValidate() && _propertyErrors.Count == 0;
   }

   private double GetPropertyValue(string propertyName)
   {
      // Names not listed below, such as ID, yield NaN.
      var value = double.NaN;
      switch (propertyName)
      {
         case nameof(Distance):
            value = Distance;
            break;

         case nameof(Pressure):
            value = Pressure;
            break;

         case nameof(Temperature):
            value = Temperature;
            break;

         case nameof(WaterHoldup):
            value = WaterHoldup;
            break;

         case nameof(GasHoldup):
            value = GasHoldup;
            break;

         case nameof(OilHoldup):
            value = OilHoldup;
            break;

         case nameof(LiquidHoldup):
            value = LiquidHoldup;
            break;
      }

      return value;
   }

   /// <summary>
   /// Maps the NaN used by the grid to null in the stored row. For example, setting Pressure to NaN
   /// clears it, and reading it back gives NaN again through GetValueOrDefault.
   /// </summary>
   private double? GetValue(double value)
   {
      if (double.IsNaN(value))
      {
         return null;
      }

      return value;
   }
}
