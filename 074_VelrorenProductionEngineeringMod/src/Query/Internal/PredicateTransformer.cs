using System;
using System.Collections;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal
{
    /// <summary>
    /// This class converts front-end predicates to back-end predicates.  In order
    /// to do this it must transform as follows:
    /// 
    /// - find a mapping of frontend property names to backend property names
    ///    - substitute the front end property name for the back end
    ///    - replace any IDomainObject-based predicate values with their back-end counterparts
    /// </summary>
    public class PredicateTransformer
    {
		private readonly Type m_DomainObjectType;
		private readonly IDomainObjectHost m_Host;

		/// <summary>
		/// Constructs this object with the front-end domain object type passed in.
		/// </summary>
		/// <param name="host">the host used to look up property names</param>
		/// <param name="domainObjectType">the type that is queried for</param>
		internal PredicateTransformer(IDomainObjectHost host, Type domainObjectType)
		{
			m_Host = host;
			m_DomainObjectType = domainObjectType;
		}

		/// <summary>
		/// Converts the front end predicate to a back-end predicate.
		/// </summary>
		/// <param name="predicate">the predicate to convert</param>
		/// <returns>the back-end predicate</returns>
		internal Predicate Transform(IPredicate predicate)
		{
			// The tree is cloned first because Modify renames nodes in place. Without the clone,
			// the caller's front-end predicate would be rewritten.
			return Modify((predicate as Predicate).Clone() as Predicate);
		}

		private Predicate Modify(Predicate predicate)
		{
			Operator op = predicate as Operator;
			if (op != null)
			{
				op.Name = TransformName(op.Name);
				op.Value = TransformValue(op.Value);
				return op;
			}

			BinaryPredicate bp = predicate as BinaryPredicate;
			if (bp != null)
			{
				// And/or nodes are rewritten on both sides, so operators at any depth get back-end
				// names and values.
				bp.LeftHandSide = Modify(bp.LeftHandSide);
				bp.RightHandSide = Modify(bp.RightHandSide);
				return bp;
			}

			UnaryPredicate up = predicate as UnaryPredicate;
			if (up != null)
			{
				up.Subject = Modify(up.Subject);
				return up;
			}

			// Leaves that are not operators, such as a tautology, have no name or value and pass
			// through unchanged.
			return predicate;
		}

		private static object TransformValue(object obj)
		{
			IDomainObject domainObject = obj as IDomainObject;
			if (domainObject != null)
			{
				// A facade over a null object becomes null, so it compares like a missing
				// reference in the back end.
				if(domainObject.Implementation is INullObject)
					return null;

				return domainObject.Implementation;
			}

			if (obj is IEnumerable)
			{
				// Only ArrayList and arrays are converted element by element. Other IEnumerable
				// values, such as a string or a List<T>, are returned unchanged.
				ArrayList argumentArrayList = obj as ArrayList;
				if (argumentArrayList != null)
				{
					ArrayList inputs = new ArrayList();
					foreach (object item in argumentArrayList)
					{
						inputs.Add(TransformValue(item));
					}
					return inputs;
				}

				Array argumentArray = obj as Array;
				if (argumentArray != null)
				{
					// The result is always an object array, whatever the source array's element
					// type was.
					object[] arr = new object[argumentArray.Length];
					int x = 0;
					foreach (object obj1 in argumentArray)
						arr[x++] = TransformValue(obj1);
					return arr;
				}
			}

			// if we cannot convert it back to an impl object, it should be a primitive and can be returned directly
			return obj;
		}

		private string TransformName(string name)
		{
			DomainObjectAdmin admin = ((DomainObjectAdmin)m_Host.Admin);
			string temp = admin.GetImplPropertyName(m_DomainObjectType, name);
			// A null result means the name has no mapping, so the front-end name is used as the
			// back-end name.
			if (temp != null)
				return temp;

			return name;
		}
    }
}
