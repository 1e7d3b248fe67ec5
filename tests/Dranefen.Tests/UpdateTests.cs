/*
 * Reads the details of a product version from an XML file and checks how SerializableVersion
 * orders its parts and which number its constructor puts in which part.
 */
using System.IO;
using Dranefen.Update;
using Xunit;

namespace Dranefen.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void VersionDetailsAreReadFromAProductVersionFile()
        {
            using (TempFolder folder = new TempFolder())
            {
                string file = folder.File("version.xml");
                // The Product element becomes ProductName, Stage is read as the ReleaseStage value
                // of that name, and the Description sits under Content.
                File.WriteAllText(file, "<ProductVersion><Content><Description>Faster basket</Description></Content>"
                    + "<Product>Visions</Product><Stage>ReleaseCandidate</Stage><Version>2.1.0.7</Version></ProductVersion>");
                ProductVersion details = UpdateInfoManager.GetProductVersionDetails(file);
                Assert.Equal("Visions", details.ProductName);
                Assert.Equal(ReleaseStage.ReleaseCandidate, details.Stage);
                Assert.Equal("2.1.0.7", details.Version.ToString());
                Assert.Equal("Faster basket", details.Content.Description);
            }
        }

        [Fact]
        public void SerializableVersionOrdersByBuildBeforeRevision()
        {
            Assert.True(new SerializableVersion("1.0.1.0").CompareTo(new SerializableVersion("1.0.0.5")) > 0);
            Assert.Equal(3, new SerializableVersion(1, 2, 3, 4).Build);
        }
    }
}
