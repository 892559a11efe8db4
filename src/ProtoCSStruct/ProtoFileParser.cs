/*
 * Reads one proto3 file line by line into the ProtoDescriptor created by the constructor and
 * returns it. Each raw line loses its // comment, a trailing semicolon and its tabs, is split at
 * braces into logical lines, tokenized, and fed to a small state machine. That machine keeps at
 * most one open enum or message in currentEnum or currentMessage until its closing brace. Closed
 * enums and messages are sorted by number and stored in pd. After the file is read, pd joins the
 * shared ProtoDescriptorAll, non-builtin field types are resolved by name, message sizes are
 * computed, and an optional config picks messages for MessagesMapNeedClassDesc.
 */
namespace ProtoCSStruct
{
    using System;
    using System.Text;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;

    public class ProtoFileParser
    {
        //parse program data
        ProtoDescriptor pd;
        /// <summary>
        /// The enum or message whose header has been seen but whose closing brace has not. At most
        /// one of the two is non-null, and starting a new enum or message while either is open
        /// throws, so nesting is rejected.
        /// </summary>
        ProtoEnum currentEnum;
        ProtoMessage currentMessage;

        public ProtoFileParser()
        {
            pd = new ProtoDescriptor();
        }
        
        /// <summary>
        /// Runs the whole pipeline for one file. When genClassCfg is empty, reading stops at a line
        /// exactly equal to the battle-begin marker. Otherwise everything from the marker on is
        /// parsed with nameNeedUpper false, so those field names keep their original case. Line
        /// numbers handed on are 1-based and are used only in error messages.
        /// </summary>
        public ProtoDescriptor Parse(string file , string nameSpace , string outpath , string outfile , string enumOutFile , string classOutFile , string genClassCfg)
        { 
            Console.WriteLine("begin parse proto file {0}" , file);
            pd.NameSpace = nameSpace;
            pd.OutPutPath = outpath;
            pd.OutPutFile = outfile;
            pd.EnumOutPutFile = enumOutFile;
            pd.ClassOutPutFile = classOutFile;
            pd.ProtoFile = file;
            
            string[] lines = File.ReadAllLines(file);
            bool nameNeedUpper = true;
            for (int i = 0; i < lines.Length; i++)
            {
                //not gen client class 
                if(string.IsNullOrEmpty(genClassCfg) && string.Equals(lines[i] , "//**battle begin**//"))
                    break;
                    
                //battle msg   
                if(string.Equals(lines[i] , "//**battle begin**//"))
                    nameNeedUpper = false;
                    
                this.ParseLine(i + 1, lines[i] , nameNeedUpper);
            }
            
            // Registration comes before ProccessOnReadEnd because that step looks up type names
            // through this same shared ProtoDescriptorAll instance.
            Singleton<ProtoDescriptorAll>.Instance.AllProtoDescriptor.Add(pd);
            
            this.ProccessOnReadEnd();
            
            // Must run after ProccessOnReadEnd, which fills pd.MessagesMap and resolves the field
            // types that this step walks.
            this.ParseGenClassDescCfg(genClassCfg);

            return pd;
        }

        
        /// <summary>
        /// Normalizes one raw line and passes each logical line it contains to the state machine in
        /// order. Lines that are empty after comment removal are skipped. For example, "message A {
        /// int32 a = 1; }" yields Message, Begin, field and End entries.
        /// </summary>
        void ParseLine(int lineNum, string lineContent , bool nameNeedUpper)
        {
            lineContent = DeleteComment(lineContent);
            lineContent = Escape(lineContent);
          
            if (string.IsNullOrEmpty(lineContent))
            {
                return;
            }

            List<ProtoFileLine> lineInfos = this.GetComplexLineInfo(lineNum, lineContent);
            foreach (var lineInfo in lineInfos)
            {
                ProcessOneLineInfo(lineInfo , nameNeedUpper);
            }
        }

     
        /// <summary>
        /// Applies one logical line to the open enum or message state. Begin, Package, Option and
        /// Import lines change nothing. A field line seen while neither an enum nor a message is
        /// open is dropped.
        /// </summary>
        void ProcessOneLineInfo(ProtoFileLine lineInfo , bool nameNeedUpper)
        {
            if (lineInfo.LineType == LineType.Syntax)
            {
                // Fields[1] still carries its quotes, for example "proto3" from syntax = "proto3",
                // which is why Contains is used rather than equality.
                if (!lineInfo.Fields[1].Contains("proto3"))
                {
                    ExceptionUtils.Throw("protocsstruct onlysupport proto3 syntax, at line {0}", lineInfo.LineNum);
                }
            }
            else if (lineInfo.LineType == LineType.Enum)
            {
                if (this.currentEnum != null)
                {
                    ExceptionUtils.Throw("start enum {0} at line {1}, but last enum not end", lineInfo.Fields[1], lineInfo.LineNum);
                }

                if (this.currentMessage != null)
                {
                    ExceptionUtils.Throw("start enum {0} at line {1}, but last message not end", lineInfo.Fields[1], lineInfo.LineNum);
                }

                this.currentEnum = new ProtoEnum();
                this.currentEnum.Name = lineInfo.Fields[1];
            }
            else if (lineInfo.LineType == LineType.Message)
            {
                if (this.currentEnum != null)
                {
                    ExceptionUtils.Throw("start message {0} at line {1}, but last enum not end", lineInfo.Fields[1], lineInfo.LineNum);
                }

                if (this.currentMessage != null)
                {
                    ExceptionUtils.Throw("start message {0} at line {1}, but last message not end", lineInfo.Fields[1], lineInfo.LineNum);
                }

                this.currentMessage = new ProtoMessage();
                this.currentMessage.Name = lineInfo.Fields[1];
            }
            else if (lineInfo.LineType == LineType.FiledContent)
            {
                if (this.currentEnum != null)
                {
                    // An enum value line reduces to two tokens: "RED = 1" becomes RED and 1. A
                    // non-numeric number makes int.Parse throw.
                    var protoEnumValue = new ProtoEnumValue();
                    protoEnumValue.OriginalName = lineInfo.Fields[0];
                    protoEnumValue.Number = int.Parse(lineInfo.Fields[1]);
                    FormatEnumValueName(this.currentEnum.Name , protoEnumValue);
                    
                    this.currentEnum.Values.Add(protoEnumValue);
                }
                else if (this.currentMessage != null)
                {
                    // The tokens are an optional repeated, then type, name and number, then option
                    // name/value pairs. "repeated int32 ids = 3 [repeatedcount = 4]" becomes
                    // repeated int32 ids 3 repeatedcount 4, so filedIndex steps through 1, 2 and 3
                    // for type, name and number.
                    var protoMessageFiled = new ProtoMessageField();
                    protoMessageFiled.IsRepeated = (lineInfo.Fields[0] == "repeated");
                    int filedIndex = 0;
                    if (protoMessageFiled.IsRepeated)
                        filedIndex ++;
                    
                    protoMessageFiled.TypeName = lineInfo.Fields[filedIndex];
                    FieldType fd = FieldTypeUtils.GetFieldType(protoMessageFiled.TypeName);
                    protoMessageFiled.FieldType = fd;
                    filedIndex ++;

                    protoMessageFiled.Name = FormatFieldName(lineInfo.Fields[filedIndex] , nameNeedUpper);
                    filedIndex ++;

                    protoMessageFiled.Number = int.Parse(lineInfo.Fields[filedIndex]);

                    // Each pass consumes one option pair. With the six tokens above, 6 > 5 reads
                    // repeatedcount and 4 at indexes 4 and 5, and then 6 > 7 ends the loop. A
                    // trailing unpaired token is never read, and option names not checked below
                    // are skipped without effect.
                    while(lineInfo.Fields.Length >  filedIndex + 2)
                    {
                        filedIndex ++;
                        string opName = lineInfo.Fields[filedIndex];
                        filedIndex ++;
                        string opValue = lineInfo.Fields[filedIndex];

                        if(opName == "default")
                        {
                            ExceptionUtils.Throw("protocsstruct not support default option in message filed at line {0}" , lineInfo.LineNum);
                        }

                        if(opName == "stringlength")
                        {
                            if(fd != FieldType.String)
                            {
                                ExceptionUtils.Throw("protocsstruct option stringlength need string type filed at line {0}" , lineInfo.LineNum);
                            }
                            
                            // An accepted length lies between 8 and Define.MaxStringLength
                            // inclusive and must also pass IsValidStringLength.
                            protoMessageFiled.StringLength = int.Parse(opValue);
                            if(protoMessageFiled.StringLength < 8 || protoMessageFiled.StringLength > Define.MaxStringLength)
                            {
                                ExceptionUtils.Throw("protocsstruct option stringlength need in range 8 ~ {0} at line {1}" , Define.MaxStringLength , lineInfo.LineNum);
                            }

                            if(!FieldTypeUtils.IsValidStringLength(protoMessageFiled.StringLength))
                            {
                                ExceptionUtils.Throw("protocsstruct option stringlength need times with 8 at line {0}" , lineInfo.LineNum);
                            }
                        }

                        if(opName == "repeatedcount")
                        {
                            // A bytes field may take repeatedcount without being repeated;
                            // CalcStructSize multiplies by its count the same way as for a
                            // repeated field.
                            if(!protoMessageFiled.IsRepeated && protoMessageFiled.FieldType != FieldType.Bytes)
                            {
                                ExceptionUtils.Throw("protocsstruct option repeatedcount need repeated at line {0}" , lineInfo.LineNum);
                            }
                            
                            protoMessageFiled.RepeatedCount = int.Parse(opValue);
                            if(!FieldTypeUtils.IsValidRepeatedCount(protoMessageFiled.RepeatedCount))
                            {
                                ExceptionUtils.Throw("protocsstruct option repeatedcount need times with 2 at line {0}" , lineInfo.LineNum);
                            }
                        }

                    }

                    //option check
                    if(fd == FieldType.String)
                    { 
                        // Zero means the option was absent. Every string field needs stringlength,
                        // and every repeated field needs repeatedcount, because CalcStructSize
                        // sizes those fields from these values.
                        if(protoMessageFiled.StringLength == 0)
                        {
                            ExceptionUtils.Throw("protocsstruct option stringlength need by string type at line {0}" , lineInfo.LineNum);
                        }
                    }
                    
                    if(protoMessageFiled.IsRepeated && protoMessageFiled.RepeatedCount == 0)
                    {
                        ExceptionUtils.Throw("protocsstruct option repeatedcount need by repeated field type at line {0}" , lineInfo.LineNum);
                    }

                    this.currentMessage.Fields.Add(protoMessageFiled);
                }
            }
            else if (lineInfo.LineType == LineType.End)
            {
                // On a closing brace, the open enum or message is sorted by number and stored in
                // pd, and the state is cleared. A brace with nothing open is ignored.
                if (this.currentEnum != null)
                {
                    this.currentEnum.Values = this.currentEnum.Values.OrderBy(o=>o.Number).ToList();
                    pd.Enums.Add(this.currentEnum);
                    this.currentEnum = null;
                }
                else if (this.currentMessage != null)
                {
                    this.currentMessage.Fields = this.currentMessage.Fields.OrderBy(o=>o.Number).ToList();
                    foreach(var fd in this.currentMessage.Fields)
                    {
                        // Dictionary.Add throws when one message declares the same field name
                        // twice.
                        this.currentMessage.FieldsMap.Add(fd.Name , fd);
                    }
                    pd.Messages.Add(this.currentMessage);
                    this.currentMessage = null;
                }
            }
        }
        
