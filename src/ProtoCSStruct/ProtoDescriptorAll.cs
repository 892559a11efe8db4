/*
 * Holds every parsed file's descriptor in one shared singleton so names can be resolved across
 * files.
 */
using System.Collections.Generic;

namespace ProtoCSStruct
{
    public class ProtoDescriptorAll : Singleton<ProtoDescriptorAll>
    {
        public List<ProtoDescriptor> AllProtoDescriptor = new List<ProtoDescriptor>();

        /// <summary>
        /// Files are searched in list order and the first match wins, so a name defined in two
        /// files resolves to the one added earlier. Returns null when no file defines it.
        /// </summary>
        public ProtoEnum GetEnumByName(string name)
        {
            foreach(var messageDesc in AllProtoDescriptor)
            {
                var protoEnum = messageDesc.GetEnumByName(name);
                if (protoEnum!=null)
                {
                    return protoEnum;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same first-match, list-order search for messages and also returns null when
        /// nothing matches.
        /// </summary>
        public ProtoMessage GetMessageByName(string name)
        {
            foreach (var messageDesc in AllProtoDescriptor)
            {
                var protoMessage = messageDesc.GetMessageByName(name);
                if (protoMessage != null)
                {
                    return protoMessage;
                }
            }
            return null;
        }
    }
}
