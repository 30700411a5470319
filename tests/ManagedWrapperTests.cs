/*
 * xUnit tests for the managed wrappers. They cover web manual URL building, survey counters
 * written to the file named by QM_SURVEY_LOG, saved sign-in details in the file named by
 * QM_CLAPI_STORE, conversion of raw error codes to enums, and closing wrappers that were never
 * opened. They also cover finding a printer's remote UI address through its registered TCP/IP
 * port. Environment variables, files and registry keys set up by a test are removed in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Selnevel.QuickMenu.ManagedWrapper;
using Selnevel.QuickMenu.ManagedWrapper.Manual;
using Xunit;
using CiGController = Selnevel.QuickMenu.ManagedWrapper.CiG.Controller;
using CiGError = Selnevel.QuickMenu.ManagedWrapper.CiG.Error;
using SurveyArticle = Selnevel.QuickMenu.ManagedWrapper.Survey.Article;
using SurveyController = Selnevel.QuickMenu.ManagedWrapper.Survey.Controller;
using SurveySettings = Selnevel.QuickMenu.ManagedWrapper.Survey.Settings;

namespace Selnevel.QuickMenu.Tests
{
    public class ManagedWrapperTests
    {
        [Fact]
        public void WebManualUrlsFillEveryPlaceholder()
        {
            // No language value is supplied, so LNG comes out empty in both URLs.
            var values = new Dictionary<Defines.UrlParameter, string>
            {
                { Defines.UrlParameter.OSVersion, "W10.0" },
                { Defines.UrlParameter.Device, "PR100" },
                { Defines.UrlParameter.HRI, "EU" },
            };

            WebManual detailed = Factory.GetWebManual(Defines.WebManualFunction.DetailedManual);
            // The fixed content path is part of the URL with its slash encoded as %2F.
            Assert.Equal("http://redirect.example/rd2.cgi?FNC=QM&OSV=W10.0&DEV=PR100&LNG=&CTN=CNT%2FTop.html", detailed.MakeUrl(values));
            Assert.False(detailed.HasInkRegionParameter());

            WebManual ink = Factory.GetWebManual(Defines.WebManualFunction.InkInformation);
            Assert.True(ink.HasInkRegionParameter());
            // The ink URL takes the HRI region value and has no OSV parameter.
            Assert.Equal("http://redirect.example/rd2.cgi?FNC=QM_INK&DEV=PR100&LNG=&HRI=EU", ink.MakeUrl(values));

            Assert.IsType<UsefulFunctions>(Factory.GetWebManual(Defines.WebManualFunction.UsefulFunctions));
            // A function value with no matching manual gives null instead of throwing.
            Assert.Null(Factory.GetWebManual((Defines.WebManualFunction)7));
        }

        [Fact]
        public void SurveyMarksReachTheLogFileOnlyWhileInitialized()
        {
            string path = Path.Combine(Path.GetTempPath(), "qm-survey-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("QM_SURVEY_LOG", path);
            try
            {
                // Before Initialize, marking and writing create no log file.
                SurveyController.MarkShowcaseButtonClick(SurveyArticle.ShowcaseButtonClick.DeleteMode);
                SurveyController.Write();
                Assert.False(File.Exists(path));

                SurveyController.Initialize(true);
                SurveyController.MarkShowcaseButtonClick(SurveyArticle.ShowcaseButtonClick.ListOpen);
                SurveyController.MarkShowcaseButtonClick(SurveyArticle.ShowcaseButtonClick.ListOpen);
                SurveyController.MarkShowcaseSettings(SurveyArticle.ShowcaseSettings.CreateWork, SurveySettings.State.On);
                SurveyController.MarkShowcaseSlideshowClick(SurveyArticle.ShowcaseSlideshowClick.Work, SurveyArticle.ShowcaseWorkClick.LessOrEqual2W);
                SurveyController.Write();
                SurveyController.Terminate();

                // After Terminate, the file holds exactly these four lines in this order; ListOpen
                // was marked twice.
                Assert.Equal(new[] { "2048 0 0 2 0 0", "1024 0 1 0 1 2", "512 0 2 1 0 0", "4096 0 4 1 0 0" }, File.ReadAllLines(path));
            }
            finally
            {
                Environment.SetEnvironmentVariable("QM_SURVEY_LOG", null);
                File.Delete(path);
            }
        }

        [Fact]
        public void SignInKeepsLoginInformationOnlyWhenItIsToBeRemembered()
        {
            string path = Path.Combine(Path.GetTempPath(), "qm-clapi-" + Guid.NewGuid().ToString("N") + ".dat");
            Environment.SetEnvironmentVariable("QM_CLAPI_STORE", path);
            try
            {
                string userName = null, password = null;
                bool isSaved = false;
                // The store file does not exist yet, so loading reports nothing saved.
                Assert.False(CiGController.LoadUserInformation(ref userName, ref password, ref isSaved));

                Assert.True(CiGController.SaveUserInformation("yamada", "pässwörd", true));
                Assert.True(CiGController.LoadUserInformation(ref userName, ref password, ref isSaved));
                // The non-ASCII password comes back unchanged, together with the saved flag.
                Assert.Equal(new object[] { "yamada", "pässwörd", true }, new object[] { userName, password, isSaved });

                Assert.True(CiGController.SaveUserInformation("yamada", "pässwörd", false));
                // Saving with the flag false means a later load reports nothing to restore.
                Assert.False(CiGController.LoadUserInformation(ref userName, ref password, ref isSaved));

                // The sign-in stand-in has no service, so no user is registered.
                Assert.False(CiGController.QueryUserRegistered());
            }
            finally
            {
                Environment.SetEnvironmentVariable("QM_CLAPI_STORE", null);
                File.Delete(path);
            }
        }

        [Fact]
        public void ErrorCodesConvertToTheirEnumsOrTheCatchAll()
        {
            // Codes with a matching member convert to it; any other value falls back to the
            // catch-all SDKError, and the same holds for Other and Unknown below.
            Assert.Equal(EID.Error.SDKQueueOffline, EID.ConvertInt32ToErrorCode(-2147483642));
            Assert.Equal(EID.Error.SDKError, EID.ConvertInt32ToErrorCode(12345));
            Assert.Equal(LC.Error.Offline, LC.ConvertWin32ErrorToErrorCode(537329673));
            Assert.Equal(LC.Error.Other, LC.ConvertWin32ErrorToErrorCode(5));
            Assert.Equal(LC.InkType.LC, LC.ConvertUInt32ToInkType(1));
            Assert.Equal(LC.InkType.Unknown, LC.ConvertUInt32ToInkType(9));
            Assert.Equal(CiGError.Maintenance, CiGController.ConvertUInt32ToErrorCode(0x4100));
        }

        [Fact]
        public void LibraryWrappersCloseCleanlyWhenNothingIsOpen()
        {
            // Closing and uninitializing a wrapper that was never opened must not throw, and its
            // properties keep their defaults.
            using (var eid = new EID())
            {
                Assert.False(eid.IsOpened);
                Assert.Equal(EID.Error.SDKError, eid.LastError);
                eid.Close();
                eid.Uninitialize();
                Assert.Equal(string.Empty, eid.PrinterName);
            }
            using (var lc = new LC())
            {
                Assert.False(lc.IsInitialized);
                lc.ClosePrinter();
                lc.Uninitialize();
                Assert.False(lc.IsOpened);
                Assert.Equal(LC.Error.Other, lc.LastError);
            }
            using (var help = new Help())
            {
                help.Close();
                // The loaded format still has the %OSV% placeholder, which is left for the caller
                // to fill in.
                Assert.StartsWith("http://help-redirect.example/rd2.cgi?FNC=QM_HELP&OSV=%OSV%", help.LoadURLFormat());
            }
        }

        [Fact]
        public void BidiRemoteUiAddressComesFromThePrintersTcpIpPort()
        {
            // These paths follow the Windows registry layout for printers and for Standard TCP/IP
            // ports.
            const string printerKey = @"SYSTEM\CurrentControlSet\Control\Print\Printers\QM Test Printer";
            const string portKey = @"SYSTEM\CurrentControlSet\Control\Print\Monitors\Standard TCP/IP Port\Ports\QM_TEST_PORT";
            try
            {
                using (var controller = new BidiController())
                {
                    string address = "unchanged";
                    // With no printer name set, the lookup cannot start.
                    Assert.Equal(REMOTEUI_RESULT.UNEXPECTED, controller.GetRuiAddress(ref address));

                    controller.TrgKey = "QM Test Printer";
                    // The printer key does not exist yet, so the search fails and the ref argument
                    // keeps its value.
                    Assert.Equal(REMOTEUI_RESULT.SEARCH_FAILED, controller.GetRuiAddress(ref address));
                    Assert.Equal("unchanged", address);

                    using (var printer = Registry.LocalMachine.CreateSubKey(printerKey))
                        printer.SetValue("Port", "QM_TEST_PORT");
                    using (var port = Registry.LocalMachine.CreateSubKey(portKey))
                        port.SetValue("IPAddress", "192.0.2.10");
                    // A bare IPv4 address is wrapped as an http URL ending with a slash.
                    Assert.Equal(REMOTEUI_RESULT.SEARCH_SUCCESS, controller.GetRuiAddress(ref address));
                    Assert.Equal("http://192.0.2.10/", address);

                    using (var port = Registry.LocalMachine.CreateSubKey(portKey))
                        port.SetValue("HostName", "2001:db8::1");
                    // Once HostName is set it is used instead of IPAddress, and an IPv6 address is
                    // put in brackets.
                    Assert.Equal(REMOTEUI_RESULT.SEARCH_SUCCESS, controller.GetRuiAddress(ref address));
                    Assert.Equal("http://[2001:db8::1]/", address);

                    using (var port = Registry.LocalMachine.CreateSubKey(portKey))
                        port.SetValue("HostName", "not an address");
                    // A HostName that is not an address gives INVALID_ADDRESS; the IPAddress value
                    // is not used in its place.
                    Assert.Equal(REMOTEUI_RESULT.INVALID_ADDRESS, controller.GetRuiAddress(ref address));
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(printerKey, false);
                Registry.LocalMachine.DeleteSubKeyTree(portKey, false);
            }
        }
    }
}
