namespace Velroren.Production.Engineering.Model.Infrastructure.Appl
{
  /// <summary>The application's error messages, one class per error.</summary>
  public static class Errors
  {
    /// <summary>A facade was asked for over an implementation that is still good.</summary>
    public static class DomainObjectCreationException
    {
      public static string Message()
      {
        return "A domain object could not be created: its implementation is still in use.";
      }
    }
  }
}
