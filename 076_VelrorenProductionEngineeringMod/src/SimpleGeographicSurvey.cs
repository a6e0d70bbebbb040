/*
 * SimpleGeographicSurvey is a facade over an implementation object that the base class exposes as
 * Implementation, which is cast here to the survey-specific interface. Fluent SetLocation
 * overloads fill the inherited location values and return the same instance for chaining. The
 * Flowline relationship is converted between facade and implementation form through
 * FacadeAccessor.Host.Admin in both directions. Named getter and setter delegates are registered
 * in dictionaries before the base class adds its own, and equality is decided by a shared
 * OdtDomainObjectBase helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public class SimpleGeographicSurvey : GeographicSurvey, ISimpleGeographicSurvey
	{
        /// <summary>
        /// Sets the simple geographic survey's start location
        /// </summary>
        /// <param name="longitude">The X coordinate of the location</param>
        /// <param name="latitude">The Y coordinate of the location</param>
        /// <returns>this</returns>
        public SimpleGeographicSurvey SetLocation(double longitude, double latitude)
        {
            Longitude = longitude;
            Latitude = latitude;
            return this;
        }

        /// <summary>
        /// Sets the simple geographic survey's start location
        /// </summary>
        /// <param name="longitude">The X coordinate of the location</param>
        /// <param name="latitude">The Y coordinate of the location</param>
        /// <param name="horizontalDistance">The horizontal distance of the location</param>
        /// <param name="elevation">The height in Z from the Datum (MSL)</param>
        /// <returns>this</returns>
        public SimpleGeographicSurvey SetLocation(double longitude, double latitude, double horizontalDistance, double elevation)
        {
            // Delegates to the two-argument overload so longitude and latitude are set the same
            // way, then adds distance and elevation.
            SetLocation(longitude, latitude);
            HorizontalDistance = horizontalDistance;
            Elevation = elevation;
            return this;
        }

        [ExcludeFromCodeCoverage]
        public class SimpleGeographicSurveyCreateArgs : ICreateArgs
        {
			public String Name { get; set;}
			
            public SimpleGeographicSurveyCreateArgs()
            {
            }
        }


            internal SimpleGeographicSurvey(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}
			internal SimpleGeographicSurvey(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}

			/// <summary>
			/// The explicit cast throws InvalidCastException if the base implementation does not
			/// implement IImplSimpleGeographicSurvey; a null implementation passes through as null.
			/// </summary>
			private IImplSimpleGeographicSurvey SurveyImpl { get { return (IImplSimpleGeographicSurvey) Implementation; } }

			public static Type InterfaceType { get { return typeof(IImplSimpleGeographicSurvey); } }

	#region Properties
			[Description("")]
			public Flowline Flowline
            {
				get{ return FacadeAccessor.Host.Admin.ToFacade<Flowline>(SurveyImpl.Flowline);}
				set
				{
					// Util.WriteAccess runs before the implementation is touched, so anything it
					// does happens ahead of the assignment.
					Util.WriteAccess(this);
					// The facade value is turned back into its implementation object and cast to
					// IImplFlowline, the type the implementation stores.
					SurveyImpl.Flowline= (IImplFlowline) FacadeAccessor.Host.Admin.ToImpl(value);
				}
            }
	#endregion

			public virtual SimpleGeographicSurvey NullObject
            {
            	// Asks the admin for the facade of a null implementation rather than building a
            	// new instance.
            	get { return  FacadeAccessor.Host.Admin.ToFacade<SimpleGeographicSurvey>(null);}
            }

			protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)	
			{
#region Relationship Attributes
				dict.Add("Flowline",me => ((SimpleGeographicSurvey)me).Flowline);
				// DurableId is added only when absent because Add on an existing key throws for a
				// standard Dictionary.
				if (!dict.ContainsKey("DurableId"))
				{
					dict.Add("DurableId",me => ((SimpleGeographicSurvey)me).DurableId);
				}
#endregion						
				base.GetAttributeValue(dict);	
			}
			
			protected override void OnUncache()	
			{
				base.OnUncache();
			}

			protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
			{
#region Relationship Attributes
				// Indexer assignment replaces any existing "Flowline" setter instead of throwing
				// on a duplicate key.
				dict["Flowline"] = (me, value) => ((SimpleGeographicSurvey)me).Flowline = (Flowline)value;
#endregion

				base.SetAttributeValue(dict);
			}

			public override Boolean Equals(Object o)
			{
				var obj = o as SimpleGeographicSurvey;
				// Only a non-null argument of another type is rejected here; a null argument
				// reaches the == operator as a null survey.
				if ((o != null) && ((object)obj == null))
					return false;
				return this == obj;
			}

			/// <summary>
			/// The hash is taken from DurableId alone.
			/// </summary>
			public override int GetHashCode() {return DurableId.GetHashCode();}

			public static Boolean operator !=(SimpleGeographicSurvey simpleGeographicSurvey1, SimpleGeographicSurvey simpleGeographicSurvey2)
			{
				// Defined as the negation of == so both operators rely on the same helper.
				return !(simpleGeographicSurvey1 == simpleGeographicSurvey2);
			}
			public static Boolean operator ==(SimpleGeographicSurvey simpleGeographicSurvey1, SimpleGeographicSurvey simpleGeographicSurvey2)
			{
				return OdtDomainObjectBase.OperatorEqualEqualHelper(simpleGeographicSurvey1, simpleGeographicSurvey2);
			}
	}
}
