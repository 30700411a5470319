/*
 * Checks that the generated resource class returns the neutral strings, with one of them used as a
 * format template, and that a culture with no satellite assembly falls back to them.
 */
using System.Globalization;
using Xunit;
using Resources = LORRIVIO.Properties.Resources;

namespace Selnevel.QuickMenu.Tests
{
    public class LorrivioTests
    {
        [Fact]
        public void StringsResolveFromTheShippedResources()
        {
            Assert.Equal("Cancel", Resources.RESX_CANCEL);
            Assert.Equal("5 MB / 10 MB", string.Format(Resources.IDS_IJUPDATE_DOWNLOADING_MB, 5, 10));
            Assert.StartsWith("Version 1.0.0", Resources.RESX_DLGVERINFO_LITERAL_VERSION);

            // A culture that has no satellite assembly falls back to the neutral strings.
            Resources.Culture = new CultureInfo("ja-JP");
            try
            {
                Assert.Equal("OK", Resources.RESX_OK);
            }
            finally
            {
                // A null Culture makes the resource lookups follow the current UI culture again
                // for later tests.
                Resources.Culture = null;
            }
        }
    }
}
