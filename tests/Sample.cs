using System;
using System.IO;
using System.Linq;
using System.Text;

namespace OddsTrendVisualizer.Tests
{
    /// <summary>
    /// The stand-in's sample data (stubs/JVLinkData, copied beside the tests): 2026-12-12, two races at Nakayama.
    /// </summary>
    static class Sample
    {
        public const string Day = "20261212";
        public const string Race1 = "2026121206050301";
        public const string Race2 = "2026121206050302";

        public static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JVLinkData"); }
        }

        /// <summary>A wrapper over a stand-in that JVInit has been called on, as the main form does.</summary>
        public static AxJVLinkWrapper Wrapper()
        {
            var wrapper = new AxJVLinkWrapper(new AxJVDTLabLib.AxJVLink());
            wrapper.JVInit();
            return wrapper;
        }

        public static Race Race(AxJVLinkWrapper wrapper, string key)
        {
            return OddsTrendVisualizer.Race.GetRaceList(wrapper, Day).Single(r => r.RaceKey == key);
        }

        /// <summary>The sample records of a data spec, each with its CRLF as JVRead hands it over.</summary>
        public static string[] Records(string dataspec)
        {
            return File.ReadAllLines(Path.Combine(Folder, dataspec, Day + ".txt"), Encoding.GetEncoding("shift_jis"))
                .Select(l => l + "\r\n").ToArray();
        }
    }
}
