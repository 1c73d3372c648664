/*
 * Checks that settings load as defaults without an ini file and reload after Save under the right
 * sections, and that IniFile keeps keys per section, overwrites repeated keys and returns the
 * given default for missing or unparsable values.
 */
using System;
using System.IO;
using System.Reflection;
using LibIniFile;
using Xunit;

namespace OddsTrendVisualizer.Tests
{
    public class SettingsTests
    {
        private static string IniPath
        {
            // IniPath is non-public and static, so reflection reads it with a null instance to
            // find where Save writes.
            get { return (string)typeof(CurrentApp).GetProperty("IniPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        [Fact]
        public void SettingsRoundTripThroughTheIniAndDefaultWithoutIt()
        {
            CurrentApp.Init();
            File.Delete(IniPath);
            CurrentApp.Load();
            Assert.Equal(new object[] { 1024, 740, 60, false, true, false, false },
                new object[] { CurrentApp.FormWidth, CurrentApp.FormHeight, CurrentApp.DiffTime, CurrentApp.DispVolume, CurrentApp.AxisYIsLog, CurrentApp.Distinct, CurrentApp.AllSelect });

            CurrentApp.FormWidth = 900;
            CurrentApp.FormHeight = 650;
            CurrentApp.DiffTime = 15;
            CurrentApp.DispVolume = true;
            CurrentApp.AxisYIsLog = false;
            CurrentApp.Distinct = true;
            CurrentApp.AllSelect = true;
            CurrentApp.Save();
            // Zeroing every field means the next assertion can only pass if Load reads the values
            // back from the file.
            CurrentApp.FormWidth = CurrentApp.FormHeight = CurrentApp.DiffTime = 0;
            CurrentApp.DispVolume = CurrentApp.AxisYIsLog = CurrentApp.Distinct = CurrentApp.AllSelect = false;
            CurrentApp.Load();

            Assert.Equal(new object[] { 900, 650, 15, true, false, true, true },
                new object[] { CurrentApp.FormWidth, CurrentApp.FormHeight, CurrentApp.DiffTime, CurrentApp.DispVolume, CurrentApp.AxisYIsLog, CurrentApp.Distinct, CurrentApp.AllSelect });
            string ini = File.ReadAllText(IniPath);
            // Each key must appear after its section header: DiffTime under Data and Distinct
            // under Graph.
            Assert.True(ini.IndexOf("[Data]") < ini.IndexOf("DiffTime=15") && ini.IndexOf("[Graph]") < ini.IndexOf("Distinct=True"));
            File.Delete(IniPath);
        }

        [Fact]
        public void IniKeepsKeysPerSectionAndFallsBackOnBadValues()
        {
            string path = Path.GetTempFileName();
            try
            {
                var ini = new IniFile(path) { Section = "Data" };
                ini.SetValue<int>("Width", 1);
                ini.SetValue<int>("Width", 2);
                ini.Section = "Graph";
                ini.SetValue<int>("Width", 3);
                // The raw line is appended after the Graph section and has a value that cannot
                // parse as int.
                File.AppendAllText(path, "Broken=abc" + Environment.NewLine);

                Assert.Equal(3, ini.GetValue<int>("Width", 0));
                Assert.Equal(7, ini.GetValue<int>("Broken", 7));
                Assert.True(ini.GetValue<bool>("Missing", true));
                ini.Section = "Data";
                Assert.Equal(2, ini.GetValue<int>("Width", 0));
                // Five lines in all, the appended one plus four, so the second Data Width replaced
                // the first instead of adding a line.
                Assert.Equal(4, File.ReadAllLines(path).Length - 1);
                ini.Section = "Other";
                // Width is not shared across sections, so a section without it returns the
                // default.
                Assert.Equal(5, ini.GetValue<int>("Width", 5));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
