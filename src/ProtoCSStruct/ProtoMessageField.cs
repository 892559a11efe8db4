/*
 * Describes one field of a parsed proto message and turns its field type into a C# type name
 * string. Scalar types map to C# keywords, strings to a fixed-string class name chosen by
 * StringLength, and enums and messages to their own TypeName. Repeated fields wrap that element
 * name in a repeated class name sized by RepeatedCount, and the result is also stored in
 * RepeatedFiledTypeNameInCSharp.
 */
namespace ProtoCSStruct
{
    using System;
    using System.Linq.Expressions;

    public class ProtoMessageField
    {
        public FieldType FieldType;  //FieldTypeUtils.GetFieldType
        public string TypeName;
        public string Name;
        public int Number;
        public bool IsRepeated;
        public int RepeatedCount;
        public int StringLength;    //only for string , the len of array
        public ProtoEnum Enum;
        public ProtoMessage Message;
        public string RepeatedFiledTypeNameInCSharp;
        public int RepeatedFiledBuffSize;

        /// <summary>
        /// True only for Int32, UInt32, Int64 and UInt64; Bool, Bytes, String, Enum and Message all
        /// give false.
        /// </summary>
        public bool IsPrimitiveValueTypeField()
        {
            if(FieldType == FieldType.Int32 
            || FieldType == FieldType.UInt32
            || FieldType == FieldType.Int64
            || FieldType == FieldType.UInt64) 
                 return true; 

            return false;
        }

        /// <summary>
        /// Checks the field type against each known case in turn; any type not listed here falls
        /// through to ExceptionUtils.Throw with the type and field names.
        /// </summary>
        public string GetFiledTypeNameInCSharp()
        {
            if( FieldType == FieldType.Bool )
            {
                return "bool";
            }
            if( FieldType == FieldType.Int32 )
            {
                return "int";
            }
            if( FieldType == FieldType.UInt32 ) 
            {
                return "uint";
            }
            if( FieldType == FieldType.Int64 )
            {
                return "long";
            }
            if( FieldType == FieldType.UInt64 )
            {
                return "ulong";
            }
            // Bytes maps to the single element type name, not an array type.
            if( FieldType == FieldType.Bytes )
            {
                return "byte";
            }
            if(FieldType == FieldType.String)
            {
                return FieldTypeUtils.GetFixedStringClassName(StringLength);
            }
            if( FieldType == FieldType.Enum || FieldType == FieldType.Message )
            {
                return TypeName;
            }
            
            ExceptionUtils.Throw("protocsstruct filed type error type {0} filed {1}", TypeName , Name);
            // Reached only if the Throw call returns.
            return "";
        }

        /// <summary>
        /// Picks the same element name as GetFiledTypeNameInCSharp, but with capitalised scalar
        /// names. The checks are separate ifs, so a type that matches none leaves repeatedName
        /// empty and passes it on unchanged.
        /// </summary>
        public string GetRepeatedFiledTypeNameInCSharp()
        {
            string repeatedName = "";
            if( FieldType == FieldType.Bool )
            {
                repeatedName = "Bool";
            }
            if( FieldType == FieldType.Int32 )
            {
                repeatedName = "Int";
            }
            if( FieldType == FieldType.UInt32 )
            {
                repeatedName = "Uint";
            }
            if( FieldType == FieldType.Int64 )
            {
                repeatedName = "Long";
            }
            if( FieldType == FieldType.UInt64 )
            {
                repeatedName = "Ulong";
            }
            if( FieldType == FieldType.Bytes )
            {
                repeatedName = "Byte";
            }
            if( FieldType == FieldType.Enum || FieldType == FieldType.Message )
            {
                repeatedName = TypeName;
            }
            if(FieldType == FieldType.String)
            {
                repeatedName = FieldTypeUtils.GetFixedStringClassName(StringLength);
            }
            
            // Stores the name as well as returning it, so RepeatedFiledTypeNameInCSharp is only
            // set once this method has run.
            RepeatedFiledTypeNameInCSharp = FieldTypeUtils.GetRepeatedMessageClassName(repeatedName , RepeatedCount);
            return RepeatedFiledTypeNameInCSharp;
        }
    }


 
}
