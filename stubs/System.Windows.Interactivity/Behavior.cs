// Stand-in for the Blend SDK's System.Windows.Interactivity (not served): a behaviour attached to
// one element. Attach sets the element and calls OnAttached; Detach calls OnDetaching first.
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract partial class Behavior : Animatable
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

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    public abstract partial class Behavior<T> : Behavior
        where T : DependencyObject
    {
        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }
}
