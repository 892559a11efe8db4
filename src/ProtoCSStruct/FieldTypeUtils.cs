/*
 * Maps proto scalar type names to FieldType values, builds generated class names from a length or
 * count, and checks size values.
 */
namespace ProtoCSStruct
{
    public static class FieldTypeUtils
    {
        /// <summary>
        /// proto type name -> FieldType, any other name is a message or an enum (resolved after the file is read)
        /// </summary>
        public static FieldType GetFieldType(string typeName)
        {
            // Matching is exact and case-sensitive, so "Int32" and any scalar not listed here,
            // such as "double", fall through to MessageOrEnum.
            switch (typeName)
            {
                case "int32":
                    return FieldType.Int32;
                case "uint32":
                    return FieldType.UInt32;
                case "int64":
                    return FieldType.Int64;
                case "uint64":
                    return FieldType.UInt64;
                case "bool":
                    return FieldType.Bool;
                case "string":
                    return FieldType.String;
                case "bytes":
                    return FieldType.Bytes;
                default:
                    return FieldType.MessageOrEnum;
            }
        }

        // 16 -> FixedStructString16
        public static string GetFixedStringClassName(int length)
        {
            return "FixedStructString" + length;
        }

        // ("Int", 8) -> RepeatedInt_8
        public static string GetRepeatedMessageClassName(string typeName, int count)
        {
            // The type name and count are joined with an underscore and nothing is checked, so
            // ("Int", 3) gives RepeatedInt_3.
            return "Repeated" + typeName + "_" + count;
        }

        public static bool IsValidStringLength(int length)
        {
            // Any multiple of 8 passes, including 0 and negatives; 12 fails.
            return length % 8 == 0;
        }

        public static bool IsValidRepeatedCount(int count)
        {
            // Any even count passes, including 0.
            return count % 2 == 0;
        }
    }
}
