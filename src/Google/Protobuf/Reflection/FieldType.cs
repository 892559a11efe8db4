namespace Google.Protobuf.Reflection
{
    /// <summary>
    /// The field types.
    /// </summary>
    public enum FieldType
    {
        /// <summary>
        /// A double field.
        /// </summary>
        Double = 0,
        /// <summary>
        /// A float field.
        /// </summary>
        Float = 1,
        /// <summary>
        /// An int64 field.
        /// </summary>
        Int64 = 2,
        /// <summary>
        /// A uint64 field.
        /// </summary>
        UInt64 = 3,
        /// <summary>
        /// An int32 field.
        /// </summary>
        Int32 = 4,
        /// <summary>
        /// A fixed64 field.
        /// </summary>
        Fixed64 = 5,
        /// <summary>
        /// A fixed32 field.
        /// </summary>
        Fixed32 = 6,
        /// <summary>
        /// A bool field.
        /// </summary>
        Bool = 7,
        /// <summary>
        /// A string field.
        /// </summary>
        String = 8,
        /// <summary>
        /// A group.
        /// </summary>
        Group = 9,
        /// <summary>
        /// A message.
        /// </summary>
        Message = 10,
        /// <summary>
        /// A bytes field.
        /// </summary>
        Bytes = 11,
        /// <summary>
        /// A uint32 field.
        /// </summary>
        UInt32 = 12,
        /// <summary>
        /// An sfixed32 field.
        /// </summary>
        SFixed32 = 13,
        /// <summary>
        /// An sfixed64 field.
        /// </summary>
        SFixed64 = 14,
        /// <summary>
        /// An sint32 field.
        /// </summary>
        SInt32 = 15,
        /// <summary>
        /// An sint64 field.
        /// </summary>
        SInt64 = 16,
        /// <summary>
        /// An enum field.
        /// </summary>
        Enum = 17,
    }
}