        /// <summary>
        /// change first char to upper   (filed name)
        /// </summary>
        /// <param name="name"></param>
        string FormatFieldName(string name , bool nameNeedUpper)
        {
            //some proto may not named message filed by upper
            if(!nameNeedUpper)
                return name;

            // A name that already starts in upper case is returned unchanged; otherwise only the
            // first character is upper-cased, so userId becomes UserId.
            if(char.IsUpper(name[0]))
                return name;

            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (i == 0)
                {
                    c = char.ToUpper(c);
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        ///  ekindOl - > Ol
        ///  ekind_Ol - >  Ol
        ///  EkindOl - > Ol
        /// </summary>
        /// <param name="enumName"></param>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        void FormatEnumValueName(string enumName , ProtoEnumValue enumValue)
        {
            // Builds Name by dropping underscores and upper-casing the first character and every
            // character after an underscore. The remaining characters are lower-cased only when
            // the original has no lower-case letters. If the value begins with the enum's own
            // name, compared ignoring case and underscores, the text collected for that prefix is
            // cleared once, right after the prefix is fully matched.
            string name = enumValue.OriginalName;

            int enumValueNameIndex = 0;
            bool findUnderLine = true;
            bool equalPrefix = true;

            //if all chart is upper or _ , format as to all lower
            bool allUpper = true;
            // allUpper stays true when no non-underscore character is lower case, as in COLOR_RED;
            // digits do not clear it.
            for(int i = 0 ; i < name.Length ; ++i)
            {
                char c = name[i];
                if(c == '_') continue;
                
                if(char.IsLower(c))
                {
                    allUpper = false;
                    break;
                }
            }
            
            //some message very strange, ignored error
            bool deleteEnumExceed = false;

            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];

                if(c == '_')
                {
                    findUnderLine = true;
                    continue;
                }

                // Compares the value with the enum name one non-underscore character at a time,
                // ignoring case. The first mismatch turns equalPrefix off for the rest of the
                // value.
                if(enumValueNameIndex < enumName.Length && equalPrefix)
                {
                    char c2 = enumName[enumValueNameIndex];
                    enumValueNameIndex ++;
                    
                    if(char.ToLower(c) != char.ToLower(c2))
                    { 
                        equalPrefix = false;
                    }
                }
                else
                {
                    // Take enum Color and value COLOR_RED. C-O-L-O-R match and build "Color", the
                    // underscore sets findUnderLine, and at R the index equals 5, so sb is cleared
                    // and the result is "Red". ColorRed also gives "Red". RED diverges at once and
                    // gives "Red" with nothing removed. A value equal to the enum name is never
                    // cleared.
                    if(!deleteEnumExceed && enumValueNameIndex == enumName.Length && equalPrefix)
                    {
                        sb.Clear();
                        deleteEnumExceed = true;
                    }
                }

                if(findUnderLine)
                {
                    c = char.ToUpper(c);
                    findUnderLine = false;
                }
                else
                {
                    if(allUpper)
                    {
                        c = char.ToLower(c);
                    }
                }
                sb.Append(c);
            }

            enumValue.Name = sb.ToString();
        }

