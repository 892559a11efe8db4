using System.Collections;

namespace Google.Protobuf.Reflection
{
    /// <summary>
    /// Provides access to the fields of a message type by typed delegates, avoiding any
    /// further boxing.
    /// </summary>
    public interface IFieldAccessor
    {
        /// <summary>
        /// The descriptor for this field.
        /// </summary>
        FieldDescriptor Descriptor { get; }

        /// <summary>
        /// Clears the field in the specified message. (For repeated fields,
        /// this clears the list.)
        /// </summary>
        void Clear(IMessage message);

        /// <summary>
        /// Fetches the field value. For repeated values, this will be an
        /// <see cref="IList"/> implementation.
        /// </summary>
        object GetValue(IMessage message);

        /// <summary>
        /// Mutator for a single field.
        /// </summary>
        void SetValue(IMessage message, object value);
    }
}
