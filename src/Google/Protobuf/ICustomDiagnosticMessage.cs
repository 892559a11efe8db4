namespace Google.Protobuf
{
    /// <summary>
    /// Extension interface for diagnostic formatting of messages.
    /// </summary>
    public interface ICustomDiagnosticMessage : IMessage
    {
        /// <summary>
        /// Formats the message for diagnostic purposes.
        /// </summary>
        string ToDiagnosticString();
    }
}
