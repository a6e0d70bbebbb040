/*
 * Holds an area's name, description, authority code and bounding box, all fixed at construction,
 * and resolves its coordinate reference system only when CoordinateReferenceSystem is first read,
 * by asking the parent service to look up the stored CRS string. Without a parent the CRS stays
 * null. Equals compares every identifying field and the CRS instance, EqualsInBehavior compares
 * only the bounding box and CRS behaviour, and GetHashCode uses just name and description.
 */
using System;
using Velroren.Ocean.Geometry;

namespace Velroren.Ocean.Coordinates.Internal
{
    /// <summary>
    /// Implementation class for IArea interface
    /// </summary>
    /// <remarks>
    /// Lazy instantiation. Do not need CRS to be instantiated when reading in ocean catalog,
    /// it is only needed at the time particular CRS is requested
    /// </remarks>
   class AreaImpl : IArea, IAuthorityCodeSource
   {
      private readonly string                   m_Name;
      private readonly string                   m_Description;
      private readonly AuthorityCode            m_AuthorityCode;
      private readonly SphericalBox2            m_BoundingBox;
      private readonly string                   m_CrsMagic;
      /// <summary>
      /// Filled on demand by the CoordinateReferenceSystem getter; while it is null, every read
      /// repeats the lookup.
      /// </summary>
      private          ICoordinateReferenceSystem  m_CoordinateReferenceSystem; // optional/lazy
      /// <summary>
      /// When null, the CRS can never be resolved and the getter returns null.
      /// </summary>
      private readonly CoordinateServiceImpl    m_Parent;  // optional

      public AreaImpl(string                    name,
                      string                    description,
                      AuthorityCode             authorityCode,
                      SphericalBox2             boundingBox,
                      string                    crsmagic,
                      CoordinateServiceImpl     parent)
      {
        m_Name               = name;
        m_Description        = description;
        m_AuthorityCode      = authorityCode;
        m_BoundingBox        = boundingBox;
        m_CrsMagic           = crsmagic;
        m_Parent             = parent;
      }

      #region IArea Members

      public string Name
      {
         get { return m_Name; }
      }

      public string Description
      {
         get { return m_Description; }
      }

      public AuthorityCode AuthorityCode
      {
         get { return m_AuthorityCode; }
      }

      public SphericalBox2 BoundingBox
      {
         get { return m_BoundingBox; }
      }

      public ICoordinateReferenceSystem CoordinateReferenceSystem
      {
         get 
         {
             if(m_CoordinateReferenceSystem == null && m_Parent != null)
             {
                 // The out argument writes the result straight into the cache field.
                 m_Parent.GetCoordinateReferenceSystem(m_CrsMagic, out m_CoordinateReferenceSystem);
             }
            return m_CoordinateReferenceSystem; 
         }
      }

      public bool EqualsInBehavior(IArea other)
      {
         // Name, description and authority code play no part in this comparison.
         if(other == null || !BoundingBox.Equals(other.BoundingBox))
            return false;

         // Exactly one side null means unequal; both null falls through to true.
         if((CoordinateReferenceSystem == null) != (other.CoordinateReferenceSystem == null))
            return false;

         if(CoordinateReferenceSystem != null && !CoordinateReferenceSystem.EqualsInBehavior(other.CoordinateReferenceSystem))
            return false;

         return true;
      }

      public override bool Equals(object obj)
      {
         // Reading CoordinateReferenceSystem on either side here can trigger its lazy lookup.
         IArea other = obj as IArea;
         // The CRS is compared by reference through the interface, so two equivalent but distinct
         // instances make the areas unequal.
         if(other == null
            || Name          != other.Name
            || Description   != other.Description
            || !AuthorityCode.Equals(other.AuthorityCode)
            || !BoundingBox.Equals(other.BoundingBox)
            || CoordinateReferenceSystem != other.CoordinateReferenceSystem
            )
            return false;

         return true;
      }

      public override int GetHashCode()
      {
         unchecked
         {
            // Equals requires equal Name and Description, so equal areas always hash alike; with
            // both null the result is 0 * 31 + 0 = 0, and unchecked lets the multiply wrap.
            int hash = (Name != null) ? Name.GetHashCode() : 0;
            return hash * 31 + ((Description != null) ? Description.GetHashCode() : 0);
         }
      }

      #endregion 
   }

}
