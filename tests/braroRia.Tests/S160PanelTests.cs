/*
 * Checks that each S160 panel shows what MajConfig reads into the panel's ControlDicoConf from the
 * unit on Unit.Port, and then what it shows after a read on the silent line, where nothing answers
 * and every entry ends empty. Each test builds a panel and calls Unit.Read. It then finds labels,
 * panels and checkboxes by control name and asserts their text, colour or checked state. Next it
 * calls Unit.ReadUnanswered on the same DicoConf and asserts the fallback texts and colours. Tests
 * that check Visible host the panel in a form shown by Unit.Show, because a WinForms control only
 * reports Visible as true while its parent form is shown.
 */
using System.Drawing;
using System.Windows.Forms;
using App_DiagS160;
using App_DiagS160.Composants;
using App_ezConfigS160.Composants;
using Xunit;

namespace braroRia.Tests
{
    /// <summary>
    /// The S160 panels, read by MajConfig from the unit's stand-in (stubs/ezUnit/unit-values.txt),
    /// then from a line where nothing answers, which leaves every entry empty.
    /// </summary>
    public class S160PanelTests
    {
        [Fact]
        public void BattShowsFlagsAndVoltages()
        {
            S160Batt_Comp p = new S160Batt_Comp();
            // Unit.Flags returns one character per name, in this order, so the n-th digit of an
            // expected string belongs to the n-th name here; eighteen names give eighteen digits.
            string[] flags = { "cb_ChaTempStart", "cb_ChaTempCharge", "cb_ChadTdtStart", "cb_ChadTdtEndCharge", "cb_ChaChargerDetect",
                "cb_ChaEoCdTdt", "cb_ChaEoCSoc", "cb_ChaEoCVMax", "cb_DchTempBatMax", "cb_DchTempBatMin", "cb_DchEoDVll", "cb_DchEoDdV",
                "cb_DchEmpty", "cb_CmdDchExtForbiden", "cb_CmdChaExtForbiden", "cb_CmdDchIntForbiden", "cb_CmdChaIntForbiden",
                "cb_CmdChaChargerDetec" };
            // The form is disposed at the end of the using block, which also disposes the panel it
            // hosts.
            using (Unit.Show(p))
            {
                Unit.Read(p.ControlDicoConf);
                Assert.Equal("101010101010110100", Unit.Flags(p, flags));
                Assert.Equal("2", Unit.Text(p, "lab_NbInt"));
                // The expected numbers are built with ToString on a double, so the assertion
                // follows the current culture's decimal separator rather than a fixed point or
                // comma.
                Assert.Equal((12.15).ToString() + " V", Unit.Text(p, "lab_B1Vsb1"));
                Assert.Equal((12.15).ToString() + " V", Unit.Text(p, "lab_B1Vsb2"));
                Assert.Equal((24.3).ToString() + " V", Unit.Text(p, "lab_B1VBatt"));
                Assert.Equal((23.5).ToString() + " °C", Unit.Text(p, "lab_B1TBatt"));
                Assert.Equal((23.3).ToString() + " V", Unit.Text(p, "lab_B2Vsb2"));
                Assert.Equal((-5.12).ToString() + " °C", Unit.Text(p, "lab_B2TBatt"));

                // The panel's labels are not reset between reads; they change only because
                // MajConfig on the silent line empties every entry, so stale values from the first
                // read would show up here as failures.
                Unit.ReadUnanswered(p.ControlDicoConf);
                // new string('0', 18) expects every flag unchecked once its entry is empty.
                Assert.Equal(new string('0', flags.Length), Unit.Flags(p, flags));
                Assert.Equal("0", Unit.Text(p, "lab_NbInt"));
                Assert.Equal("0 V", Unit.Text(p, "lab_B1VBatt"));
            }
        }

        [Fact]
        public void ElectricShowsVoltagesAndItsPictures()
        {
            S160Electric_Comp p = new S160Electric_Comp();
            // Both pictures are asserted right after construction, before any read, so the panel
            // must set its images itself and not on data.
            Assert.NotNull(Unit.Find<PictureBox>(p, "pictureBox1").Image);
            Assert.NotNull(Unit.Find<PictureBox>(p, "pictureBox2").Image);
            Unit.Read(p.ControlDicoConf);
            // This panel writes its unit as a lowercase " v", unlike the " V" on the battery
            // panel.
            Assert.Equal((24.3).ToString() + " v", Unit.Text(p, "lab_VBatt"));
            Assert.Equal((18.5).ToString() + " v", Unit.Text(p, "lab_VBPlus"));
            Assert.Equal((12.1).ToString() + " v", Unit.Text(p, "lab_VFPlus"));
            Assert.Equal("5 v", Unit.Text(p, "lab_V5FC"));
            Assert.Equal("5 v", Unit.Text(p, "lab_V18"));

            Unit.ReadUnanswered(p.ControlDicoConf);
            Assert.Equal("0 v", Unit.Text(p, "lab_VBatt"));
            Assert.Equal("0 v", Unit.Text(p, "lab_V18"));
        }

