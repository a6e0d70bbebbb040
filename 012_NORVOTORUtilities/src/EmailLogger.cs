using System;
using System.Net.Mail;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace NORVOTOR.Utilities
{
	/// <summary>
	/// Simple SMTP email logger
	/// </summary>
	/// <remarks>
	/// Accumulates output in-memory until Flush is called, in order to produce
	/// a single email. The intended usage is short-lived loggers that load, do their
	/// business, then free up.
	/// </remarks>
	public sealed class EmailLogger : DiagnosticsLoggerBase
	{
		#region Fields

		/// <summary>
		/// Null until the first accepted event. Flush sets it back to null.
		/// </summary>
		private StringBuilder _messageBuilder;

		#endregion

		#region Constructor and destructor

		/// <summary>
		/// Default constructor; requires initialization of all instance properties
		/// </summary>
		public EmailLogger()
		{
			// Defaults for the subject and send threshold. Host, Port, From and To have no
			// defaults and must be set before Flush.
			Subject = "NORVOTOR monitoring diagnostics";
			SendLevel = DiagnosticLevel.Info;
			Password = new SecureString();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Required: name host computer where SMTP services are provided
		/// </summary>
		public string Host { get; set; }

		/// <summary>
		/// Required: the network port where SMTP services are exposed
		/// </summary>
		public int Port { get; set; }

		/// <summary>
		/// Required: login username for the SMTP account (if required)
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// Optional: whether or not to use SSL for connection
		/// </summary>
		public bool UseSSL { get; set; }

		/// <summary>
		/// Required: login password in plain form; it is kept as a secure string
		/// </summary>
		public string UnencryptedPassword
		{
			// Write-only in practice: the plain text can never be read back.
			private get
			{
				throw new UnauthorizedAccessException();
			}
			set
			{
				// Clearing first means a new value replaces the old password instead of appending
				// to it. A null value throws on the loop.
				Password.Clear();
				// Transform from unprotected string to secure string
				foreach (var c in value)
					Password.AppendChar(c);
			}
		}

		SecureString Password { get; set; }

		/// <summary>
		/// Required: contained in outgoing emails received by recipient(s)
		/// </summary>
		public string From { get; set; }

		/// <summary>
		/// Required: which email addresses will receive outgoing mail
		/// </summary>
		public string To { get; set; }

		/// <summary>
		/// Optional: the outgoing email subject line
		/// </summary>
		public string Subject { get; set; }

		/// <summary>
		/// If true, send the email in plaintext form, otherwise use HTML formatting
		/// </summary>
		public bool UsePlainText { get; set; }

		/// <summary>
		/// Indicate at which level to start sending emails
		/// </summary>
		public DiagnosticLevel SendLevel { get; set; }

		/// <summary>
		/// Once set it stays set for the life of this instance; Flush does not clear it.
		/// </summary>
		private bool ShouldSend { get; set; }

		#endregion

		#region DiagnosticsLoggerBase Implementation
		/// <summary>
		/// Buffer and accumulate diagnostic output rows
		/// </summary>
		/// <param name="eventArgs">Incoming diagnostic info</param>
		protected override void OnDiagnosticsEmitted(DiagnosticsEventArgs eventArgs)
		{
			// Check if we should send
			if (eventArgs.Level <= SendLevel)
				ShouldSend = true;

			// Check which messages we want to catch
			if (Level >= eventArgs.Level)
			{
				if (null == _messageBuilder)
					_messageBuilder = new StringBuilder();

				// Distinguish event type via text color
				var color = string.Empty;

				if (eventArgs.Level == DiagnosticLevel.Error)
					color = @" style=""color:#DC143C;font-weight:bold""";
				else if (eventArgs.Level == DiagnosticLevel.Warning)
					color = @" style=""color:#DAA520""";
				else if (eventArgs.Level == DiagnosticLevel.Verbose)
					color = @" style=""color:#808080""";
				else if (eventArgs.Level == DiagnosticLevel.Query)
					color = @" style=""color:#808080""";
				else if (eventArgs.Level == DiagnosticLevel.Debug)
					color = @" style=""color:#808080""";

				// Prefix lines with a timestamp to put events in a nice chain
				var logPrefix = "[" + eventArgs.TimeStamp.GetODBCCanonical() + "] ";
				var lines = eventArgs.Diagnostics.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

				// Wrap in HTML tags suitable for email HTML formatting
				var logSuffix = string.Empty;

				// In HTML mode each event becomes one styled div, and every line ends in <br>.
				if (!UsePlainText)
				{
					// Set up all lines using HTML way
					logSuffix = "<br>";

					_messageBuilder.AppendFormatLine("<div{0}>", color);
				}

				// Queries require special handling due to concurrent execution
				if (DiagnosticLevel.Query == eventArgs.Level)
				{
					_messageBuilder.AppendLine(logPrefix + "Executing query:" + logSuffix);

					// No more prefix
					logPrefix = string.Empty;
				}

				// Output each line
				foreach (var line in lines)
					_messageBuilder.AppendLine(logPrefix + line + logSuffix);

				// New paragraph for this event
				if (!UsePlainText)
					_messageBuilder.AppendLine("</div>");
			}
		}
		/// <summary>
		/// When required, send pending messages to SMTP server
		/// </summary>
		public override void Flush()
		{
			try
			{
				// Nothing to do if there's nothing buffered
				if (null == _messageBuilder)
					return;

				// Send only if criteria are met; ordinarily set when the send level is hit
				if (ShouldSend)
				{
					var useHtml = !UsePlainText;

					// Compose message
					var bodyText = @"Diagnostics from automated monitoring run";

					var messageContent = new StringBuilder();
					if (useHtml)
					{
						// Turns a 10pt size in the default font style into 12pt for the body. The
						// \b keeps sizes such as 110pt from matching.
						var bodyStyle = Regex.Replace(StringFunctions.DefaultHtmlFont, @"\bfont-size:10pt", @"font-size:12pt");
						messageContent.AppendFormatLine(@"<html><body style=""{0}"">", bodyStyle);
						messageContent.AppendFormatLine(@"<p style=""font-size:14pt;font-weight:bold"">{0}</p>", bodyText);
						messageContent.Append(_messageBuilder);
						messageContent.AppendLine("</body></html>");
					}
					else
					{
						messageContent.AppendLine(bodyText);
						messageContent.AppendLine();
						messageContent.Append(_messageBuilder);
					}

					// Send using SMTP
					MailMessage message = new MailMessage() {
						From = new MailAddress(From),
						Subject = Subject,
						IsBodyHtml = useHtml,
						Body = messageContent.ToString(),
					};

					// Recipients may be separated by ';' or ','. An empty entry, for example from
					// a trailing separator, makes Add throw.
					foreach (var recipient in To.Split(';', ','))
						message.To.Add(recipient);

					var client = new SmtpClient(Host, Port) { EnableSsl = UseSSL };

					// Check for security requirements on UserName
					if (!string.IsNullOrEmpty(UserName) && Password.Length > 0)
						client.Credentials = new System.Net.NetworkCredential(UserName, Password);

					// Any failure here is handled by the catch below. The finally block discards
					// the buffer anyway, so failed messages are never resent.
					client.Send(message);
				}
			}
			catch (Exception ex)
			{
				// Nothing really to do here, and frankly, no one to tell, save for the monitor
				// that started the process up
				IAppInfo.EmitException(ex);
			}
			finally
			{
				// Free right away for repeated logging scenarios
				_messageBuilder = null;
			}
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Overridden to provide nice logging information
		/// </summary>
		public override string ToString()
		{
			return "EmailLogger: From <" + From + "> to <" + To + ">";
		}
		#endregion
	}
}
