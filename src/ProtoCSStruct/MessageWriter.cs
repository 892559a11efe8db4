/*
 * Generates C# source text for one proto message as a struct that implements IStructMessage, with
 * a static parser, a SizeOf constant, one public member per proto field, and methods for sizing,
 * clearing, copying, writing, reading and printing. Each method generator walks message.Fields in
 * order and sends each field down one of two paths. Repeated and bytes fields go to a container
 * path that delegates whole to the member. Every other field goes to a single-value path that
 * switches on FieldType. All text goes through the shared FileWriter, so every Indent must be
 * matched by an Outdent around the braces it wraps. WriteClassDesc separately emits a plain class
 * form of the same message.
 */
using System;
using System.Collections.Generic;

namespace ProtoCSStruct
{
    public class MessageWriter
    {
        public void Write(ProtoMessage message, FileWriter fw)
        {
            // Stays empty unless the message is flagged Unsafe, so the struct header only gains
            // the "unsafe " modifier when asked.
            string unsafestr = "";
            if(message.Unsafe)
            {
                unsafestr = "unsafe ";
            }
            // For a message named Foo this emits "public struct Foo : IStructMessage<Foo>".
            fw.Write($"{unsafestr}public struct {message.Name} : IStructMessage<{message.Name}>");
            fw.Write("{");
            // These lines carry a literal two-space prefix because the writer's indent is only
            // raised on the next lines.
            fw.Write($"  public static StructMessageParser<{message.Name}> Parser = new StructMessageParser<{message.Name}>();");
            // The size comes from message.GetMessageSize() at generation time, so it is baked into
            // the output as a constant.
            fw.Write($"  public const int SizeOf = {message.GetMessageSize()};");
            fw.Indent();


            foreach (var field in message.Fields)
            {
                // Bytes fields take the repeated path because they are declared with the repeated
                // container type. This same test is repeated in every method generator below. It
                // must stay identical everywhere so that each member's declaration and its
                // generated methods agree.
                if(field.IsRepeated == true || field.FieldType == FieldType.Bytes)
                {
                    WriteRepeatedFiled(field, fw);
                }
                else
                {
                    WriteFiled(field, fw);
                }
            }

            // Methods appear in the generated struct in the order of these calls.
            WriteFun_StructSizeof(message, fw);
            WriteFun_GetName(message, fw);
            WriteFun_CalculateSize(message, fw);

            WriteFun_Clear(message, fw);

            WriteFun_CopyFrom(message, fw);

            WriteFun_WriteTo(message, fw);

            WriteFun_ReadFrom(message, fw);  

            WriteFun_ToString(message, fw);

            // Balances the Indent made after the struct header so the closing brace lines up with
            // it.
            fw.Outdent();
            fw.Write("}");
            fw.Write("");
        }

        /// <summary>
        /// Declares a single-valued member as "public &lt;type&gt; &lt;name&gt;;", taking the type
        /// text from the field's C# type mapping.
        /// </summary>
        private void WriteFiled(ProtoMessageField field, FileWriter fw)
        {
            string filedTypeName = field.GetFiledTypeNameInCSharp();

            var filedName = field.Name;
            var line = $"public {filedTypeName} {filedName};";
            fw.Write(line);
        }

        /// <summary>
        /// Repeated and bytes members use RepeatedFiledTypeNameInCSharp, the container type that
        /// supplies GetCount, CalculateSize, WriteTo, ReadFrom, Clear and CopyFrom in the generated
        /// code.
        /// </summary>
        private void WriteRepeatedFiled(ProtoMessageField field, FileWriter fw)
        {
            string filedTypeName = field.RepeatedFiledTypeNameInCSharp;

            var filedName = field.Name;
            var line = $"public {filedTypeName} {filedName};";
            fw.Write(line);
        }

        /// <summary>
        /// 写入SizeOf方法
        /// </summary>
        private void WriteFun_StructSizeof(ProtoMessage message, FileWriter fw)
        {
            fw.Write($"");
            // The emitted method just returns the SizeOf constant, so the reported struct size is
            // fixed when the code is generated.
            fw.Write("public int StructSizeof()");
            fw.Write("{");
            fw.Write("  return SizeOf;");
            fw.Write("}");
            fw.Write("");
        }

