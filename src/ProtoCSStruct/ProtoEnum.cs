/*
 * Describes a proto enum as its name and its values in list order. Each value keeps an original
 * name alongside Name and its integer number.
 */
using System.Collections.Generic;


namespace ProtoCSStruct
{
    /// <summary>
    /// proto枚举类型描述
    /// </summary>
    public class ProtoEnum
    {
        public string Name;
        public List<ProtoEnumValue> Values = new List<ProtoEnumValue>();
    }

    /// <summary>
    /// proto枚举Item
    /// </summary>
    public class ProtoEnumValue
    {
        public string OriginalName;
        public string Name;
        public int Number;
    }

}
