/*
 * Holds one line of a proto file: its number, its LineType and its string fields.
 */
namespace ProtoCSStruct
{
    public class ProtoFileLine
    {
        public int LineNum;
        public LineType LineType;
        public string[] Fields;
    }
}
