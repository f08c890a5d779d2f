using System.IO;
using LorvoTia.Common;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ReleaseFileReadsVersionsFromBinsReleaseTxt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "release-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "Bins"));
            File.WriteAllText(Path.Combine(dir, "Bins", "release.txt"),
                "2026-12-14 10:00\r\n17\r\n61\t2.1.0\thtmsu.bin\t0\r\n57\t1.4.2\tMasterRadio.bin\t1\r\n");

            ReleaseFile release = new ReleaseFile(dir);

            Assert.Equal("2.1.0", release.GetVersion(61));
            Assert.Equal("1.4.2", release.GetVersion(57, "MasterRadio.bin"));
            Assert.Equal("", release.GetVersion(57, "htmsu.bin"));
        }
    }
}
