/*
 * Generates C# source files from the loaded proto descriptors and provides small byte-array
 * helpers. CSharpStructWriter first writes one shared file of fixed-length string types and
 * repeated-field types, gathered across every descriptor and deduplicated. It then writes, for
 * each descriptor, a messages file, an enums file and, when needed, a class-description file.
 * ByteArray copies and reverses byte arrays in place. BytesMallocCache hands out and takes back
 * byte arrays through per-size BytesSizeObjectCacheQueue buckets whose lengths are powers of two
 * from 256 to 65536.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ProtoCSStruct
{
    public class CSharpStructWriter
    {
        // 所有需要生成的固定长度的字符串的长度列表
        HashSet<int> AllFixStringClass;
        // 所有重复的自定义类型列表
        HashSet<string> AllRepeatedStructSet;
        // 所有重复的结构体列表
        List<ProtoMessageField> AllRepeatedStructList;
        public CSharpStructWriter()
        {
            this.AllFixStringClass = new HashSet<int>();
            this.AllRepeatedStructSet = new HashSet<string>();
            this.AllRepeatedStructList = new List<ProtoMessageField>();
        }
        /// <summary>
        /// Writes the shared FixedRepeatedStruct.cs first, then each descriptor's own output files.
        /// </summary>
        public void WriteCSStructFile()
        {
            WriteAllFixRepeatedClass();
            WriteAllProtoFile();
        }

        private void WriteAllFixRepeatedClass()
        {
            // Output path and namespace come from the first descriptor only, so at least one
            // descriptor must be loaded, and all shared types land in that namespace.
            string outFile = Singleton<ProtoDescriptorAll>.Instance.AllProtoDescriptor[0].OutPutPath + "/FixedRepeatedStruct.cs";
            string nameSpace = Singleton<ProtoDescriptorAll>.Instance.AllProtoDescriptor[0].NameSpace;


            FileWriter fw = new FileWriter(outFile);
            fw.Write(Define.FileHeader);
            fw.Write("",
                        "using System;",
                        "using System.Text;",
                        "",
                        "namespace " + nameSpace,
                        "{",
                        "");
            // Indent and Outdent are paired so the generated types sit one level inside the
            // namespace braces.
            fw.Indent();

            // 写入固定长度的字符串
            WriteFixStringClass(fw);
            // 写入重复的结构体
            WriteRepeatedStructClass(fw);

            fw.Outdent();
            fw.Write("}");
            fw.WriteToFile();

            Console.WriteLine("generator  {0} success", outFile);
        }
        private void WriteFixStringClass(FileWriter fw)
        {
            // 获取所有的固定长度的字符串的长度
            GetAllFixedString();
            // One FixedStringWriter call per distinct length; for example, string fields of
            // lengths 32, 32 and 64 produce two fixed-string types.
            foreach (var length in this.AllFixStringClass)
            {
                FixedStringWriter writer = new FixedStringWriter();
                writer.Write(length, fw);
            }
        }
        private void WriteRepeatedStructClass(FileWriter fw)
        {
            GetAllRepeatedStructClass();
            foreach (var repeatedFileld in this.AllRepeatedStructList)
            {
                RepeatedStructWriter writer = new RepeatedStructWriter();
                writer.Write(repeatedFileld, fw);
            }
        }

        // 获取所有的固定长度的字符串的长度
        private void GetAllFixedString()
        {
            foreach (var proto in Singleton<ProtoDescriptorAll>.Instance.AllProtoDescriptor)
            {
                foreach (var message in proto.Messages)
                {
                    foreach (var field in message.Fields)
                    {
                        if (field.FieldType == FieldType.String)
                        {
                            if (!this.AllFixStringClass.Contains(field.StringLength))
                            {
                                this.AllFixStringClass.Add(field.StringLength);
                            }
                        }
                    }
                }
            }
        }
        // 获取所有重复的结构体和bytes
        private void GetAllRepeatedStructClass()
        {
            foreach (var proto in Singleton<ProtoDescriptorAll>.Instance.AllProtoDescriptor)
            {
                foreach (var message in proto.Messages)
                {
                    foreach (var field in message.Fields)
                    {
                        // Keeps fields that are repeated or of bytes type, so a single
                        // non-repeated bytes field is gathered too.
                        if (!field.IsRepeated && field.FieldType != FieldType.Bytes) continue;

                        string repeatFieldName = field.GetRepeatedFiledTypeNameInCSharp();

                        // A null name means the field needs no shared repeated type, so it is
                        // skipped.
                        if (repeatFieldName != null)
                        {
                            // The first field seen for each C# type name becomes the
                            // representative passed to RepeatedStructWriter. Later fields with the
                            // same name are ignored, so two messages using the same repeated type
                            // share one generated type.
                            if (!this.AllRepeatedStructSet.Contains(repeatFieldName))
                            {
                                this.AllRepeatedStructSet.Add(repeatFieldName);
                                this.AllRepeatedStructList.Add(field);
                            }
                        }
                    }
                }
            }
        }
        private void WriteAllProtoFile()
        {
            foreach (var proto in Singleton<ProtoDescriptorAll>.Instance.AllProtoDescriptor)
            {
                WriteProtoFile(proto);
            }
        }
        /// <summary>
        /// Produces up to three files per descriptor, in this order: messages to OutPutFile, enums
        /// to EnumOutPutFile, then class descriptions to ClassOutPutFile.
        /// </summary>
        private void WriteProtoFile(ProtoDescriptor pd)
        {
            string outFile = pd.OutPutFile;
            string nameSpace = pd.NameSpace;            

            FileWriter fw = new FileWriter(outFile);
            fw.Write(Define.FileHeader);
            fw.Write("using System;", "", "namespace " + nameSpace, "{", "");
            fw.Indent();

            WriteAllMessage(pd, fw);

            fw.Outdent();
            fw.Write("}");
            fw.WriteToFile();

            // 生成枚举
            WriteAllEnums(pd);

            // 生成class的描述
            WriteMessageClassDesc(pd);

            Console.WriteLine("generator csharp file {0} success", outFile);
        }
        //生成由.proto中生成的的enum
        private void WriteAllEnums(ProtoDescriptor pd)
        {
            FileWriter fw = new FileWriter(pd.EnumOutPutFile);
            fw.Write(Define.FileHeader);
            fw.Write("using System;",
                        "",
                        "namespace " + pd.NameSpace,
                        "{",
                        "");

            fw.Indent();

            fw.Write("//");
            fw.Write("//enum");
            fw.Write("//");

            fw.Write("#region Enums");
            fw.Write("");

            EnumWriter writer = new EnumWriter();

            foreach (var item in pd.Enums)
            {
                writer.Write(item, fw);
            }

            fw.Write("");

            fw.Write("#endregion");



            fw.Outdent();
            fw.Write("}");

            fw.WriteToFile();
        }
        // 生成.proto中定义的message
        private void WriteAllMessage(ProtoDescriptor pd, FileWriter fw)
        {
            MessageWriter writer = new MessageWriter();

            fw.Write("//");
            fw.Write("//message");
            fw.Write("//");

            fw.Write("#region Messages");
            fw.Write("");

            foreach (var message in pd.Messages)
            {
                writer.Write(message, fw);
            }

            fw.Write("");

            fw.Write("#endregion");
        }
        // 生成class的描述,每个message需要生成对应的class的描述类
        private void WriteMessageClassDesc(ProtoDescriptor pd)
        {
            // With no messages needing a description, no class-description file is written at all.
            if (pd.MessagesMapNeedClassDesc.Count == 0) return;

            MessageWriter writer = new MessageWriter();
            FileWriter fw = new FileWriter(pd.ClassOutPutFile);
            fw.Write(Define.FileHeader);
            fw.Write("using System;",
                        "using System.Collections.Generic;",
                        "",
                        "namespace " + pd.NameSpace,
                        "{",
                        "");

            fw.Indent();

            fw.Write("//");
            fw.Write("//class desc");
            fw.Write("//");

            fw.Write("#region ClassDesc");
            fw.Write("");

            // Iterates the map's values, so each message stored in MessagesMapNeedClassDesc gets
            // one description type.
            foreach (var message in pd.MessagesMapNeedClassDesc.Values)
            {
                writer.WriteClassDesc(message, fw);
            }

            fw.Write("");

            fw.Write("#endregion");


            fw.Outdent();
            fw.Write("}");
            fw.WriteToFile();
        }
    }

    internal static class ByteArray
    {
        /// <summary>
        /// Copies longer than this many bytes go through Buffer.BlockCopy; shorter ones use a plain
        /// loop.
        /// </summary>
        private const int CopyThreshold = 12;
        // Copies count bytes to dst from src
        internal static void Copy(byte[] src, int srcOffset, byte[] dst, int dstOffset, int count)
        {
            // A count of exactly 12 still takes the loop branch.
            if (count > CopyThreshold)
            {
                Buffer.BlockCopy(src, srcOffset, dst, dstOffset, count);
            }
            else
            {
                // Example: srcOffset 4 and count 3 give stop 7, so src[4], src[5] and src[6] go to
                // dst starting at dstOffset.
                int stop = srcOffset + count;
                for (int i = srcOffset; i < stop; i++)
                {
                    dst[dstOffset++] = src[i];
                }
            }
        }
        internal static void Reverse(byte[] bytes)
        {
            // Swaps from both ends toward the middle. For an odd length the centre byte stays put,
            // and an empty array makes j equal -1, so nothing runs.
            for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
            {
                byte tmp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = tmp;
            }
        }
    }
    /// <summary>
    /// Caches byte arrays of one size. A single-slot field is served first, then a FIFO queue, and
    /// a new array is allocated only when both are empty.
    /// </summary>
    public class BytesSizeObjectCacheQueue
    {
        private int _size;
        private object _locker;
        private Queue<byte[]> _cachedQueue;

        private byte[] _bytes;

        public BytesSizeObjectCacheQueue(int size)
        {
            _size = size;

            _locker = new object();
            _cachedQueue = new Queue<byte[]>();

        }
        public int Size
        {
            get { return this._size; }
        }

        public byte[] Malloc()
        {
            // The slot is cleared before returning so the same array is not handed out twice.
            if (this._bytes != null)
            {
                byte[] temp = this._bytes;
                this._bytes = null;
                return temp;
            }

            if (_cachedQueue.Count > 0)
            {
                return _cachedQueue.Dequeue();
            }
            return new byte[_size];
        }

        /// <summary>
        /// Free does not check the array's length. BytesMallocCache.Free only passes arrays whose
        /// length equals this queue's Size.
        /// </summary>
        public void Free(byte[] bytes)
        {
            // A freed array fills the empty slot first; otherwise it joins the queue, which grows
            // without bound.
            if(this._bytes == null)
            {
                this._bytes = bytes;
                return;
            }
            _cachedQueue.Enqueue(bytes);
        }
    }
    public class BytesMallocCache : Singleton<BytesMallocCache>
    {
        //缓存区的大小范围为256字节到65536字节，在此范围之内的要缓存的数组
        private const int MinBytesLength = 256;
        private const int MaxBytesLength = 65536;
        private List<BytesSizeObjectCacheQueue> _list = new List<BytesSizeObjectCacheQueue>();
        public BytesMallocCache()
        {
            // Doubling from 256 to 65536 inclusive creates nine buckets: 256, 512, …, 65536.
            for (int i = MinBytesLength; i <= MaxBytesLength; i *= 2)
            {
                _list.Add(new BytesSizeObjectCacheQueue(i));
            }
        }

        public byte[] Malloc(int size)
        {
            // Picks the smallest bucket that fits. For example, Malloc(300) skips the 256 bucket
            // and returns a 512-byte array, so the result can be longer than requested. A size of
            // zero or less gets a 256-byte array.
            for (int i = 0; i < _list.Count; ++i)
            {
                if (size <= _list[i].Size)
                {
                    return _list[i].Malloc();
                }
            }

            // Requests above 65536 bytes get a new array of exactly that size, bypassing the
            // buckets.
            return new byte[size];
        }

        public void Free(byte[] bytes)
        {
            // Only arrays whose length exactly matches a bucket size are kept. A 300-byte or
            // 70000-byte array is simply dropped and left to the garbage collector.
            for (int i =0;i < _list.Count; ++i)
            {
                if (bytes.Length == _list[i].Size)
                {
                    _list[i].Free(bytes);
                    return;
                }
            }
        }
    }
}
