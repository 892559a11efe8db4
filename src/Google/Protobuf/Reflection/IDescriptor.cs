namespace Google.Protobuf.Reflection
{
    /// <summary>
    /// Descriptor for any construct in a proto file.
    /// </summary>
    public interface IDescriptor
    {
        /// <summary>
        /// The unqualified name defined in the .proto file for the file, or the final component of
        /// the name for a nested type or field (where the whole name includes the file name
        /// or message type).
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The fully qualified name of the descriptor's target.
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// The file this descriptor was declared in.
        /// </summary>
        FileDescriptor File { get; }
    }
}
