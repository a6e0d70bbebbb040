namespace Velroren.Ocean.Core
{
  using System;
  using System.Collections.Generic;
  using System.Reflection;

  /// <summary>
  /// Collection of ModuleReference objects.
  /// </summary>
  [Serializable]
  public sealed class ModuleReferenceCollection : System.Collections.ObjectModel.Collection<ModuleReference>
  {
    /// <summary>
    /// Creates an empty ModuleReferenceCollection object.
    /// </summary>
    public ModuleReferenceCollection()
      : base()
    {
      // Empty.
    }

    /// <summary>
    /// Creates a ModuleReferenceCollection object containing the references in <paramref name="moduleReferenceCollection"/>.
    /// </summary>
    /// <param name="moduleReferenceCollection">Collection to copy in the newly created object.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="moduleReferenceCollection"/> is null.</exception>
    public ModuleReferenceCollection(ModuleReferenceCollection moduleReferenceCollection)
      : this()
    {
      // The copy is made one reference at a time through Add, so the new collection holds the same
      // references but shares no list with the source; a null source reaches AddCollection and
      // throws ArgumentNullException there.
      this.AddCollection(moduleReferenceCollection);
    }

    /// <summary>
    /// Creates a ModuleReferenceCollection object containing the references in <paramref name="moduleReferenceCollection"/>.
    /// </summary>
    /// <param name="moduleReferenceCollection">Collection to copy in the newly created object.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="moduleReferenceCollection"/> is null.</exception>
    public ModuleReferenceCollection(ReadOnlyModuleReferenceCollection moduleReferenceCollection)
      : this()
    {
      // A read-only collection is accepted through the same IEnumerable path, so both constructors
      // copy in the same order and with the same null check.
      this.AddCollection(moduleReferenceCollection);
    }

    /// <summary>
    /// Creates a ModuleReferenceCollection object from an array of types.
    /// </summary>
    /// <param name="moduleTypes">Module types to include in the collection.</param>
    public ModuleReferenceCollection(Type[] moduleTypes)
      : this()
    {
      // A null array throws before anything is added; an empty array leaves the collection empty.
      foreach (Type type in moduleTypes)
      {
        // A type that cannot be turned into a ModuleReference throws here, so types earlier in the
        // array stay added while the constructor itself fails.
        this.AddModule(type);
      }
    }

    /// <summary>
    /// Adds the module references contained in <paramref name="addFrom"/> to the collection.
    /// </summary>
    /// <param name="addFrom">Collection to copy the module references from.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="addFrom"/> is null.</exception>
    public ModuleReferenceCollection AddCollection(IEnumerable<ModuleReference> addFrom)
    {
      // The check runs before enumeration so a null argument is reported by name instead of as a
      // null dereference inside the loop.
      ArgumentValidation.CheckForNullReference(addFrom, "addFrom");

      foreach (ModuleReference reference in addFrom)
      {
        // Add does no duplicate check here, so a reference already present is added a second time.
        this.Add(reference);
      }

      // Returning the collection itself lets calls be chained.
      return this;
    }

    /// <summary>
    /// Adds a new ModuleReference with the full name <paramref name="fullTypeName"/>.
    /// </summary>
    /// <param name="fullTypeName">
    /// The full type name of the class which this object represents. This typename should be in the same format
    /// as the ReferenceType property of a ModuleReference object.
    /// </param>
    /// <exception cref="ArgumentNullException">If <paramref name="fullTypeName"/> is null.</exception>
    /// <exception cref="ArgumentException">If <paramref name="fullTypeName"/> is not a valid typename.</exception>
    public void AddModule(string fullTypeName)
    {
      ModuleReference reference = new ModuleReference(fullTypeName);
      this.Add(reference);
    }

    /// <summary>
    /// Adds a new ModuleReference with the type <paramref name="oceanModuleType"/>.
    /// </summary>
    /// <param name="oceanModuleType">Type to add to the collection.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="oceanModuleType"/> is null.</exception>
    /// <exception cref="ArgumentException">
    /// If <paramref name="oceanModuleType"/> is not of the correct type that an Ocean module must subclass or 
    /// implement, or can not be instantiated.
    /// </exception>
    public void AddModule(Type oceanModuleType)
    {
      ModuleReference reference = new ModuleReference(oceanModuleType);
      this.Add(reference);
    }

    /// <summary>
    /// Adds all Ocean modules contained in a particular assembly.
    /// </summary>
    /// <param name="assembly">Assembly to add Ocean modules from.</param>
    public void AddModules(Assembly assembly)
    {
      // Only modules declared through ModuleAttribute on the assembly are found; other module
      // types in the assembly are not added.
      foreach (ModuleAttribute oceanModuleAttribute in ModuleAttribute.GetAll(assembly))
      {
        Type oceanModuleType = oceanModuleAttribute.ModuleClass;
        // Attributes whose ModuleClass is null are skipped rather than failing the whole assembly.
        if (oceanModuleType != null)
        {
          // A declared type that ModuleReference rejects still throws, leaving the modules added
          // before it in the collection.
          Add(new ModuleReference(oceanModuleType));
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether a module exists in the collection.
    /// </summary>
    /// <param name="type">
    /// Type of module to find.  Must inherit from or implement the type specified by ModuleTypeToLoad or else
    /// no matches will be found.
    /// </param>
    /// <returns>True if a module of type <paramref name="type"/> exists in the collection, false otherwise.</returns>
    public bool Contains(Type type)
    {
      // The lookup builds a temporary reference and relies on ModuleReference equality; a type
      // that ModuleReference rejects throws instead of returning false.
      return Contains(new ModuleReference(type));
    }
  }
}
