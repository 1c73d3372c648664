/*
 * Checks how a runner built from the first SE record of the 0B15 sample parses each form of the
 * win odds and popularity fields. Digits give odds in tenths, so 0123 is 12.3; dashes, asterisks
 * or blanks give MaxValue odds, rank 99999 and a scratched runner.
 */
using System;
using System.Linq;
using Xunit;

namespace OddsTrendVisualizer.Tests
{
    public class UmaTests
    {
        private static Uma NewUma()
        {
            string se = Sample.Records("0B15").First(r => r.StartsWith("SE"));
            return new Uma(ref se);
        }

        /// <summary>The forms of the O1 win odds field, as Race hands them to the runner.</summary>
        [Theory]
        [InlineData("0123", "02", 12.3, 2, false, " 12.3")]
        [InlineData("0000", "08", 0.0, 8, false, "----")]
        [InlineData("----", "--", double.MaxValue, 99999, true, "----")]
        [InlineData("****", "**", double.MaxValue, 99999, true, "----")]
        [InlineData("    ", "  ", double.MaxValue, 99999, true, "----")]
        public void OddsFieldForms(string odds, string ninki, double value, int rank, bool scratched, string display)
        {
            Uma uma = NewUma();
            // The timeline entry and the current odds are set from the same fields, so both
            // parsing paths are checked against one row.
            uma.SetTimeLineOdds(new DateTime(2026, 12, 12, 9, 0, 0), odds, ninki);
            uma.SetOdds(odds, ninki);

            Assert.Equal(value, uma.TimeLineHistory[0].Odds);
            Assert.Equal(rank, uma.TimeLineHistory[0].Ninki);
            Assert.Equal(Common.GetBettingPercentageByOdds1(value), uma.TimeLineHistory[0].Percentage);
            Assert.Equal(value, uma.Odds);
            Assert.Equal(scratched, uma.IsTorikeshi);
            Assert.Equal(display, uma.OddsDisp);
        }
    }
}