        [Fact]
        public void BatteriesInfoShowsDetectedBatteries()
        {
            S160BatteriesInfo_Comp p = new S160BatteriesInfo_Comp();
            // Shown in a form because the test asserts Visible on the temperature labels.
            using (Unit.Show(p))
            {
                Unit.Read(p.ControlDicoConf);
                Assert.Equal("Nb int : 2", Unit.Text(p, "lab_NbBattInt"));
                Assert.Equal("75 % Batt Level", Unit.Text(p, "lab_BattLevel"));
                // The "00.0" format pads to two integer digits, so 23.5 gives "23.5" while a value
                // such as 5.2 would give "05.2".
                Assert.Equal((23.5).ToString("00.0") + " °C", Unit.Text(p, "lab_Batt1Temp"));
                // Battery 1 reads as detected (green, temperature label visible) and battery 2 as
                // absent (gray, temperature label hidden).
                Assert.Equal(Color.LawnGreen, Unit.Back(p, "pan_Batt1Detected"));
                Assert.True(Unit.Find<Label>(p, "lab_Batt1Temp").Visible);
                Assert.Equal(Color.Red, Unit.Back(p, "pan_Batt1Temp"));
                Assert.Equal(Color.Gray, Unit.Back(p, "pan_Batt2Detected"));
                Assert.False(Unit.Find<Label>(p, "lab_Batt2Temp").Visible);

                // After the empty read, battery 1 turns gray while its temperature panel turns
                // from red to green.
                Unit.ReadUnanswered(p.ControlDicoConf);
                Assert.Equal("-- % Batt Level", Unit.Text(p, "lab_BattLevel"));
                Assert.Equal("Nb int : 0", Unit.Text(p, "lab_NbBattInt"));
                Assert.Equal(Color.Gray, Unit.Back(p, "pan_Batt1Detected"));
                Assert.Equal(Color.LawnGreen, Unit.Back(p, "pan_Batt1Temp"));
            }
        }

        [Fact]
        public void ElectronicInfoShowsLightsAndTemperatures()
        {
            S160ElectronicInfo_Comp p = new S160ElectronicInfo_Comp();
            string[] lights = { "pan_WheelOK", "pan_ElecTemp", "pan_MotorTemp", "pan_LowBatt", "pan_InternFuse" };
            Unit.Read(p.ControlDicoConf);
            // Array.ConvertAll keeps the order of lights, so all five colours are compared in one
            // assertion; only the motor-temperature light is red.
            Assert.Equal(new[] { Color.LawnGreen, Color.LawnGreen, Color.Red, Color.LawnGreen, Color.LawnGreen }, System.Array.ConvertAll(lights, l => Unit.Back(p, l)));
            // The "0" format rounds to a whole number: 45.67 gives "46", 38.9 gives "39" and 31.2
            // gives "31".
            Assert.Equal((45.67).ToString("0") + " °C", Unit.Text(p, "lab_TempMot"));
            Assert.Equal((38.9).ToString("0") + " °C", Unit.Text(p, "lab_TempMos1"));
            Assert.Equal((31.2).ToString("0") + " °C", Unit.Text(p, "lab_TempMos2"));

            Unit.ReadUnanswered(p.ControlDicoConf);
            // Every light goes gray once nothing answers, not just the one that was red.
            Assert.All(lights, l => Assert.Equal(Color.Gray, Unit.Back(p, l)));
            Assert.Equal("- °C", Unit.Text(p, "lab_TempMot"));
        }

        [Fact]
        public void OptionInfoShows24VOutput()
        {
            S160OptionInfo_Comp p = new S160OptionInfo_Comp();
            // Shown in a form because the voltage label's Visible is asserted both ways.
            using (Unit.Show(p))
            {
                Unit.Read(p.ControlDicoConf);
                Assert.Equal(Color.LawnGreen, Unit.Back(p, "pan_ExtDischarge"));
                Assert.Equal("24V activated", Unit.Text(p, "lab_ExtDischarge"));
                Assert.Equal((24.5).ToString("0.0") + " V", Unit.Text(p, "lab_VDecharge"));
                Assert.True(Unit.Find<Label>(p, "lab_VDecharge").Visible);

                Unit.ReadUnanswered(p.ControlDicoConf);
                Assert.Equal(Color.Gray, Unit.Back(p, "pan_ExtDischarge"));
                Assert.Equal("24V Disabled", Unit.Text(p, "lab_ExtDischarge"));
                // The voltage label is hidden on the empty read, not just blanked.
                Assert.False(Unit.Find<Label>(p, "lab_VDecharge").Visible);
            }
        }

