/*
 * Converts arrays of coordinates from one coordinate reference system to another, or between a
 * single system and its reference system. Each constructor first builds unit converters, then
 * analyses the pair of systems to choose unit-only, vertical or datum-shift handling and builds a
 * chain of TransformEntry objects. The shared m_Status set during construction gates every later
 * Convert call. Convert applies the steps in a fixed order: pre unit conversion, XYZ to LLE on the
 * source, each transform entry in list order, LLE to XYZ on the target, then post unit conversion.
 * The public overloads flatten points into interleaved XY and separate Z arrays and count the
 * invalid results afterwards.
 */
using System;
using System.Collections.Generic;
using Velroren.Ocean.Basics;
namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
  /// <summary>
  /// This is the Ocean interface to ESRI's CoordinateConversion object.  
  /// </summary>
  class CoordinateOperationImpl : ICoordinateOperation, IEngineSource
  {
    /// <summary>
    /// Engine that supplies the unit catalog, is handed to location transform entries and is
    /// exposed through Engine.
    /// </summary>
    private EngineImpl m_Engine;
    /// <summary>
    /// Set while constructing; any value other than Ok makes every Convert call return that status
    /// without touching the points.
    /// </summary>
    private ReturnStatusCode m_Status;
    /// <summary>
    /// Text that transform entries append during one Convert call; it is cleared at the start of
    /// each call and returned as the message when no error status is produced.
    /// </summary>
    private string m_StatusMessage;

    private CoordinateReferenceSystemImpl m_From;
    private CoordinateReferenceSystemImpl m_To;
    /// <summary>
    /// When set, Convert first runs m_From.ConvertXyzToLle on the points before any datum shift.
    /// </summary>
    private bool m_ToReference;
    /// <summary>
    /// When set, Convert ends the geometric part with m_To.ConvertLleToXyz after any datum shift.
    /// </summary>
    private bool m_FromReference;
    /// <summary>
    /// Set when From equals To, so Convert skips the reference conversions and the transform list
    /// and applies only the unit converters.
    /// </summary>
    private bool m_JustUnitConversion;
    /// <summary>
    /// Set when the two reference systems, or their attached transforms, differ; Convert then runs
    /// the m_Transforms chain.
    /// </summary>
    private bool m_DatumShift;
    /// <summary>
    /// Set for two differing vertical systems; Convert then runs the m_Transforms chain without
    /// reference conversions.
    /// </summary>
    private bool m_VerticalShift;

    // Unit conversion stuff
    private PrePostUnitConversions m_PrePost;
    /// <summary>
    /// Pre converters map incoming values from the base unit (rad or m) into the source system's
    /// native units; they are applied only when both the XY and the Z converter are non-null.
    /// </summary>
    private Velroren.Ocean.Units.IUnitConverter m_PreConverterXY;
    private Velroren.Ocean.Units.IUnitConverter m_PreConverterZ;
    /// <summary>
    /// Post converters map results from the target system's native units back to the base unit,
    /// under the same both-non-null rule.
    /// </summary>
    private Velroren.Ocean.Units.IUnitConverter m_PostConverterXY;
    private Velroren.Ocean.Units.IUnitConverter m_PostConverterZ;

    // Esri transforms
    private List<TransformEntry> m_Transforms = null;

    /// <summary>
    /// Chain built by SetupTransformList, null unless a datum or vertical shift is needed; each
    /// entry should start where the previous one ended.
    /// </summary>
    internal List<TransformEntry> Transforms {
      get { return m_Transforms; } 
    }

    /// <summary>
    /// Configuration status, readable by other engine classes.
    /// </summary>
    internal ReturnStatusCode Status { get { return m_Status; } }

    #region Constructors and Helpers

    /// <summary>
    /// Returns the transform attached to an early-bound system, or null for any other system or
    /// transform type. reverse is set when the system has a reference and that reference does not
    /// behave like the transform's From.
    /// </summary>
    private CartographicTransformImpl GetTransformImpl(ICoordinateReferenceSystem crs, out bool reverse)
    {
      // Every null return reports a forward direction.
      reverse = false;
      EarlyBoundCoordinateReferenceSystemImpl crsi = crs as EarlyBoundCoordinateReferenceSystemImpl;
      if (crsi != null)
      {
        if (crsi.CartographicTransform as CartographicTransformImpl != null)
        {
          CartographicTransformImpl trans = crsi.CartographicTransform as CartographicTransformImpl;
          if (crs.ReferenceCoordSys != null && !crs.ReferenceCoordSys.EqualsInBehavior(trans.From))
            reverse = true;

          return trans;
        }
      }
      return null;
    }

    /// <summary>
    /// Wraps a compound transform in the entry type for its conflation policy, appends it and
    /// returns that entry's status. Any other policy, Locstacked included, appends nothing and
    /// returns CannotConvertFallback.
    /// </summary>
    ReturnStatusCode AddToTransforms(CompoundTransformImpl compoundTransform, ref List<TransformEntry> transformEntries, bool backwards)
    {
      if (compoundTransform.Policy == ConflationPolicy.Concatenate)
      {
        ConcatenatedTransformEntry te = new ConcatenatedTransformEntry(compoundTransform, backwards, true);
        transformEntries.Add(te);
        return te.Status;
      }
      if (compoundTransform.Policy == ConflationPolicy.Fallback)
      {
        FallbackTransformEntry te = new FallbackTransformEntry(compoundTransform, backwards);
        transformEntries.Add(te);
        return te.Status;
      }
      else if (compoundTransform.Policy == ConflationPolicy.Location)
      {
        // The location entry needs the engine to create operations that move each area bounding
        // box into the compound's From system.
        LocationTransformEntry te = new LocationTransformEntry(compoundTransform, backwards, m_Engine);
        transformEntries.Add(te);
        return te.Status;
      }
      return ReturnStatusCode.CannotConvertFallback;
    }

    /// <summary>
    /// Works in two phases. The first classifies the pair and sets m_Status and the flags. If a
    /// shift is needed, the second builds m_Transforms from the explicit list or from the
    /// transforms attached to the two systems, then checks that the chain joins the two reference
    /// systems.
    /// </summary>
    private void SetupTransformList(List<CartographicTransformImpl> explicitTransforms)
    {
      // Compound systems are rejected before any flag is set, so Convert returns
      // CannotConvertFallback.
      if (m_From is ICompoundCoordinateReferenceSystem || m_To is ICompoundCoordinateReferenceSystem)
      {
        m_Status = ReturnStatusCode.CannotConvertFallback; // currently no support for compound CRS
        return;
      }
      
#region from analysis
      // Equal systems need only the unit converters.
      if (m_From.Equals(m_To))
      {
        m_JustUnitConversion = true;
      }
      else
      {
        // Starts pessimistic; it stays CannotConvertFallback when the pair is neither vertical nor
        // has a source reference system.
        m_Status = ReturnStatusCode.CannotConvertFallback;

        if (m_From.IsVertical && m_To.IsVertical)
        {
          if (!m_From.Equals(m_To))
          {
            // No reference flags are set for a vertical pair, so Convert sends the raw values
            // straight through the transform list.
            m_VerticalShift = true;
            m_Status = ReturnStatusCode.Ok; // Transform is an empty transform (identity transform)
          }
        }
        else if (m_From.ReferenceCoordSys != null)
        {
          // Assume ok first
          bool sameRef = true;

          // Check explicit transforms on crs
          bool rev;
          // Only the transform objects are compared here; the direction outputs are not used.
          CartographicTransformImpl fromTrans = GetTransformImpl(m_From, out rev);
          CartographicTransformImpl toTrans = GetTransformImpl(m_To, out rev);

          // If both have explicit transforms then they need to be the same
          if (fromTrans != null && toTrans != null)
          {
            // Two attached transforms that behave differently force a datum shift even if the
            // references match.
            if (!fromTrans.EqualsInBehavior(toTrans))
            {
              sameRef = false;
            }
          }

          // Matching references and compatible transforms need no shift, only the reference
          // conversions.
          if (sameRef && m_From.ReferenceCoordSys.EqualsInBehavior(m_To.ReferenceCoordSys))
          {
            // Same base will be a simple unit conversion after conversion from xyz to lle
            m_Status = ReturnStatusCode.Ok;
          }
          else
          {
            m_Status = ReturnStatusCode.Ok;
            m_DatumShift = true;
          }

          // A non-spherical source is converted to LLE first, and a non-spherical target is
          // converted back from LLE at the end.
          if (!m_From.IsSpherical)
            m_ToReference = true;

          if (!m_To.IsSpherical)
            m_FromReference = true;
        }
      }
#endregion
      // The list exists only for shifts; otherwise m_Transforms stays null and Convert never reads
      // it.
      if (m_DatumShift || m_VerticalShift)
      {
        m_Transforms = new List<TransformEntry>();

        // Walks the explicit list, tracking the current system so that each transform is oriented
        // to start where the previous one ended.
        if (explicitTransforms != null)
        {
          // Find the transformation in the explicitTransforms parameter
          ICoordinateReferenceSystem crs = m_From.ReferenceCoordSys;
          foreach (CartographicTransformImpl trans in explicitTransforms)
          {
            bool rev = false;
            TransformEntry te = null;
            // Example: with source reference A and list [A→B, C→B], the first is forward and the
            // current system becomes B; the second matches at its To, so it is reversed and the
            // current system becomes C. A transform matching neither end is added forward without
            // moving on, and the final check then fails.
            if (crs.EqualsInBehavior(trans.From))
            {
              rev = false;
              crs = trans.To; // Update to be next transform-from
            }
            else if (crs.EqualsInBehavior(trans.To))
            {
              rev = true;
              crs = trans.From;
            }
            te = new TransformEntry(trans, rev);
            m_Transforms.Add(te);
          }
        }
        else
        {
          // Without an explicit list, the transforms attached to the source and target systems
          // supply the shift.
          bool reverseFrom;
          CartographicTransformImpl fromTrans = GetTransformImpl(m_From, out reverseFrom);
          CompoundTransformImpl fromCompTrans = fromTrans as CompoundTransformImpl;
          bool reverseTo;
          CartographicTransformImpl toTrans = GetTransformImpl(m_To, out reverseTo);
          // The target's transform is walked from the shared middle towards the target reference,
          // opposite to the direction GetTransformImpl reports for it.
          reverseTo = !reverseTo; // We go to toCrs to get back to reference
          CompoundTransformImpl toCompTrans = toTrans as CompoundTransformImpl;

          // A Locstacked compound holds alternative transforms; its first member, the top of the
          // stack, is the default when no member links the two references directly.
          if (fromCompTrans != null && fromCompTrans.Policy == ConflationPolicy.Locstacked)
          {
            // The stack top is chosen before the search so it can serve as the fallback.
            CartographicTransformImpl fromStackedBase = fromCompTrans.CartographicTransforms[0] as CartographicTransformImpl;
            if (toCompTrans == null)
            {
              // start in stack to end - generate all stack base combinations to find match

              foreach (CartographicTransformImpl t in fromCompTrans.CartographicTransforms)
              {
                // If the target's own transform is a member of the source stack, the shift is
                // dropped: m_DatumShift is cleared and the list is left empty with an Ok status.
                if (toTrans != null && t.Equals(toTrans))
                {
                  m_DatumShift = false;
                  return;
                }

                // A member that links the two references in either direction is used alone.
                if (t.From.Equals(m_From.ReferenceCoordSys) && t.To.Equals(m_To.ReferenceCoordSys))
                {
                  // We can trans directly, just add it
                  TransformEntry te = new TransformEntry(t, false);
                  m_Transforms.Add(te);
                  break;
                }
                else if (t.From.Equals(m_To.ReferenceCoordSys) && t.To.Equals(m_From.ReferenceCoordSys))
                {
                  // We can trans directly in reverse, just add it
                  TransformEntry te = new TransformEntry(t, true);
                  m_Transforms.Add(te);
                  break;
                }
              }

              // With no direct member, the chain becomes the stack top followed by the target's
              // transform. The top is reversed when its To equals the source reference.
              if (m_Transforms.Count < 1)
              {
                // Add top of stack
                TransformEntry te = new TransformEntry(fromStackedBase,
                  fromStackedBase.To.Equals(m_From.ReferenceCoordSys));
                m_Transforms.Add(te);

                // Add non stack transform
                te = new TransformEntry(toTrans, reverseTo);
                m_Transforms.Add(te);
              }
            }
            else if (toCompTrans.Policy == ConflationPolicy.Locstacked)
            {
              // See if there any common stack bases
              List<CartographicTransformImpl> common = new List<CartographicTransformImpl>();
              List<CartographicTransformImpl> fromStackedDirectCommon = new List<CartographicTransformImpl>();
              List<CartographicTransformImpl> toStackedDirectCommon = new List<CartographicTransformImpl>();
              foreach (CartographicTransformImpl sba in fromCompTrans.CartographicTransforms)
              {
                if ((sba.From.Equals(m_From.ReferenceCoordSys) && sba.To.Equals(m_To.ReferenceCoordSys)) ||
                    (sba.From.Equals(m_To.ReferenceCoordSys) && sba.To.Equals(m_From.ReferenceCoordSys)))
                {
                  fromStackedDirectCommon.Add(sba);
                }

                foreach (CartographicTransformImpl t in toCompTrans.CartographicTransforms)
                {
                  // break leaves only the inner loop, so each member of the source stack can add
                  // at most one entry.
                  if (sba.Equals(t))
                  {
                    // Equal references with a shared member make the shift a no-op; the method
                    // returns with m_DatumShift cleared.
                    if (m_From.ReferenceCoordSys.Equals(m_To.ReferenceCoordSys))
                    {
                      m_DatumShift = false; // The two stacks produce a no-op transform - don't add it to transform list!
                      return;
                    }
                    // The shared member is reversed when its From is the target reference.
                    TransformEntry te = new TransformEntry(sba, sba.From.Equals(m_To.ReferenceCoordSys));
                    m_Transforms.Add(te);
                    break;
                  }
                }
              }
              if (m_Transforms.Count < 1)
              {
                foreach (CartographicTransformImpl t in toCompTrans.CartographicTransforms)
                {
                  if ((t.From.Equals(m_From.ReferenceCoordSys) && t.To.Equals(m_To.ReferenceCoordSys)) ||
                    (t.From.Equals(m_To.ReferenceCoordSys) && t.To.Equals(m_From.ReferenceCoordSys)))
                  {
                    toStackedDirectCommon.Add(t);
                  }
                }
                // A direct member is used only when exactly one stack has one; if both or neither
                // do, common stays empty and both stack tops are chained.
                if (fromStackedDirectCommon.Count > 0 && toStackedDirectCommon.Count == 0)
                  common.Add(fromStackedDirectCommon[0]);
                else if (fromStackedDirectCommon.Count == 0 && toStackedDirectCommon.Count > 0)
                  common.Add(toStackedDirectCommon[0]);

                if (common.Count == 1)
                {
                  CartographicTransformImpl directMatch = common[0];
                  if (directMatch.From.Equals(m_From.ReferenceCoordSys) && directMatch.To.Equals(m_To.ReferenceCoordSys))
                  {
                    TransformEntry te = new TransformEntry(directMatch, false);
                    m_Transforms.Add(te);
                  }
                  else if (directMatch.From.Equals(m_To.ReferenceCoordSys) && directMatch.To.Equals(m_From.ReferenceCoordSys))
                  {
                    TransformEntry te = new TransformEntry(directMatch, true);
                    m_Transforms.Add(te);
                  }
                }
                else
                {
                  // The source stack top comes first, then the target stack top, each oriented
                  // towards the other reference.
                  TransformEntry te = new TransformEntry(fromStackedBase,
                    fromStackedBase.To.Equals(m_From.ReferenceCoordSys));
                  m_Transforms.Add(te);
                  CartographicTransformImpl toStackedBase = toCompTrans.CartographicTransforms[0] as CartographicTransformImpl;
                  te = new TransformEntry(toStackedBase, 
                    toStackedBase.From.Equals(m_To.ReferenceCoordSys));
                  m_Transforms.Add(te);
                }
              }
            }
            else
            {
              // start in stack end out - stack base combination exists
              foreach (CartographicTransformImpl t in fromCompTrans.CartographicTransforms)
              {
                if (t.From.Equals(m_From.ReferenceCoordSys) && t.To.Equals(m_To.ReferenceCoordSys))
                {
                  // We can trans directly, just add it
                  TransformEntry te = new TransformEntry(t, false);
                  m_Transforms.Add(te);
                  break;
                }
                else if (t.From.Equals(m_To.ReferenceCoordSys) && t.To.Equals(m_From.ReferenceCoordSys))
                {
                  // We can trans directly in reverse, just add it
                  TransformEntry te = new TransformEntry(t, true);
                  m_Transforms.Add(te);
                  break;
                }
              }

              // Otherwise the stack top is chained with the target compound; a failing compound
              // status is kept and the partly built list is left as it is.
              if (m_Transforms.Count < 1)
              {
                // Add top of stack, then the 'to' compound transform
                CartographicTransformImpl tt = fromCompTrans.CartographicTransforms[0] as CartographicTransformImpl;
                TransformEntry te = new TransformEntry(tt, tt.To.Equals(m_From.ReferenceCoordSys));
                m_Transforms.Add(te);

                m_Status = AddToTransforms(toCompTrans, ref m_Transforms, reverseTo);
                if (m_Status != ReturnStatusCode.Ok)
                {
                  return;
                }
              }
            }
          }
          else if (toCompTrans != null && toCompTrans.Policy == ConflationPolicy.Locstacked)
          {
            CartographicTransformImpl toStackedBase = toCompTrans.CartographicTransforms[0] as CartographicTransformImpl;
            if (fromCompTrans == null)
            {
              // start in non stack to stack end

              // generate all stack base combinations to find match
              foreach (CartographicTransformImpl t in toCompTrans.CartographicTransforms)
              {
                // The source's own transform found in the target stack means no shift is needed.
                if (fromTrans != null && t.Equals(fromTrans))
                {
                  m_DatumShift = false;
                  return;
                }

                if (t.From.Equals(m_From.ReferenceCoordSys) && t.To.Equals(m_To.ReferenceCoordSys))
                {
                  // We can trans directly, just add it
                  TransformEntry te = new TransformEntry(t, false);
                  m_Transforms.Add(te);
                  break;
                }
                else if (t.From.Equals(m_To.ReferenceCoordSys) && t.To.Equals(m_From.ReferenceCoordSys))
                {
                  // We can trans directly in reverse, just add it
                  TransformEntry te = new TransformEntry(t, true);
                  m_Transforms.Add(te);
                  break;
                }
              }

              // Fallback chain: the source transform first, then the target stack top, reversed
              // when its From is the target reference.
              if (m_Transforms.Count < 1)
              {
                // Add non stack transform
                TransformEntry te = new TransformEntry(fromTrans, reverseFrom);
                m_Transforms.Add(te);

                // Add top of stack
                te = new TransformEntry(toStackedBase,
                  toStackedBase.From.Equals(m_To.ReferenceCoordSys));
                m_Transforms.Add(te);
              }
            }
            else
            {
              // start in stack end out - stack base combination exists
              foreach (CartographicTransformImpl t in toCompTrans.CartographicTransforms)
              {
                if (t.From.Equals(m_From.ReferenceCoordSys) && t.To.Equals(m_To.ReferenceCoordSys))
                {
                  // We can trans directly, just add it
                  TransformEntry te = new TransformEntry(t, false);
                  m_Transforms.Add(te);
                  break;
                }
                else if (t.From.Equals(m_To.ReferenceCoordSys) && t.To.Equals(m_From.ReferenceCoordSys))
                {
                  // We can trans directly in reverse, just add it
                  TransformEntry te = new TransformEntry(t, true);
                  m_Transforms.Add(te);
                  break;
                }
              }

              // No direct member was found, so the source compound goes first and the target stack
              // top second.
              if (m_Transforms.Count < 1)
              {
                // Finding no stack base combination, we will generate two direct transforms
                m_Status = AddToTransforms(fromCompTrans, ref m_Transforms, reverseFrom);
                if (m_Status != ReturnStatusCode.Ok)
                {
                  return;
                }

                // Add top of stack
                CartographicTransformImpl tt = toCompTrans.CartographicTransforms[0] as CartographicTransformImpl;
                TransformEntry te = new TransformEntry(tt, tt.From.Equals(m_To.ReferenceCoordSys));
                m_Transforms.Add(te);
              }
            }
          }
          // If one of the CRS provide a compound transform
          else
          {
            // Add 'from' datum shift
            if (fromCompTrans != null)
            {
              m_Status = AddToTransforms(fromCompTrans, ref m_Transforms, reverseFrom);
              if (m_Status != ReturnStatusCode.Ok)
              {
                return;
              }
            }
            else if (fromTrans != null)
            {
              TransformEntry te = new TransformEntry(fromTrans, reverseFrom);
              m_Transforms.Add(te);
            }

            // Add 'to' datum shift
            if (toCompTrans != null)
            {
              m_Status = AddToTransforms(toCompTrans, ref m_Transforms, reverseTo);
              if (m_Status != ReturnStatusCode.Ok)
              {
                return;
              }
            }
            else if (toTrans != null)
            {
              TransformEntry te = new TransformEntry(toTrans, reverseTo);
              m_Transforms.Add(te);
            }
          }
        }

        // An empty list at this point means no path between the references.
        if (m_Transforms.Count < 1)
        {
          m_Status = ReturnStatusCode.CannotConvertNoTransForm;
          return;
        }
        else // check integrity of transform
        {
          // Check that the transforms chain from the 'from' reference to the 'to' reference
          bool bOk = true;
          // Example: source reference A, entries [A→B forward, C→B reversed], target reference C.
          // The walk moves A to B, checks the reversed entry's To against B and moves to C, and
          // the final comparison with C succeeds.
          ICoordinateReferenceSystem crso = m_From.ReferenceCoordSys;
          foreach(TransformEntry te in m_Transforms)
          {
            if (te.UseReverse)
            {
              if (!crso.EqualsInBehavior(te.Transform.To))
              {
                bOk = false;
              }

              crso = te.Transform.From;
            }
            else
            {
              if (!crso.EqualsInBehavior(te.Transform.From))
              {
                bOk = false;
              }

              crso = te.Transform.To;
            }
          }
          if (!crso.EqualsInBehavior(m_To.ReferenceCoordSys))
          {
            bOk = false;
          }

          // Only the status records the failure; the list is kept.
          if (!bOk)
          {
            m_Status = ReturnStatusCode.CannotConvertNoTransForm;
          }
        }
      }
    }

    #endregion

    #region Constructors
    /// <summary>
    /// Single-system constructor: From and To are the same system and toReference picks the
    /// direction. The transform list stays null and no shift flags are set, so Convert runs only
    /// the one reference conversion and the unit converters.
    /// </summary>
    internal CoordinateOperationImpl(CoordinateReferenceSystemImpl cs, bool toReference,
      PrePostUnitConversions prePost, EngineImpl engine)
    {
      m_Transforms = null;
      m_Engine = engine;
      m_PrePost = prePost;
      m_From = cs;
      m_To = cs;
      // Exactly one of the two reference flags is set.
      m_FromReference = !toReference;
      m_ToReference = toReference;
      m_JustUnitConversion = false;
      m_DatumShift = false;
      m_VerticalShift = false;
      m_PreConverterXY = null;
      m_PreConverterZ = null;
      m_PostConverterXY = null;
      m_PostConverterZ = null;

      // The flags above must be set before the unit setup runs, because it reads them to pick
      // which system's units to use.
      m_Status = ReturnStatusCode.Ok;
      // Unit setup runs before the transform list so a unit failure status is set first.
      SetupUnitConversion();
    }

    /// <summary>
    /// Pair constructor; the shift is taken from the transforms attached to the two systems.
    /// </summary>
    internal CoordinateOperationImpl(CoordinateReferenceSystemImpl fromImpl, CoordinateReferenceSystemImpl toImpl, 
      PrePostUnitConversions prePost, EngineImpl engine)
    {
      m_Transforms = null;

      m_FromReference = false;
      m_ToReference = false;
      m_Engine = engine;
      m_PrePost = prePost;
      m_From = fromImpl;
      m_To = toImpl;
      m_JustUnitConversion = false;
      m_DatumShift = false;
      m_VerticalShift = false;
      m_PreConverterXY = null;
      m_PreConverterZ = null;
      m_PostConverterXY = null;
      m_PostConverterZ = null;

      m_Status = ReturnStatusCode.Ok;
      SetupUnitConversion();

      // The transform list is built only when the unit setup succeeded, so a UnitConversionFailed
      // status is preserved.
      if (m_Status == ReturnStatusCode.Ok)
        SetupTransformList(null);
    }

    /// <summary>
    /// Pair constructor with an explicit transform chain, which SetupTransformList orients step by
    /// step.
    /// </summary>
    internal CoordinateOperationImpl(CoordinateReferenceSystemImpl fromImpl, CoordinateReferenceSystemImpl toImpl, 
      List<CartographicTransformImpl> transformsImpl, PrePostUnitConversions prePost, EngineImpl engine)
    {
      m_Transforms = null;

      m_FromReference = false;
      m_ToReference = false;
      m_Engine = engine;
      m_PrePost = prePost;
      m_From = fromImpl;
      m_To = toImpl;
      m_JustUnitConversion = false;
      m_DatumShift = false;
      m_VerticalShift = false;
      m_PreConverterXY = null;
      m_PreConverterZ = null;
      m_PostConverterXY = null;
      m_PostConverterZ = null;

      m_Status = ReturnStatusCode.Ok;
      SetupUnitConversion();

      if (m_Status == ReturnStatusCode.Ok)
        SetupTransformList(transformsImpl);
    }
    #endregion
    
    #region ICoordinateOperation Members

    /// <summary>
    /// Convert XYZ arrays from 'From' to 'To'.
    /// </summary>
    /// <param name="XY">Array of interleaved (x,y) pairs</param>
    /// <param name="Z">Array of z values</param>
    /// <returns>Status of the conversion</returns>
    private ReturnStatus Convert(double[] XY, double[] Z)
    {
      // Overwrites XY and Z in place; XY holds interleaved pairs and must have at least twice as
      // many elements as Z.
      ReturnStatus msg = null;
      m_StatusMessage = string.Empty;
      // A bad configuration is reported before any value is changed.
      if (m_Status != ReturnStatusCode.Ok)
      {
        msg = new ReturnStatus(m_Status, "Esri converter not properly configured. " + m_Status.ToString());
        return msg;
      }
      // The point count comes from Z.
      int pointNo = Z.Length;

      // Pre unit conversion
      if (m_PreConverterXY != null && m_PreConverterZ != null)
      {
        for (int item = 0; item < pointNo; item++)
        {
          XY[item * 2 + 0] = m_PreConverterXY.Convert(XY[item * 2 + 0]);
          XY[item * 2 + 1] = m_PreConverterXY.Convert(XY[item * 2 + 1]);
          Z[item] = m_PreConverterZ.Convert(Z[item]);
        }
      }

      if (!m_JustUnitConversion)
      {
        if (m_ToReference)
        {
          // Any shortfall from the source conversion aborts the call with m_From's status.
          if (m_From.ConvertXyzToLle(XY, Z, pointNo) != pointNo)
          {
            msg = new ReturnStatus(m_From.Status, "ESRI libraries failed conversion to reference.");
            return msg;
          }
        }

        // Do datum shift if needed
        int numXfConverted = pointNo;
        // Each entry works on a [pointNo,2] array. BlockCopy in and out is valid because a
        // rectangular array stores rows contiguously, matching the interleaved layout, while Z is
        // passed directly.
        if (m_DatumShift || m_VerticalShift)
        {
          foreach (TransformEntry te in Transforms)
          {
            numXfConverted = 0;
            double[,] aXY = new double[pointNo, 2];
            System.Buffer.BlockCopy(XY, 0, aXY, 0, sizeof(double) * pointNo * 2);
            numXfConverted = te.Convert(aXY, Z, ref m_StatusMessage);
            System.Buffer.BlockCopy(aXY, 0, XY, 0, sizeof(double) * pointNo * 2);
            // A partial result is recorded but the loop continues. Example: 7 of 10 gives
            // TransformSuccessfulSomePoints with "7/10", which a later entry may replace. Zero
            // converted points abort the call.
            if (numXfConverted > 0 && numXfConverted < pointNo)
            {
              msg = new ReturnStatus(ReturnStatusCode.TransformSuccessfulSomePoints,
                "Datum shift failed converting all points. " + numXfConverted.ToString() + "/" + pointNo.ToString());
            }
            if (numXfConverted < 1)
            {
              msg = new ReturnStatus(ReturnStatusCode.TransformFailed, "Datum shift failed converting any points between geogcs.");
              return msg;
            }
          }
        }
        if (m_FromReference)
        {
          // The back-conversion must succeed for at least as many points as the last entry
          // converted; for example, 7 converted back after a 7-point shift passes.
          if (m_To.ConvertLleToXyz(XY, Z, pointNo) < numXfConverted)
          {
            msg = new ReturnStatus(ReturnStatusCode.TransformFailed, "ESRI libraries failed conversion from reference.");
            return msg;
          }
        }
      }

      // Post unit conversion
      if (m_PostConverterXY != null && m_PostConverterZ != null)
      {
        for (int item = 0; item < pointNo; item++)
        {
          XY[item * 2 + 0] = m_PostConverterXY.Convert(XY[item * 2 + 0]);
          XY[item * 2 + 1] = m_PostConverterXY.Convert(XY[item * 2 + 1]);
          Z[item] = m_PostConverterZ.Convert(Z[item]);
        }
      }

      // The success message carries any text the entries appended.
      if (msg == null)
        msg = new ReturnStatus(ReturnStatusCode.Ok, m_StatusMessage);
      return msg;
    }

    /// <summary>
    /// Wraps a single point in a one-element array and copies the result back.
    /// </summary>
    public ReturnStatus Convert(ref Geometry.Point3 point)
    {
      if (m_Status != ReturnStatusCode.Ok)
      {
        return new ReturnStatus(m_Status, "Esri converter not properly configured.");
      }
      Geometry.Point3[] points = new Geometry.Point3[] { point };
      points[0] = point;
      ReturnStatus ret = Convert(ref points);
      point = points[0];
      return ret;
    }

    /// <summary>
    /// Flattens the points, converts them, and rebuilds them only when ret.IsOk() returns true.
    /// </summary>
    public ReturnStatus Convert(ref Geometry.Point3[] points)
    {
      ReturnStatus ret;

      int ptNo = points.Length;
      double[] XY = new double[ptNo * 2];
      double[] Z = new double[ptNo];
      for (int item = 0; item < ptNo; item++)
      {
        XY[item * 2] = points[item].X;
        XY[item * 2 + 1] = points[item].Y;
        Z[item] = points[item].Z;
      }

      ret = Convert(XY, Z);
      if (ret.IsOk())
      {
        int ok = 0;
        for (int item = 0; item < ptNo; item++)
        {
          points[item] = new Geometry.Point3(XY[item * 2], XY[item * 2 + 1], Z[item]);
          // Points that come back null are stored as Point3.Null and are not counted.
          if (Geometry.Point3.IsNull(points[item]))
            points[item] = Geometry.Point3.Null;
          else
            ok++;
        }
        // Example: 3 points with one null give TransformSuccessfulSomePoints "2/3"; if all come
        // back null, the status is TransformFailed.
        if (ok < ptNo)
        {
          if (ok > 0)
            ret = new ReturnStatus(ReturnStatusCode.TransformSuccessfulSomePoints,
              "Conversion ok for some points: " + ok.ToString() + "/" + ptNo.ToString());
          else
            ret = new ReturnStatus(ReturnStatusCode.TransformFailed,
              "Conversion failed for all points: " + ptNo.ToString());
        }
      }
      return ret;
    }

    /// <summary>
    /// Accepts arrays with 2 or 3 columns; with 2 columns Z is fed in as 0 and the resulting Z is
    /// discarded.
    /// </summary>
    public ReturnStatus Convert(ref double[,] points)
    {
      ReturnStatus ret;
      int ptNo = points.GetLength(0);
      int nAx = points.GetLength(1);
      double[] XY = new double[ptNo * 2];
      double[] Z = new double[ptNo];
      if (nAx == 3)
      {
        for (int item = 0; item < ptNo; item++)
        {
          XY[item * 2] = points[item, 0];
          XY[item * 2 + 1] = points[item, 1];
          Z[item] = points[item, 2];
        }
      }
      else if (nAx == 2)
      {
        for (int item = 0; item < ptNo; item++)
        {
          XY[item * 2] = points[item, 0];
          XY[item * 2 + 1] = points[item, 1];
          Z[item] = 0;
        }
      }
      else
      {
        // Any other column count is rejected before conversion.
        return new ReturnStatus(ReturnStatusCode.CannotConvertFallback, "Wrong number of axis in points array.");
      }
      ret = Convert(XY, Z);
      if (ret.IsOk())
      {
        int ok = 0;
        if (nAx == 3)
        {
          for (int item = 0; item < ptNo; item++)
          {
            points[item, 0] = XY[item * 2];
            points[item, 1] = XY[item * 2 + 1];
            points[item, 2] = Z[item];
            // A NaN in any coordinate makes the whole row NaN, so that row counts as failed.
            if (double.IsNaN(points[item, 0]) || double.IsNaN(points[item, 1]) || double.IsNaN(points[item, 2]))
            {
              points[item, 0] = double.NaN;
              points[item, 1] = double.NaN;
              points[item, 2] = double.NaN;
            }
            else
              ok++;
          }
        }
        else
        {
          for (int item = 0; item < ptNo; item++)
          {
            points[item, 0] = XY[item * 2];
            points[item, 1] = XY[item * 2 + 1];
            if (double.IsNaN(points[item, 0]) || double.IsNaN(points[item, 1]))
            {
              points[item, 0] = double.NaN;
              points[item, 1] = double.NaN;
            }
            else
              ok++;
          }
        }
        if (ok < ptNo)
        {
          if (ok > 0)
            ret = new ReturnStatus(ReturnStatusCode.TransformSuccessfulSomePoints,
              "Conversion ok for some points: " + ok.ToString() + "/" + ptNo.ToString());
          else
            ret = new ReturnStatus(ReturnStatusCode.TransformFailed,
              "Conversion failed for all points: " + ptNo.ToString());
        }
      }
      return ret;
    }


    /// <summary>
    /// The pre and post conversion flags given at construction.
    /// </summary>
    public PrePostUnitConversions UnitConversion
    {
      get
      {
        return m_PrePost;
      }
    }

    /// <summary>
    /// For each requested side, picks a base unit ("rad" for Geographic2D/3D systems, "m"
    /// otherwise) and the system's native surface and vertical units, falling back to the base unit
    /// and "m", then asks the catalog for converters.
    /// </summary>
    private void SetupUnitConversion()
    {
      if (m_PrePost != PrePostUnitConversions.None)
      {
        Velroren.Ocean.Units.IUnitCatalog catalog = m_Engine.UnitCatalog;
        Velroren.Ocean.Units.IUnit nativeMeter = catalog.GetUnit("m");
        Velroren.Ocean.Units.IUnit nativeDegree = catalog.GetUnit("rad");

        // PrePostUnitConversions is combined bitwise, so From and To can both be requested.
        if ((int)(m_PrePost & PrePostUnitConversions.From) > 0)
        {
          try
          {
            // The single-system constructor sets m_FromReference before this runs, so that case
            // uses the reference system's units; the pair constructors set it to false here.
            ICoordinateReferenceSystem crs = m_From;
            if (m_FromReference)
              crs = crs.ReferenceCoordSys;
            Velroren.Ocean.Units.IUnit geodetic = 
              crs.CoordinateReferenceSystemType.Contains(CoordinateReferenceSystemTypes.Geographic2D) ||
              crs.CoordinateReferenceSystemType.Contains(CoordinateReferenceSystemTypes.Geographic3D) ?
              nativeDegree : nativeMeter;
            // Example: a Geographic2D system without a native surface unit gets an XY converter
            // from "rad" to "rad".
            Velroren.Ocean.Units.IUnit geoNativeUnit = crs.NativeSurfaceUnit != null ? crs.NativeSurfaceUnit : geodetic;
            Velroren.Ocean.Units.IUnit verticalUnit = crs.NativeVerticalUnit != null ? crs.NativeVerticalUnit : nativeMeter;
            m_PreConverterXY = catalog.GetConverter(geodetic, geoNativeUnit);
            m_PreConverterZ = catalog.GetConverter(nativeMeter, verticalUnit);
          }
          catch (Exception)
          {
            m_PreConverterXY = null;
            m_PreConverterZ = null;
          }
          // An exception or a null converter sets UnitConversionFailed and returns before the To
          // side is set up.
          if (m_PreConverterXY == null || m_PreConverterZ == null)
          {
            m_Status = ReturnStatusCode.UnitConversionFailed;
            return;
          }
        }
        if ((int)(m_PrePost & PrePostUnitConversions.To) > 0)
        {
          try
          {
            ICoordinateReferenceSystem crs = m_To;
            if (m_ToReference)
              crs = crs.ReferenceCoordSys;
            Velroren.Ocean.Units.IUnit geodetic = 
              crs.CoordinateReferenceSystemType.Contains(CoordinateReferenceSystemTypes.Geographic2D) ||
              crs.CoordinateReferenceSystemType.Contains(CoordinateReferenceSystemTypes.Geographic3D) ?
              nativeDegree : nativeMeter;

            Velroren.Ocean.Units.IUnit geoNativeUnit = crs.NativeSurfaceUnit != null ? crs.NativeSurfaceUnit : geodetic;
            Velroren.Ocean.Units.IUnit verticalUnit = crs.NativeVerticalUnit != null ? crs.NativeVerticalUnit : nativeMeter;
            // Post converters run in the opposite direction, from native units back to the base
            // units.
            m_PostConverterXY = catalog.GetConverter(geoNativeUnit, geodetic);
            m_PostConverterZ = catalog.GetConverter(verticalUnit, nativeMeter);
          }
          catch (Exception)
          {
            m_PostConverterXY = null;
            m_PostConverterZ = null;
          }
          if (m_PostConverterXY == null || m_PostConverterZ == null)
          {
            m_Status = ReturnStatusCode.UnitConversionFailed;
            return;
          }
        }
      }
    }
    #endregion

    #region IEngineSource Members

    /// <summary>
    /// Exposes the engine passed to the constructor.
    /// </summary>
    public IEngine Engine
    {
      get { return m_Engine; }
    }
    #endregion

  }
}