        /// <summary>
        /// Cuts everything from the first //, trims, and removes a final semicolon only when it is
        /// the line's first semicolon. "int32 a = 1; // id" becomes "int32 a = 1", while "int32 a =
        /// 1; }" keeps its semicolon for GetComplexLineInfo to split on.
        /// </summary>
        string DeleteComment(string lineContent)
        {
            //some line don't equals end with ";"
            int index = lineContent.IndexOf("//");
            if (index != -1)
            {
                lineContent = lineContent.Substring(0, index);
                if (string.IsNullOrEmpty(lineContent))
                {
                    return string.Empty;
                }
            }

            lineContent = lineContent.Trim();
            if (lineContent.Length > 0)
            {
                if (lineContent.IndexOf(';') == lineContent.Length - 1)
                {
                    lineContent = lineContent.Substring(0, lineContent.Length - 1);
                }
            }

            return lineContent;
        }

        /// <summary>
        /// Tabs become spaces so the single-space split in GetSimpleLineInfo also separates
        /// tab-indented tokens.
        /// </summary>
        string Escape(string lineContent)
        {
            if(lineContent.Contains('\t'))
            {
                lineContent = lineContent.Replace('\t' , ' ');
            }

            return lineContent;
        }

        /// <summary>
        /// proto file One line may exists some official line
        /// eg message A {
        /// eg }
        /// </summary>
        List<ProtoFileLine> GetComplexLineInfo(int lineNum , string line)
        { 
            // '{' is checked before '}'. Text before the brace is parsed as a header, a Begin
            // entry follows, and the rest is split on ';' with each part handled recursively, so a
            // closing brace there produces its End. In the '}' branch, only the text before the
            // first '}' is parsed and anything after it is discarded.
            List<ProtoFileLine> lines = new List<ProtoFileLine>();
            
            if(line.Contains('{'))
            {
                int index = line.IndexOf('{');
                string subline = line.Substring(0 , index);
                
                ProtoFileLine fileLine = GetSimpleLineInfo(lineNum , subline);
                if(fileLine != null)
                {
                    //message {
                    //filed=100
                    lines.Add(fileLine);
                }

                fileLine = new ProtoFileLine();
                fileLine.LineNum = lineNum;
                fileLine.LineType = LineType.Begin;
                lines.Add(fileLine);

                //message A { int32 a = 1; }
                foreach(string part in line.Substring(index + 1).Split(';'))
                {
                    lines.AddRange(GetComplexLineInfo(lineNum , part));
                }
                
                return lines;
            }
            else if(line.Contains('}'))
            {
                int index = line.IndexOf('}');
                string subline = line.Substring(0 , index);
                
                ProtoFileLine fileLine = GetSimpleLineInfo(lineNum , subline);
                if(fileLine != null)
                {
                    //filed=100
                    //}
                    lines.Add(fileLine);
                }

                fileLine = new ProtoFileLine();
                fileLine.LineNum = lineNum;
                fileLine.LineType = LineType.End;
                lines.Add(fileLine);
                
                return lines;
            }
            else
            {
                ProtoFileLine fileLine = GetSimpleLineInfo(lineNum , line);
                if(fileLine != null)
                {
                    //filed=100
                    lines.Add(fileLine);
                }

                return lines;
            }
        }
        
