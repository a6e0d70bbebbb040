/*
 * Identifies a simulation job by an MD5HashToken built from the keyword model text, with equality
 * and hashing delegated to the token.
 */
using System;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
  public class SimulationJobIdentity : IEquatable<SimulationJobIdentity>
  {
    /// <summary>
    ///   Gets or sets the unique identifier
    /// </summary>
    private MD5HashToken Identifier { get; set; }

    private SimulationJobIdentity(MD5HashToken token)
    {
      Identifier = token;
    }

    public SimulationJobIdentity(string keywordModel)
    {
      Identifier = new MD5HashToken(keywordModel);
    }

    public override bool Equals(object obj)
    {
      var other = obj as SimulationJobIdentity;
      if(other == null)
      {
        return false;
      }
      return Equals(other);
    }

    public override int GetHashCode()
    {
      return Identifier.GetHashCode();
    }

    public bool Equals(SimulationJobIdentity other)
    {
      return Identifier.Equals(other.Identifier);
    }

    /// <summary>
    /// Gives the token's hash code in decimal, which is used for queue and actor names. It is not
    /// the Base64 form and cannot be parsed back.
    /// </summary>
    public override string ToString()
    {
      return Identifier.GetHashCode().ToString();
    }

    /// <summary>
    /// The token's own string form, which FromBase64String reads back into an identity.
    /// </summary>
    public string ToBase64String()
    {
      return Identifier.ToString();
    }

    public static SimulationJobIdentity FromBase64String(string base64Representation)
    {
      return new SimulationJobIdentity(MD5HashToken.FromBase64String(base64Representation));
    }
  }
}
