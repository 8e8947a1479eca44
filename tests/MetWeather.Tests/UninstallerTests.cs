/*
 * Checks that Remove deletes the log file and the whole data folder, including nested subfolders
 * and their files, while keep.txt beside them survives. Both paths are static fields pointed at a
 * fresh random temp folder, so no real install is touched.
 */
using System.IO;
using Xunit;

namespace MetWeather.Tests
{
    public class UninstallerTests
    {
        [Fact]
        public void RemoveDeletesTheLogAndTheDataFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "data", "USAux", "Temp"));
            Directory.CreateDirectory(Path.Combine(dir, "data", "US"));
            File.WriteAllText(Path.Combine(dir, "data", "US", "1.gif"), "x");
            File.WriteAllText(Path.Combine(dir, "mwlog.txt"), "log");
            File.WriteAllText(Path.Combine(dir, "keep.txt"), "keep");

            Uninstaller.Program.pathAppLog = Path.Combine(dir, "mwlog.txt");
            Uninstaller.Program.pathAppRadar = Path.Combine(dir, "data");
            Uninstaller.Program.Remove();

            Assert.False(File.Exists(Path.Combine(dir, "mwlog.txt")));
            Assert.False(Directory.Exists(Path.Combine(dir, "data")));
            Assert.True(File.Exists(Path.Combine(dir, "keep.txt")));
        }
    }
}
