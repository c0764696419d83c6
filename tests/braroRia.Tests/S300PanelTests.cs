/*
 * Checks the S300 panels, which show one wheel at a time. Each panel test reads wheel 0, switches
 * to wheel 1 with SetWheelIndex and reads again, calls ClearControl, then reads wheel 2. The unit
 * on Unit.Port holds no data for wheel 2, so its entries come back empty. Panels are found by
 * control name through Unit, with Backs gathering several panel colours in order. The last test
 * clicks S300Reset_Comp's buttons for both wheels, answering the PortSelector each click opens. It
 * then reads each wheel's entries straight from the port to check the values expected after those
 * clicks.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App_DiagS160;
using App_DiagS160.Composants;
using App_DiagS300;
using App_ezDiagS300.Composants;
using braroRia.ezDico;
using braroRia.Lib.Communication.ezSerialPort;
using braroRia.norbeLor;
using Xunit;

namespace braroRia.Tests
{
    /// <summary>
    /// The S300 panels on wheel 0 and wheel 1 of the unit's stand-in, cleared, and on wheel 2,
    /// which the stand-in doesn't hold; S300Reset_Comp's commands as a user clicks them.
    /// </summary>
    public class S300PanelTests
    {
        /// <summary>
        /// Colours come back in the order of names, so one assertion can compare a whole row of
        /// lights.
        /// </summary>
        static Color[] Backs(Control panel, params string[] names)
        {
            return names.Select(name => Unit.Back(panel, name)).ToArray();
        }

        [Fact]
        public void BatteryInfoFollowsTheWheel()
        {
            S300BatteryInfo_Comp p = new S300BatteryInfo_Comp();
            Unit.Read(p.ControlDicoConf);
            Assert.Equal("80 % Batt Level", Unit.Text(p, "lab_BattLevel"));
            Assert.Equal((25.37).ToString("00.0") + " °C", Unit.Text(p, "lab_BattTemp"));
            Assert.Equal(Color.Red, Backs(p, "pan_BattTemp")[0]);

            // After SetWheelIndex(1) the panel's DicoConf holds e_RoueMSP_1 entries, which the
            // next assertion reads directly (index 6, subindex 6) to show the read reached wheel 1
            // and not only the label.
            p.SetWheelIndex(1);
            Unit.Read(p.ControlDicoConf);
            Assert.Equal("30", p.ControlDicoConf.getEntryConf(ezDicoPeriph.e_RoueMSP_1, 6, 6).getValueString());
            Assert.Equal("30 % Batt Level", Unit.Text(p, "lab_BattLevel"));
            Assert.Equal((19.0).ToString("00.0") + " °C", Unit.Text(p, "lab_BattTemp"));
            Assert.Equal(Color.LawnGreen, Backs(p, "pan_BattTemp")[0]);

            // ClearControl resets the entry values as well as the display: the same raw entry now
            // reads "0", and the labels show dashes.
            p.ClearControl();
            Assert.Equal("0", p.ControlDicoConf.getEntryConf(ezDicoPeriph.e_RoueMSP_1, 6, 6).getValueString());
            Assert.Equal("-- % Batt Level", Unit.Text(p, "lab_BattLevel"));
            Assert.Equal("- °C", Unit.Text(p, "lab_BattTemp"));
            Assert.Equal(Color.Gray, Backs(p, "pan_BattTemp")[0]);

            // Reading wheel 2 gives a different fallback from ClearControl: the level shows "--",
            // but the temperature is formatted from 0.0 as "00.0" instead of "- °C".
            p.SetWheelIndex(2);
            Unit.Read(p.ControlDicoConf);
            Assert.Equal("-- % Batt Level", Unit.Text(p, "lab_BattLevel"));
            Assert.Equal((0.0).ToString("00.0") + " °C", Unit.Text(p, "lab_BattTemp"));
        }

        [Fact]
        public void ElectronicInfoFollowsTheWheel()
        {
            S300ElectronicInfo_Comp p = new S300ElectronicInfo_Comp();
            string[] lights = { "pan_WheelOK", "pan_TempBattery", "pan_LowBatt", "pan_TempElec", "pan_TempMotor", "pan_IRepeat", "pan_ElecProtect" };
            Color g = Color.LawnGreen, r = Color.Red;
            Unit.Read(p.ControlDicoConf);
            // The seven colours are compared in the order of lights; g and r only shorten the
            // expected array.
            Assert.Equal(new[] { g, r, r, r, g, r, g }, Backs(p, lights));
            Assert.Equal("Battery voltage low", Unit.Text(p, "lab_LowBatt"));
            Assert.Equal((24.5).ToString("0") + " V", Unit.Text(p, "lab_VPower"));
            Assert.Equal((25.37).ToString("0") + " °C", Unit.Text(p, "lab_TCell1"));
            Assert.Equal((12.15).ToString("0") + " °C", Unit.Text(p, "lab_TCell2"));
            Assert.Equal((24.3).ToString("0") + " °C", Unit.Text(p, "lab_TMos"));
            Assert.Equal((12.1).ToString("0") + " °C", Unit.Text(p, "lab_TMot"));

            p.SetWheelIndex(1);
            Unit.Read(p.ControlDicoConf);
            // Wheel 1 nearly inverts wheel 0's lights, so a panel that kept showing wheel 0 would
            // fail here.
            Assert.Equal(new[] { r, r, g, g, r, g, r }, Backs(p, lights));
            Assert.Equal("Battery voltage OK", Unit.Text(p, "lab_LowBatt"));
            Assert.Equal("25 V", Unit.Text(p, "lab_VPower"));
            Assert.Equal("19 °C", Unit.Text(p, "lab_TCell1"));
            Assert.Equal("23 °C", Unit.Text(p, "lab_TCell2"));
            Assert.Equal("21 °C", Unit.Text(p, "lab_TMos"));
            Assert.Equal("22 °C", Unit.Text(p, "lab_TMot"));

            p.ClearControl();
            Assert.All(Backs(p, lights), c => Assert.Equal(Color.Gray, c));
            // The cleared label keeps only "Battery voltage", without "low" or "OK".
            Assert.Equal("Battery voltage", Unit.Text(p, "lab_LowBatt"));
            Assert.Equal("0 V", Unit.Text(p, "lab_VPower"));

            p.SetWheelIndex(2);
            Unit.Read(p.ControlDicoConf);
            Assert.All(Backs(p, lights), c => Assert.Equal(Color.Gray, c));
            // A read of wheel 2 shows "- V", whereas ClearControl shows "0 V".
            Assert.Equal("- V", Unit.Text(p, "lab_VPower"));
            Assert.Equal("- °C", Unit.Text(p, "lab_TMot"));
        }

        [Fact]
        public void IdentityFollowsTheWheelAndReportsIt()
        {
            S300Identity_Comp p = new S300Identity_Comp();
            Unit.Read(p.ControlDicoConf);
            Assert.Equal("1234", Unit.Text(p, "lab_RefSoft"));
            Assert.Equal("B.5", Unit.Text(p, "lab_VerSoft"));
            Assert.Equal("00000AA00A10", Unit.Text(p, "lab_Serial"));
            Assert.Equal("1", Unit.Flags(p, "cb_RegenActive"));
            string report = p.ToText();
            Assert.Contains("Serial Number           : 00000AA00A10", report);
            Assert.Contains("Software version        : B.5", report);

            p.SetWheelIndex(1);
            Unit.Read(p.ControlDicoConf);
            Assert.Equal("4321", Unit.Text(p, "lab_RefSoft"));
            Assert.Equal("C.1", Unit.Text(p, "lab_VerSoft"));
            Assert.Equal("00000BB10C20", Unit.Text(p, "lab_Serial"));
            Assert.Equal("0", Unit.Flags(p, "cb_RegenActive"));

            p.ClearControl();
            // After ClearControl the raw index-5 entry still holds sixteen characters, while the
            // serial and version labels show "-".
            Assert.Equal("00000AA00A100000", p.ControlDicoConf.getEntryConf(ezDicoPeriph.e_RoueMSP_1, 5, 5).getValueString());
            Assert.Equal("-", Unit.Text(p, "lab_Serial"));
            Assert.Equal("-", Unit.Text(p, "lab_VerSoft"));

            p.SetWheelIndex(2);
            Unit.Read(p.ControlDicoConf);
            Assert.Equal("0", Unit.Text(p, "lab_RefSoft"));
            // Wheel 2 gives the same empty-entry texts as the S160 identity panel on the silent
            // line: "0", "@.0" and "".
            Assert.Equal("@.0", Unit.Text(p, "lab_VerSoft"));
            Assert.Equal("", Unit.Text(p, "lab_Serial"));
        }

        /// <summary>
        /// Clicks a button of the panel; the PortSelector that comes up gets the stand-in's port,
        /// and any other dialog (a message) is closed and makes the test fail.
        /// </summary>
        static void Click(Control panel, string button)
        {
            // Names of any modal form other than PortSelector; the test fails on them only after
            // the click returns.
            List<string> messages = new List<string>();
            // handled.Add returns false for a form already seen, so each dialog is answered once
            // even though the timer keeps ticking while it is open.
            HashSet<Form> handled = new HashSet<Form>();
            // A WinForms Timer ticks through the message loop; PerformClick blocks while a modal
            // dialog runs its own loop, which still dispatches these ticks, so the handler runs
            // while the dialog is up.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // ToList takes a snapshot, because closing a form changes Application.OpenForms
                // during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && handled.Add(f)).ToList())
                {
                    if (form is PortSelector)
                    {
                        // Choosing Unit.Port and pressing OK ends the dialog, and the click then
                        // goes on to that port.
                        Unit.Find<ComboBox>(form, "cb_PortList").SelectedItem = Unit.Port;
                        Unit.Find<Button>(form, "bp_Ok").PerformClick();
                    }
                    else
                    {
                        messages.Add(form.GetType().Name);
                        // Closing ends the modal loop, so PerformClick can return instead of
                        // hanging the test.
                        form.Close();
                    }
                }
            };
            timer.Start();
            Unit.Find<Button>(panel, button).PerformClick();
            // Disposing stops the timer, so no later tick can touch dialogs of the next click.
            timer.Dispose();
            Assert.Empty(messages);
        }

        [Fact]
        public void ResetAndForcedChargeReachTheChosenWheel()
        {
            S300Reset_Comp reset = new S300Reset_Comp();
            // The panel is shown in a form so that clicks and modal dialogs behave as on screen.
            using (Unit.Show(reset))
            {
                Click(reset, "bp_resetMSP");
                Click(reset, "bp_ForcedCharge");
                // The second pair of clicks targets wheel 1, so each wheel receives both commands.
                reset.SetWheelIndex(1);
                Click(reset, "bp_resetMSP");
                Click(reset, "bp_ForcedCharge");
            }
            // A fresh ezBox and port read the results after the form is closed, independently of
            // the panel's own DicoConf.
            ezBox box = new ezBox(new DicoDesc());
            using (SafeSerialPort sp = Unit.Open())
            {
                // The same four checks run for both wheels, so a command sent only to wheel 0
                // would fail on e_RoueMSP_1.
                foreach (ezDicoPeriph msp in new[] { ezDicoPeriph.e_RoueMSP, ezDicoPeriph.e_RoueMSP_1 })
                {
                    // Unit.Value returns null when getEntryConfig finds no entry, which fails this
                    // equality as well.
                    Assert.Equal("7", Unit.Value(box, sp, msp, 255, 1, 1, EntryType.t_u8));
                    Assert.Equal("True", Unit.Value(box, sp, msp, 8, 9, 1, EntryType.t_bool));
                    Assert.Equal("0", Unit.Value(box, sp, msp, 6, 9, 1, EntryType.t_u8));
                    Assert.Equal("True", Unit.Value(box, sp, msp, 6, 10, 1, EntryType.t_bool));
                }
            }
        }
    }
}
