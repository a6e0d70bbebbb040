// Stand-in for Microsoft.Xaml.Behaviors (not served): the attached behaviour list of an element;
// each behaviour added to it is attached to the element, each removed one detached.
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media.Animation;

namespace Microsoft.Xaml.Behaviors
{
    public static class Interaction
    {
        public static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }

            return behaviors;
        }
    }

    public class BehaviorCollection : FreezableCollection<Animatable>
    {
        private readonly DependencyObject _owner;

        internal BehaviorCollection(DependencyObject owner)
        {
            _owner = owner;
            ((INotifyCollectionChanged)this).CollectionChanged += OnChanged;
        }

        private void OnChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (var item in e.OldItems)
                    (item as IAttachedObject)?.Detach();
            if (e.NewItems != null)
                foreach (var item in e.NewItems)
                    (item as IAttachedObject)?.Attach(_owner);
        }
    }

    /// <summary>What can be attached to an element and detached from it.</summary>
    public interface IAttachedObject
    {
        void Attach(DependencyObject dependencyObject);

        void Detach();
    }
}