        /// <summary>
        /// proto file Each line simply exists official line
        /// eg message A
        /// eg }
        /// </summary>
        ProtoFileLine GetSimpleLineInfo(int lineNum, string line)
        {
            // Blank text returns null, so the caller adds no entry.
            line = line.Trim();
            if (string.IsNullOrEmpty(line))
            {
                return null;
            }
            
            ProtoFileLine fileLine = new ProtoFileLine();
            fileLine.LineNum = lineNum;
            
            // '=', brackets and commas become spaces, and runs of spaces collapse to one. "string
            // name = 2 [stringlength = 16]" therefore splits into string, name, 2, stringlength
            // and 16.
            line = line.Replace('=', ' ');
            line = line.Replace('[', ' ');
            line = line.Replace(']', ' ');
            line = line.Replace(',', ' ');
            for (; line.Contains("  "); line = line.Replace("  "," ")) ;
            line = line.Trim();
            string[] seq = line.Split(' ');
            fileLine.Fields = seq;
            
            // Only the first token selects the line type; any line not starting with one of these
            // keywords is treated as field content.
            if (seq[0] == "syntax")
            {
                fileLine.LineType = LineType.Syntax;
                return fileLine;
            }
            else if (seq[0] == "package")
            {
                fileLine.LineType = LineType.Package;
                return fileLine;
            }
            else if (seq[0] == "option")
            {
                fileLine.LineType = LineType.Option;
                return fileLine;
            }
            else if (seq[0] == "import")
            {
                fileLine.LineType = LineType.Import;
                return fileLine;
            }
            else if (seq[0] == "enum")
            {
                fileLine.LineType = LineType.Enum;
                return fileLine;
            }
            else if (seq[0] == "message")
            {
                fileLine.LineType = LineType.Message;
                return fileLine;
            }

            fileLine.LineType = LineType.FiledContent;
            return fileLine;
        }

