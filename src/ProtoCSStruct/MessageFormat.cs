using System.Text;

namespace ProtoCSStruct
{
    /// <summary>
    /// Text of a message's ToString(): each line written is indented by the current depth.
    /// </summary>
    public class MessageFormat
    {
        private StringBuilder _sb = new StringBuilder();
        private string _indent = "";

        public void Indent()
        {
            _indent += "  ";
        }

        public void Outdent()
        {
            _indent = _indent.Substring(0, _indent.Length - 2);
        }

        public void WriteLine(string text)
        {
            // a nested message's text comes as several lines: each one takes the indent
            foreach (string line in text.TrimEnd('\n').Split('\n'))
            {
                _sb.Append(_indent).Append(line).Append('\n');
            }
        }

        public override string ToString()
        {
            return _sb.ToString();
        }
    }
}
