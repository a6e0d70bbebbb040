namespace Velroren.Production.Common.ActiveServices.ActiveObjects
{
    /// <summary>
    /// The most basic <see cref="IActiveObject"/> with a strongly typed start parameter.
    /// Implements <see cref="OnStartScheduled"/>; by default will schedule an external
    /// <see cref="ActiveObjectBase.OnPostRestartScheduled"/> when implemented.
    /// </summary>
    public abstract class ActiveObject<TStartParameter> : ActiveObjectBase
    {
        /// <summary>
        /// The start parameter arrives untyped. A parameter of another type throws
        /// InvalidCastException here.
        /// </summary>
        internal sealed override void OnStartInternal(object parameter) => OnStartScheduled((TStartParameter) parameter);

        /// <summary>
        /// Override if you want to run your own code on completing a cold activeObject start.
        /// Else the activeObject will schedule a <see cref="ActiveObjectBase.OnPostRestartScheduled"/>, if implemented, before
        /// returning from start.
        /// </summary>
        /// <param name="parameter"></param>
        protected virtual void OnStartScheduled(TStartParameter parameter)
        {
            // This is the default behaviour. An override replaces it, so an override that still
            // wants the post-restart step must call it itself.
            OnPostRestartScheduled();
        }
    }
}
