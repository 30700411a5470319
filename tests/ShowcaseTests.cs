/*
 * Exercises the showcase feature's static user settings, transition duration table, pipe reply
 * code, deletion request files and exit survey through their public members. The tests share
 * process-wide state: the per-user registry key, the static User settings, and environment
 * variables that redirect where files are written. Each test therefore clears or saves that state
 * first and restores or deletes it in a finally block. The registry key is removed both before and
 * after use, so defaults are seen from an empty key and nothing carries into later runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Microsoft.Win32;
using Selnevel.QuickMenu.Showcase;
using Selnevel.QuickMenu.Showcase.DeletionFile;
using Selnevel.QuickMenu.Showcase.Settings;
using Selnevel.QuickMenu.Showcase.Transition;
using Selnevel.VeinApp.Common.Utilities;
using Xunit;
using TransitionType = Selnevel.QuickMenu.Showcase.Transition.Type;

namespace Selnevel.QuickMenu.Tests
{
    public class ShowcaseTests
    {
        /// <summary>
        /// Per-user registry key the User settings are stored under; the tests delete the whole
        /// tree to get back to defaults.
        /// </summary>
        private const string ShowcaseKey = @"SOFTWARE\Selnevel\IJ Image Display";

        [Fact]
        public void UserSettingsFallBackToDefaultsAndKeepStoredValues()
        {
            try
            {
                // Passing false makes the delete do nothing when the key is absent, so a clean
                // machine doesn't fail here; with the key gone, each getter must return its
                // built-in default.
                Registry.CurrentUser.DeleteSubKeyTree(ShowcaseKey, false);
                Assert.True(User.EnableCreatingProposal);
                Assert.True(User.StartWhenQuickMenuStarts);
                Assert.False(User.ClearCache);
                Assert.Null(User.LastRequestDate);

                // Comparing Ticks below checks that the stored instant isn't shifted, while
                // ignoring whether the Kind comes back as Utc.
                var date = new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Utc);
                User.EnableCreatingProposal = false;
                User.StartWhenQuickMenuStarts = false;
                User.ClearCache = true;
                User.LastRequestDate = date;
                Assert.False(User.EnableCreatingProposal);
                Assert.False(User.StartWhenQuickMenuStarts);
                Assert.True(User.ClearCache);
                Assert.Equal(date.Ticks, User.LastRequestDate.Value.Ticks);

                // The three transition settings are persisted by the explicit SaveTransition call
                // and then read straight from the key, so the test pins the integer each chosen
                // enum value is stored as.
                User.TransitionType = TransitionType.Zoom;
                User.Display = Display.Circumscribe;
                User.Speed = Speed.Slow;
                User.SaveTransition();
                using (var key = Registry.CurrentUser.OpenSubKey(ShowcaseKey))
                {
                    // GetValue returns boxed objects, so the expected array is object[] and each
                    // entry is compared as a boxed integer.
                    Assert.Equal(new object[] { 2, 1, 2 }, new[] { key.GetValue("Transition"), key.GetValue("AspectFixed"), key.GetValue("Speed") });
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(ShowcaseKey, false);
            }
        }

        /// <summary>
        /// Each row gives a speed and transition type with the expected total, effect-in and
        /// effect-out durations; at Normal speed SlideIn totals 21 while BlackOut totals only 3, so
        /// the type matters as much as the speed.
        /// </summary>
        [Theory]
        [InlineData(Speed.Fast, TransitionType.Fade, 9.0, 1.0, 1.0)]
        [InlineData(Speed.Normal, TransitionType.SlideIn, 21.0, 1.5, 0.0)]
        [InlineData(Speed.Slow, TransitionType.Proposal, 28.0, 2.0, 0.0)]
        [InlineData(Speed.Normal, TransitionType.BlackOut, 3.0, 1.5, 0.0)]
        public void DurationsFollowTransitionAndSpeed(Speed speed, TransitionType type, double total, double effectIn, double effectOut)
        {
            // User is static, so the speed is saved and restored in finally to keep later tests
            // from seeing this row's value.
            Speed saved = User.Speed;
            User.Speed = speed;
            try
            {
                // Calculate stores its results in DurationManager's static properties rather than
                // returning them, so the reads must follow the call.
                DurationManager.Calculate(type);
                Assert.Equal(new[] { total, effectIn, effectOut }, new[] { DurationManager.TotalDuration, DurationManager.EffectInDuration, DurationManager.EffectOutDuration });
            }
            finally
            {
                User.Speed = saved;
            }
        }

        [Fact]
        public async Task ReplyCodeCrossesTheNamedPipe()
        {
            // A unique pipe name keeps parallel or repeated runs from connecting to another test's
            // server.
            string pipeName = "QuickMenuTests" + Guid.NewGuid().ToString("N");
            using (var server = PipeUtilities.GetNamedPipeServerStreamManager(pipeName))
            using (var cancel = new ManualResetEvent(false))
            {
                // The client runs on a pool thread so the server can block in WaitForConnect at
                // the same time; connecting and writing on the test thread would stall.
                var sender = Task.Run(() =>
                {
                    using (var client = PipeUtilities.GetNamedPipeClientStreamManager(pipeName))
                    {
                        Assert.True(client.ConnectServer(5000));
                        Assert.True(client.WriteBytes(cancel, BinaryUtilities.Int32ToBinary(-2)));
                    }
                });

                Assert.True(server.WaitForConnect(cancel));
                byte[] data;
                Assert.True(server.ReadBytes(cancel, out data));
                // Awaiting the task after the read rethrows any assertion failure raised on the
                // client thread, which would otherwise go unseen.
                await sender;

                // The receiver reads the code the way MessageReceiver does.
                Assert.Equal(((int)Common.MyImageGarden.ResultCode.ESREQUESTIMAGELISTRESULTFAILED).ToString(), BitConverter.ToInt32(data, 0).ToString());
            }
        }

        [Fact]
        public void DeletionRequestListsSomeWorksOrAll()
        {
            // XDG_CONFIG_HOME is pointed at a fresh temporary folder, which the StartsWith check
            // below shows is where the request file is created.
            string folder = Path.Combine(Path.GetTempPath(), "qm-showcase-" + Guid.NewGuid().ToString("N"));
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            try
            {
                // Three paths with an empty one in the middle produce two fileInfo elements below,
                // so empty entries are skipped.
                var some = new WorkInformation(false, new[] { @"C:\works\a.xml", "", @"C:\works\b.xml" });
                some.CreateRequestFile();
                Assert.StartsWith(folder, some.RequestFilePath);
                var document = new XmlDocument();
                document.Load(some.RequestFilePath);
                Assert.Equal("delete", document.SelectSingleNode("command/fileInfoList/@type").Value);
                Assert.Equal(2, document.SelectNodes("command/fileInfoList/fileInfo").Count);

                // With the all flag set the list may be null; the file's type becomes deleteAll
                // and it carries no fileInfo entries.
                var all = new WorkInformation(true, null);
                all.CreateRequestFile();
                document.Load(all.RequestFilePath);
                Assert.Equal("deleteAll", document.SelectSingleNode("command/fileInfoList/@type").Value);
                Assert.Equal(0, document.SelectNodes("command/fileInfoList/fileInfo").Count);

                // DeleteRequestFile removes the file from disk while RequestFilePath still returns
                // its path.
                all.DeleteRequestFile();
                Assert.False(File.Exists(all.RequestFilePath));
                // Asking for specific works with an empty list is rejected at construction, before
                // any file is written.
                Assert.Throws<ArgumentException>(() => new WorkInformation(false, new string[0]));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                // Delete with true removes the folder and every file left in it; the Exists check
                // avoids an exception if nothing was created.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SurveyRecordsTheSettingsAndWorkCountsOnExit()
        {
            // QM_SURVEY_LOG redirects the survey output to this unique temporary file, which the
            // test then reads line by line.
            string path = Path.Combine(Path.GetTempPath(), "qm-survey-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("QM_SURVEY_LOG", path);
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(ShowcaseKey, false);
                // With the settings key removed and Initialize not yet called, SetDataForExit
                // reports false.
                Assert.False(Survey.SetDataForExit());

                // Initialize must come before SetDataForExit for it to return true; Write then
                // resets IsSurveyInitialized to false.
                Survey.Initialize();
                User.StartWhenQuickMenuStarts = false;
                User.UseUserPhotos = true;
                Assert.True(Survey.SetDataForExit());
                Survey.Write();
                Assert.False(Survey.IsSurveyInitialized);

                // Start with the menu off, proposals on, then the six work count buckets (no works).
                var lines = File.ReadAllLines(path);
                // Take(2) compares only the first two lines, so the lines after them don't affect
                // this check.
                Assert.Equal(new[] { "1024 0 0 0 1 1", "1024 0 1 0 1 2" }, lines.Take(2));
                // Indexes 2 and 7 are the first and last of the six bucket lines; their third
                // field runs from 0 to 5 and their last field is 0 since there are no works.
                Assert.Equal(new[] { "8192 0 0 0 1 0", "8192 0 5 0 1 0" }, new[] { lines[2], lines[7] });
            }
            finally
            {
                // The photo setting is turned off again and the log variable cleared before the
                // key and log file are removed.
                User.UseUserPhotos = false;
                Environment.SetEnvironmentVariable("QM_SURVEY_LOG", null);
                Registry.CurrentUser.DeleteSubKeyTree(ShowcaseKey, false);
                File.Delete(path);
            }
        }
    }
}
