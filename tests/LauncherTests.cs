using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Selnevel.QuickMenu.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void LauncherStartsMainProgramWithItsOwnArguments()
        {
            var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SolutionMenu.exe"), "/Language ja-JP /Startup")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (var process = Process.Start(start))
            {
                // The stand-in of CNQMMAIN.exe inherits the launcher's output, so the read ends when both have exited.
                string output = process.StandardOutput.ReadToEnd();
                Assert.Equal("CNQMMAIN started with: /Language ja-JP /Startup", output.Trim());
            }
        }
    }
}
