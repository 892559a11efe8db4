/*
 * Message identifiers for protobuf; OriginalName keeps each value's proto name, and request and
 * response take adjacent numbers.
 */
using Google.Protobuf.Reflection;

namespace Google.Protobuf.WellKnownTypes
{
    public enum CSMsgID
    {
        [OriginalName("CS_MSGID_NONE")] None = 0,
        [OriginalName("CS_MSGID_ACCOUNT_REQ")] AccountReq = 11,
        [OriginalName("CS_MSGID_ACCOUNT_RES")] AccountRes = 12,
    }
}
