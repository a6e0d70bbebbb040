namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

    /// <summary>
    /// Addresses used by the shell's support items.
    /// </summary>
    internal static class TreeConstants
    {
        /// <summary>
        /// The address a support report is mailed to: the application setting "SupportEmail", as the
        /// help links' addresses are settings; without it the mail opens with no recipient.
        /// </summary>
        public static string SupportEmail => ApplicationConfig.GetConfig("SupportEmail");
    }
}
