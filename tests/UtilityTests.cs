/*
 * Checks the utility layer's registry helpers, version parsing and comparison, JPEG size reading,
 * and application folder and version lookup. The registry tests write under one per-user test key
 * that Dispose removes after each test, as xUnit builds a new instance per test and disposes it
 * afterwards; the other tests use a temporary file or the running test assembly as input.
 */
using System;
using System.IO;
using System.Windows;
using Selnevel.QuickMenu.Utility;
using Xunit;
using UtilityVersion = Selnevel.QuickMenu.Utility.Version;
using UtilityRegistry = Selnevel.QuickMenu.Utility.Registry;

namespace Selnevel.QuickMenu.Tests
{
    public class UtilityTests : IDisposable
    {
        private const string TestKey = @"Software\Selnevel\QuickMenuTests";

        /// <summary>
        /// Passing false lets the cleanup run even after tests that never created the key.
        /// </summary>
        public void Dispose()
        {
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(TestKey, false);
        }

        [Fact]
        public void RegistryValuesKeepTheirKindAndFallBackToDefault()
        {
            // A null value is accepted by the setter and reads back as an empty string, while the
            // string and the int keep their own types.
            UtilityRegistry.SetCurrentUserValue(TestKey, "Text", "abc");
            UtilityRegistry.SetCurrentUserValue(TestKey, "Number", 5);
            UtilityRegistry.SetCurrentUserValue(TestKey, "Empty", null);

            Assert.Equal("abc", UtilityRegistry.GetCurrentUserValue(TestKey, "Text"));
            Assert.Equal(5, UtilityRegistry.GetCurrentUserValue(TestKey, "Number"));
            Assert.Equal(string.Empty, UtilityRegistry.GetCurrentUserValue(TestKey, "Empty"));
            // The default is returned when the value can't be read, here because the key doesn't
            // exist; with no default the result is null, as after the delete below.
            Assert.Equal("none", UtilityRegistry.GetCurrentUserValue(TestKey + @"\Missing", "Text", "none"));
            Assert.True(UtilityRegistry.IsCurrentUserKeyExists(TestKey));

            // Deleting the same value twice must not throw, so callers need not check for it
            // first.
            UtilityRegistry.DeleteCurrentUserValue(TestKey, "Text");
            UtilityRegistry.DeleteCurrentUserValue(TestKey, "Text");
            Assert.Null(UtilityRegistry.GetCurrentUserValue(TestKey, "Text"));
        }

        [Fact]
        public void WindowPositionRoundTripsOnlyWhenBothCoordinatesExist()
        {
            // Before anything is written the point is null, not the origin.
            Assert.Null(UtilityRegistry.GetCurrentUserPoint(TestKey, "X", "Y"));

            // 12.7 reads back as 12, so the fraction is dropped rather than rounded up to 13; the
            // negative Y comes back unchanged.
            UtilityRegistry.SetCurrentUserPoint(TestKey, "X", "Y", new Point(12.7, -3));
            Assert.Equal(new Point(12, -3), UtilityRegistry.GetCurrentUserPoint(TestKey, "X", "Y"));

            // Removing only Y makes the whole point null, so a half-stored position is never
            // returned.
            UtilityRegistry.DeleteCurrentUserValue(TestKey, "Y");
            Assert.Null(UtilityRegistry.GetCurrentUserPoint(TestKey, "X", "Y"));
        }

        [Fact]
        public void VersionParseNeedsMajorAndMinorAndComparesByFigures()
        {
            var info = new UtilityVersion.Information();
            // A lone major figure and a non-numeric minor both fail to parse.
            Assert.False(UtilityVersion.ParseVersion("1", ref info));
            Assert.False(UtilityVersion.ParseVersion("1.x", ref info));
            // Clear empties the Information passed by ref before it is reused for the next parse.
            info.Clear();
            // More than four figures still parse; only the first four are kept, as ToString shows.
            Assert.True(UtilityVersion.ParseVersion("2.3.4.5.6", ref info));
            Assert.Equal("2.3.4.5", info.ToString());

            // The VersionFigure argument sets how many figures take part: versions differing in
            // the fourth give -1 for Quadruple and 0 for Triple.
            Assert.Equal(-1, UtilityVersion.CompareVersion("1.2.3.4", "1.2.3.5", UtilityVersion.VersionFigure.Quadruple));
            Assert.Equal(0, UtilityVersion.CompareVersion("1.2.3.4", "1.2.3.5", UtilityVersion.VersionFigure.Triple));
            // Figures compare as numbers, so 10 ranks above 9 where a text comparison would put it
            // below.
            Assert.Equal(1, UtilityVersion.CompareVersion("1.10", "1.9", UtilityVersion.VersionFigure.Double));
            // An unparsable version ranks below any valid one, on either side of the comparison.
            Assert.Equal(1, UtilityVersion.CompareVersion("1.0", "bad", UtilityVersion.VersionFigure.Quadruple));
            Assert.Equal(-1, UtilityVersion.CompareVersion("bad", "1.0", UtilityVersion.VersionFigure.Quadruple));
        }

        [Fact]
        public void JpegSizeIsReadFromTheFrameHeader()
        {
            string path = Path.GetTempFileName();
            try
            {
                // Only marker segments and no image data are written; GetJpegSize takes the size
                // from the frame header alone.
                File.WriteAllBytes(path, new byte[]
                {
                    0xFF, 0xD8,
                    0xFF, 0xE0, 0x00, 0x04, 0x00, 0x00,
                    0xFF, 0xC0, 0x00, 0x11, 0x08, 0x01, 0x90, 0x02, 0x58, 0x03,
                });
                Assert.Equal(new Size(600, 400), Selnevel.QuickMenu.Utility.Image.GetJpegSize(path));

                File.WriteAllBytes(path, new byte[] { 0x00, 0x01 });
                // Bytes that don't form a JPEG make the reader throw FileFormatException rather
                // than return a size.
                Assert.Throws<FileFormatException>(() => Selnevel.QuickMenu.Utility.Image.GetJpegSize(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FolderPathHoldsUtilityAndGetVersionReadsTheFileVersion()
        {
            // FolderPath is expected to be the folder that holds CNQMUTIL.dll.
            Assert.True(File.Exists(Path.Combine(Selnevel.QuickMenu.Utility.Application.FolderPath, "CNQMUTIL.dll")));
            // A null path yields an all-zero version rather than an exception.
            Assert.Equal("0.0.0.0", Selnevel.QuickMenu.Utility.Application.GetVersion(null).ToString());

            string path = typeof(UtilityTests).Assembly.Location;
            var expected = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
            // Only the major part is compared with the file version read from the test assembly
            // itself.
            Assert.Equal(expected.FileMajorPart, Selnevel.QuickMenu.Utility.Application.GetVersion(path).Major);
        }
    }
}
