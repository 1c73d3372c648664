/*
 * Tests of Race against the sample JV-Data that the stub JV-Link reads from files. They cover the
 * day's race list, a race's runners, its odds timeline, vote volumes and results, and how JV-Link
 * return codes become an empty result or an exception. One theory writes its own data folder and
 * points JVLINK_DATA at it, restoring the variable and deleting the folder afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace OddsTrendVisualizer.Tests
{
    public class RaceTests
    {
        [Fact]
        public void DayListGivesTheRacesWithNamesAndPostTimes()
        {
            var races = Race.GetRaceList(Sample.Wrapper(), Sample.Day);

            Assert.Equal(new[] { Sample.Race1, Sample.Race2 }, races.Select(r => r.RaceKey));
            Assert.Equal(new[] { "２歳未勝利", "２歳新馬" }, races.Select(r => r.Name));
            Assert.Equal(new DateTime(2026, 12, 12, 10, 5, 0), races[0].Hassou);
            Assert.Equal(new DateTime(2026, 12, 12, 10, 35, 0), races[1].Hassou);
            Assert.Equal(new[] { "06", "06" }, races.Select(r => r.JyoCD));
            Assert.Equal(new[] { "01", "02" }, races.Select(r => r.RaceNum));
            Assert.Equal(new[] { "08", "06" }, races.Select(r => r.SyussoTosu));
        }

        [Fact]
        public void RaceGivesRunnersOddsTimelineVolumesAndResults()
        {
            // The diff time must be set before the race is built. Post time 10:05 minus 30 minutes
            // gives the 09:35 checked below.
            CurrentApp.DiffTime = 30;
            var race = Sample.Race(Sample.Wrapper(), Sample.Race1);

            race.GetUmaListFromJVLink();

            Assert.Equal(8, race.UmaList.Count);
            Uma first = race.UmaList[0];
            Assert.Equal("ルミナスギャロップ", first.Name);
            Assert.Equal("柴田一馬", first.KisyuRyakusyo);
            Assert.Equal(55.0, first.Futan);
            Assert.Equal(Enumerable.Range(1, 8), race.UmaList.Select(u => u.Wakuban));
            Assert.Equal(10.6, first.Odds);
            Assert.Equal(6, first.Ninki);
            Assert.Equal("☆", race.UmaList[2].Minarai);
            Assert.Equal(new[] { 5 }, race.UmaList.Where(u => u.IsTorikeshi).Select(u => u.Umaban));
            Assert.Equal("----", race.UmaList[4].OddsDisp);
            Assert.Equal(new[] { 3, 1, 5, 7, 1000, 2, 6, 4 }, race.UmaList.Select(u => u.KakuteiJyuni));

            // Newest first, one snapshot per announcement for every runner, volumes in step.
            Assert.Equal(10, race.TimeLineOddsCount);
            Assert.All(race.UmaList, u => Assert.Equal(race.TimeLineVolumes.Select(v => v.Time), u.TimeLineHistory.Select(h => h.Time)));
            Assert.Equal(new DateTime(2026, 12, 12, 10, 5, 0), race.TimeLineVolumes[0].Time);
            Assert.Equal(new DateTime(2026, 12, 12, 9, 20, 0), race.TimeLineVolumes[9].Time);
            Assert.Equal(1480000, race.TimeLineVolumes[0].Total);
            // Each Volume is the total minus the next older total. For example, Volume[0] is
            // 1,480,000 minus Total[1].
            for (int i = 0; i < 9; i++)
            {
                Assert.Equal(race.TimeLineVolumes[i].Total - race.TimeLineVolumes[i + 1].Total, race.TimeLineVolumes[i].Volume);
            }
            // The oldest snapshot has nothing older to subtract, so its volume is its whole total.
            Assert.Equal(race.TimeLineVolumes[9].Total, race.TimeLineVolumes[9].Volume);
            // The scratched runner's newest odds are double.MaxValue, while at 09:20 it still had
            // odds of 4.9.
            Assert.Equal(double.MaxValue, race.UmaList[4].TimeLineHistory[0].Odds);
            Assert.Equal(4.9, race.UmaList[4].TimeLineHistory[9].Odds);

            // The post time and the diff time reach every runner.
            Assert.Equal(new DateTime(2026, 12, 12, 9, 35, 0), race.DiffTime);
            Assert.All(race.UmaList, u => Assert.Equal(race.DiffTime, u.DiffTime));
            Assert.Equal(-5.8, race.UmaList[1].OddsDiff, 6);
        }

        [Fact]
        public void RaceCardWithoutResultsGivesNoPlaces()
        {
            var race = Sample.Race(Sample.Wrapper(), Sample.Race2);

            race.GetUmaListFromJVLink();

            Assert.Equal(6, race.UmaList.Count);
            Assert.All(race.UmaList, u => Assert.Equal(0, u.KakuteiJyuni));
            // Race 02 has 9 snapshots against race 01's 10. It has no results, so every place is
            // 0.
            Assert.Equal(9, race.TimeLineOddsCount);
        }

        [Theory]
        [InlineData("3", 0)]
        [InlineData("5", 3)]
        [InlineData("6", 3)]
        public void PlacesComeOnlyFromFullResultRecords(string dataKubun, int firstPlace)
        {
            string folder = Path.Combine(Path.GetTempPath(), "jvdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "0B15"));
            // Only the third character of each SE record is replaced. Kinds 5 and 6 give the first
            // runner its place of 3, while kind 3 gives 0.
            File.WriteAllText(Path.Combine(folder, "0B15", Sample.Day + ".txt"),
                string.Concat(Sample.Records("0B15").Select(r => r.StartsWith("SE") ? r.Substring(0, 2) + dataKubun + r.Substring(3) : r)),
                System.Text.Encoding.GetEncoding("shift_jis"));
            // The stub reads this variable on every open, so the change applies at once. The
            // folder holds only 0B15, so no odds timeline is found and odds show as "----".
            Environment.SetEnvironmentVariable("JVLINK_DATA", folder);
            try
            {
                var race = Sample.Race(Sample.Wrapper(), Sample.Race1);

                race.GetUmaListFromJVLink();

                Assert.Equal(firstPlace, race.UmaList[0].KakuteiJyuni);
                Assert.False(race.HasTimeLineOdds);
                Assert.Equal("----", race.UmaList[0].OddsDisp);
            }
            finally
            {
                Environment.SetEnvironmentVariable("JVLINK_DATA", null);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void NoDataIsEmptyButOtherJVLinkErrorsThrow()
        {
            var wrapper = Sample.Wrapper();
            // A day without data gives an empty list instead of an exception.
            Assert.Empty(Race.GetRaceList(wrapper, "20261213"));
            // The RA record is reused with a race key that has no data, so loading leaves UmaList
            // empty.
            string ra = Sample.Records("0B15").First(r => r.StartsWith("RA")).Replace(Sample.Race1, "2026121206050312");
            var missing = new Race(wrapper, new JVData_Struct_C.CJV_RA_RACE(ref ra));
            missing.GetUmaListFromJVLink();
            Assert.Empty(missing.UmaList);
            // The wrapper closed each read, so the next open is accepted.
            Assert.Equal(2, Race.GetRaceList(wrapper, Sample.Day).Count);

            // This control is never initialized, so the first open returns -201, and GetRaceList
            // throws with that number.
            var notInitialized = new AxJVLinkWrapper(new AxJVDTLabLib.AxJVLink());
            var ex = Assert.Throws<OddsTrendVisJVLinkException>(() => Race.GetRaceList(notInitialized, Sample.Day));
            Assert.Equal(-201, ex.ErrorNo);
        }
    }
}
