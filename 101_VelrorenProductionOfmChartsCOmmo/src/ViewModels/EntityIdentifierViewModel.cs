/*
 * Wraps a chart EntityIdentifier model as a bindable view model that can be compared for equality.
 * IsCurrentEntity, EntityName and CategoryValueName are stored by name through the base
 * GetValue/SetValue. CategoryType is kept on the model as an enum name string and parsed back on
 * every read. Equality compares all four values, while the hash uses three of them.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.ViewModels;
using System;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
  public class EntityIdentifierViewModel : OfmViewModelBase, IEquatable<EntityIdentifierViewModel>
  {
    private readonly Velroren.Production.Ofm.Charts.Common.Models.EntityIdentifier model;

    public EntityIdentifierViewModel(OfmViewModelFactory factory, Velroren.Production.Ofm.Charts.Common.Models.EntityIdentifier identifier)
        : base(identifier, false)
    {
      model = identifier;
    }

    public EntityIdentifierViewModel(Velroren.Production.Ofm.Charts.Common.Models.EntityIdentifier identifier)
        : base(identifier, false)
    {
      model = identifier;
    }

    public EntityIdentifierViewModel SplitByEntityIdentifierViewModel { get; set; }

    public bool IsCurrentEntity
    {
      get
      {
        return GetValue<bool>("IsCurrentEntity");
      }
      set
      {
        SetValue(value, "IsCurrentEntity");
      }
    }

    public string EntityName
    {
      get
      {
        return GetValue<string>("EntityName");
      }
      set
      {
        SetValue(value, "EntityName");
      }
    }

    public string CategoryValueName
    {
      get
      {
        return GetValue<string>("CategoryValueName");
      }
      set
      {
        SetValue(value, "CategoryValueName");
      }
    }

    public CategoryType CategoryType
    {
      get
      {
        CategoryType categoryType;
        // A null or unparsable name makes TryParse fail and leaves the enum's default value
        // instead of throwing.
        Enum.TryParse(model.CategoryTypeName, out categoryType);
        return categoryType;
      }
      set
      {
        model.CategoryTypeName = value.ToString();
        OnPropertyChanged("CategoryType");
        OnPropertyChanged("IsCurrentEntity");
      }
    }

    public Velroren.Production.Ofm.Charts.Common.Models.EntityIdentifier EntityIdentifier
    {
      get
      {
        return model;
      }
    }

    protected override void PopulateModelToViewModel()
    {
    }

    protected override void PopulateVmToModelTranslationDictionary()
    {
    }

    /// <summary>
    /// IsCurrentEntity is left out, yet equal instances still hash alike. Changing any of the three
    /// hashed values while the instance sits in a hashed collection makes it impossible to find
    /// there.
    /// </summary>
    public override int GetHashCode()
    {
      return Tuple.Create(EntityName, CategoryValueName, CategoryType).GetHashCode();
    }

    public bool Equals(EntityIdentifierViewModel other)
    {
      if ((object)other == null)
      {
        return false;
      }

      return other.IsCurrentEntity == IsCurrentEntity && other.CategoryType == CategoryType && other.CategoryValueName == CategoryValueName && other.EntityName == EntityName;
    }

    /// <summary>
    /// Arguments that are not EntityIdentifierViewModel, null included, fall back to the base
    /// comparison.
    /// </summary>
    public override bool Equals(object obj)
    {
      var other = obj as EntityIdentifierViewModel;
      if ((object)other != null)
      {
        return Equals(other);
      }

      return base.Equals(obj);
    }

    /// <summary>
    /// True only for the literal "None" value together with the enum's default member, which is
    /// also what a null or unparsable CategoryTypeName reads as.
    /// </summary>
    public bool IsNone()
    {
      return CategoryValueName == "None" && CategoryType == default(CategoryType);
    }
  }
}
