using System;
using System.IO;
using EvvaTor;
using Xunit;

namespace Tests
{
    public class MemberDbTests
    {
        [Fact]
        public void NeueDatenbankWirdAngelegtUndGelesen()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mdb" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "autoren.db");
            TALDENOData data = new TALDENOData(file, true);
            Assert.True(File.Exists(file));
        }
    }
}
