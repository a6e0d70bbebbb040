// Stand-in for the Blend SDK's System.Windows.Interactivity (not served): an action that a
// trigger runs on the element it is attached to. Attach sets the element; Invoke runs the action.
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract partial class TriggerAction : Animatable
    {
        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        /// <summary>Runs the action; the trigger passes its event's arguments.</summary>
        public void CallInvoke(object parameter)
        {
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract partial class TriggerAction<T> : TriggerAction
        where T : DependencyObject
    {
        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }
}
