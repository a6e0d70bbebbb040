using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// This class implements a composite container.  That is, a container that can contain 
    /// both components and non-component objects.  It also provides adds and renames
    /// within a nested anonymous container.
    /// </summary>
    public class CompositeContainer : SitedComponent, IContainer, IComponentChangeService
    {
        /// <summary>
        /// Keeps track of the current generated names.
        /// </summary>
        private Dictionary<Type, int> generatedNames = new Dictionary<Type, int>();
        /// <summary>
        /// The list of objects contained within this object.
        /// </summary>
        private Dictionary<string, object> items = new Dictionary<string, object>();
        /// <summary>
        /// The list of object names
        /// </summary>
        private List<string> names = new List<string>();

        /// <summary>
        /// Determines if we are in the middle of disposing or not.  If so, certain things
        /// are not allowed (such as removing objects, calling events, etc).  We track this
        /// here so that user can override the all dispose chain operation if necessary.
        /// </summary>
        private bool isDisposing = false;

        /// <summary>
        /// Raised on the parent container when a child component is added.
        /// </summary>
        public event ComponentEventHandler ComponentAdded;

        /// <summary>
        /// Raised on the parent container when a child component is being added, but before it has been
        /// added.
        /// </summary>
        public event ComponentEventHandler ComponentAdding;

        /// <summary>
        /// Raised on the parent container when a child component has changed.
        /// </summary>
        public event ComponentChangedEventHandler ComponentChanged;

        /// <summary>
        /// Raised on the parent container when a child component is about to change.
        /// </summary>
        public event ComponentChangingEventHandler ComponentChanging;

        /// <summary>
        /// Raised on the parent container when a child component is removed.
        /// </summary>
        public event ComponentEventHandler ComponentRemoved;

        /// <summary>
        /// Raised on the parent container when a child component is being removed, but before it has been removed.
        /// </summary>
        public event ComponentEventHandler ComponentRemoving;

        /// <summary>
        /// Raised on the parent container when a child component is renamed.
        /// </summary>
        public event ComponentRenameEventHandler ComponentRename;

        /// <summary>
        /// Adds the specified IComponent to the Container. This method will throw an ArgumentNullException if the
        /// component is null, and an ArgumentException if a component of the same name has already been added to
        /// this container.
        /// </summary>
        public void Add(IComponent component)
        {
            // A null name makes AddInternal generate one.
            Add(component, null);
        }

        /// <summary>
        /// This method allows an arbitrary object to be added to the container. This object is treated as a non
        /// named component.
        /// </summary>
        public void Add(object item)
        {
            Add(item, null);
        }

        /// <summary>
        /// Adds the specified IComponent to the Container, giving the added component the specified name.
        /// This method will throw an ArgumentNullException if the component is null, and an ArgumentException if a component of the same name
        /// has already been added to this container.
        /// </summary>
        public void Add(IComponent component, string name)
        {
            // A null component is silently ignored.
            if (component != null)
            {
                // Verify that this component has not already been added to the container; if it has, then we simply rename it.
                if (Contains(component))
                {
                    // Remove the component from the old container, then add it to us.  If we don't remove it first we end up
                    // in an interesting situation where we are associated with two containers.
                    RemoveFromCurrentContainerIfNotSelf(component);
                    // The component is held here but has lost its site, so a new one is built
                    // under its existing key.
                    if (component.Site == null)
                    {
                        RestoreSite(component);
                    }
                    // If we really are using this component now, then rename it
                    component.Site.Name = name;
                    // ChangeService is notified in the Name setter 
                }
                else
                {
                    // All checks run before the component is pulled from its old container, so a
                    // failed check leaves it where it was.
                    ThrowIfComponentIsSelf(component);
                    ThrowIfComponentIsAncestor(component);
                    if (name != null)
                    {
                        ThrowIfNameAlreadyExists(name);
                    }
                    RemoveFromCurrentContainerIfNotSelf(component);
                    AddInternal(component, name);
                }
            }
        }

        /// <summary>
        /// This method allows an arbitrary object to be added to the container. This object is treated as a non
        /// named component.
        /// </summary>
        public void Add(object item, string name)
        {
            // A null item is ignored. An item already held is renamed instead, and a null name
            // then gives it a generated name.
            if (item != null)
            {
                // Verify that this component has not already been added to the container; if it has then we simply rename it.
                if (Contains(item))
                {
                    // Non-component items cannot be renamed through a site, so the items and names
                    // are rekeyed directly.
                    RenameItem(item, name);
                }
                else
                {
                    AddInternal(item, name);
                }
            }
        }

        /// <summary>
        /// Adds an item to the list of items this composite manages.
        /// </summary>
        private void AddInternal(object item, string name)
        {
            // The name is resolved first, so a duplicate explicit name throws before any event or
            // state change.
            var validName = GetValidItemName(item, name);

            var component = ComponentAdapter.Wrap(item);
            OnComponentAdding(this, component);

            // The item is sited before it is stored, so ComponentAdded handlers see the site.
            SiteComponentIfNotSitedOnMe(component, validName);

            // We're capturing the WHOLE object here, not the adapted object, because
            // it allows us to add the Item and removed it as one unit.
            this.items.Add(validName, item);
            // The items and names are kept in step. Every key in the items also appears in the
            // names.
            this.names.Add(validName);

            OnComponentAdded(this, component);
        }

        /// <summary>
        /// Determines whether this container object contains the specified object.  This method is preferred
        /// over trying to call IList.Contains.
        /// </summary>
        public bool Contains(object item)
        {
            // Linear scan by reference, not a keyed lookup.
            return FindKey(item) != null;
        }

        /// <summary>
        /// Creates an instance of a type to contain in this container based on its type.
        /// </summary>
        public T Create<T>() where T : new()
        {
            return this.Create<T>((string)null);
        }

        /// <summary>
        /// Creates an instance of a type to contain in this container based on its type.
        /// </summary>
        public T Create<T>(string name) where T : new()
        {
            // Requires a public parameterless constructor. The instance is added under the given
            // name, or a generated one when the name is null.
            var tc = Activator.CreateInstance<T>();
            this.Add(tc, name);
            return tc;
        }

        /// <summary>
        /// Creates an instance of a type to contain in this container based on its type.
        /// </summary>
        public object Create(Type type)
        {
            return Create(type, (string)null);
        }

        /// <summary>
        /// Creates an instance of a type to contain in this container based on its type.
        /// </summary>
        public object Create(Type type, string name)
        {
            var tc = Activator.CreateInstance(type);
            this.Add(tc, name);
            return tc;
        }

        /// <summary>
        /// Don't forget that anything we're holding in as an object may
        /// also need to be disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // From here on, all component events are suppressed.
                this.isDisposing = true;
                // The values are copied first because disposing an item may remove it from the
                // items during the loop.
                object[] items = new object[this.items.Count];

                this.items.Values.CopyTo(items, 0);

                foreach (object value in items)
                {
                    if (value is IDisposable)
                    {
                        // This may remove itself from the items collection; we
                        // don't worry about removing while enumerating since we've copied it already.
                        ((IDisposable)value).Dispose();
                        if (value is IComponent)
                        {
                            IComponent component = ((IComponent)value);
                            // Disposed components are unsited so they no longer point to this
                            // container.
                            component.Site = null;
                        }
                    }
                }

                // Items that are not disposable are simply dropped.
                this.items.Clear();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Searches through the container looking for the given item within the set
        /// of items associated with this container.
        /// </summary>
        public T Find<T>(string name)
        {
            // Throws KeyNotFoundException for an unknown name and InvalidCastException when the
            // item is not a T.
            return (T)this.items[name];

        }

        /// <summary>
        /// Searches through the container looking for the given item within the set
        /// of items associated with this container that match the criteria used by 
        /// the predicate.
        /// </summary>
        protected ReadOnlyDictionary<string, T> FindAll<T>(Predicate<object> match)
        {

            var values = new Dictionary<string, T>();

            foreach (var kvp in this.items)
            {
                // The cast throws if the predicate admits an item that is not a T.
                if (match(kvp.Value))
                    values.Add(kvp.Key, (T)kvp.Value);
            }

            return new ReadOnlyDictionary<string, T>(values);

        }


        /// <summary>
        /// Searches through the container looking for the given item within the set
        /// of items associated with this container.
        /// </summary>
        protected ReadOnlyDictionary<string, object> FindAll(Predicate<object> match)
        {
            return FindAll<object>(match);
        }

        /// <summary>
        /// Searches through the container looking for the given items with a specified
        /// type within the set of items associated with this container.
        /// </summary>
        protected ReadOnlyDictionary<string, T> FindByType<T>()
        {
            Predicate<object> match = delegate (object item) { return (item is T); };
            return FindAll<T>(match);
        }

        /// <summary>
        /// Searches for an item in the list of items.
        /// </summary>
        private string FindKey(object item)
        {

            // Reference match. Returns the first key holding the item, or null when the item is
            // not held.
            foreach (global::System.Collections.Generic.KeyValuePair<String, Object> kvp in this.items)
            {

                if (kvp.Value == item)
                    return kvp.Key;

            }

            return null;

        }

        /// <summary>
        /// Generates a name for the component.  This method will look at the type of the object and
        /// appaend a number to the end.
        /// </summary>
        private string GenerateName(object item)
        {
            // Name takes on a different meaning for arbitrary items.
            Type type = item.GetType();

            // Get the instance count.  The count will be the increment.
            int count = GetTypeCount(type);
            // Example: the second object of type Foo named here gets Foo's assembly-qualified name
            // followed by "2". Counters start at 1.
            return type.AssemblyQualifiedName + count.ToString();
        }

        /// <summary>
        /// Gets the comoponent filter that will determine if an item should be counted as a component or not.
        /// The default assumes all components that are IComponents are true components.
        /// </summary>
        protected virtual Predicate<object> GetComponentFilter()
        {
            // Subclasses override this to narrow Components. The service container leaves out
            // service instances.
            return item => item is IComponent;
        }

        /// <summary>
        /// Retrieves the specified service.
        /// </summary>
        public override object GetService(Type service)
        {
            // check to see if we are the ones that are to be sourcing this service.
            if (service == typeof(IContainer) || service == typeof(IComponentChangeService))
            {
                return this;
            }
            return base.GetService(service);
        }

        /// <summary>
        /// Keeps track of the number of times a type has been added to the 
        /// count.  The count is used to create a new name.
        /// </summary>
        private int GetTypeCount(Type type)
        {
            // Already contains the name, so increment it.
            if (generatedNames.ContainsKey(type))
            {
                // Counters only grow. Removing an item never frees its number.
                generatedNames[type] += 1;
            }
            else
            {
                generatedNames.Add(type, 1);
            }

            return generatedNames[type];
        }

        /// <summary>
        /// Generates a valid name for an IComponent that is going to be added to this
        /// container nested within our composite data object.
        /// </summary>
        internal string GetValidItemName(object component, string name)
        {

            // No name specified, so generate one.
            if (name == null)
            {
                name = GenerateName(component);
            }
            else
            {
                // Only explicit names are checked against existing names.
                ThrowIfNameAlreadyExists(name);
            }

            return name;
        }

        /// <summary>
        /// Determines if the given container occurs somewhere in our parental hierarchy.
        /// </summary>
        protected bool IsAncestor(IContainer container)
        {
            // Check sites that we site.
            if (this.Site == null || this.Site.Container == null)
            {
                // An unsited container has no ancestors, so a null container argument also yields
                // false.
                return false;
            }

            // The walk climbs only through CompositeContainer parents. A parent of another
            // container type ends the walk after the direct comparison.
            return (this.Site.Container == container || (this.Site.Container is CompositeContainer && ((CompositeContainer)this.Site.Container).IsAncestor(container)));
        }

        /// <summary>
        /// Raises the OnComponentAdded event.  If you wish to handle this event, its best to override
        /// this method and use your own delegate, rather than adding a delegate to the event itself (this eliminates
        /// a layer of indirection.
        /// </summary>
        protected virtual void OnComponentAdded(object sender, IComponent component)
        {
            var handler = ComponentAdded;
            // All component events are suppressed once Dispose has started.
            if (handler != null && !isDisposing)
                handler(sender, new ComponentEventArgs(component));
        }

        /// <summary>
        /// Raises the OnComponentAdding event.  If you wish to handle this event, its best to override
        /// this method and use your own delegate, rather than adding a delegate to the event itself (this eliminates
        /// a layer of indirection.
        /// </summary>
        protected virtual void OnComponentAdding(object sender, IComponent component)
        {
            var handler = ComponentAdding;
            if (handler != null && !isDisposing)
                handler(sender, new ComponentEventArgs(component));
        }

        /// <summary>
        /// Raises the OnComponentChanged event.  If you wish to handle this event, its best to override
        /// this method and use your own delegate, rather than adding a delegate to the event itself (this eliminates
        /// a layer of indirection.
        /// </summary>
        public virtual void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
        {
            // The public overload always raises the event with this container as the sender.
            this.OnComponentChanged(this, component, member, oldValue, newValue);
        }

        /// <summary>
        /// Raises the OnComponentChanged event.  If you wish to handle this event, its best to override
        /// this method and use your own delegate, rather than adding a delegate to the event itself (this eliminates
        /// a layer of indirection.
        /// </summary>
        protected virtual void OnComponentChanged(object sender, object component,
            MemberDescriptor member, object oldValue, object newValue)
        {
            var handler = ComponentChanged;
            if (handler != null && !isDisposing)
                handler(sender, new ComponentChangedEventArgs(component, member, oldValue, newValue));
        }

        /// <summary>
        /// Raises the OnComponentChanging event with this container as the sender.
        /// </summary>
        /// <param name="component">The component that is about to change.</param>
        /// <param name="member">The member that is about to change.</param>
        public virtual void OnComponentChanging(object component, global::System.ComponentModel.MemberDescriptor member)
        {
            this.OnComponentChanging(this, component, member);
        }

        /// <summary>
        /// Raises the OnComponentChanging event.  If you wish to handle this event, its best to override
        /// this method and use your own delegate, rather than adding a delegate to the event itself (this eliminates
        /// a layer of indirection.
        /// </summary>
        protected virtual void OnComponentChanging(object sender, object component, MemberDescriptor member)
        {
            var handler = ComponentChanging;
            if (handler != null && !isDisposing)
                handler(sender, new ComponentChangingEventArgs(component, member));
        }

        /// <summary>
        /// Raises the OnComponentRemoved event.  If you wish to handle this event, its best to override
        /// this method and use your own delegate, rather than adding a delegate to the event itself (this eliminates
        /// a layer of indirection.
        /// </summary>
        protected virtual void OnComponentRemoved(object sender, IComponent component)
        {
            var handler = ComponentRemoved;
            if (handler != null && !isDisposing)
                handler(sender, new ComponentEventArgs(component));
        }

        /// <summary>
        /// Raises the OnComponentRemoving event.  If you wish to handle this event, its best to override
        /// this method and use your own delegate, rather than adding a delegate to the event itself (this eliminates
        /// a layer of indirection.
        /// </summary>
        protected virtual void OnComponentRemoving(object sender, IComponent component)
        {
            var handler = ComponentRemoving;
            if (handler != null && !isDisposing)
                handler(sender, new ComponentEventArgs(component));
        }

        /// <summary>
        /// Raises the OnComponentRename event.  If you wish to handle this event, its best to override
        /// this method and use your own delegate, rather than adding a delegate to the event itself (this eliminates
        /// a layer of indirection.
        /// </summary>
        protected virtual void OnComponentRename(object sender, object component, string oldName, string newName)
        {
            var handler = ComponentRename;
            if (handler != null && !isDisposing)
                handler(sender, new ComponentRenameEventArgs(component, oldName, newName));
        }

        /// <summary>
        /// This removes the given component from the container.  If the component is not
        /// sited to this container, it is a no-op.
        /// </summary>
        public virtual void Remove(IComponent component)
        {
            // If we're not holding onto this component, this is a no-op.
            if (component != null)
            {
                // Goes through Remove(object), which does nothing for components not held here.
                this.Remove((object)component);

                // If the object is still one we hold onto, it means they sited it to another container
                // or is already sited.  If so, strongly de-associate it from this container and its name
                // in the dictionary.
                if (Contains(component))
                {
                    component.Site = null;
                }
            }

        }

        /// <summary>
        /// Removes an object from our collection.
        /// </summary>
        public void Remove(object item)
        {
            if (Contains(item))
            {
                // Wrap to an Adapter object if we need to...
                IComponent component = ComponentAdapter.Wrap(item);

                // GenerateName is evaluated on every call, so each removal also advances the
                // type's name counter. The item is sited here so that ComponentRemoving handlers
                // see a site.
                SiteComponentIfNotSitedOnMe(component, GenerateName(item));

                OnComponentRemoving(this, component);

                // The key is looked up by value because the items are keyed by name.
                var key = FindKey(item);

                this.names.Remove(key);
                this.items.Remove(key);

                // if we have a site on the object, then decouple it from us.  We assume
                // (at this point) that the container knows better than anyone else if
                // the site should be removed or not (maybe they want to move it somewhere else?)
                //  
                component.Site = null;

                // Removed is raised only after the item has left both the items and the names and
                // has been unsited.
                OnComponentRemoved(this, component);
            }
        }

        /// <summary>
        /// Removes a component from its current container, if indeed it holds onto one and it isn't us.
        /// </summary>
        private void RemoveFromCurrentContainerIfNotSelf(IComponent component)
        {
            // if this object is already sited, then maybe we need to pull it out of its current container before
            // we add it to our invokeList.
            if (component.Site != null && component.Site.Container != this)
            {
                // Prevents the component from belonging to two containers at once.
                component.Site.Container.Remove(component);
            }
        }

        /// <summary>
        /// Renames the specified item.  The item can be either a Component or an arbitrary
        /// object.  If it is a Component, we must rename the component by site first.
        /// </summary>
        internal string RenameItem(object item, string newName)
        {
            // The new name is validated before anything is removed, so a duplicate name leaves the
            // old entry intact.
            string validNewName = GetValidItemName(item, newName);

            // If we are renaming a Component, we need to do a rename on it's site.
            string key = null;

            // Only Component subclasses are rekeyed through their site name. Other items are found
            // by scanning the values.
            IComponent component = item as Component;
            if (component != null)
            {
                // Must be sited to each other in order to rename.
                if (component.Site == null || component.Site.Container != this)
                {
                    // A component can be renamed only while it is sited to this container.
                    throw new InvalidOperationException(ResourceStrings.CompositeContainer_RenameForeignContainer);
                }
                key = component.Site.Name;
            }
            else
            {
                foreach (var kvp in items)
                {

                    if (kvp.Value == item)
                        key = kvp.Key;

                }
            }

            // Remove the object under the old key...
            this.items.Remove(key);
            // The names list is updated together with the items so that both keep the same keys.
            this.names.Remove(key);

            // ...and put it in again under the new one.            
            this.items.Add(validNewName, item);
            this.names.Add(validNewName);

            // Handlers receive the old key and the validated new name.
            OnComponentRename(this, ComponentAdapter.Wrap(item), key, validNewName);

            return validNewName;

        }

        /// <summary>
        /// Restores the site for the given component.  We attempt to unsite it if it is already sited.
        /// </summary>
        private void RestoreSite(IComponent component)
        {
            // find the key associated with the given component.
            string key = FindKey(component);
            // The rebuilt site reuses the key the component is already stored under.
            component.Site = (ISite)new Site(this, component, key);
        }

        /// <summary>
        /// Sites the component to this if we don't hold a site to this component already, that is.
        /// </summary>
        private void SiteComponentIfNotSitedOnMe(IComponent component, string name)
        {
            // If the site is not ours, then overwrite it.
            if (component.Site == null || component.Site.Container != this)
            {
                // A site from another container is replaced, while an existing site from this
                // container is kept with its name.
                ISite site = new Site(this, component, name);
                component.Site = site;
            }
        }

        /// <summary>
        /// Ensures that the component we're about to add isn't already part of our parental hierarchy.
        /// </summary>
        private void ThrowIfComponentIsAncestor(IComponent component)
        {
            // A component that is not a container becomes null here, and IsAncestor returns false
            // for it.
            if (IsAncestor(component as IContainer))
            {
                throw new InvalidOperationException(ResourceStrings.CompositeContainer_CircularContainment);
            }
        }

        /// <summary>
        /// Ensures that the component which we are about to add is not this container.
        /// </summary>
        private void ThrowIfComponentIsSelf(IComponent component)
        {
            if (component == this)
            {
                throw new InvalidOperationException(ResourceStrings.CompositeContainer_CircularContainment);
            }
        }
        /// <summary>
        /// Ensures that the given name is not null and not already in use within this container.
        /// </summary>
        private void ThrowIfNameAlreadyExists(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // Linear search over the names list.
            if (names.Contains(name) )
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, ResourceStrings.CompositeContainer_DuplicateName, name));
            }
        }

        /// <summary>
        /// The component collection that represents all the addable components within this nested container.
        /// </summary>
        public ComponentCollection Components
        {
            get 
            {
                // A snapshot built from the filter. Items added or removed later do not change the
                // returned collection.
                var values = FindAll(GetComponentFilter());

                var components = new IComponent[values.Count];
                ((ICollection<object>) values.Values).CopyTo(components, 0);
                
                return new ComponentCollection(components);

            }
        }


        /// <summary>
        /// This returns the immutable list of items contained in this object.  This list does not include
        /// nested containers.
        /// </summary>
        public ReadOnlyDictionary<string, object> Items
        {
            get
            {
                // The wrapper reflects later changes to the items but blocks changes through it.
                return new ReadOnlyDictionary<string, object>(this.items);
            }
        }
    }
}