        [Fact]
        public void PowerConnInfoShowsStrapAndVoltages()
        {
            S160PowerConnInfo_Comp p = new S160PowerConnInfo_Comp();
            Unit.Read(p.ControlDicoConf);
            Assert.Equal(Color.Red, Unit.Back(p, "pan_StrapARU"));
            // No space before "V" in the read text, yet the empty-read text "--.- V" has one, so
            // both forms are asserted separately.
            Assert.Equal((18.5).ToString("00.0") + "V", Unit.Text(p, "lab_BPlusVolt"));
            Assert.Equal((12.1).ToString("00.0") + "V", Unit.Text(p, "lab_FPlusVolt"));

            Unit.ReadUnanswered(p.ControlDicoConf);
            Assert.Equal(Color.Gray, Unit.Back(p, "pan_StrapARU"));
            Assert.Equal("--.- V", Unit.Text(p, "lab_BPlusVolt"));
            Assert.Equal("--.- V", Unit.Text(p, "lab_FPlusVolt"));
        }

        [Fact]
        public void StatutShowsStatusBitsAndTemperatures()
        {
            S160Statut_Comp p = new S160Statut_Comp();
            string[] flags = { "cb_RoueOK", "cb_TempMosKo", "cb_TempMotKO", "cb_LowBatt", "cb_TempBat", "cb_FuseKO", "cb_StrapARU", "cb_NoBatt", "cb_Emergency" };
            Unit.Read(p.ControlDicoConf);
            // Nine checkboxes with alternating expected states: the first, third, fifth, seventh
            // and ninth checked.
            Assert.Equal("101010101", Unit.Flags(p, flags));
            // This panel puts no space before "°C", unlike the battery and electronic panels.
            Assert.Equal((23.5).ToString() + "°C", Unit.Text(p, "lab_TempBatt1"));
            Assert.Equal((-5.12).ToString() + "°C", Unit.Text(p, "lab_TempBatt2"));
            Assert.Equal((45.67).ToString() + "°C", Unit.Text(p, "lab_TempMot"));
            Assert.Equal((38.9).ToString() + "°C", Unit.Text(p, "lab_TempMos1"));
            Assert.Equal((31.2).ToString() + "°C", Unit.Text(p, "lab_TempMos2"));
            Assert.Equal("42 %", Unit.Text(p, "lab_Consigne"));

            Unit.ReadUnanswered(p.ControlDicoConf);
            Assert.Equal("000000000", Unit.Flags(p, flags));
            // The status panel shows "?" for an empty temperature or set-point entry.
            Assert.Equal("?", Unit.Text(p, "lab_TempBatt1"));
            Assert.Equal("?", Unit.Text(p, "lab_Consigne"));
        }

        [Fact]
        public void UserInfoShowsButtonsAndThrottle()
        {
            S160UserInfo_Comp p = new S160UserInfo_Comp();
            Unit.Read(p.ControlDicoConf);
            Assert.Equal(Color.LawnGreen, Unit.Back(p, "pan_OnOff"));
            Assert.Equal(Color.LawnGreen, Unit.Back(p, "pan_Emergency"));
            Assert.Equal("42 %", Unit.Text(p, "lab_AnalogPercent"));
            // Worked number: 2048 * 3.3 / 4096 = 1.65, divided by 0.546 gives about 3.022, and
            // "0.0" formats it as "3.0" (with the culture's separator) followed by " V".
            Assert.Equal(((2048 * 3.3 / 4096) / 0.546).ToString("0.0") + " V", Unit.Text(p, "lab_AnalogVolt"));

            Unit.ReadUnanswered(p.ControlDicoConf);
            Assert.Equal(Color.Gray, Unit.Back(p, "pan_OnOff"));
            Assert.Equal(Color.Gray, Unit.Back(p, "pan_Emergency"));
            Assert.Equal("-- %", Unit.Text(p, "lab_AnalogPercent"));
            Assert.Equal("-.- V", Unit.Text(p, "lab_AnalogVolt"));
        }

        [Fact]
        public void IdentityShowsAndReportsTheWheel()
        {
            S160Identity_Comp p = new S160Identity_Comp();
            Unit.Read(p.ControlDicoConf);
            Assert.Equal("B.7", Unit.Text(p, "lab_VerSoft"));
            Assert.Equal("123456789ABC", Unit.Text(p, "lab_Serial"));
            Assert.Equal("2", Unit.Text(p, "lab_nbBattInt"));
            Assert.Equal("11", Unit.Flags(p, "cb_encod", "cb_brake"));
            // ToText builds a text report with each label padded to a fixed width before " :
            // value"; Contains checks single lines only, so the line order is not tested.
            string report = p.ToText();
            Assert.Contains("Serial Number           : 123456789ABC", report);
            Assert.Contains("Software version        : B.7", report);
            Assert.Contains("Encoder option          : Yes", report);

            Unit.ReadUnanswered(p.ControlDicoConf);
            // An empty read leaves the version label as "@.0" and the serial as an empty string,
            // not a dash.
            Assert.Equal("@.0", Unit.Text(p, "lab_VerSoft"));
            Assert.Equal("", Unit.Text(p, "lab_Serial"));
            Assert.Equal("00", Unit.Flags(p, "cb_encod", "cb_brake"));
            // The report is rebuilt from the emptied entries, so the brake option now reads "No".
            Assert.Contains("Brake option            : No", p.ToText());
        }
    }
}
