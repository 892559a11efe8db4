/*
 * Describes one parsed proto file: its source path, namespace and output file names, plus its
 * enums and messages. Enums and messages are each held twice, in a list that keeps declaration
 * order and in a dictionary keyed by name. The name lookups read only the dictionaries, so both
 * forms must be kept in step.
 */
using System.Collections.Generic;


namespace ProtoCSStruct
{
    public class ProtoDescriptor
    {
        public string ProtoFile;
        public string NameSpace;
        public string OutPutPath;
        public string OutPutFile;
        public string EnumOutPutFile;
        public string ClassOutPutFile;


        //加入一个快速访问向量
        public List<ProtoEnum> Enums = new List<ProtoEnum>();
        public Dictionary<string, ProtoEnum> EnumsMap = new Dictionary<string, ProtoEnum>();

        public List<ProtoMessage> Messages = new List<ProtoMessage>();
        public Dictionary<string, ProtoMessage> MessagesMap = new Dictionary<string, ProtoMessage>();

        public Dictionary<string, ProtoMessage> MessagesMapNeedClassDesc = new Dictionary<string, ProtoMessage>();


        /// <summary>
        /// Returns null rather than throwing when no enum has this name.
        /// </summary>
        public ProtoEnum GetEnumByName(string name)
        {
            if(EnumsMap.ContainsKey(name))
            {
                return EnumsMap[name];
            }
            return null;
        }

        /// <summary>
        /// Returns null rather than throwing when no message has this name.
        /// </summary>
        public ProtoMessage GetMessageByName(string name)
        {
            if(MessagesMap.ContainsKey(name))
            {
                return MessagesMap[name];
            }
            return null;
        }
    }
}