        /// <summary>
        /// The name maps are filled only after every enum and message of the file has been closed.
        /// Dictionary.Add throws when a name is declared twice in this file.
        /// </summary>
        void ProccessOnReadEnd()
        {
            //add maps
            foreach(var o in pd.Enums)
            {
                pd.EnumsMap.Add(o.Name , o);
            }

            foreach(var o in pd.Messages)
            {
                pd.MessagesMap.Add(o.Name , o);
            }

            //check each line Message  , can change to Enum or Message
            foreach(var one in pd.Messages)
            {
                foreach(var field in one.Fields)
                {
                    // Types not recognized as builtin are resolved through ProtoDescriptorAll,
                    // trying enums before messages, so a name used for both resolves to the enum.
                    // A name found in neither throws.
                    if(field.FieldType == FieldType.MessageOrEnum)
                    {
                        ProtoEnum pEnum = Singleton<ProtoDescriptorAll>.Instance.GetEnumByName(field.TypeName);
                        if(pEnum != null)
                        {
                            field.FieldType = FieldType.Enum;
                            field.Enum = pEnum;
                        }
                        else
                        {
                            ProtoMessage protoMessage = Singleton<ProtoDescriptorAll>.Instance.GetMessageByName(field.TypeName);
                            if(protoMessage != null)
                            {
                                field.FieldType = FieldType.Message;
                                field.Message = protoMessage;
                            }
                            else
                            {
                                ExceptionUtils.Throw("parse error, unknow type {0}" , field.TypeName);
                            }
                        }
                    }
                }
            }
            
            //The size of the message
            foreach(var one in pd.Messages)
            {
                // Sizes are computed only after every field's type is resolved, because a Message
                // field reads its nested message's size through field.Message.
                one.Calc();
            }
        }

