using System.IO;
using Xunit;

namespace OFMBundleMain.Tests
{
    public class ApplicationMetadataTests
    {
        [Fact]
        public void PackageNamesAndSizesComeFromTheBundleDataWithFallbacks()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file,
                "<BootstrapperApplicationData xmlns=\"http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData\">" +
                "<WixPackageProperties Package=\"OfmMsi\" DisplayName=\"OFM\" InstalledSize=\"2048\" PackageSize=\"many\" />" +
                "</BootstrapperApplicationData>");
            ApplicationMetadata metadata = new ApplicationMetadata();
            metadata.ReadFile(file);

            Assert.Equal("OFM", metadata.GetDisplayName("OfmMsi"));
            Assert.Equal("NetFx45", metadata.GetDisplayName("NetFx45"));
            Assert.Equal(2048, metadata.GetPackageSize("OfmMsi", "InstalledSize"));
            Assert.Equal(0, metadata.GetPackageSize("OfmMsi", "PackageSize"));
        }
    }
}
