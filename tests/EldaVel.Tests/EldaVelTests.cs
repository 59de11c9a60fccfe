/*
 * Checks the EldaVel helpers FileUtil and DebugUtil against real files on disk. Each test works in
 * a fresh folder named with a GUID, under the temp path or the base directory, so runs and tests
 * never share files.
 */
using System;
using System.IO;
using EldaVel;
using Xunit;

namespace EldaVel.Tests
{
    public class EldaVelTests
    {
        private static string NewTempDir()
        {
            // The "N" format gives 32 hex digits with no hyphens.
            string dir = Path.Combine(Path.GetTempPath(), "eldavel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void GetFileName_TakesTheNameAfterTheLastBackslash()
        {
            Assert.Equal("a.txt", FileUtil.getFileName("C:\\docs\\sub\\a.txt"));
            // A name with no backslash comes back whole.
            Assert.Equal("a.txt", FileUtil.getFileName("a.txt"));
        }

        [Fact]
        public void GetExt_UpperCasesTheExtensionAsTheEnumNamesIt()
        {
            // The extension is matched upper-cased, so ".pdf" gives "PDF"; a name with no
            // extension gives ETC's name.
            Assert.Equal(EXTTYPE.PDF.ToString(), FileUtil.GetExt("c:\\a.pdf"));
            Assert.Equal(EXTTYPE.JPG.ToString(), FileUtil.GetExt("c:\\photo.jpg"));
            Assert.Equal(EXTTYPE.ETC.ToString(), FileUtil.GetExt("c:\\README"));
        }

        [Fact]
        public void FileCopy_OverwritesTheTargetAndSkipsAMissingSource()
        {
            string dir = NewTempDir();
            string source = Path.Combine(dir, "config.xml");
            string target = Path.Combine(dir, "backup.xml");
            File.WriteAllText(source, "new");
            File.WriteAllText(target, "old");

            FileUtil.FileCopy(source, target);
            Assert.Equal("new", File.ReadAllText(target));

            // The source is missing here, so the target must still read "new": FileCopy neither
            // throws nor truncates it.
            FileUtil.FileCopy(Path.Combine(dir, "missing.xml"), target);
            Assert.Equal("new", File.ReadAllText(target));
        }

        [Fact]
        public void CreateDir_CreatesTheFolderAndLeavesAnExistingOne()
        {
            string dir = Path.Combine(NewTempDir(), "data_backup");

            FileUtil.CreateDir(dir);
            File.WriteAllText(Path.Combine(dir, "kept.txt"), "x");
            // A second call on an existing folder must leave its contents in place.
            FileUtil.CreateDir(dir);

            Assert.True(File.Exists(Path.Combine(dir, "kept.txt")));
        }

        [Fact]
        public void Log_AppendsItsLineToTodaysFileInTheFolder()
        {
            string folder = "log-" + Guid.NewGuid().ToString("N");
            // The test creates the folder under the base directory itself, since that is where it
            // reads the log back.
            FileUtil.CreateDir(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder));
            DebugUtil.setFolder(folder);
            try
            {
                DebugUtil.Log("first");
                DebugUtil.Log("second");
            }
            finally
            {
                // Reset in finally, so later logging is not left pointed at this test's folder
                // even if Log throws.
                DebugUtil.setFolder(null);
            }

            // The log is named by today's date in yyyyMMdd form with a .log extension.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder, DateTime.Now.ToString("yyyyMMdd") + ".log");
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            // Only the tail is checked, because each line carries a prefix before the space that
            // the test does not fix.
            Assert.EndsWith(" first", lines[0]);
            Assert.EndsWith(" second", lines[1]);
        }
    }
}
