/*
 * Chooses the WPF data template for each inspector item by comparing the item's runtime type name
 * with known view model types and looking up the matching resource key from the container element.
 * Generic compound and range items are matched by open type name first, then a helper picks a
 * template for the DateTime, double or int type argument, falling back to a general one. Items
 * whose type name matches nothing get the ValueItemTemplate resource, and the selector returns
 * null when the container isn't a FrameworkElement or the item is null.
 */
using System.Windows.Controls;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;

namespace Velroren.Production.Ofm.Common.Inspection.Views
{
    public class GadgetItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Resource keys; each must exist in a resource dictionary reachable from the container,
        /// since FindResource throws when a key can't be found.
        /// </summary>
        private const string ValueItemTemplate = "ValueItemTemplate";
        private const string CompoundGeoValueItemTemplate = "CompoundGeoValueItemTemplate";
        private const string CompoundValueItemTemplate = "CompoundValueItemTemplate";
        private const string CompoundValueItemTemplateDateTime = "CompoundValueItemTemplateDateTime";
        private const string CompoundValueItemTemplateDouble = "CompoundValueItemTemplateDouble";
        private const string CompoundValueItemTemplateInt = "CompoundValueItemTemplateInt";
        private const string ButtonWithCommandTemplate = "ButtonWithCommandTemplate";
        private const string ValueItemWithCommandTemplate = "ValueItemWithCommandTemplate";
        private const string ValueItemWithRangeTemplate = "ValueItemWithRangeTemplate";
        private const string ValueItemWithRangeTemplateDouble = "ValueItemWithRangeTemplateDouble";
        private const string ValueItemWithRangeTemplateInt = "ValueItemWithRangeTemplateInt";
        private const string ValueItemWithRangeTemplateDateTime = "ValueItemWithRangeTemplateDateTime";
        private const string ValueItemWithSelectionListTemplate = "ValueItemWithSelectionListTemplate";
        private const string ValueItemWithTriSelectionListTemplate = "ValueItemWithTriSelectionListTemplate";
        private const string NumberFormatItemTemplate = "NumberFormatItemTemplate";
        private const string CompoundValueItemWithSelectionListTemplate = "CompoundValueItemWithSelectionListTemplate";
        private const string BasicValueItemTemplate = "BasicValueItemTemplate";
        private const string CalculatedTextItemTemplate = "CalculatedTextItemTemplate";
        private const string FontValueItemTemplate = "FontValueItemTemplate";
        private const string FontBoldItalicValueItemTemplate = "FontBoldItalicValueItemTemplate";
        private const string DatabaseWorkingValueItemTemplate = "DatabaseWorkingValueItemTemplate";
        private const string ConditionItemTemplate = "ConditionItemTemplate";
        private const string ColorValueItemTemplate = "ColorValueItemTemplate";
        private const string PointValueItemTemplate = "PointValueItemTemplate";
        private const string CompoundColorValueItemTemplate = "CompoundColorValueItemTemplate";
        private const string HiddenCompoundColorValueItemTemplate = "HiddenCompoundColorValueItemTemplate";
        private const string ShapeListTemplate = "ShapeListTemplate";
        private const string LineListTemplate = "LineListTemplate";
        private const string AllLineListTemplate = "AllLineListTemplate";
        private const string ValueItemWithReadonlyKeyValueListTemplate = "ValueItemWithReadonlyKeyValueListTemplate";
        private const string ValueItemWithOfmPointListTemplate = "ValueItemWithOfmPointListTemplate";
        private const string ValueItemWithColorListTemplate = "ValueItemWithColorListTemplate";
        private const string SortOptionsWithSelectionListTemplate = "SortOptionsWithSelectionListTemplate";

        /// <summary>
        /// Checks run top to bottom and the first type name match decides the template.
        /// </summary>
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            // FindResource is a FrameworkElement member, so any other container gets no template.
            var element = container as System.Windows.FrameworkElement;
            if (element == null)
            {
                return null;
            }

            if (item == null)
            {
                return null;
            }

            // Looked up before any match is tried, so the ValueItemTemplate key must resolve even
            // when a more specific template is returned.
            var defaultTemplate = element.FindResource(ValueItemTemplate) as System.Windows.DataTemplate;

            // Comparing Type.Name makes one check cover every closed generic:
            // typeof(BasicValueItem<>).Name is "BasicValueItem`1", the same as the name of
            // BasicValueItem<string>. Name omits the namespace, so a type with the same simple
            // name elsewhere also matches.
            if (item.GetType().Name == typeof (BasicValueItem<>).Name)
            {
                return element.FindResource(BasicValueItemTemplate) as System.Windows.DataTemplate;
            }

            // Only the exact type matches; a subclass has its own name and falls through to the
            // default template.
            if (item.GetType().Name == typeof (CalculatedTextItem).Name)
            {
                return element.FindResource(CalculatedTextItemTemplate) as System.Windows.DataTemplate;
            }

            // Every closing of CompoundValueItem<T> lands here, and the helper narrows by T.
            if (item.GetType().Name == typeof(CompoundValueItem<>).Name)
            {
                return GetCompoundValueItemTemplateByT(item, element);
            }

            // CompoundGeoValueItem has a single template, so its helper needs only the element.
            if (item.GetType().Name == typeof(CompoundGeoValueItem).Name)
            {
                return GetCompoundGeoValueItemTemplate(element);
            }


            // Every closing of ValueItemWithRange<T> lands here, and the helper narrows by T.
            if (item.GetType().Name == typeof(ValueItemWithRange<>).Name)
            {
                return GetValueItemWithRangeTemplateByT(item, element);
            }

