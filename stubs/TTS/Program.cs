// Stand-in for the speech synthesizer. It hands the text it is given to espeak-ng (Debian's
// package), which writes tts.wav in the working folder; the exit code is 0 when that worked.
using System;
using System.Diagnostics;

namespace TTS
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            ProcessStartInfo espeak = new ProcessStartInfo("espeak-ng");
            espeak.Arguments = "-w tts.wav \"" + string.Join(" ", args).Replace("\"", string.Empty) + "\"";
            espeak.UseShellExecute = false;
            try
            {
                using (Process process = Process.Start(espeak))
                {
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
