/*
 * xUnit tests for the installer. They cover parsing its command line, sending the parsed result to
 * a running copy over IPC, building install URLs from registry values or resource defaults, and
 * storing the per-user consent flag. Tests that write registry keys remove them in finally blocks,
 * so a failing assert does not leave values behind for later tests.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Selnevel.QuickMenu.Installer;
using Selnevel.QuickMenu.Installer.CommandLine;
using Xunit;

namespace Selnevel.QuickMenu.Tests
{
    public class InstallerTests
    {
        private const string QuickMenuKey = @"SOFTWARE\Selnevel\Quick Menu";

        [Fact]
        public void CommandLineReadsEveryOption()
        {
            // Each option with a value takes the next element; "/Exit" is a flag on its own.
            var information = new Information(new[] { "CNQMINST.exe", "/Language", "ja-JP", "/ApplicationType", "EPPX", "/Exit" });

            Assert.Equal(CmdLineType.Common, information.CommandLineType);
            Assert.Equal("ja-JP", information.Language);
            Assert.True(information.IsLanguageSpecified);
            Assert.Equal("EPPX", information.ApplicationType);
            Assert.True(information.IsApplicationTypeSpecified);
            Assert.True(information.IsExitSpecified);
            Assert.True(information.IsValid);
        }

        [Fact]
        public void CommandLineDropsMissingValuesAndUnknownOptions()
        {
            // Both options lack values, so neither counts and the information is invalid.
            var missing = new Information(new[] { "CNQMINST.exe", "/ApplicationType", "/Language" });
            Assert.False(missing.IsApplicationTypeSpecified);
            Assert.False(missing.IsLanguageSpecified);
            Assert.False(missing.IsValid);

            // The unknown "/Foo" and its value are skipped without disturbing later options, and
            // "-Exit" is ignored because of its prefix.
            var unknown = new Information(new[] { "CNQMINST.exe", "/Foo", "bar", "-Exit", "/Language", "en-US" });
            Assert.Equal("en-US", unknown.Language);
            Assert.False(unknown.IsExitSpecified);

            var none = new Information(new[] { "CNQMINST.exe" });
            // With only the program path, no command-line type can be chosen.
            Assert.Equal(CmdLineType.Unknown, none.CommandLineType);
        }

        [Fact]
        public void CommandLineReachesTheRunningCopyOverIpc()
        {
            var sent = new Information(new[] { "CNQMINST.exe", "/Language", "fr-FR", "/Exit" });
            var messenger = new Messenger();
            Information received = null;
            messenger.Received += information => received = information;
            using (var host = new IpcHost(messenger, Messenger.IpcUri))
            {
                host.Connect<Messenger>(Messenger.IpcUri).SendInformation(sent);
            }
            // The received object differs from the one sent, so the values arrive as a copy
            // through the channel.
            Assert.NotSame(sent, received);
            Assert.Equal(new object[] { "fr-FR", true, true }, new object[] { received.Language, received.IsLanguageSpecified, received.IsExitSpecified });
        }

        [Fact]
        public void InstallUrlsComeFromRegistryOrResourceDefaults()
        {
            // Built from the running OS version, for example major 10 and minor 0 give "W10.0".
            string osVersion = string.Format("W{0}.{1}", Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor);
            try
            {
                // With no registry values, the default server and language "en" are used, and RES
                // and ARA stay empty.
                Assert.Equal("http://localhost/redirect?FNC=QM_INSTALL_MIG&RES=&ARA=&LNG=en&OSV=" + osVersion, WebLink.GetMIGInstallInformation());

                using (var user = Registry.CurrentUser.CreateSubKey(QuickMenuKey))
                {
                    user.SetValue("RedirectServerUrl", "http://127.0.0.1:8080/rd");
                    user.SetValue("LanguageCode", "ja");
                }
                using (var machine = Registry.LocalMachine.CreateSubKey(QuickMenuKey))
                {
                    machine.SetValue("RESIDENCE", "JP");
                    machine.SetValue("AREA", "Tokyo Area");
                    machine.SetValue("LanguageCode", "de");
                }
                // The user key supplies server and language, the machine key supplies residence
                // and area, and the user's language wins over the machine's; the space in the area
                // is encoded as %20.
                Assert.Equal("http://127.0.0.1:8080/rd?FNC=QM_INSTALL_EPPEX&RES=JP&ARA=Tokyo%20Area&LNG=ja&OSV=" + osVersion, WebLink.GetEPPEXInstallInformation());

                // Without a user language, the machine's applies.
                using (var user = Registry.CurrentUser.CreateSubKey(QuickMenuKey))
                    user.DeleteValue("LanguageCode");
                // Once the user value is removed, the machine's language is used.
                Assert.Contains("&LNG=de&", WebLink.GetMIGInstallInformation());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(QuickMenuKey, false);
                Registry.LocalMachine.DeleteSubKeyTree(QuickMenuKey, false);
            }
        }

        [Fact]
        public void ConsentIsStoredPerUser()
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(QuickMenuKey, false);
                // The flag is null while nothing has been stored for the user.
                Assert.Null(WebLink.WasSendingInformationAgreed);
                WebLink.WasSendingInformationAgreed = true;
                Assert.True(WebLink.WasSendingInformationAgreed);
                WebLink.WasSendingInformationAgreed = null;
                // Setting null does not return the flag to its unset state; it reads back as
                // false.
                Assert.False(WebLink.WasSendingInformationAgreed);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(QuickMenuKey, false);
            }
        }
    }
}
