/*
 * Runs the generator's Program.Main inside the test process with command-line arguments, then
 * checks its exit code, its console text and the files it writes. Run resets the process-wide
 * descriptor registry and the class-attribute flag before each call, so that one run cannot leak
 * state into the next. It also captures the console and restores it even when Main throws. Every
 * test instance gets its own temporary output directory, which Dispose deletes.
 */
using System;
using System.IO;
using Xunit;

namespace ProtoCSStruct.Tests
{
    // Main runs one at a time: ProtoDescriptorAll and the console are process-wide.
    public class GeneratorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh directory.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory("protocsstruct").FullName;

        public void Dispose()
        {
            // The delete is recursive because some tests create subdirectories such as "plain".
            Directory.Delete(dir, true);
        }

        static (int, string) Run(params string[] args)
        {
            // Descriptors parsed by an earlier Main call would otherwise stay in the singleton and
            // mix into this run.
            Singleton<ProtoDescriptorAll>.Instance.AllProtoDescriptor.Clear();
            // This flag goes back to its default so that an option from an earlier run cannot
            // carry into this one.
            InputParams.ClassNeedAttribute = false;
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                return (Program.Main(args), output.ToString());
            }
            finally
            {
                // This is restored in finally, so a throwing Main still leaves later tests writing
                // to the real console.
                Console.SetOut(console);
            }
        }

        /// <summary>
        /// The full path is returned so it can be passed straight to Run as the proto argument.
        /// </summary>
        string WriteFile(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void Generate_WritesStructsEnumsAndFixedRepeatedStructs()
        {
            // The exact size, type name and buffer constant below pin the generated layout, so any
            // change in field sizes or padding shows up here. No class file is expected without
            // --genclasscfg.
            var (code, _) = Run("DBStatisticsData.proto", "--csharp_out=" + dir, "--namespace=Game.Structs");

            Assert.Equal(0, code);
            string messages = File.ReadAllText(Path.Combine(dir, "DBStatisticsData.cs"));
            Assert.Contains("namespace Game.Structs", messages);
            Assert.Contains("public struct DBStatisticsData : IStructMessage<DBStatisticsData>", messages);
            Assert.Contains("public const int SizeOf = 4672;", messages);
            Assert.Contains("public RepeatedFixedStructString16_8 MessageList;", messages);
            Assert.Contains("AccountRes = 12,", File.ReadAllText(Path.Combine(dir, "DBStatisticsDataEnum.cs")));
            string fixedRepeated = File.ReadAllText(Path.Combine(dir, "FixedRepeatedStruct.cs"));
            Assert.Contains("unsafe public struct FixedStructString16", fixedRepeated);
            Assert.Contains("const int BuffSize = 320;", fixedRepeated);
            Assert.False(File.Exists(Path.Combine(dir, "DBStatisticsDataClass.cs")));
        }

        [Theory]
        [InlineData("message A {\n  string name = 1;\n}", "stringlength need by string type at line 3")]
        [InlineData("message A {\n  string name = 1 [stringlength = 12];\n}", "stringlength need times with 8 at line 3")]
        [InlineData("message A {\n  string name = 1 [stringlength = 32776];\n}", "stringlength need in range 8 ~ 32768 at line 3")]
        [InlineData("message A {\n  repeated int32 ids = 1;\n}", "repeatedcount need by repeated field type at line 3")]
        [InlineData("message A {\n  repeated int32 ids = 1 [repeatedcount = 3];\n}", "repeatedcount need times with 2 at line 3")]
        [InlineData("message A {\n  Unknown u = 1;\n}", "unknow type Unknown")]
        [InlineData("message A {\n  int32 a = 1;\nmessage B {\n}", "start message B at line 4, but last message not end")]
        [InlineData("enum E {\n  E_A = 0;\nmessage B {\n}", "start message B at line 4, but last enum not end")]
        public void BadSchema_IsReportedWithExitCode1(string body, string message)
        {
            // Prepends the proto3 syntax line; without it the syntax check would fail before the
            // rule under test.
            var (code, output) = Run(WriteFile("Bad.proto", "syntax = \"proto3\";\n" + body), "--csharp_out=" + dir);

            Assert.Equal(1, code);
            Assert.Contains(message, output);
        }

        [Fact]
        public void BadInputs_AreReportedWithExitCode1()
        {
            string proto = WriteFile("Old.proto", "syntax = \"proto2\";\n");

            // Run without --csharp_out, the proto2 file is still refused for its syntax.
            var (code, output) = Run(proto);
            Assert.Equal(1, code);
            Assert.Contains("protocsstruct onlysupport proto3 syntax, at line 1", output);
            // The whole output is compared, so the message must be the only text printed.
            Assert.Equal((1, "outdir none not exist!\n"), Run(proto, "--csharp_out=none"));
            Assert.Equal((1, "proto file missing.proto not exist!\n"), Run("missing.proto"));
        }

        [Fact]
        public void GenClassCfg_WritesClassDescriptionsAndReadsBattleMessages()
        {
            // DBStatWeekly refers to DBIDValue, Unused is referenced by nothing, and BattleInfo
            // sits after the battle marker line.
            string proto = WriteFile("Game.proto", "syntax = \"proto3\";\n" +
                "message DBIDValue {\n  int32 id = 1;\n  int64 value = 2;\n}\n" +
                "message DBStatWeekly {\n  int64 lastWeeklyTime = 1;\n  DBIDValue prop1 = 2;\n  repeated int32 days = 3 [repeatedcount = 8];\n  bytes icon = 9 [repeatedcount = 8];\n}\n" +
                "message Unused { int32 a = 1; }\n" +
                "//**battle begin**//\n" +
                "message BattleInfo {\n  int32 battle_id = 1;\n}\n");
            // The comment line must be skipped; only DBStatWeekly is listed.
            string cfg = WriteFile("classes.cfg", "// messages that need a class\nDBStatWeekly\n");

            Assert.Equal(0, Run(proto, "--csharp_out=" + dir, "--genclasscfg=" + cfg, "-cna").Item1);
            string classes = File.ReadAllText(Path.Combine(dir, "GameClass.cs"));
            Assert.Contains("public class DBStatWeekly", classes);
            // DBIDValue is not listed in the cfg, so this checks that classes are also written for
            // the messages a listed one refers to.
            Assert.Contains("public class DBIDValue", classes);
            Assert.DoesNotContain("Unused", classes);
            // Fields with repeatedcount become List fields in the class, and the member attribute
            // keeps the field number.
            Assert.Contains("[BinarySerialize.BinSerializeMember(3)]\n    public List<int> Days = new List<int>();", classes);
            Assert.Contains("[BinarySerialize.BinSerializeMember(9)]\n    public List<byte> Icon = new List<byte>();", classes);
            Assert.Contains("public DBIDValue Prop1 = new DBIDValue();", classes);
            string structs = File.ReadAllText(Path.Combine(dir, "Game.cs"));
            // The two asserts expect the battle message's field name kept as written and the field
            // name of the earlier, unlisted message capitalised.
            Assert.Contains("public int battle_id;", structs);
            Assert.Contains("public int A;", structs);

            // A second run into a separate directory without the cfg shows that BattleInfo and the
            // class file come only from that option.
            string plain = Directory.CreateDirectory(Path.Combine(dir, "plain")).FullName;
            Assert.Equal(0, Run(proto, "--csharp_out=" + plain).Item1);
            Assert.DoesNotContain("BattleInfo", File.ReadAllText(Path.Combine(plain, "Game.cs")));
            Assert.False(File.Exists(Path.Combine(plain, "GameClass.cs")));
        }

        [Fact]
        public void SelfCheck_StructAndClassAgree()
        {
            // The single argument "test" makes Main run its own struct-versus-class check.
            var (code, output) = Run("test");

            Assert.Equal(0, code);
            Assert.Contains("struct and class agree", output);
        }
    }
}
