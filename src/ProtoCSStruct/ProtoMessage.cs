/*
 * Holds one parsed message and computes its fixed struct size, packing fields into 8-byte units.
 * SizeOf starts at Int32.MaxValue as a not-yet-computed marker. Calc fills it once, and a nested
 * message's size is computed on demand through GetMessageSize.
 */
namespace ProtoCSStruct
{
    using System;
    using System.Collections.Generic;

    public class ProtoMessage
    {
        //-----------------------------------------------------
        int SizeOf = Int32.MaxValue;
        public int AlignByte;
        public bool Unsafe;
        public string Name;
        public List<ProtoMessageField> Fields = new List<ProtoMessageField>();
        public Dictionary<string, ProtoMessageField> FieldsMap = new Dictionary<string, ProtoMessageField>(); 

        public int GetMessageSize() 
	    {
		    if(SizeOf == Int32.MaxValue)
            {
                Calc();
            }

            return SizeOf;
        }

        /// <summary>
        /// Repeated calls are harmless: once SizeOf holds a real size, Calc returns at once.
        /// </summary>
        public void Calc()
        {
            if(SizeOf != Int32.MaxValue)
                return;

	        CalcStructSize();
	        CalcUnsafe();
        }
        
        void CalcStructSize()
        {
            //not see any document , bug do work java codegen implement
	        AlignByte = 8;
	        
            // sizeTem holds the bytes of the current, unfinished 8-byte unit, and sizeOf the bytes
            // of completed units. For int32 then int64: 4 is padded to 8, adding 8 gives 16, one
            // unit moves to sizeOf, and the leftover 8 rounds up at the end, so SizeOf is 16.
            int sizeTem = 0;
	        int sizeOf = 0;

		    foreach(var f in Fields)
		    {
                int fileByteCount = 0;
                //string add algin byte
                int filedCount = 1;
                if(f.IsRepeated || f.FieldType == FieldType.Bytes)
                {
                    filedCount = f.RepeatedCount;
                }
                
			    // Bool and bytes take one byte each with no padding. Field types not listed in
			    // this chain add zero bytes.
			    if(f.FieldType == FieldType.Bool || f.FieldType == FieldType.Bytes)
		        {
                    fileByteCount = 1;
		        }
		        else if ((f.FieldType == FieldType.Int32 || f.FieldType == FieldType.UInt32 || f.FieldType == FieldType.Enum))
		        {
                    fileByteCount = 4;
                    if(sizeTem % 4 != 0)
                    {
                        sizeTem += 4 - (sizeTem % 4);
                    }
		        }
		         else if (f.FieldType == FieldType.Int64 || f.FieldType == FieldType.UInt64)
		        {
                    fileByteCount = 8;
                    if(sizeTem % 8 != 0)
                    {
                         sizeTem += 8 - (sizeTem % 8);
                    }
		        }
                else if(f.FieldType == FieldType.String)
		        {
                    // A string takes two bytes per length unit plus one 8-byte word and is not
                    // padded before placement.
                    fileByteCount = f.StringLength * 2 + AlignByte;
		        }
		        else if(f.FieldType == FieldType.Message)
		        {
                    fileByteCount = f.Message.GetMessageSize();
                    if(sizeTem % AlignByte != 0)
                    {
                        sizeTem += AlignByte - (sizeTem % AlignByte);
                    }
                }

                fileByteCount *= filedCount;
                // For repeated and bytes fields, the element size times the count is rounded up to
                // 8 and stored as RepeatedFiledBuffSize, and one more 8-byte word is added.
                // Repeated int32 with count 3 gives 12, rounded to 16, plus 8, for 24.
                if(f.IsRepeated || f.FieldType == FieldType.Bytes)
                {
                    f.RepeatedFiledBuffSize = fileByteCount;
                    //buff add algin
                    if(f.RepeatedFiledBuffSize % AlignByte != 0)
                    {
                        f.RepeatedFiledBuffSize += AlignByte - (f.RepeatedFiledBuffSize % AlignByte);
                    }

                    //Java：获取long型数据时，offset是以1字节为单位计算的，其他基本类型都是以1个8字节long整数为一个单位计算的，对于byte[]这种连续存储的基本类型数组直接将数组的首地址存入long结，然后读写包含数组改字段的结构体时，offset要加上数据长度。所以需要多加8个字节

                    fileByteCount = f.RepeatedFiledBuffSize + AlignByte;
                }

                sizeTem += fileByteCount;
                // The loop uses > rather than >=, so a full 8-byte unit stays in sizeTem until the
                // next field or the final round-up below.
                while(sizeTem > AlignByte)
                {
                    sizeOf += AlignByte;
                    sizeTem -= AlignByte;
                }

		    }

            //find algin one field
            if(sizeTem > 0)
            {
                sizeOf += AlignByte;
                sizeTem = 0;
            }

            // A message whose fields add no bytes, including one with no fields, still reports a
            // size of 8.
            if(sizeOf == 0)
            {
                SizeOf = 8;
            }
            else
            {
		        SizeOf = sizeOf;
            }
        }

        void CalcUnsafe()
        {
            Unsafe = false;
        }

    }                                                  
}