        /// <summary>
        /// Each non-blank config line is taken whole and untrimmed as a message name. A line
        /// containing // anywhere is skipped entirely. An empty path or a missing file leaves
        /// MessagesMapNeedClassDesc unchanged.
        /// </summary>
        void ParseGenClassDescCfg(string file)
        {
            if(string.IsNullOrEmpty(file))
            {
                return;
            }
            
            if(!File.Exists(file))
            {
                Console.WriteLine("genclasscfg file {0} not exist" , file);
                return;
            }

            string[] lines = File.ReadAllLines(file);
            for(int i = 0; i < lines.Length; ++i)
            {
                if(lines[i].Contains("//"))
                    continue;

                if(string.IsNullOrWhiteSpace(lines[i])) 
                    continue;
                
                AddMessageNeedClassDesc(lines[i]);
             }
        }

        /// <summary>
        /// Adds the named message and, recursively, every message type among its fields. Names not
        /// in this file's MessagesMap are ignored, so types from other descriptors are not
        /// followed.
        /// </summary>
        void AddMessageNeedClassDesc(string msgName)
        {
            //prevent infinite loop
            if(pd.MessagesMapNeedClassDesc.ContainsKey(msgName))
                return;
            
            ProtoMessage msg;

            if(!pd.MessagesMap.TryGetValue(msgName , out msg))
                return;

            // Registering the message before visiting its fields lets the earlier ContainsKey
            // check stop the recursion when messages embed each other.
            pd.MessagesMapNeedClassDesc.Add(msgName , msg);

            foreach(var o in msg.Fields)
            {
                if(o.FieldType == FieldType.MessageOrEnum || o.FieldType == FieldType.Message)
                {
                    AddMessageNeedClassDesc(o.TypeName);
                }
            }
        }
    }
}