            if (item.GetType().Name == typeof(ButtonWithCommand<>).Name)
            {
                return element.FindResource(ButtonWithCommandTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(ValueItemWithCommand<>).Name)
            {
                return element.FindResource(ValueItemWithCommandTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(ValueItemWithSelectionList).Name)
            {
                return element.FindResource(ValueItemWithSelectionListTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(ValueItemWithTriSelectionList).Name)
            {
                return element.FindResource(ValueItemWithTriSelectionListTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof (NumberFormatItem).Name)
            {
                return element.FindResource(NumberFormatItemTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof (CompoundValueItemWithSelectionList).Name)
            {
                return element.FindResource(CompoundValueItemWithSelectionListTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof (FontValueItem).Name)
            {
                return element.FindResource(FontValueItemTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof (FontBoldItalicValueItem).Name)
            {
                return element.FindResource(FontBoldItalicValueItemTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof (DatabaseWorkingValueItem).Name)
            {
                return element.FindResource(DatabaseWorkingValueItemTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof (ConditionValueItem).Name)
            {
                return element.FindResource(ConditionItemTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof (ColorValueItem).Name)
            {
                return element.FindResource(ColorValueItemTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof (PointValueItem).Name)
            {
                return element.FindResource(PointValueItemTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(CompoundColorValueItem).Name)
            {
                return element.FindResource(CompoundColorValueItemTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(HiddenCompoundColorValueItem).Name)
            {
                return element.FindResource(HiddenCompoundColorValueItemTemplate) as System.Windows.DataTemplate;
            }

            // The open type with two parameters is named "ValueItemWithReadonlyKeyValueList`2",
            // matching any pair of type arguments.
            if (item.GetType().Name == typeof(ValueItemWithReadonlyKeyValueList<,>).Name)
            {
                return element.FindResource(ValueItemWithReadonlyKeyValueListTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(ValueItemWithOfmPointList).Name)
            {
                return element.FindResource(ValueItemWithOfmPointListTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(ValueItemWithColorList).Name)
            {
                return element.FindResource(ValueItemWithColorListTemplate) as System.Windows.DataTemplate;
            }

            // Shape and marker items share ShapeListTemplate.
            if (item.GetType().Name == typeof(ShapeTypeValueItem).Name)
            {
                return element.FindResource(ShapeListTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(MarkerTypeValueItem).Name)
            {
                return element.FindResource(ShapeListTemplate) as System.Windows.DataTemplate;
            }

            // Line and all-line items use separate templates.
            if (item.GetType().Name == typeof(LineTypeValueItem).Name)
            {
                return element.FindResource(LineListTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(AllLineTypeValueItem).Name)
            {
                return element.FindResource(AllLineListTemplate) as System.Windows.DataTemplate;
            }

            if (item.GetType().Name == typeof(SortOptionsWithSelectionList).Name)
            {
                return element.FindResource(SortOptionsWithSelectionListTemplate) as System.Windows.DataTemplate;
            }

            // Reached by any item whose type name matched none of the checks above.
            return defaultTemplate;
        }

        /// <summary>
        /// Compares full closed types, so ValueItemWithRange&lt;float&gt; or
        /// ValueItemWithRange&lt;long&gt; gets the general ValueItemWithRangeTemplate.
        /// </summary>
        private System.Windows.DataTemplate GetValueItemWithRangeTemplateByT(object item, System.Windows.FrameworkElement element)
        {
            // Looked up first, so this key must resolve even for DateTime, double and int items.
            var defaultTemplate = element.FindResource(ValueItemWithRangeTemplate) as System.Windows.DataTemplate;

            if (item.GetType() == typeof (ValueItemWithRange<System.DateTime>))
            {
                return element.FindResource(ValueItemWithRangeTemplateDateTime) as System.Windows.DataTemplate;
            }

            if (item.GetType() == typeof (ValueItemWithRange<double>))
            {
                return element.FindResource(ValueItemWithRangeTemplateDouble) as System.Windows.DataTemplate;
            }

            if (item.GetType() == typeof (ValueItemWithRange<int>))
            {
                return element.FindResource(ValueItemWithRangeTemplateInt) as System.Windows.DataTemplate;
            }

            return defaultTemplate;
        }

        /// <summary>
        /// Same scheme as the range helper: exactly CompoundValueItem&lt;DateTime&gt;,
        /// &lt;double&gt; and &lt;int&gt; get their own templates, and any other T gets
        /// CompoundValueItemTemplate.
        /// </summary>
        private System.Windows.DataTemplate GetCompoundValueItemTemplateByT(object item, System.Windows.FrameworkElement element)
        {
            // Looked up first, so this key must resolve even when a typed template is returned.
            var defaultTemplate = element.FindResource(CompoundValueItemTemplate) as System.Windows.DataTemplate;

            if (item.GetType() == typeof(CompoundValueItem<System.DateTime>))
            {
                return element.FindResource(CompoundValueItemTemplateDateTime) as System.Windows.DataTemplate;
            }

            if (item.GetType() == typeof(CompoundValueItem<double>))
            {
                return element.FindResource(CompoundValueItemTemplateDouble) as System.Windows.DataTemplate;
            }

            if (item.GetType() == typeof(CompoundValueItem<int>))
            {
                return element.FindResource(CompoundValueItemTemplateInt) as System.Windows.DataTemplate;
            }

            return defaultTemplate;
        }

        private System.Windows.DataTemplate GetCompoundGeoValueItemTemplate(System.Windows.FrameworkElement element)
        {
            var defaultTemplate = element.FindResource(CompoundGeoValueItemTemplate) as System.Windows.DataTemplate;
            return defaultTemplate;
        }
    }
}
