using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using MVVM_Framework;

namespace HighLevelADPD
{
    /// <summary>
    /// The view model of the ADPD high-level window's power calculator (PowerCalculator): the LED supply voltages, which
    /// LEDs take the external current, the external current and the boost value; PowerCalc works out the LED currents and
    /// the LED power from them.
    /// </summary>
    public class PowerCalculatorViewModel : BaseViewModel
    {
        public double V_LedA { get; set; } = 3.3;
        public double V_LedB { get; set; } = 3.3;
        public double Ext_Current { get; set; }
        public bool LedA_Enabled { get; set; }
        public bool LedB_Enabled { get; set; }
        public int BoostValue { get; set; }

        public double I_LedA_Avg { get; private set; }
        public double I_LedB_Avg { get; private set; }
        public double LedPower { get; private set; }

        /// <summary>The LED currents are the external current of each enabled LED; the power is each current times its supply voltage.</summary>
        public void PowerCalc()
        {
            I_LedA_Avg = LedA_Enabled ? Ext_Current : 0;
            I_LedB_Avg = LedB_Enabled ? Ext_Current : 0;
            LedPower = I_LedA_Avg * V_LedA + I_LedB_Avg * V_LedB;
            OnPropertyChanged("I_LedA_Avg");
            OnPropertyChanged("I_LedB_Avg");
            OnPropertyChanged("LedPower");
        }

        public void PowerCalculation(string command)
        {
            if (command == "CalculatePower")
                PowerCalc();
        }

        public void PowerCalculation_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                PowerCalc();
        }

        /// <summary>Enter in the boost box takes its text (hex, with or without 0x) as the boost value.</summary>
        public void BoostValue_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox box = sender as TextBox;
            if (e.Key != Key.Enter || box == null)
                return;
            string text = box.Text.StartsWith("0x") ? box.Text.Substring(2) : box.Text;
            int value;
            if (int.TryParse(text, NumberStyles.HexNumber, null, out value))
            {
                BoostValue = value;
                OnPropertyChanged("BoostValue");
            }
        }
    }
}
