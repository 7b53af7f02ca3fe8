// Stand-in for the phone-book dictionary builder (BuildList_vc9). It reads the names file, one
// name a line, and writes the dictionary the recognizer matches against: for each name, the name
// and "call <name>", each also followed by a phone type (home, work, office, mobile, other).
// Arguments: the dictionary to write, then the names file.
using System.IO;
using System.Linq;

namespace BuildList
{
    internal static class Program
    {
        private static readonly string[] PhoneTypes = { "home", "work", "office", "mobile", "other" };

        private static int Main(string[] args)
        {
            var names = File.ReadAllLines(args[1]).Select(line => line.Trim()).Where(line => line.Length > 0).Distinct();
            var phrases = names.SelectMany(name => new[] { name, "call " + name })
                .SelectMany(phrase => new[] { phrase }.Concat(PhoneTypes.Select(type => phrase + " " + type)));
            File.WriteAllLines(args[0], phrases.ToArray());
            return 0;
        }
    }
}
