/*
 * Drives a firmware update in three steps that must run in order. CheckNewVersion downloads and
 * parses the version file into FirmwareVersion, DownloadFile fetches the file it names and keeps
 * it only if its MD5 matches, and Update hands that file to UpgradeBase on a background thread.
 * DownloadFile throws if no version has been read, and Update throws if no file has passed its
 * checksum, so a skipped step fails at once. All results come back through callbacks.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace VelvoNix.FirmwareUpdate
{
    public enum FirmwareDownloadResult
    {
        DownloadFail,
        CheckSumFail,
        Success
    }

    public enum FirmwareUpdateResult
    {
        UpdateFail,
        Success
    }

    public class FirmwareUpdater
    {
        /// <summary>
        /// Path of the last download that passed its checksum; set only by DownloadFile and
        /// required by Update.
        /// </summary>
        private string downloadedFile;

        public FirmwareVersionXml FirmwareVersion { get; private set; }

        /// <summary>
        /// The base's upgrade from a firmware file, handed in by the program: true when the base
        /// took it.
        /// </summary>
        public Func<string, bool> UpgradeBase { get; set; }

        public void CheckNewVersion(Action<FirmwareVersionXml> checkCallBack)
        {
            try
            {
                // GetTempFileName creates an empty temporary file and returns its full path, which
                // the download then overwrites.
                string checkVersionFile = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());

                WebClient webClientChecker = new WebClient();
                webClientChecker.DownloadFileCompleted += (s, e) =>
                {
                    // A cancelled or failed download skips parsing, so FirmwareVersion keeps
                    // whatever an earlier check stored, and that value goes to the callback.
                    if (!e.Cancelled && e.Error == null)
                    {
                        // A version file that is not the expected XML leaves FirmwareVersion null.
                        try
                        {
                            string versionXml = File.ReadAllText(e.UserState.ToString());
                            FirmwareVersion = FirmwareVersionXml.FromXml(versionXml);
                        }
                        catch (Exception ex)
                        {
                            Common.Utility.GetLogger().Error(ex.Message, ex);
                        }
                    }
                    // Cleanup runs whether or not the download succeeded and before the callback,
                    // so the temporary file is gone by the time the caller hears back.
                    webClientChecker.Dispose();
                    File.Delete(checkVersionFile);

                    if (checkCallBack != null)
                        checkCallBack.Invoke(FirmwareVersion);
                };

                // The file path is also passed as user state, which the handler reads back as
                // e.UserState.
                webClientChecker.DownloadFileAsync(new Uri(BranoRo.ConstVariable.UpdateFirmwareLink), checkVersionFile, checkVersionFile);
            }
            catch (Exception ex)
            {
                Common.Utility.GetLogger().Error(ex.Message, ex);
                // Failures before the download starts, such as an invalid update address, reach
                // the callback as null right away instead of through the completed event.
                if (checkCallBack != null) checkCallBack.Invoke(null);
            }
        }

        public void DownloadFile(Action<DownloadProgressArgs> downloadProgressCallBack, Action<FirmwareDownloadResult> downloadCompletedCallBack)
        {
            if (FirmwareVersion == null)
            {
                // The download address and the expected checksum both come from FirmwareVersion,
                // so a successful CheckNewVersion must come first.
                throw new Exception("Please check firmware version first.");
            }

            string tempFile = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());

            WebClient webClient = new WebClient();
            // Progress is passed on with BeginInvoke, so the callback runs asynchronously and
            // reports may arrive out of order.
            webClient.DownloadProgressChanged += (s, e) =>
            {
                // The event that will fire whenever the progress of the WebClient is changed
                if (downloadProgressCallBack != null)
                    downloadProgressCallBack.BeginInvoke(new DownloadProgressArgs()
                    {
                        DownloadedBytes = e.BytesReceived,
                        TotalBytes = e.TotalBytesToReceive
                    }, null, null);
            };

            webClient.DownloadFileCompleted += (s, e) =>
            {
                // The client is disposed first, whatever the outcome, because each call creates
                // its own.
                webClient.Dispose();
                if (!e.Cancelled && e.Error == null)
                {
                    // Only a file that passes its checksum is kept for Update.
                    if (Common.Utility.MD5FromFile(tempFile).ToUpper() != FirmwareVersion.CheckSum.ToUpper())
                    {
                        File.Delete(tempFile);

                        if (downloadCompletedCallBack != null)
                            downloadCompletedCallBack.Invoke(FirmwareDownloadResult.CheckSumFail);

                        return;
                    }

                    // Only this path sets downloadedFile; a failed or mismatched download deletes
                    // its file and leaves any earlier downloadedFile in place.
                    downloadedFile = tempFile;
                    if (downloadCompletedCallBack != null)
                        downloadCompletedCallBack.Invoke(FirmwareDownloadResult.Success);
                }
                else
                {
                    File.Delete(tempFile);
                    if (downloadCompletedCallBack != null)
                        downloadCompletedCallBack.Invoke(FirmwareDownloadResult.DownloadFail);
                }
            };

            // The temp path doubles as user state, as in CheckNewVersion.
            webClient.DownloadFileAsync(new Uri(FirmwareVersion.Url), tempFile, tempFile);
        }

        public void Update(Action<UpdateProgressArgs> updateProgressCallBack, Action<FirmwareUpdateResult> updateCompletedCallBack)
        {
            if (string.IsNullOrEmpty(downloadedFile))
            {
                throw new Exception("Firmware file is not download.");
            }

            Thread thread = new Thread(new ThreadStart(() =>
            {
                // With no UpgradeBase set, the update is reported as failed without using the
                // file.
                bool upgraded = UpgradeBase != null && UpgradeBase(downloadedFile);
                // The completion callback runs on this worker thread, so UI code must marshal back
                // itself.
                updateCompletedCallBack(upgraded ? FirmwareUpdateResult.Success : FirmwareUpdateResult.UpdateFail);
            }));

            // A background thread does not keep the process alive, so closing the program ends an
            // upgrade in progress.
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
