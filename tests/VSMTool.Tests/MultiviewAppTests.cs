/*
 * Tests MultiviewDataParser and two multiview helpers against the shared transport. One test
 * starts and stops apps on a connected board and watches which slot queues and ADXL data fill.
 * Another packs a hand-built optical packet into per-slot records. The rest check SettingModel's
 * RTIA auto-scale with its cancel, and UsecaseHandler's reading of the use-case JSON file. The
 * tests change the transport singleton, its cl_settings arrays, its active-slot dictionary and the
 * driver's current view, so each one copies what it touches first and writes it back in a finally
 * block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Analog.Generic;
using Analog.NetworkTransferClass;
using DataHandler.MultiView;
using DataHandler.Util;
using MultiviewApp;
using MultiviewApp.Model;
using Xunit;

namespace VSMTool.Tests
{
    /// <summary>
    /// The multiview application's data path (MultiviewDataParser): the start of the apps by their ADPD
    /// slots on the transport's multiview handler, the slot streams it subscribes, and the optical packet (as the
    /// driver fills it: six values a slot, -1 where none was read) turned into one record per active slot.
    /// </summary>
    [Collection("DeviceLink")]
    public class MultiviewAppTests
    {
        readonly M2M2UARTTransferClass uart = M2M2UARTTransferClass.Instance;

        [Fact]
        public void Multiview_StartSubscribesTheAppsSlotAndOwnStreams_StopEndsThem()
        {
            var app = uart.m2m2_cmd.ApplicationType;
            var view = Analog.DriverClasses.DriverClass.Instance.m_currentview;
            // A copy of the active-slot map, because the start changes the transport's own
            // dictionary; the finally writes each saved value back.
            var slots = new Dictionary<M2M2UARTTransferClass.COOLIDGE_SLOT, int>(uart.dict_MS_activeSlots);
            // the ADPD app on its slot B, the ADXL app on its own stream
            var apps = new Dictionary<AppName, SlotType[]> { { AppName.ADPD, new[] { SlotType.SLOT_B } }, { AppName.ADXL, null } };
            try
            {
                // Requests in this block are answered by the board; the stop below runs before the
                // link is disposed.
                using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(154))
                {
                    var parser = new MultiviewDataParser();
                    Assert.True(parser.DoClockCalibration_Multimode(6));
                    Assert.True(parser.Set_Default_DCFG());
                    // The app map names slot B for ADPD and no slots for ADXL, which streams on
                    // its own.
                    Assert.True(parser.OnStartMultimode(apps));
                    // Waits up to 80 × 25 ms, about two seconds, for at least 40 entries in slot
                    // B's channel 1 queue.
                    for (int i = 0; i < 80 && uart.ADPDCL_Slot_B_Ch1.Count < 40; i++)
                        Thread.Sleep(25);
                    Assert.True(uart.ADPDCL_Slot_B_Ch1.Count >= 40, uart.ADPDCL_Slot_B_Ch1.Count + " bytes of slot B");
                    // the board runs slot A too, but no app named it
                    Assert.Empty(uart.ADPDCL_Slot_A_Ch1);
                    // The for-loop's increment sleeps 25 ms after each empty read, so ADXL data
                    // gets up to about two seconds to arrive.
                    List<object> adxl = null;
                    for (int i = 0; i < 80 && adxl == null; i++, Thread.Sleep(25))
                        adxl = parser.GetADXLData();
                    // Exactly one item is expected, and it must be an ADXLStreamData.
                    Assert.IsType<ADXLStreamData>(Assert.Single(adxl));

                    Assert.True(parser.OnStopMultimode(apps));
                    // The first 200 ms lets frames already in flight land; after that, the slot B
                    // count must stay the same for 400 ms.
                    Thread.Sleep(200);
                    int count = uart.ADPDCL_Slot_B_Ch1.Count;
                    Thread.Sleep(400);
                    Assert.Equal(count, uart.ADPDCL_Slot_B_Ch1.Count);
                    // Drains whatever ADXL data is left, so the later null check sees only data
                    // that arrived after the stop.
                    while (parser.GetADXLData() != null) { }
                    Thread.Sleep(400);
                    Assert.Null(parser.GetADXLData());
                }
            }
            finally
            {
                foreach (var slot in slots)
                    uart.dict_MS_activeSlots[slot.Key] = slot.Value;
                uart.m2m2_cmd.ApplicationType = app;
                Analog.DriverClasses.DriverClass.Instance.m_currentview = view;
            }
        }

        [Fact]
        public void Multiview_PacketGoesOutAsOneRecordPerActiveSlot_AtItsOwnPlace()
        {
            var settings = uart.cl_settings;
            // Cloned because the test writes into the settings' own arrays; the finally copies the
            // clones back into those same arrays.
            var active = (bool[])settings.active_slot.Clone();
            var channels = (int[])settings.channel_num.Clone();
            var app = uart.m2m2_cmd.ApplicationType;
            var view = Analog.DriverClasses.DriverClass.Instance.m_currentview;
            try
            {
                // Of the 12 slots, only index 1 (B) and index 3 (D) are active, each set to 1
                // channel at first.
                for (int i = 0; i < 12; i++)
                {
                    settings.active_slot[i] = i == 1 || i == 3;
                    settings.channel_num[i] = 1;
                }
                // With 3, slot B's record is expected to carry both channels; slot D stays at 1
                // and has no channel 2.
                settings.channel_num[1] = 3;
                var packet = new DataPacketClass();
                // -1 marks a value that was not read, so every position starts out absent.
                for (int i = 0; i < packet.ADPDCL_DATA.Length; i++)
                    packet.ADPDCL_DATA[i] = -1;
                // slot B (from 6): dark, signal, lit of channel 1 at ts 100..102, then channel 2; slot D (from 18): its signal only
                for (int k = 0; k < 6; k++)
                {
                    // At six values per slot, slot B starts at index 1 × 6 = 6: indexes 6 to 8 are
                    // channel 1's dark, signal and lit, and 9 to 11 are channel 2's. The time
                    // stamps run from 100 to 105.
                    packet.ADPDCL_DATA[6 + k] = 10 + k;
                    packet.ADPDCL_TS[6 + k] = 100 + k;
                }
                // Slot D starts at 3 × 6 = 18, and its signal is the second value, at index 19.
                packet.ADPDCL_DATA[19] = 500;
                packet.ADPDCL_TS[19] = 300;

                var records = new MultiviewDataParser().PacketizeADPDData(packet).Cast<ADPD4x00DataModel>().ToList();

                Assert.Equal(new ushort[] { 1, 3 }, records.Select(r => r.Slot_UID).ToArray());
                Assert.Equal(new double[] { 10, 11, 12 }, new[] { records[0].CH1_data.Dark, records[0].CH1_data.Signal, records[0].CH1_data.Lit });
                Assert.Equal(new double[] { 13, 14, 15 }, new[] { records[0].CH2_data.Dark, records[0].CH2_data.Signal, records[0].CH2_data.Lit });
                // The expected time stamp is 102, channel 1's lit time, not channel 2's last time
                // of 105.
                Assert.Equal(102, records[0].TimeStamp);
                Assert.Equal(500, records[1].CH1_data.Signal);
                Assert.Equal(300, records[1].TimeStamp);
                Assert.False(records[1].isCh2Enabled);
                // an all-absent packet gives no records
                for (int i = 0; i < packet.ADPDCL_DATA.Length; i++)
                    packet.ADPDCL_DATA[i] = -1;
                // A packet with every value absent gives null, not an empty list.
                Assert.Null(new MultiviewDataParser().PacketizeADPDData(packet));
            }
            finally
            {
                active.CopyTo(settings.active_slot, 0);
                channels.CopyTo(settings.channel_num, 0);
                uart.m2m2_cmd.ApplicationType = app;
                Analog.DriverClasses.DriverClass.Instance.m_currentview = view;
            }
        }
        [Fact]
        public void MultiviewSettings_RtiaAutoScaleTheBoardTookIsWhereCancelGoesBack_ARefusedOneIsNot()
        {
            var setting = SettingModel.Instance;
            var app = uart.m2m2_cmd.ApplicationType;
            try
            {
                using (new ADXLAndPPGDataHandlerTests.ConnectedBoard(155))
                {
                    setting.EDA_MinScale = 1;
                    setting.EDA_MaxScale = 5;
                    setting.EDA_LpRtiaSel = 3;
                    setting.IsAutoScaleChecked = true;
                    // Min 1, max 5 and selection 3 are accepted by the board and become the values
                    // a cancel returns to.
                    Assert.True(setting.RtiaAutoScaling());

                    // a board that stopped answering refuses the next choice
                    uart.is_not_responding = true;
                    setting.EDA_MinScale = 0;
                    setting.EDA_MaxScale = 2;
                    setting.EDA_LpRtiaSel = 2;
                    // With is_not_responding set, the choice 0, 2, 2 is refused and must not
                    // replace the accepted one.
                    Assert.False(setting.RtiaAutoScaling());
                    uart.is_not_responding = false;

                    // The cancel handler is called directly, with a null sender and empty
                    // arguments.
                    setting.EDA_RTIAReCalibrationCancelClicked(null, System.EventArgs.Empty);
                    // The values go back to the last accepted 1, 5, 3, not to the refused 0, 2, 2.
                    Assert.Equal(new[] { 1, 5, 3 }, new[] { setting.EDA_MinScale, setting.EDA_MaxScale, setting.EDA_LpRtiaSel });
                }
            }
            finally
            {
                // Reset again here in case an assertion failed before the reset above.
                uart.is_not_responding = false;
                uart.m2m2_cmd.ApplicationType = app;
            }
        }
        [Fact]
        public void MultiviewUsecases_ComeFromTheUsecaseFile_NoFileGivesNone()
        {
            // The handler is expected to read MultiViewInfo.json from etc/UsecaseConfig under the
            // test's base directory.
            string dir = System.IO.Path.Combine(System.AppContext.BaseDirectory, "etc", "UsecaseConfig");
            System.IO.Directory.CreateDirectory(dir);
            string file = System.IO.Path.Combine(dir, "MultiViewInfo.json");
            // One use case: PPG at 100 and ADXL at 50, CombineADXL on, and one USB default config
            // that enables slot F on channel 1.
            System.IO.File.WriteAllText(file, "{\"MultiviewInfo\":[{\"CaseInfo\":{\"Name\":\"Usecase 1\",\"Description\":\"PPG and ADXL\"},"
                + "\"ViewsInfo\":[{\"Name\":\"PPG\",\"Freq\":100},{\"Name\":\"ADXL\",\"Freq\":50}],\"CombineADXL\":true,"
                + "\"DefaultConfig_USB\":[{\"Enabled_Slots\":[\"SLOT_F\"],\"CH1_Selection\":[\"SLOT_F\"],\"CH2_Selection\":[]}]}]}");
            try
            {
                // Single fails unless the file gives exactly one use case.
                var usecase = Assert.Single(new UsecaseHandler().GetUsecaseInfoInstance());
                Assert.Equal("Usecase 1", usecase.CaseInfo.Name);
                Assert.Equal(new[] { "PPG:100", "ADXL:50" }, usecase.ViewsInfo.Select(v => v.Name + ":" + v.Freq).ToArray());
                Assert.True(usecase.CombineADXL);
                Assert.Equal("SLOT_F", Assert.Single(usecase.DefaultConfig_USB).Enabled_Slots.Single());
                // The JSON has no AlternateConfig_BLE, so that property stays null.
                Assert.Null(usecase.AlternateConfig_BLE);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
            // Once the file is deleted, the handler gives null rather than an empty list.
            Assert.Null(new UsecaseHandler().GetUsecaseInfoInstance());
        }
    }
}
