/*
 * Exercises the settings model's slot lookup and its Apply/Cancel bookkeeping. Register values are
 * planted at the head of the ADPD register binding list, and the model's slot-selection updates
 * read the LED and TIA values from them. The Apply test swaps the model's change hooks for
 * recorders so it can see which changes are handed on. Both tests work on the SettingModel
 * singleton and put back what they changed.
 */
using System;
using Analog.Register;
using MultiviewApp.Model;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The multiview settings behind the MultiviewApp's SwO2 and SpO2 (MultiLED) settings popups (the views are WPF): the selected
    /// slot's LED and TIA values read from the ADPD register set, and Apply/Cancel of the edited settings.
    /// </summary>
    public class MultiviewSettingsTests
    {
        [Fact]
        public void SlotSelection_ReadsThatSlotsLedAndTiaRegisters()
        {
            // This is the live binding list of the ADPD register instance, so entries added here
            // are visible to every reader until they are removed.
            var list = RegisterClass.ADPDRegInstance.m_regBindingList;
            var led = new RegSnapShot("LED_POW12_D (0x1A5)", "0x0305") { IntValue = 0x0305 };
            var trim = new RegSnapShot("AFE_TRIM_D (0x1A2)", "0x002B") { IntValue = 0x2B };
            // Slot E's LED register sits beside slot D's, so the lookup must match the slot and
            // not just the register family.
            var other = new RegSnapShot("LED_POW12_E (0x1C5)", "0x0007") { IntValue = 0x0007 };
            var setting = SettingModel.Instance;
            // Each insert goes to the front, so the list starts with other, then trim, then led.
            list.Insert(0, led);
            list.Insert(0, trim);
            list.Insert(0, other);
            try
            {
                // the SpO2 popup's "Red" (index 0) is slot D
                setting.Update_SlotSelect(0, "Slot D");
                // Each update reads the register of the selected slot for the SPO2 popup; 0x0305
                // comes straight from LED_POW12_D.
                setting.Update_Led12SettingsValue("SPO2");
                setting.Update_TiaCh1GainValue("SPO2");
                setting.Update_TiaCh2GainValue("SPO2");
                Assert.Equal(0x0305, setting.LED12_Value);
                Assert.Equal(3, setting.TIA_CH1_Value);   // bits 0-2 of 0b101011
                Assert.Equal(5, setting.TIA_CH2_Value);   // bits 3-5
            }
            finally
            {
                list.Remove(led);
                list.Remove(trim);
                list.Remove(other);
                // An empty name clears index 0's selection again.
                setting.Update_SlotSelect(0, "");
            }
        }

        [Fact]
        public void Apply_HandsOnOnlyChangedSettings_CancelGoesBackToTheApplied()
        {
            var setting = SettingModel.Instance;
            // The model's own hooks are kept so they can be put back at the end.
            Action<double> rateHook = setting.OnSWO2SampleRateChanged;
            Action<bool> filterHook = setting.OnSWO2FilterChanged;
            int rate = setting.SpO2_SampleRateIndex;
            double told = 0;
            int filterTold = 0;
            // These are recorders: told keeps the last rate handed on, and filterTold counts
            // filter notifications.
            setting.OnSWO2SampleRateChanged = r => told = r;
            setting.OnSWO2FilterChanged = b => filterTold++;
            try
            {
                // Picks 2, or 3 when the index is already 2, so the edit is always a real change.
                setting.SpO2_SampleRateIndex = rate == 2 ? 3 : 2;
                Assert.True(setting.ValidateSettingsInput("MultiLED"));
                // The hook receives the rate from the adpdSamplerate table at the new index, not
                // the index itself.
                Assert.Equal(setting.adpdSamplerate[setting.SpO2_SampleRateIndex], told);
                Assert.True(setting.isSettingModified);
                // Only a plain setting changed, so the configuration-modified flag stays false.
                // The filter was not touched, so its hook is never called.
                Assert.False(setting.isConfigSettingsModified);
                Assert.Equal(0, filterTold);

                // nothing edited since: nothing applied
                told = 0;
                Assert.True(setting.ValidateSettingsInput("MultiLED"));
                Assert.False(setting.isSettingModified);
                Assert.Equal(0, told);

                // The applied index is what ResetSettings must restore after the unapplied edit to
                // 0.
                int applied = setting.SpO2_SampleRateIndex;
                setting.SpO2_SampleRateIndex = 0;
                setting.ResetSettings();
                Assert.Equal(applied, setting.SpO2_SampleRateIndex);
            }
            finally
            {
                setting.SpO2_SampleRateIndex = rate;
                // The original rate is applied while the recorders are still installed, so the
                // restore never reaches the model's real hooks; those are put back only
                // afterwards.
                setting.ValidateSettingsInput("MultiLED");
                setting.OnSWO2SampleRateChanged = rateHook;
                setting.OnSWO2FilterChanged = filterHook;
            }
        }
    }
}
