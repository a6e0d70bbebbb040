/*
 * Runs a bound command only after the user answers a dialog chosen by DialogType, and hooks into a
 * button's Click or any other element's left mouse-button press. For the Custom type it creates a
 * view and a view model by reflection and shows them modally. On OK it executes the command with
 * either the view model or one of its properties. The file, folder and save types pass the
 * command's Execute to the view service as the callback, and Warn runs it only when the user
 * accepts. For buttons, OnCommandChanged puts a command carrying only CanExecute on the button, so
 * the enabled state follows the bound command.
 */
namespace Velroren.Production.Engineering.UI.Infrastructure
{
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using Common;
    using Microsoft.Xaml.Behaviors;
    using Model.Infrastructure.Basics;
    using Common.Services;
    using CommonInterfaces.Enums;

    /// <summary> Executes a command after prompting the user with the configured dialog. </summary>
    public class CommandConfirmBehavior : Behavior<UIElement>
    {

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(CommandConfirmBehavior), new PropertyMetadata(OnCommandChanged));
        public static readonly DependencyProperty ViewTypeProperty = DependencyProperty.Register("ViewType", typeof(Type), typeof(CommandConfirmBehavior));
        public static readonly DependencyProperty ViewModelTypeProperty = DependencyProperty.Register("ViewModelType", typeof(Type), typeof(CommandConfirmBehavior));
        public static readonly DependencyProperty ViewModelParameterProperty = DependencyProperty.Register("ViewModelParameter", typeof(object), typeof(CommandConfirmBehavior));
        public static readonly DependencyProperty ConfirmCaptionProperty = DependencyProperty.Register("ConfirmCaption", typeof(string), typeof(CommandConfirmBehavior));
        public static readonly DependencyProperty ConfirmMessageProperty = DependencyProperty.Register("ConfirmMessage", typeof(string), typeof(CommandConfirmBehavior));
        public static readonly DependencyProperty DialogTypeParameterProperty = DependencyProperty.Register("DialogTypeParameter", typeof(object), typeof(CommandConfirmBehavior));
        public static readonly DependencyProperty DialogTypeProperty = DependencyProperty.Register("DialogType", typeof(DialogType), typeof(CommandConfirmBehavior));
        /// <summary>
        /// The service shows every dialog this behavior opens; the constructor guarantees it is not
        /// null.
        /// </summary>
        private readonly IViewService _viewService;

        /// <summary>
        /// XAML needs a parameterless constructor, so this one fetches the service from
        /// ServiceDirectory; a null result is rejected by the other constructor.
        /// </summary>
        public CommandConfirmBehavior()
            : this(ServiceDirectory.GetService<IViewService>())
        {
        }

        public CommandConfirmBehavior(IViewService viewService)
        {
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }

            _viewService = viewService;
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public Type ViewType
        {
            get { return (Type)GetValue(ViewTypeProperty); }
            set { SetValue(ViewTypeProperty, value); }
        }

        public Type ViewModelType
        {
            get { return (Type)GetValue(ViewModelTypeProperty); }
            set { SetValue(ViewModelTypeProperty, value); }
        }

        public object ViewModelParameter
        {
            get { return GetValue(ViewModelParameterProperty); }
            set { SetValue(ViewModelParameterProperty, value); }
        }

        public string ConfirmCaption
        {
            get { return (string)GetValue(ConfirmCaptionProperty); }
            set { SetValue(ConfirmCaptionProperty, value); }
        }

        public string ConfirmMessage
        {
            get { return (string)GetValue(ConfirmMessageProperty); }
            set { SetValue(ConfirmMessageProperty, value); }
        }

        /// <summary>
        /// Unlike the other settings this is a plain CLR property, so it cannot be data-bound; it
        /// names a property read off the view model after OK.
        /// </summary>
        public string ViewModelValuePath { get; set; }

        public DialogType DialogType
        {
            get { return (DialogType)GetValue(DialogTypeProperty); }
            set { SetValue(DialogTypeProperty, value); }
        }

        public object DialogTypeParameter
        {
            get { return GetValue(DialogTypeParameterProperty); }
            set { SetValue(DialogTypeParameterProperty, value); }
        }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d as CommandConfirmBehavior;

            if (instance == null)
            {
                return;
            }

