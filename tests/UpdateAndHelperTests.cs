using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Xunit;

namespace TORREBEX.Tools.Tests
{
    public class UpdateAndHelperTests
    {
        [Fact]
        public void Update_records_serialize_to_xml_and_back_and_clone()
        {
            Assert.Equal(FileUpdateMode.None, FileVersion.Deserialize(new FileVersion().Serialize()).UpdateMode);
            FileVersion version = FileVersion.Deserialize(new FileVersion { CurrentVersion = "2.1", UpdateMode = FileUpdateMode.ForceUpdate, LastForceUpdateVersion = "2.0" }.Serialize());
            Assert.Equal(new object[] { "2.1", FileUpdateMode.ForceUpdate, "2.0" }, new object[] { version.CurrentVersion, version.UpdateMode, version.LastForceUpdateVersion });
            Assert.Null(FileVersion.Deserialize("not xml"));

            var versions = new UpdateVersions();
            versions.UpdateVersion.Add(new UpdateVersionInfo { UpdateNo = "7", Version = "2.1", Path = "pkg/2.1", IsFullPackage = true, IsVAlid = true });
            UpdateVersionInfo item = UpdateVersions.Deserialize(versions.Serialize()).UpdateVersion.Single().Clone();
            Assert.Equal(new object[] { "7", "2.1", "pkg/2.1", true, true }, new object[] { item.UpdateNo, item.Version, item.Path, item.IsFullPackage, item.IsVAlid });
            Assert.Null(UpdateVersions.Deserialize("<FileVersion />"));

            var file = new WebUpdateFileInfo { FileName = "a.dll", FileId = 3, FileSize = 42, FileVersion = "1.0.0.3", FileMd5 = "m", Compressed = true };
            var serializer = new XmlSerializer(typeof(WebUpdateFileInfo));
            var writer = new StringWriter();
            serializer.Serialize(writer, file);
            var copy = ((WebUpdateFileInfo)serializer.Deserialize(new StringReader(writer.ToString()))).Clone();
            Assert.Equal(new object[] { "a.dll", 3, 42L, "1.0.0.3", "m", FileStatus.Update, true },
                new object[] { copy.FileName, copy.FileId, copy.FileSize, copy.FileVersion, copy.FileMd5, copy.Status, copy.Compressed });
        }

        [Fact]
        public void Update_text_escapes_control_and_non_ascii_characters_and_reads_them_back()
        {
            Assert.Equal("^00E9^1234^0009^x", UpdateCodeHelper.StrToUnicode("é1234\tx"));
            foreach (string text in new[] { "é1234", "éhello", "a\tb中文 c", "plain text" })
                Assert.Equal(text, UpdateCodeHelper.UnicodeToStr(UpdateCodeHelper.StrToUnicode(text)));
        }

        [Fact]
        public void WebClientEx_downloads_through_the_configured_proxy_with_its_credentials()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var proxy = new HttpListener();
            proxy.Prefixes.Add("http://*:" + port + "/");
            proxy.Start();
            string seenUrl = null, seenAuthorization = null;
            var serve = new Thread(() =>
            {
                // The first request is asked for credentials; the retry carries them.
                HttpListenerContext context = proxy.GetContext();
                context.Response.StatusCode = 407;
                context.Response.AddHeader("Proxy-Authenticate", "Basic realm=\"proxy\"");
                context.Response.Close();
                context = proxy.GetContext();
                seenUrl = context.Request.RawUrl;
                seenAuthorization = context.Request.Headers["Proxy-Authorization"];
                byte[] content = Encoding.UTF8.GetBytes("update list");
                context.Response.OutputStream.Write(content, 0, content.Length);
                context.Response.Close();
            });
            serve.Start();
            try
            {
                WebProxyHelper.CreateProxy("127.0.0.1:" + port + "|user|secret");
                Assert.Equal("update list", new WebClientEx { Timeout = 10000 }.DownloadString("http://updates.example/list.xml"));
                Assert.Equal("http://updates.example/list.xml", seenUrl);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("user:secret")), seenAuthorization);
            }
            finally
            {
                proxy.Close();
                serve.Join(1000);
            }
        }

        [Fact]
        public void Updater_messages_come_from_the_strings_resources()
        {
            PropertyInfo[] messages = typeof(Strings).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.Name.StartsWith("AutoUpdater_")).ToArray();
            Assert.Equal(8, messages.Length);
            foreach (PropertyInfo message in messages)
            {
                Assert.False(string.IsNullOrEmpty((string)message.GetValue(null)), message.Name);
                Assert.Equal(message.GetValue(null), HsLanguage.Translate(message.Name));
            }
        }

        private static bool OnThread(Func<bool> create)
        {
            bool result = false;
            var thread = new Thread(() => result = create());
            thread.Start();
            thread.Join();
            return result;
        }

        [Fact]
        public void SingleInstance_tells_the_first_copy_and_lets_go()
        {
            // Each copy runs on a thread of its own, which ends holding what it did not release.
            string name = "TORREBEX.Tools.Tests." + Guid.NewGuid();
            Assert.True(OnThread(() => { bool first = SingleInstance.CreateMutex(name); SingleInstance.ReleaseMutex(); return first; }));
            Assert.True(OnThread(() => SingleInstance.CreateMutex(name)));
            Assert.False(OnThread(() => { bool first = SingleInstance.CreateMutex(name); SingleInstance.ReleaseMutex(); return first; }));
        }

        [Fact]
        public void ProcessHelper_finds_a_process_by_id()
        {
            var infos = new[] { new UcfProcessInfo { ProcessID = 10 }, new UcfProcessInfo { ProcessID = 20 } }.ToList();
            Assert.Same(infos[1], ProcessHelper.FindProcessInfo(infos, 20));
            Assert.Null(ProcessHelper.FindProcessInfo(infos, 30));
            Assert.Null(ProcessHelper.FindProcessInfo(null, 10));
        }
    }
}