        private void WriteFun_GetName(ProtoMessage message, FileWriter fw)
        {
            fw.Write($"");
            fw.Write("public string GetName()");
            fw.Write("{");
            // The message name is written into the output as a string literal.
            fw.Write("  return \"" + message.Name + "\";");
            fw.Write("}");
            fw.Write("");
        }

        private void WriteFun_CalculateSize(ProtoMessage message, FileWriter fw)
        {
            // The emitted method adds each field's encoded size into a local total. A field counts
            // only when it is non-default. These conditions mirror WriteTo's, so the computed size
            // matches the bytes actually written.
            fw.Write("public int CalculateSize()");
            fw.Write("{");
            fw.Write("  int size = 0;");
            fw.Indent();
            foreach (var field in message.Fields)
            {
                if (field.IsRepeated == true || field.FieldType == FieldType.Bytes)
                {
                    WriteFun_CalculateSize_RepeatedFiled(message, field, fw);
                }
                else
                {
                    WriteFun_CalculateSize_Filed(message, field, fw);
                }
            }
            fw.Write("return size;");
            fw.Outdent();
            fw.Write("}");
            fw.Write("");
        }

        private void WriteFun_CalculateSize_Filed(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            string filedName = field.Name;
            string filedSize = "";

            // The condition is built by appending a type-specific suffix, e.g. "if (hp" plus " !=
            // 0)" for numbers or " != false)" for bool.
            string filedifCondition = "if (" + filedName;
            // These are separate ifs rather than an else-if chain, but FieldType holds one value,
            // so at most one branch sets the text.
            if (field.FieldType == FieldType.Int32)
            {
                filedifCondition += " != 0)";
                filedSize = "WireFormat.ComputeInt32Size(" + filedName + ");";
            }

            if (field.FieldType == FieldType.UInt32)
            {
                filedifCondition += " != 0)";
                filedSize = "WireFormat.ComputeUInt32Size(" + filedName + ");";
            }

            if (field.FieldType == FieldType.Int64)
            {
                filedifCondition += " != 0)";
                filedSize = "WireFormat.ComputeInt64Size(" + filedName + ");";
            }

            if (field.FieldType == FieldType.UInt64)
            {
                filedifCondition += " != 0)";
                filedSize = "WireFormat.ComputeUInt64Size(" + filedName + ");";
            }

            if (field.FieldType == FieldType.Bool)
            {
                filedifCondition += " != false)";
                filedSize = "WireFormat.ComputeBoolSize(" + filedName + ");";
            }

            if (field.FieldType == FieldType.Enum)
            {
                filedifCondition += " != 0)";
                // The enum is cast to int so it is sized as its underlying number.
                filedSize = "WireFormat.ComputeEnumSize((int)" + filedName + ");";
            }

            // The tag is computed while generating, and only its byte count is emitted, as a
            // literal constant.
            uint filedTag = WireFormat.MakeTag(field.Number, field.FieldType);
            int filedTagSize = WireFormat.ComputeTagSize(filedTag);

            // A string contributes its tag size, its payload length and the size of the length
            // prefix. For example, a 1-byte tag, a 5-byte payload and a 1-byte prefix add 7.
            if (field.FieldType == FieldType.String)
            {
                filedifCondition += ".Length != 0)";
                fw.Write(filedifCondition);
                fw.Write("{");
                fw.Write("  int length = " + filedName + ".CalculateSize();");
                fw.Write("  size += " + filedTagSize + " + length + WireFormat.ComputeLengthSize(length);");
                fw.Write("}");
            }
            else if(field.FieldType == FieldType.Message)
            {
                // A nested message is counted only if its own CalculateSize is non-zero, so an
                // empty submessage adds nothing. The emitted code calls CalculateSize once in the
                // condition and again in the body.
                filedifCondition += ".CalculateSize() != 0)";
                fw.Write(filedifCondition);
                fw.Write("{");
                fw.Write("  int length = " + filedName + ".CalculateSize();");
                fw.Write("  size += " + filedTagSize + " + length + WireFormat.ComputeLengthSize(length);");
                fw.Write("}");
            }
            else
            {
                fw.Write(filedifCondition);
                fw.Write("{");
                // The filedSize text already ends in ";", so the emitted line is "size +=
                // <tagsize> + WireFormat.ComputeXSize(name);".
                fw.Write("  size += " + filedTagSize + " + "+filedSize);
                fw.Write("}");
            }
        }

