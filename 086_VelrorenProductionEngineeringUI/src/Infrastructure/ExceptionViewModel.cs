namespace Velroren.Production.Engineering.UI.Infrastructure
{
    using System;
    using System.Reflection;
    using System.Text;
    using Common;
    using Model.StandardDomain.Properties;

    /// <summary> Represents an exception view model. </summary>
    [Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
    internal class ExceptionViewModel : ViewModel
    {
        /// <summary>
        /// A null exception leaves StackTrace empty and Name and Description null.
        /// </summary>
        public ExceptionViewModel(Exception exception)
        {
            // display all inner exceptions
            var stackTrace = new StringBuilder();
            var ex = exception;

            // The loop goes from outermost to innermost. Each level adds "FullTypeName: Message",
            // a blank line, its stack trace and another blank line. A wrapper holding one inner
            // exception gives two such blocks.
            while (ex != null)
            {
                stackTrace.Append(ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + Environment.NewLine);
                stackTrace.Append(ex.StackTrace);
                stackTrace.Append(Environment.NewLine + Environment.NewLine);

                ex = ex.InnerException;
            }

            StackTrace = stackTrace.ToString();

            if (exception != null)
            {
                // Name uses the short type name, while the trace uses the full name. Both values
                // come from the outermost exception only.
                Name = exception.GetType().Name;
                Description = exception.Message;
            }
        }

        /// <inheritdoc />
        public override string Title
        {
            get { return CoreStrings.Exception; }
        }

        /// <summary> Gets or sets the name of the exception. </summary>
        /// <value> The exception name. </value>
        public string Name { get; private set; }

        /// <summary> Gets or sets the exception stack trace. </summary>
        /// <value> The stack trace. </value>
        public string StackTrace { get; private set; }

        /// <summary> Gets or sets the exception description. </summary>
        /// <value> The description. </value>
        public string Description { get; private set; }
    }
}
