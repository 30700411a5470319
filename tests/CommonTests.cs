/*
 * xUnit tests for the shared library. They cover command-line parsing into Information, sending
 * that information to a running copy over IPC, starting the photo program from its registered
 * path, reading sample-image and work lists from registered folders, and the install check of the
 * print program. Each test gets its own temporary folder and points XDG_CONFIG_HOME into it.
 * Dispose restores that variable and removes the registry keys and the folder, so tests don't see
 * each other's state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Common.ImageDisplay.CommandLine;
using Xunit;
using File = System.IO.File;

namespace Selnevel.QuickMenu.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so the constructor and Dispose run around every
    /// test.
    /// </summary>
    public class CommonTests : IDisposable
    {
        private const string PhotoKey = @"SOFTWARE\Selnevel\My Image Garden";
        /// <summary>
        /// A GUID in the name keeps folders from different instances apart.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "qm-common-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This may be null; Dispose passes it back, and setting null removes the variable.
        /// </summary>
        private readonly string _SavedConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public CommonTests()
        {
            Directory.CreateDirectory(_Folder);
            // The option file written by the photo program's launch ends up under this folder, as
            // checked later.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_Folder, "config"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _SavedConfigHome);
            // Passing false means a missing key is not an error, so cleanup also works for tests
            // that never created it.
            Registry.CurrentUser.DeleteSubKeyTree(PhotoKey, false);
            Registry.LocalMachine.DeleteSubKeyTree(PhotoKey, false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Selnevel\Easy-PhotoPrint EX", false);
            Directory.Delete(_Folder, true);
        }

        [Fact]
        public void CommandLineReadsEveryOption()
        {
            // The first element is the program path, and the lower-case "/update" is still
            // recognised, so option names are matched without regard to case.
            var information = new Information(new[] { "CNQMSWCS.exe", "/MainProcess", "1234", "/PrinterName", "Printer 1", "/ScannerName", "Scanner 1",
                "/Language", "ja-JP", "/Startup", "/update", "/Hidden", "/RestoreVisibility", "/Exit" });

            Assert.Equal(CmdLineType.Common, information.CommandLineType);
            Assert.Equal(1234, information.MainProcess);
            Assert.Equal(new[] { "Printer 1", "Scanner 1", "ja-JP" }, new[] { information.PrinterName, information.ScannerName, information.Language });
            Assert.True(information.IsStartupSpecified && information.IsUpdateSpecified && information.IsHiddenSpecified
                && information.IsRestoreVisibilitySpecified && information.IsExitSpecified);
            Assert.True(information.IsValid);
        }

        [Fact]
        public void CommandLineDropsMissingOrBadValues()
        {
            // "/PrinterName" is followed by another option, so it gets no value while "/Hidden"
            // still counts; "x" is not a number, so MainProcess stays 0; "-Exit" has the wrong
            // prefix and is ignored; the final "/Language" has nothing after it.
            var information = new Information(new[] { "CNQMSWCS.exe", "/PrinterName", "/Hidden", "/MainProcess", "x", "-Exit", "/Language" });

            Assert.False(information.IsPrinterNameSpecified);
            Assert.True(information.IsHiddenSpecified);
            Assert.Equal(0, information.MainProcess);
            Assert.False(information.IsExitSpecified);
            Assert.False(information.IsLanguageSpecified);
            Assert.True(Information.CreateExitInformation().IsExitSpecified);
        }

        [Fact]
        public void CommandLineReachesTheRunningShowcaseOverIpc()
        {
            var messenger = new Messenger();
            Information received = null;
            // The asserts read received after the host is disposed, so they rely on
            // SendInformation raising Received before it returns.
            messenger.Received += information => received = information;
            using (var host = new IpcHost(messenger, Messenger.IpcUri))
            {
                // The outer constructor copies an existing Information, so the test also checks
                // that the copy keeps the flags and values.
                host.Connect<Messenger>(Messenger.IpcUri).SendInformation(new Information(new Information(new[] { "CNQMSWCS.exe", "/RestoreVisibility", "/ScannerName", "S" })));
            }
            Assert.True(received.IsRestoreVisibilitySpecified);
            Assert.Equal("S", received.ScannerName);
        }

        [Fact]
        public void PhotoProgramStartsWithTheBuiltCommandAndOptionFile()
        {
            // With no AppPath registered yet, the program counts as not installed.
            Assert.False(MyImageGarden.IsInstalled);

            string application = Path.Combine(_Folder, "photo.sh");
            string record = Path.Combine(_Folder, "args.txt");
            // The shell script writes each argument it gets on its own line into the record file;
            // chmod then makes it executable.
            File.WriteAllText(application, "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + record + "'\n");
            Process.Start("chmod", "+x " + application).WaitForExit();
            using (var key = Registry.LocalMachine.CreateSubKey(PhotoKey))
                key.SetValue("AppPath", application);
            // The "/request" value under this key is the argument that RequestCreatingLists
            // passes, as the later assert on the record shows.
            using (var key = Registry.LocalMachine.CreateSubKey(PhotoKey + @"\LaunchOptions\Presentation"))
                key.SetValue("String", "/request");
            Assert.True(MyImageGarden.IsInstalled);

            // The template's placeholders are filled in: a printer name with a quote stays one
            // argument, a null scanner name becomes empty, and %OptionFilePath% becomes a file
            // holding the given image path.
            MyImageGarden.Execute("\"-p=%printerName%\" \"-s=%scannerName%\" \"-f=%OptionFilePath%\"", "P\"1", null, "/photos/a.jpg");
            // The recorder writes one argument a line.
            string[] args = WaitForRecord(record).Split('\n');
            Assert.Equal("-p=P\"1", args[0]);
            Assert.Equal("-s=", args[1]);
            // Substring(3) removes the "-f=" prefix.
            string optionFile = args[2].Substring(3);
            Assert.StartsWith(Path.Combine(_Folder, "config"), optionFile);
            Assert.Equal("/photos/a.jpg", File.ReadAllText(optionFile));

            File.Delete(record);
            // The requesting type is static state shared across tests, so it is cleared before and
            // after this check.
            MyImageGarden.RequestingType = 0;
            MyImageGarden.RequestCreatingLists();
            Assert.Equal("/request", WaitForRecord(record));
            // A single request sets both the Image and the Work flag.
            Assert.Equal(MyImageGarden.RequestType.Image | MyImageGarden.RequestType.Work, MyImageGarden.RequestingType);
            Assert.True(MyImageGarden.IsRequesting);
            MyImageGarden.RequestingType = 0;
        }

        [Fact]
        public void ImageAndWorkListsAreReadFromTheRegisteredFolders()
        {
            string image = Path.Combine(_Folder, "a.jpg");
            File.WriteAllBytes(image, new byte[] { 0xFF, 0xD8 });
            string unordered = Path.Combine(_Folder, "b.jpg");
            File.WriteAllBytes(unordered, new byte[] { 0xFF, 0xD8 });
            // Three entries: order 2 with an existing file, order 1 with a missing file, and one
            // with no displayOrder. The expected result drops the missing file.
            File.WriteAllText(Path.Combine(_Folder, "images.xml"),
                "<imageList><formRevision>1</formRevision><createTime>2026-01-01</createTime>"
                + "<info displayOrder=\"2\" type=\"image\"><originalPath>" + image + "</originalPath><launchMainAppInfo>-i</launchMainAppInfo></info>"
                + "<info displayOrder=\"1\" type=\"image\"><originalPath>" + image + ".missing</originalPath><launchMainAppInfo>-i</launchMainAppInfo></info>"
                + "<info type=\"image\"><originalPath>" + unordered + "</originalPath><launchMainAppInfo>-i</launchMainAppInfo></info>"
                + "</imageList>");
            // Two lists have numeric IDs in different years; the third has a non-numeric ID, and
            // the later year is expected to hold only "00002", so that list is left out.
            File.WriteAllText(Path.Combine(_Folder, "wklist00001.xml"), WorkList(image, "2025-05-01"));
            File.WriteAllText(Path.Combine(_Folder, "wklist00002.xml"), WorkList(image, "2026-03-01"));
            File.WriteAllText(Path.Combine(_Folder, "wklistABCDE.xml"), WorkList(image, "2026-03-01"));

            // No folder is registered yet, so the result is empty.
            Assert.Empty(MyImageGarden.GetSortedSampleImageListInformations());
            using (var key = Registry.LocalMachine.CreateSubKey(PhotoKey))
            {
                key.SetValue("FolderPathPictureList", _Folder);
                key.SetValue("FileNamePictureList", "images");
            }
            using (var key = Registry.CurrentUser.CreateSubKey(PhotoKey))
            {
                key.SetValue("FolderPathWorkList", _Folder);
                key.SetValue("FileNameWorkList", "wklist");
            }

            var samples = MyImageGarden.GetSortedSampleImageListInformations();
            // An entry without displayOrder keeps the default order and sorts first.
            Assert.Equal(new[] { unordered, image }, samples.Select(i => i.OriginalPath).ToArray());
            // The non-sample image list from this same file is expected to be empty.
            Assert.Empty(MyImageGarden.GetSortedImageListInformations());

            // Work lists are read only when reloaded, so this call comes before GetWorkListRecord.
            MyImageGarden.ReloadWorkLists();
            var record = MyImageGarden.GetWorkListRecord();
            Assert.Equal(new[] { 2025, 2026 }, record.Keys.ToArray());
            Assert.Equal("00002", record[2026].Single().ID);
        }

        [Fact]
        public void PrintProgramIsInstalledWhenItsRegisteredFileExists()
        {
            Assert.False(EasyPhotoPrintEx.IsInstalled);
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Selnevel\Easy-PhotoPrint EX"))
            {
                key.SetValue("AppPath", Path.Combine(_Folder, "missing.exe"));
                // A registered path that points to no file does not count; the test assembly's own
                // location is a file that exists.
                Assert.False(EasyPhotoPrintEx.IsInstalled);
                key.SetValue("AppPath", typeof(CommonTests).Assembly.Location);
            }
            Assert.True(EasyPhotoPrintEx.IsInstalled);
        }

        /// <summary>
        /// Builds a work-list document with one work entry holding one source image; createTime and
        /// workMonth both take the month argument.
        /// </summary>
        private static string WorkList(string image, string month)
        {
            return "<workList><formRevision>1</formRevision><createTime>" + month + "</createTime>"
                + "<info type=\"work\"><personName>Hanako</personName><workMonth>" + month + "</workMonth>"
                + "<thumbnailPath>" + image + "</thumbnailPath><originalPath>" + Path.GetDirectoryName(image) + "</originalPath>"
                + "<launchMainAppInfo>-w</launchMainAppInfo>"
                + "<src><info displayOrder=\"1\" type=\"srcimage\"><originalPath>" + image + "</originalPath><launchMainAppInfo>-s</launchMainAppInfo></info></src>"
                + "</info></workList>";
        }

        /// <summary>
        /// Polls up to 100 times at 50 ms, about 5 seconds, for the file to appear, then waits once
        /// more so the script can finish writing. If the file never appears, ReadAllText throws.
        /// Trim removes the trailing newline.
        /// </summary>
        private static string WaitForRecord(string path)
        {
            for (int i = 0; i < 100 && !File.Exists(path); i++)
                Thread.Sleep(50);
            Thread.Sleep(50);
            return File.ReadAllText(path).Trim();
        }
    }
}