        private void WriteFun_CalculateSize_RepeatedFiled(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            // The tag always uses the length-delimited wire type, whatever the element type. It is
            // passed as a literal so the container can include it in its own size calculation.
            uint tag =  WireFormat.MakeTag(field.Number, WireFormat.WireType.LengthDelimited);

            string filedName = field.Name;
            string filedSize = "";

            string filedifCondition = "if (" + filedName;

            // An empty container adds nothing to the size.
            filedifCondition += ".GetCount() != 0)";
            filedSize = filedName + ".CalculateSize(" +tag + ");";

            fw.Write(filedifCondition);
            fw.Write("{");
            fw.Write("  size += "+filedSize);
            fw.Write("}");
        }

        private void WriteFun_IsEmpty(ProtoMessage message, FileWriter fw)
        {
            fw.Write("public bool IsEmpty()");
            fw.Write("{");
            // A message counts as empty exactly when no field would be serialised, since this
            // reuses CalculateSize.
            fw.Write("  return CalculateSize() == 0;");
            fw.Write("}");
            fw.Write("");
        }

        private void WriteFun_Clear(ProtoMessage message, FileWriter fw)
        {
            // The emitted Clear resets every field to its default value, member by member.
            fw.Write("public void Clear()");
            fw.Write("{");
            fw.Indent();
            foreach (var field in message.Fields)
            {
                if (field.IsRepeated == true || field.FieldType == FieldType.Bytes)
                {
                    WriteFun_Clear_RepeatedFiled(message, field, fw);
                }
                else
                {
                    WriteFun_Clear_Filed(message, field, fw);
                }
            }
            fw.Write("");
            fw.Outdent();
            fw.Write("}");
            fw.Write("");
        }

        private void WriteFun_Clear_Filed(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            var filedName = field.Name;

            string filedifCondition = "if (" + filedName;
            string filedMethod = "";

            // For scalar fields the emitted code assigns the default only when the value differs
            // from it.
            if (field.FieldType == FieldType.Int32)
            {
                filedifCondition += " != 0)";
                filedMethod = filedName + " = 0;";
            }
            else if (field.FieldType == FieldType.UInt32)
            {
                filedifCondition += " != 0)";
                filedMethod = filedName + " = 0;";
            }
            else if (field.FieldType == FieldType.Int64)
            {
                filedifCondition += " != 0)";
                filedMethod = filedName + " = 0;";
            }
            else if (field.FieldType == FieldType.UInt64)
            {
                filedifCondition += " != 0)";
                filedMethod = filedName + " = 0;";
            }
            else if (field.FieldType == FieldType.Bool)
            {
                filedifCondition += " != false)";
                filedMethod = filedName + " = false;";
            }
            else if (field.FieldType == FieldType.Enum)
            {
                filedifCondition += " != 0)";
                filedMethod = filedName + " = 0;";
            }

            // String and message members are reset by their own Clear, emitted without a guard.
            if (field.FieldType == FieldType.Message || field.FieldType == FieldType.String)
            {
                filedMethod = filedName + ".Clear();";
                fw.Write(filedMethod);
            }
            else
            {
                fw.Write(filedifCondition);
                fw.Write("{");
                fw.Write("  " + filedMethod);
                fw.Write("}");
            }
        }

        private void WriteFun_Clear_RepeatedFiled(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            var filedName = field.Name;
            // Repeated and bytes containers are always cleared through their own Clear.
            fw.Write(filedName+".Clear();");
        }

