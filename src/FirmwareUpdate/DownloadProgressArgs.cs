/*
 * Progress figures for downloading and for updating, each with a completed fraction.
 */
namespace VelvoNix.FirmwareUpdate
{
    public class DownloadProgressArgs
    {
        public long TotalBytes { get; set; }
        public long DownloadedBytes { get; set; }

        public double DownloadedPercent
        {
            get
            {
                // Despite the name this is a fraction from 0 to 1, not a percentage: 512 of 2048
                // bytes gives 0.25. A zero total gives 0 instead of dividing by zero.
                if (TotalBytes != 0)
                    return DownloadedBytes * 1.0 / TotalBytes;
                else
                    return 0;
            }
        }
    }


    public class UpdateProgressArgs
    {
        public long TotalBytes { get; set; }
        public long UpdatedBytes { get; set; }

        public double UpdatedPercent
        {
            get
            {
                if (TotalBytes != 0)
                    return UpdatedBytes * 1.0 / TotalBytes;
                else
                    return 0;
            }
        }
    }
}
