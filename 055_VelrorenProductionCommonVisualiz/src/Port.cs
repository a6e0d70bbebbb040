/*
 * Describes one connection point on a node: its position, a highlight flag and an optional
 * parameter.
 */
namespace Velroren.Production.Common.Visualization.Model
{
  public struct Port
  {
    public PortPosition Position { get; set; }

    // determines whether to render highlight effect on the port marker
    public bool IsHighlighted { get; set; }

    public object Parameter { get; set; }

    /// <summary>
    /// Equality uses only Position and Parameter, so two ports that differ just in IsHighlighted
    /// are equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (!(obj is Port))
        return false;

      Port other = (Port)obj;
      return other.Position == this.Position &&
             object.Equals(this.Parameter, other.Parameter);
    }

    public override int GetHashCode()
    {
      if (this.Parameter != null)
        return this.Parameter.GetHashCode();

      return System.Convert.ToInt32(this.Position);
    }
  }
}