        private void WriteFun_CopyFrom(ProtoMessage message, FileWriter fw)
        {
            string messageName = message.Name;
            // The source is taken by ref. Copying happens field by field, so container and nested
            // members copy through their own CopyFrom rather than by whole-struct assignment.
            fw.Write("public void CopyFrom(ref " + messageName + " other)");
            fw.Write("{");
            fw.Indent();
            foreach (var field in message.Fields)
            {
                //单一非指针，
                // 值类型复制
                //string
                //message

                //重复：
                // 基础类型复制
                // 引用类型复制
                // message复制
                if (field.IsRepeated == true || field.FieldType == FieldType.Bytes)
                {
                    WriteFun_CopyFrom_RepeatedFiled(message, field, fw);
                }
                else
                {
                    WriteFun_CopyFrom_Filed(message, field, fw);
                }
            }
            fw.Write("");
            fw.Outdent();
            fw.Write("}");
            fw.Write("");
        }

        private void WriteFun_CopyFrom_Filed(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            var filedName = field.Name;

            if (field.FieldType == FieldType.Int32
                || field.FieldType == FieldType.UInt32
                || field.FieldType==FieldType.Int64
                || field.FieldType == FieldType.UInt64
                || field.FieldType == FieldType.Bool
                || field.FieldType == FieldType.Enum
                )
            {
                // Scalars and enums copy by plain assignment.
                fw.Write(filedName + " = other." + filedName + ";");
            }

            if (field.FieldType == FieldType.String
                || field.FieldType == FieldType.Message
                )
            {
                // String and message members copy their contents through CopyFrom on the member.
                fw.Write(filedName + ".CopyFrom(ref other."+ filedName + ");");
            }
        }

        private void WriteFun_CopyFrom_RepeatedFiled(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            var filedName = field.Name;
            // Containers copy through their own CopyFrom, which receives the other container by
            // ref.
            fw.Write(filedName + ".CopyFrom(ref other." + filedName + ");");
        }

        private void WriteFun_WriteTo(ProtoMessage message, FileWriter fw)
        {
            // Fields are written in the order of message.Fields. Default values are skipped,
            // matching CalculateSize.
            fw.Write("public void WriteTo(CodedOutputStream output)");
            fw.Write("{");
            fw.Indent();
            foreach (var field in message.Fields)
            {
                if (field.IsRepeated == true || field.FieldType == FieldType.Bytes)
                {
                    WriteFun_WriteTo_RepeatedFiled(message, field, fw);
                }
                else
                {
                    WriteFun_WriteTo_Filed(message, field, fw);
                }
            }
            fw.Outdent();
            fw.Write("}");
            fw.Write("");
        }

        private void WriteFun_WriteTo_Filed(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            string filedName = field.Name;
            string filedOutput = "";

            string filedifCondition = "if (" + filedName;


            if (field.FieldType == FieldType.Int32)
            {
                filedifCondition += " != 0)";
                filedOutput = "output.WriteInt32(" + filedName + ");";
            }

            if (field.FieldType == FieldType.UInt32)
            {
                filedifCondition += " != 0)";
                filedOutput = "output.WriteUInt32(" + filedName + ");";
            }

            if (field.FieldType == FieldType.Int64)
            {
                filedifCondition += " != 0)";
                filedOutput = "output.WriteInt64(" + filedName + ");";
            }

            if (field.FieldType == FieldType.UInt64)
            {
                filedifCondition += " != 0)";
                filedOutput = "output.WriteUInt64(" + filedName + ");";
            }

            if (field.FieldType == FieldType.Bool)
            {
                filedifCondition += " != false)";
                filedOutput = "output.WriteBool(" + filedName + ");";
            }

            if (field.FieldType == FieldType.Enum)
            {
                filedifCondition += " != 0)";
                // The enum is written as its int value.
                filedOutput = "output.WriteEnum((int)" + filedName + ");";
            }

            // The string branch emits no WriteLength call, unlike the Message branch below.
            // CalculateSize still counts a length prefix for strings, and the write itself goes
            // through the string member's WriteTo.
            if (field.FieldType == FieldType.String)
            {
                filedifCondition += ".Length != 0)";
                filedOutput = filedName + ".WriteTo(output);";
            }

            // The wire type inside the tag is derived from FieldType. The tag is emitted as a
            // numeric literal.
            uint tag = WireFormat.MakeTag(field.Number, field.FieldType);

            if (field.FieldType == FieldType.Message)
            {
                // A nested message is written as its tag, then its length from CalculateSize, then
                // its body. The length must come before the body so a reader can bound the nested
                // read.
                filedifCondition += ".CalculateSize() != 0)";
                filedOutput = filedName + ".WriteTo(output);";
                fw.Write(filedifCondition);
                fw.Write("{");
                fw.Write("  output.WriteTag("+tag+");");
                fw.Write("  int length = " + filedName + ".CalculateSize();");
                fw.Write("  output.WriteLength(length);");
                fw.Write("  "+filedOutput);
                fw.Write("}");
            }
            else
            {
                fw.Write(filedifCondition);
                fw.Write("{");
                fw.Write("  output.WriteTag(" + tag + ");");
                fw.Write("  "+ filedOutput );
                fw.Write("}");
            }

        }

