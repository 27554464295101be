/*
 * Covers the software update check against the update-server script and the transfer of SDN
 * archives to the document-program script. UpdateServerStandIn writes its product lines to a temp
 * versions file, starts the script and waits for port 80. ConfirmSoftwareUpdate is then driven
 * through its popups by Ui.Script. SDN files are password-protected zips made by CreateSdnFile,
 * and the tests set DOCUMENT_PROGRAM_FOLDER before a transfer to choose where the document program
 * stores files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Forms.Application;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaConnector;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    /// <summary>stubs/update-server で更新サーバを演じます。</summary>
    internal sealed class UpdateServerStandIn : IDisposable
    {
        private readonly System.Diagnostics.Process process;

        /// <summary>product は版数ファイルの1行（PARTNUM VERSION [FILE]）です。</summary>
        public UpdateServerStandIn(params string[] products)
        {
            // The server listens on port 80 and is reached over the network, so it is only started
            // inside the loopback-only namespace.
            TestSupport.RequireLoopbackOnly();
            string versions = Path.GetTempFileName();
            // Each product string becomes one line of the versions file; with none the file is
            // empty.
            File.WriteAllLines(versions, products);
            this.process = TestSupport.Start("python3", Path.Combine(TestSupport.Root, "stubs", "update-server") + " " + versions);
            Assert.True(TestSupport.WaitFor(() => TestSupport.CanConnect(80), 10), "更新サーバの代役が起動しません");
        }

        public void Dispose()
        {
            this.process.Kill();
            this.process.WaitForExit();
        }
    }

    public class UpdateAndTransferTests
    {
        private static string[] Labels(Form form)
        {
            return Ui.Find<Label>(form).Select(l => l.Text).ToArray();
        }

        private static bool HasOkButton(Form form)
        {
            return Ui.Find<Button>(form).Any(b => b.Text == "O　K");
        }

        [Fact]
        public void UpdateCheckOffersNewerFirmwareThatThenReachesTheDevice()
        {
            string firmware = Path.Combine(Path.GetTempPath(), "dnx100_1.2.0.0.bin");
            File.WriteAllText(firmware, "DNX100 firmware 1.2.0.0");
            using (new UpdateServerStandIn("DNF1 " + VersionUtil.CurrentVersionR, "DNX100 1.2.0.0 " + firmware))
            using (new RunningDaemon("DNXUPDT0001:9501"))
            using (var form = new Form())
            {
                form.Show();
                string[] offered = null, done = null, after = null;
                // Three forms follow in order: the result list with an アップデート button, the
                // completion message with OK, and a fresh result list with nothing left to update,
                // closed with 閉じる.
                ProcessResult result = Ui.Script(() => new ApplicationController(form).ConfirmSoftwareUpdate(VersionCheckMode.Manual),
                    (f => f is VersionCheckResultPopup, f =>
                    {
                        offered = Labels(f);
                        Ui.Click(f, "アップデート");
                    }),
                    (f => HasOkButton(f), f =>
                    {
                        done = Labels(f);
                        Ui.Click(f, "O　K");
                    }),
                    (f => f is VersionCheckResultPopup, f =>
                    {
                        after = Labels(f);
                        Assert.DoesNotContain(Ui.Find<Button>(f), b => b.Text == "アップデート");
                        Ui.Click(f, "閉じる");
                    }));
                Assert.Equal(ProcessResult.Success, result);
                Assert.Contains("新しいバージョンがあります。", offered);
                Assert.Contains("1.0.0.0", offered);
                Assert.Contains("DNX100のアップデートが完了しました。", done);
                Assert.Contains("すべて最新のバージョンです。", after);
                // Reading the firmware version back through IPC shows the file reached the device.
                Assert.Equal("1.2.0.0", BriterelIpcClient.GetDeviceData("DNXUPDT0001").FirmwareVersion);
            }
        }

        [Fact]
        public void UpdateCheckShowsAnUnknownProductAndReportsAnUnreachableServerOnlyWhenAsked()
        {
            using (var form = new Form())
            {
                form.Show();
                string[] shown = null;
                // With no product lines the server has no versions, so the manual check shows the
                // not-retrieved notice.
                using (new UpdateServerStandIn())
                {
                    Ui.Script(() => new ApplicationController(form).ConfirmSoftwareUpdate(VersionCheckMode.Manual),
                        (f => f is VersionCheckResultPopup, f =>
                        {
                            shown = Labels(f);
                            Ui.Click(f, "閉じる");
                        }));

                    // 起動時の自動確認は、どの版も取得できなかった場合も終わります。
                    var auto = System.Threading.Tasks.Task.Run(() => new ApplicationController(form).ConfirmSoftwareUpdate(VersionCheckMode.Auto));
                    Assert.True(auto.Wait(30000), "起動時の自動確認が終わりません");
                    Assert.Equal(ProcessResult.Success, auto.Result);
                }
                Assert.Contains("取得できませんでした", shown);
                Assert.Contains("取得できなかったバージョンがあります。", shown);

                // 起動時の自動確認はログに残すだけで、利用者が求めた確認は画面で知らせます。
                Assert.Equal(ProcessResult.Fail, Ui.Script(() => new ApplicationController(form).ConfirmSoftwareUpdate(VersionCheckMode.Auto)));
                Assert.Equal(ProcessResult.Fail, Ui.Script(() => new ApplicationController(form).ConfirmSoftwareUpdate(VersionCheckMode.Manual),
                    (f => HasOkButton(f), f => Ui.Click(f, "O　K"))));
            }
        }

        /// <summary>ShotDocs フォルダに画像を入れた SDN ファイルを作ります。</summary>
        internal static string CreateSdnFile(string password, params string[] images)
        {
            // A random file name in the temp folder keeps archives from separate calls apart.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sdn");
            using (var zip = new ZipFile())
            {
                zip.Password = password;
                // Images go into the ShotDocs_0001 folder; with no images only the empty folder is
                // saved.
                zip.AddDirectoryByName("ShotDocs_0001");
                foreach (string image in images)
                {
                    zip.AddFile(image, "ShotDocs_0001");
                }
                zip.Save(path);
            }
            return path;
        }

        [Fact]
        public void DroppedShotDocsFileIsRegisteredWithTheDocumentProgram()
        {
            // 試験の設定ファイルの MiroviaLaunchPath は、出力フォルダに写した stubs/document-program を指します。
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Set before the drop, so the document program puts registered files into this fresh
            // folder.
            Environment.SetEnvironmentVariable("DOCUMENT_PROGRAM_FOLDER", folder);
            string sdn = CreateSdnFile(TransferShotDocsController.SdnPassword, TestSupport.CreateCardImage("shotdocs1"), TestSupport.CreateCardImage("shotdocs2"));
            using (var form = new MainForm())
            {
                form.Show();
                var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { sdn }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
                string[] message = null;
                // MainForm_DragDrop is invoked directly with the prepared drag data, and the
                // transfer ends in a message with an OK button.
                Ui.Script(() => typeof(MainForm).GetMethod("MainForm_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, e }),
                    (f => HasOkButton(f), f =>
                    {
                        message = Labels(f);
                        Ui.Click(f, "O　K");
                    }));
                Assert.Contains("転送が完了しました。", message);
            }
            // The file names are sorted before comparing, since GetFiles returns them in no set
            // order.
            Assert.Equal(new[] { "shotdocs1.jpg", "shotdocs2.jpg" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void TransferRefusesAWrongPasswordAndAnArchiveWithoutImagesAndReportsAFailedRegistration()
        {
            string image = TestSupport.CreateCardImage("shotdocs3");
            var controller = new TransferShotDocsController(null);
            // A wrong password returns Cancel directly, with no popup step needed.
            Assert.Equal(ProcessResult.Cancel, controller.Execute(CreateSdnFile("wrong", image)));
            // An archive holding only the empty ShotDocs folder also returns Cancel.
            Assert.Equal(ProcessResult.Cancel, Ui.Script(() => controller.Execute(CreateSdnFile(TransferShotDocsController.SdnPassword))));

            // 登録先のフォルダを作れないと、文書整理ソフトの代役は登録に失敗します。
            Environment.SetEnvironmentVariable("DOCUMENT_PROGRAM_FOLDER", image);
            // The result is Fail, reported through a message whose OK is pressed.
            Assert.Equal(ProcessResult.Fail, Ui.Script(() => controller.Execute(CreateSdnFile(TransferShotDocsController.SdnPassword, image)),
                (f => HasOkButton(f), f => Ui.Click(f, "O　K"))));
        }
    }
}
