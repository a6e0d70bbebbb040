/*
 * Wraps a fluid flow rate as an immutable value holding its type and rate, copied from the
 * engine's Fluid.Flowrate, with value equality on both fields.
 */
using System;
using Velroren.Production.EngineService.Fluid;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{
	public class Flowrate : IEquatable<Flowrate>
	{
		public FlowrateType Type { get; private set; }
		public double Rate { get; private set; }

		public Flowrate(Velroren.Production.EngineService.Fluid.Flowrate flowrate)
		{
			Type = flowrate.type;
			Rate = flowrate.flowrate;
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			// obj is typed object, so this compares references rather than calling the overloaded
			// operator.
			if (this == obj) return true;
			return obj.GetType() == GetType() && Equals((Flowrate) obj);
		}
		public override int GetHashCode()
		{
			unchecked
			{
				return ((int) Type * 397) ^ Rate.GetHashCode();
			}
		}

		public bool Equals(Flowrate other)
		{
			if (ReferenceEquals(other, null))
				return false;
			if (Type == other.Type)
				return Rate.Equals(other.Rate);
			return false;
		}

		public static bool operator ==(Flowrate lhs, Flowrate rhs)
		{
			// Static object.Equals avoids recursing into this operator.
			if (Equals(lhs, null))
				return Equals(rhs, null);
			return lhs.Equals(rhs);
		}

		public static bool operator !=(Flowrate lhs, Flowrate rhs)
		{
			return !(lhs == rhs);
		}
	}
}