        private void WriteFun_WriteTo_RepeatedFiled(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            // The container receives the length-delimited tag and writes its elements itself.
            uint tag = WireFormat.MakeTag(field.Number, WireFormat.WireType.LengthDelimited);
            string filedName = field.Name;
            string filedOutput = "";

            string filedifCondition = "if (" + filedName;

            filedifCondition += ".GetCount() != 0)";
            filedOutput = filedName + ".WriteTo(output," + tag + ");";

            fw.Write(filedifCondition);
            fw.Write("{");
            fw.Write("  "+filedOutput);
            fw.Write("}");
        }

        private void WriteFun_ReadFrom(ProtoMessage message, FileWriter fw)
        {
            // The emitted loop reads tags until ReadTag returns 0 and dispatches on each tag
            // through a switch. Unknown tags fall to default and are skipped with SkipLastField.
            fw.Write("public void ReadFrom(CodedInputStream input)");
            fw.Write("{");
            fw.Write("  uint tag;");
            fw.Write("  while ((tag = input.ReadTag()) != 0)");
            fw.Write("  {");
            fw.Write("    switch(tag)");
            fw.Write("    {");
            fw.Write("      default:");
            fw.Write("        input.SkipLastField();");
            fw.Write("        break;");
            // The three Indent calls match the open method body, while body and switch body. The
            // three Outdent and brace pairs below close them in reverse order. Each field adds a
            // case label, so two fields with the same tag would give duplicate labels in the
            // generated code.
            fw.Indent();
            fw.Indent();
            fw.Indent();
            foreach (var field in message.Fields)
            {

                if (field.IsRepeated == true || field.FieldType == FieldType.Bytes)
                {
                    WriteFun_ReadFrom_RepeatedFiled(message, field, fw);
                }
                else
                {
                    WriteFun_ReadFrom_Filed(message, field, fw);
                }
            }
            fw.Outdent();
            fw.Write("}");
            fw.Outdent();
            fw.Write("}");
            fw.Outdent();
            fw.Write("}");
            fw.Write("");
        }

