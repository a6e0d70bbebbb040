/*
 * Keeps three unit settings, each read through a property and written only through its Set method.
 * Each setter stores the value and raises SettingsChanged only when IsChange reports a difference,
 * so repeating the current value notifies no one.
 */
using System; 
 
namespace Velroren.Ocean.Units.ReferenceImpl 
{ 
   public class ReferenceUnitServiceSettings : IUnitServiceSettings 
   { 
      public IUnitCatalog CurrentCatalog 
      { 
         get { return m_CurrentCatalog; } 
      } 
 
      public void SetCurrentCatalog(IUnitCatalog value) 
      { 
         // Passing the catalog already held, or null while null is held, leaves state and
         // listeners untouched.
         if (IsChange(m_CurrentCatalog, value)) 
         { 
            m_CurrentCatalog = value; 
            if (SettingsChanged != null) 
            { 
               // The event arguments are built with no values, so handlers must read the
               // properties again to see what changed.
               SettingsChanged(this, new UnitSettingsEventArgs()); 
            } 
         } 
      } 

      public IUnitSystem InvariantSystem 
      { 
         get { return m_InvariantSystem; } 
      } 
 
      public void SetInvariantSystem(IUnitSystem value) 
      { 
         if (IsChange(m_InvariantSystem, value)) 
         { 
            m_InvariantSystem = value; 
            if (SettingsChanged != null) 
            { 
               SettingsChanged(this, new UnitSettingsEventArgs()); 
            } 
         } 
      } 
 
      public IUnitSystem CurrentUISystem 
      { 
         get { return m_CurrentUISystem; } 
      } 
 
      public void SetCurrentUISystem(IUnitSystem value) 
      { 
         if (IsChange(m_CurrentUISystem, value)) 
         { 
            m_CurrentUISystem = value; 
            if (SettingsChanged != null) 
            { 
               SettingsChanged(this, new UnitSettingsEventArgs()); 
            } 
         } 
      } 
 
      public event EventHandler<UnitSettingsEventArgs> SettingsChanged; 
 
      #region helpers 
 
      /// <summary>
      /// Null to null is no change and null to non-null is a change; otherwise the old value's
      /// Equals decides.
      /// </summary>
      private static bool IsChange(object oldValue, object newValue) 
      { 
         if (oldValue == null) 
         { 
            return newValue != null; 
         } 
 
         return !oldValue.Equals(newValue); 
      } 
 
      #endregion 
 
      #region Fields 
 
      private IUnitCatalog m_CurrentCatalog; 
      private IUnitSystem m_InvariantSystem; 
      private IUnitSystem m_CurrentUISystem; 
 
      #endregion 
   } 
} 