            // Before attachment AssociatedObject is null and nothing is set here. Only the
            // CanExecute half of the command is copied; the click handler does the actual
            // execution.
            if (instance.AssociatedObject is ButtonBase &&
                instance.Command != null)
            {
                ((ButtonBase)instance.AssociatedObject).SetValue(
                    ButtonBase.CommandProperty,
                    new RelayCommand(null, instance.Command.CanExecute));
            }
        }

        /// <summary>
        /// Each click or mouse press reaches this handler; DialogType values without a case below
        /// do nothing.
        /// </summary>
        private void PromptAndExecuteCommand(object sender, RoutedEventArgs e)
        {
            switch (DialogType)
            {
                case DialogType.Custom:
                    if (Command != null)
                    {
                        if (ViewModelType != null && ViewType != null)
                        {
                            // A null argument list selects the parameterless constructor;
                            // otherwise a constructor taking the single ViewModelParameter is
                            // chosen.
                            var itemModel = Activator.CreateInstance(
                                ViewModelType,
                                ViewModelParameter == null ?
                                    null : new[] { ViewModelParameter, });
                            // If ViewType does not produce a UserControl, no dialog is shown and
                            // the command does not run.
                            var itemView = Activator.CreateInstance(ViewType) as UserControl;

                            if (itemView != null)
                            {
                                itemView.DataContext = itemModel;

                                if (_viewService.ShowDialog(itemView, null, DialogMode.OkCancel, SizeToContent.WidthAndHeight))
                                {
                                    // The whole view model is the default argument; a matching
                                    // property on the path replaces it, and an unknown name keeps
                                    // the view model. For example, with ViewModelValuePath "Name",
                                    // Execute receives itemModel.Name.
                                    object value = itemModel;

                                    if (!string.IsNullOrWhiteSpace(ViewModelValuePath))
                                    {
                                        var property = itemModel.GetType().GetProperty(ViewModelValuePath);
                                        if (property != null)
                                        {
                                            value = property.GetValue(itemModel, null);
                                        }
                                    }

                                    Command.Execute(value);
                                }
                            }
                        }
                        else
                        {
                            // Without both types, no dialog appears and the command runs at once
                            // with DialogTypeParameter.
                            Command.Execute(DialogTypeParameter);
                        }
                    }

                    break;
                case DialogType.OpenFile:
                    {
                        // DialogTypeParameter is passed on as a string, or null when unset.
                        // Command.Execute is handed over as the callback, so the service decides
                        // what it receives.
                        _viewService.OpenFile(
                            DialogTypeParameter != null ? DialogTypeParameter.ToString() : null,
                            string.Empty,
                            Command.Execute);
                        break;
                    }

                case DialogType.OpenDirectory:
                    {
                        _viewService.OpenDirectory(
                            DialogTypeParameter != null ? DialogTypeParameter.ToString() : null,
                            Command.Execute);
                        break;
                    }

                case DialogType.Save:
                    {
                        _viewService.Save(
                            DialogTypeParameter != null ? DialogTypeParameter.ToString() : null,
                            null,
                            Command.Execute);
                        break;
                    }

                case DialogType.Warn:
                    {
                        // Both caption and message must be set; if either is null, no warning is
                        // shown and the command is skipped.
                        if (ConfirmCaption != null &&
                            ConfirmMessage != null)
                        {
                            if (_viewService.Warn(ConfirmCaption, ConfirmMessage))
                            {
                                // The command gets null here, since a warning yields only a yes or
                                // no answer.
                                Command.Execute(null);
                            }
                        }

                        break;
                    }
            }
        }

        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();

            // ButtonBase raises Click for keyboard activation as well as for mouse clicks, so
            // buttons use Click; other elements only react to a left mouse-button press.
            if (AssociatedObject is ButtonBase)
            {
                ((ButtonBase)AssociatedObject).Click += PromptAndExecuteCommand;
            }
            else
            {
                AssociatedObject.MouseLeftButtonDown += PromptAndExecuteCommand;
            }
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            base.OnDetaching();

            // The same type test as in OnAttached picks the event, so the handler added there is
            // the one removed.
            if (AssociatedObject is ButtonBase)
            {
                ((ButtonBase)AssociatedObject).Click -= PromptAndExecuteCommand;
            }
            else
            {
                AssociatedObject.MouseLeftButtonDown -= PromptAndExecuteCommand;
            }
        }
    }
}