        private void WriteFun_ReadFrom_Filed(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            string filedName = field.Name;
            string filedInput = "";

            if (field.FieldType == FieldType.Int32)
            {
                filedInput = filedName + " = input.ReadInt32();";
            }

            if (field.FieldType == FieldType.UInt32)
            {
                filedInput = filedName + " = input.ReadUInt32();";
            }

            if (field.FieldType == FieldType.Int64)
            {
                filedInput = filedName + " = input.ReadInt64();";
            }

            if (field.FieldType == FieldType.UInt64)
            {
                filedInput = filedName + " = input.ReadUInt64();";
            }

            if (field.FieldType == FieldType.Bool)
            {
                filedInput = filedName + " = input.ReadBool();";
            }

            if (field.FieldType == FieldType.Enum)
            {
                // The raw int is cast to the enum's type name from field.TypeName.
                filedInput = filedName + " = ("+field.TypeName+")input.ReadEnum();";
            }

            if (field.FieldType == FieldType.String
                || field.FieldType == FieldType.Bytes)
            {
                filedInput = filedName + ".ReadFrom(input);";
            }
            
            // The case label is the same tag value that WriteTo emits for this field, so written
            // fields are matched on read.
            uint tag = WireFormat.MakeTag(field.Number, field.FieldType);
            // The nested read is bounded by pushing a limit of the prefixed length. This makes the
            // submessage's own tag loop stop at its end. The emitted code then checks that the
            // limit was exactly reached, else it throws TruncatedMessage, and finally restores the
            // outer limit.
            if (field.FieldType == FieldType.Message)
            {
                fw.Write("case " + tag + ":");
                fw.Write("{");
                fw.Write("  int length = input.ReadLength();");
                fw.Write("  int oldLimit = input.PushLimit(length);");
                fw.Write("  " + filedName + ".ReadFrom(input); ");
                fw.Write("  input.CheckReadEndOfStreamTag();");
                fw.Write("  if (!input.ReachedLimit)");
                fw.Write("  {");
                fw.Write("    throw InvalidProtocolBufferException.TruncatedMessage();");
                fw.Write("  }");
                fw.Write("  input.PopLimit(oldLimit);");
                fw.Write("  break;");
                fw.Write("}");
            }
            else if (field.FieldType == FieldType.String)
            {
                fw.Write("case " + tag + ":");
                fw.Write("{");
                fw.Write("  try");
                fw.Write("  {");
                fw.Write("    "+ filedInput);
                fw.Write("  }");
                fw.Write("  catch(Exception e)");
                fw.Write("  {");
                fw.Write("    string message = \"proto message string field [" + message.Name + "."+ filedName + "] parse error, \" + e.Message;");
                fw.Write("    throw new InvalidProtocolBufferException(message);");
                fw.Write("  }");
                fw.Write("  break;");
                fw.Write("}");
            }
            else
            {
                fw.Write("case " + tag + ":");
                fw.Write("{");
                fw.Write("  " + filedInput);
                fw.Write("  break;");
                fw.Write("}");
            }
        }

        private void WriteFun_ReadFrom_RepeatedFiled(ProtoMessage message, ProtoMessageField field, FileWriter fw)
        {
            // The case label only matches entries whose tag uses the length-delimited wire type.
            // Any other wire type for this field number falls to default and is skipped.
            uint tag =  WireFormat.MakeTag(field.Number, WireFormat.WireType.LengthDelimited);
            string filedName = field.Name;
            string filedInput = filedName + ".ReadFrom(input, " +tag + ");";

            //重复字段：如果是message,string,bytes类型
            //  可以直接通过ReadFrom 读进来
            if (field.FieldType == FieldType.String)
            {
                fw.Write("case " + tag + ":");
                fw.Write("{");
                fw.Write("  try");
                fw.Write("  {");
                fw.Write("    " + filedInput);
                fw.Write("  }");
                fw.Write("  catch(Exception e)");
                fw.Write("  {");
                fw.Write("    string message = \"proto message string field [" + message.Name + "." + filedName + "] parse error, \" + e.Message;");
                fw.Write("    throw new InvalidProtocolBufferException(message);");
                fw.Write("  }");
                fw.Write("  break;");
                fw.Write("}");
            }
            else
            {
                fw.Write("case " + tag + ":");
                fw.Write("{");
                fw.Write("  " + filedInput);
                fw.Write("  break;");
                fw.Write("}");
            }
        }

        private void WriteFun_ToString(ProtoMessage message, FileWriter fw)
        {
            // A message with no fields prints as "{ }".
            if (message.Fields.Count == 0)
            {
                fw.Write("public override string ToString()");
                fw.Write("{");
                fw.Write("  MessageFormat format = new MessageFormat();");
                fw.Write("  format.WriteLine(\"{ }\");");
                fw.Write("  return format.ToString();");
                fw.Write("}");
                fw.Write("");
                return;
            }

            fw.Write("public override string ToString()");
            fw.Write("{");
            fw.Write("  MessageFormat format = new MessageFormat();");
            fw.Write("  format.WriteLine(\"{\");");
            fw.Write("  format.Indent();");
            fw.Indent();

            // An index loop is used so the last field can be detected: its line ends with " }"
            // instead of ",". For example, fields a=1 and b=2 print "{", then "a : 1,", then "b :
            // 2 }".
            for (int i = 0; i < message.Fields.Count;i ++)
            {
                var field = message.Fields[i];
                bool islastField = i == message.Fields.Count - 1;
                if (field.IsRepeated == true || field.FieldType == FieldType.Bytes)
                {
                    WriteFun_ToString_RepeatedFiled(message, field, fw, islastField);
                }
                else
                {
                    WriteFun_ToString_Filed(message, field, fw, islastField);
                }
            }

            fw.Write("format.Outdent();");
            fw.Write("return format.ToString();");
            fw.Outdent();
            fw.Write("}");
            fw.Write("");
        }

