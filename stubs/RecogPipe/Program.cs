// Stand-in for the speech recognizer (RecogPipe_vc9) that listens to the headset's microphone. It
// hears text instead of sound: each session takes the next line of the file that the environment
// variable GARSATO_HEARD names (and removes it from the file), matches its words against the
// session's phrases (the lines of the dictionary file given first, then any phrases given after
// it), and answers on standard output with the best three, one "score|phrase" a line, best first.
// The score is the share of words the two have in common. An empty line is silence; it listens
// for a line for ten seconds, and without the variable, or with no line by then, it hears nothing
// and ends with no answer.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace RecogPipe
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string heard = Hear();
            for (int waited = 0; heard == null && waited < 10000; waited += 100)
            {
                Thread.Sleep(100);
                heard = Hear();
            }
            if (heard == null)
            {
                return 0;
            }

            string[] words = Words(heard);
            var best = File.ReadAllLines(args[0]).Concat(args.Skip(1))
                .Select(phrase => phrase.Trim()).Where(phrase => phrase.Length > 0)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .Select(phrase => new { Phrase = phrase, Score = Score(words, Words(phrase)) })
                .Where(match => match.Score > 0)
                .OrderByDescending(match => match.Score).Take(3);
            foreach (var match in best)
            {
                Console.WriteLine(match.Score.ToString("0.000", CultureInfo.InvariantCulture) + "|" + match.Phrase);
            }
            return 0;
        }

        /// <summary>
        /// The next utterance, or null when there is none to hear.
        /// </summary>
        private static string Hear()
        {
            string file = Environment.GetEnvironmentVariable("GARSATO_HEARD");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return null;
            }
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0)
            {
                return null;
            }
            File.WriteAllLines(file, lines.Skip(1).ToArray());
            return lines[0];
        }

        private static string[] Words(string text)
        {
            return new string(text.ToLowerInvariant().Select(c => char.IsLetterOrDigit(c) || c == '\'' ? c : ' ').ToArray())
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Twice the words in common over the words of both: 1 when they are the same words.
        /// </summary>
        private static double Score(string[] heard, string[] phrase)
        {
            var left = heard.ToList();
            int common = phrase.Count(word => left.Remove(word));
            return heard.Length + phrase.Length == 0 ? 0 : 2.0 * common / (heard.Length + phrase.Length);
        }
    }
}
