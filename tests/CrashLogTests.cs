using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace TORREBEX.Tools.Tests
{
    public class CrashLogTests
    {
        private static string DayLog(string folder)
        {
            return Path.Combine(folder, "Unmanaged_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
        }

        /// <summary>
        /// Writes a line from a new application domain that reads its settings from configFile;
        /// gives the domain's base folder. Its ApplicationBase ends with a separator, as .NET
        /// Framework's always does (Mono keeps the one that the runner set, without it).
        /// </summary>
        private static string WriteInDomain(string configFile, string line)
        {
            string baseFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            AppDomain domain = AppDomain.CreateDomain("log", null, new AppDomainSetup { ApplicationBase = baseFolder, ConfigurationFile = configFile });
            try
            {
                domain.SetData("line", line);
                domain.DoCallBack(WriteLine);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
            return baseFolder;
        }

        private static void WriteLine()
        {
            UnmanagedLog.WriteLog((string)AppDomain.CurrentDomain.GetData("line"));
        }

        [Fact]
        public void WriteLog_appends_to_the_days_file_in_the_configured_folder_else_under_DumpRecord()
        {
            // Mono maps the code's backslashes only in absolute paths, so DumpPath is absolute here.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string config = folder + ".config";
            File.WriteAllText(config, "<configuration><appSettings><add key=\"DumpPath\" value=\"" + folder + "\" /></appSettings></configuration>");
            try
            {
                WriteInDomain(config, "configured");
                Assert.EndsWith("|configured" + Environment.NewLine, File.ReadAllText(DayLog(folder)));
            }
            finally
            {
                File.Delete(config);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }

            string line = "default " + Guid.NewGuid();
            string baseFolder = WriteInDomain(config, line);
            Assert.Contains("|" + line, File.ReadAllText(DayLog(Path.Combine(baseFolder, "DumpRecord"))));
        }

        /// <summary>Lays out EXCEPTION_POINTERS and EXCEPTION_RECORD for a code and analyses them.</summary>
        private static ExceptionInfo Analyze(uint code)
        {
            int size = IntPtr.Size;
            IntPtr record = Marshal.AllocHGlobal(8 + 3 * size + 16 * size);
            IntPtr pointers = Marshal.AllocHGlobal(2 * size);
            try
            {
                for (int i = 0; i < 8 + 3 * size + 16 * size; i++) Marshal.WriteByte(record, i, 0);
                Marshal.WriteInt32(record, 0, unchecked((int)code));
                Marshal.WriteIntPtr(record, 8 + size, new IntPtr(0x1234));
                Marshal.WriteIntPtr(pointers, 0, record);
                Marshal.WriteIntPtr(pointers, size, IntPtr.Zero);
                var info = new ExceptionInfo();
                try
                {
                    ExceptionHandle.DumpAnalyze(pointers, ref info);
                }
                catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
                {
                    // Here the analysis stops at VirtualQuery, the first Windows API it calls.
                }
                return info;
            }
            finally
            {
                Marshal.FreeHGlobal(record);
                Marshal.FreeHGlobal(pointers);
            }
        }

        [Fact]
        public void DumpAnalyze_describes_a_known_exception_code()
        {
            ExceptionInfo violation = Analyze(0xC0000005);
            Assert.Equal(new[] { "c0000005", "1234", "EXCEPTION_ACCESS_VIOLATION" }, new[] { violation.ExceptionCode, violation.ExceptionAddress, violation.InfoFromCode });
            Assert.Equal("栈溢出", Analyze(0xC00000FD).InfoFromCode);
            Assert.Null(Analyze(0xE0434352).InfoFromCode);
        }
    }
}