        private void WriteFun_ToString_Filed(ProtoMessage message, ProtoMessageField field, FileWriter fw, bool islastField)
        {
            string lineEnd = "";
            if (field.FieldType == FieldType.Int32
              || field.FieldType == FieldType.UInt32
              || field.FieldType == FieldType.Int64
              || field.FieldType == FieldType.UInt64
              || field.FieldType == FieldType.Bool
                )
            {
                lineEnd = ",";
                if (islastField) lineEnd = " }";
                fw.Write("format.WriteLine(\"" + field.Name + " : \" + " + field.Name + ".ToString() + \""+lineEnd+"\");");
            }
            else if (field.FieldType == FieldType.Enum)
            {
                lineEnd = ",";
                if (islastField) lineEnd = " }";
                // Enums print their name followed by their number in parentheses, e.g. "color :
                // Red(2),".
                fw.Write("format.WriteLine(\"" + field.Name + " : \" + " + field.Name + ".ToString() + \"(\"+((int)" + field.Name + ").ToString() + \")" + lineEnd + "\");");
            }
            else if (field.FieldType == FieldType.String)
            {
                lineEnd = ",";
                if (islastField) lineEnd = " }";
                // String values are wrapped in escaped quotes in the output.
                fw.Write("format.WriteLine(\"" + field.Name + " : \\\"\" + " + field.Name + ".ToString() + \"\\\"" + lineEnd + "\");");
            }
            else if (field.FieldType == FieldType.Message)
            {
                // Non-last nested messages get no comma after their own ToString output.
                lineEnd = "";
                if (islastField) lineEnd = " }";
                fw.Write("format.WriteLine(\"" + field.Name + " : \" + " + field.Name + ".ToString() + \""+lineEnd+"\");");
            }
        }

        private void WriteFun_ToString_RepeatedFiled(ProtoMessage message, ProtoMessageField field, FileWriter fw, bool islastField)
        {
            string lineEnd = ",";
            if (islastField) lineEnd = " }";
            // Containers print through their own ToString, using the same comma or closing-brace
            // rule.
            fw.Write("format.WriteLine(\"" + field.Name + " : \" + " + field.Name + ".ToString() + \""+lineEnd+"\");");
        }


        #region ClassDesc

        /// <summary>
        /// Emits a plain class with the same fields. Here strings are typed as string, repeated and
        /// bytes fields become pre-created List&lt;T&gt; members, and message members are created
        /// with new so they start non-null.
        /// </summary>
        public void WriteClassDesc(ProtoMessage message, FileWriter fw)
        {
            fw.Write($"public class {message.Name}");
            fw.Write($"{{");

            fw.Indent();
            foreach (var field in message.Fields)
            {
                string filedTypeName = field.FieldType == FieldType.String ? "string" : field.GetFiledTypeNameInCSharp();

                //自定义属性
                if(InputParams.ClassNeedAttribute)
                {
                    fw.Write($"[BinarySerialize.BinSerializeMember({field.Number})]");
                }

                if (field.IsRepeated == true || field.FieldType == FieldType.Bytes)
                {
                    string line = string.Format("public List<{0}> {1} = new List<{0}>();", filedTypeName, field.Name);
                    fw.Write(line);
                }
                else if(field.FieldType == FieldType.Message)
                {
                    string line = string.Format("public {0} {1} = new {0}();", filedTypeName, field.Name);
                    fw.Write(line);
                }
                else
                {
                    string line = string.Format("public {0} {1};", filedTypeName, field.Name);
                    fw.Write(line);
                }
            }
            fw.Outdent();

            fw.Write($"}}");
            fw.Write($"");
        }

        #endregion
    }

}
