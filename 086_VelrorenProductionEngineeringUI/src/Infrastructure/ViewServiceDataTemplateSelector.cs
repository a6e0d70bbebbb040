/*
 * Picks a WPF DataTemplate for a view model by asking the registered IViewService for a view type,
 * trying each ViewTarget value in turn until one matches. Each template is built once from
 * generated XAML and cached per view type in an instance dictionary. The view is wrapped in a Grid
 * holding an auto-scrolling ScrollViewer. With no match, the base selector decides.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using System.Reflection;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    /// <summary>
    /// A DataTemplateSelector which returns the right StandardView for a given ViewModel
    /// </summary>
    public class ViewServiceDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Cache keyed by view type, held per selector instance, so separate selectors build their
        /// own templates.
        /// </summary>
        ResourceDictionary dictionary = new ResourceDictionary();
        /// <summary>
        /// Selects the right view for the given ViewModel and applies it in the content
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item != null)
            {
                var viewService = ServiceDirectory.GetService<IViewService>(); 
                Type viewType = null;
                // Modes are tried in enum declaration order, and the first mode that yields a type
                // wins; later modes are not queried.
                foreach (ViewTarget mode in Enum.GetValues(typeof(ViewTarget)))
                {
                    viewType = viewService.GetViewType(item, mode);
                    if (viewType != null)
                        break;
                }
                if (viewType != null)
                {
                    // The key is the view type alone, so a second view model type mapped to the
                    // same view reuses the first template, including its DataType.
                    if (!dictionary.Contains(viewType))
                    {
                        DataTemplate template = CreateDataTemplate(item.GetType(), viewType);
                        dictionary.Add(viewType, template);
                    }

                    return dictionary[viewType] as DataTemplate;
                }
            }

            // Reached for a null item or when no mode yields a view type.
            return base.SelectTemplate(item, container);
        }

        public static DataTemplate CreateDataTemplate(Type viewModelType, Type viewType)
        {
            AssemblyName viewModelAssembly = viewModelType.Assembly.GetName();
            AssemblyName viewAssembly = viewType.Assembly.GetName();
            // Arguments {6} and {7} insert literal braces so that the {x:Type ...} markup
            // extension survives String.Format; {0} serves as both x:Key and the view model type
            // name.
            String xaml = String.Format(@"<DataTemplate x:Key=""{0}"" 
                                            xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""         
                                            xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml"" 
                                            xmlns:localViewModel=""clr-namespace:{1};assembly={2}""
                                            xmlns:localView=""clr-namespace:{3};assembly={4}""
                                            DataType=""{6}x:Type localViewModel:{0}{7}"">
                                        <Grid>  
                                           <ScrollViewer VerticalScrollBarVisibility=""Auto"" HorizontalScrollBarVisibility=""Auto"">
                                                 <localView:{5}/>  
                                            </ScrollViewer>
                                        </Grid>                 
                                    </DataTemplate>", viewModelType.Name, viewModelType.Namespace, viewModelAssembly.Name, viewType.Namespace, viewAssembly.Name, viewType.Name, "{", "}");

            DataTemplate dataTemplate = XamlReader.Parse(xaml) as DataTemplate;
            return dataTemplate;
        }
    }
}
