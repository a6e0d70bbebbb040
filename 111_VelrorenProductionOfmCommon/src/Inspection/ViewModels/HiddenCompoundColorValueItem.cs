/*
 * Default-or-custom color item that, when built from a CompoundColorViewModel, follows that view
 * model's IsDefaultColor changes and writes custom colors back to it. Choosing a custom color also
 * switches the view model off its default. A fixed list of recent colors can be filled for a
 * picker. Dispose detaches the handler from the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
   public class HiddenCompoundColorValueItem : BaseItem
   {
       private bool _isDefault;
       /// <summary>
       /// Null when the item is built from raw colors; then nothing is watched.
       /// </summary>
       private CompoundColorViewModel ViewModel { get; }

       public HiddenCompoundColorValueItem(string propertyName, Color defaultValue, Color customValue,
           bool isDefault) : base(propertyName)
       {
           RecentColors = new List<Color>();
           _isDefault = isDefault;
           DefaultValue = defaultValue;
           CustomValue = customValue;
           CanPropertyChange = true;
       }

       public HiddenCompoundColorValueItem(string propertyName, CompoundColorViewModel viewModel) :
           base(propertyName)
       {
           RecentColors = new List<Color>();
           ViewModel = viewModel;
           viewModel.PropertyChanged += ViewModelOnPropertyChanged;
           _isDefault = viewModel.IsDefaultColor;
           DefaultValue = viewModel.DefaultColor;
           CustomValue = viewModel.CustomColor;
           CanPropertyChange = true;
           // Clearing IsDefaultColor may come back through ViewModelOnPropertyChanged. Editing
           // already requires IsDefault to be false, so mirroring that change here alters nothing.
           SaveCustomValue = c =>
           {
               viewModel.IsDefaultColor = false;
               viewModel.CustomColor = c;
           };
       }

       private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
       {
           if (e.PropertyName == "IsDefaultColor" && ViewModel != null)
           {
               // Going through the IsDefault setter notifies the view. Unless SaveDefaultFlag has
               // been assigned, the flag is not written back to the view model.
               IsDefault = ViewModel.IsDefaultColor;
           }
       }

       public Color SelectedPropertyValue
       {
           get { return IsDefault ? DefaultValue : CustomValue; }
           set
           {
               // Every assignment made while editable saves, even of the same color. With
               // CanPropertyChange false the color is stored silently.
               if (IsEditable)
               {
                   if (CanPropertyChange)
                   {
                       SaveCustomValue(value);
                   }
                   CustomValue = value;

                   if (CanPropertyChange)
                   {
                       OnPropertyChanged("SelectedPropertyValue");
                   }
               }
           }
       }

       public Color DefaultValue { get; }

       public Color CustomValue { get; set; }

       public bool CanPropertyChange { get; set; }

       public bool IsDefault
       {
           get { return _isDefault; }
           set
           {
               if (value == _isDefault)
               {
                   return;
               }
               SaveDefaultFlag?.Invoke(value);
               _isDefault = value;
               OnPropertyChanged("IsDefault");
               OnPropertyChanged("IsEditable");
               OnPropertyChanged("SelectedPropertyValue");
           }
       }

       public bool IsEditable => SaveCustomValue != null && !IsDefault;

       public Action<Color> SaveCustomValue { get; set; }

       public Action<bool> SaveDefaultFlag { get; set; }

       public override void Dispose()
       {
           if (ViewModel != null)
           {
               ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
           }
       }

       public List<Color> RecentColors { get; set; }

       public void BuildRecentColors()
       {
           // Replaces the list contents with five fixed shades of blue and keeps the list instance
           // itself.
           RecentColors.Clear();
           RecentColors.Add(Colors.Blue);
           RecentColors.Add(Colors.CadetBlue);
           RecentColors.Add(Colors.CornflowerBlue);
           RecentColors.Add(Colors.DarkSlateBlue);
           RecentColors.Add(Colors.DarkBlue);
       }
   }
}
