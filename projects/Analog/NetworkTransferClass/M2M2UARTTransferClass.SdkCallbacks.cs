/*
 * Turns each record the native SDK delivers into the app's own sample object and pushes it onto
 * the queue for that stream. These handlers run whenever the SDK delivers a record. Every queue is
 * reached through ?., so a queue that is null at that moment drops the record without an error.
 * The battery handler works differently: it stores the level and signals a waiting caller instead
 * of queuing anything.
 */
using System;
using Analog.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The stream callbacks the transport gives the native SDK (m2m_SDK_set_Callbacks): each
    /// puts the decoded sample into the queue the views and the driver read.
    /// </summary>
    public partial class M2M2UARTTransferClass : IDisposable
    {
        void adxlcb(CSharpSdkWrapper.adxl_stream s)
        {
            ADXL_DataQueue?.Enqueue(new ADXLStreamData(s.timestamp, s.x, s.y, s.z));
        }

        void temperaturecb(CSharpSdkWrapper.temperature_stream s)
        {
            Temp_Queue?.Enqueue(new TempStreamData(s.timestamp, s.temp_skin, s.temp_ambient));
        }

        void sqicb(CSharpSdkWrapper.sqi_stream_cb_data s)
        {
            SQI_Queue?.Enqueue(new SQIStreamData(s.nTimeStamp, s.sqi));
        }

        void edacb(CSharpSdkWrapper.eda_stream s)
        {
            EDA_Queue?.Enqueue(new EDAStreamData(s.timestamp, s.real, s.img, s.impedance_magnitude, s.impedance_phase, s.admittance_magnitude, s.admittance_phase));
        }

        void ecgcb(CSharpSdkWrapper.ecg_stream s)
        {
            ECG_Queue?.Enqueue(new ECGStreamData(s.timestamp, s.ecg_data));
            // One ECG record feeds three queues, and each is null-checked on its own. A record can
            // therefore reach the sample queue while a null heart-rate or lead-off queue simply
            // misses its value.
            ECG_HR_MONITORQueue?.Enqueue(s.HR);
            ECG_LOQueue?.Enqueue(s.leadsoff);
        }

        void ppgcb(CSharpSdkWrapper.ppg_stream s)
        {
            // The heart rate is queued for every record, but the debug array only when present,
            // widened element by element to double. PPG_DebugInfo_Queue also receives agccb's
            // seven-value records, so a reader gets both shapes mixed in arrival order.
            PPG_HRQueue?.Enqueue(s.hr);
            if (s.debugInfo != null)
            {
                PPG_DebugInfo_Queue?.Enqueue(Array.ConvertAll(s.debugInfo, v => (double)v));
            }
        }

        void syncppgcb(CSharpSdkWrapper.syncppg_stream s)
        {
            // PPG waveform samples come from this synchronized stream, not from ppgcb, which
            // queues only heart rate and debug values.
            PPG_Queue?.Enqueue(new PPGStreamData(s.timestamp, s.ppg, s.x, s.y, s.z));
        }

        void hrvcb(CSharpSdkWrapper.hrv_stream s)
        {
            HRV_Queue?.Enqueue(new HRVStreamData(s.timestamp, s.rr_interval, (short)s.is_gap, s.rmssd));
        }

        /// <summary>AGC settings stream: the six LED currents (mts0..5) as one debug record.</summary>
        void agccb(CSharpSdkWrapper.agc_stream s)
        {
            PPG_DebugInfo_Queue?.Enqueue(new double[] { s.timestamp, s.mts0, s.mts1, s.mts2, s.mts3, s.mts4, s.mts5 });
        }

        void biacb(CSharpSdkWrapper.bia_stream s)
        {
            BCMData_Queue?.Enqueue(new DataPacketClass.BCMData { real = s.real, imaginary = s.img, timestamp = s.timestamp, index = (int)s.freq_index });
        }

        void biaAlgocb(CSharpSdkWrapper.bia_algo_stream s)
        {
            BIAAlgoData_Queue?.Enqueue(new DataPacketClass.BIAAlgoStreamData { timeStamp = s.time_stamp, ffm_estimated = s.ffm_estimated, bmi = s.bmi, fat_percent = s.fat_percent });
        }

        void batterycb(CSharpSdkWrapper.adp5360_bat_info s)
        {
            // The level is stored before the event is set, so a thread woken by
            // expectedEchoReceived_Battery reads the new level rather than the previous one.
            setBattery(s.bat_lvl);
            expectedEchoReceived_Battery.Set();
        }

        void ad7156cb(CSharpSdkWrapper.ad7156_stream_cb_data s)
        {
            AD7156_DataQueue?.Enqueue(new AD7156StreamData(s.timestamp, s.seqNum, s.CH1_cap, s.CH2_cap));
        }

        /// <summary>ADPD4000 slot stream: the signal values of the slot, channel 1 then 2, into its Coolidge queues.</summary>
        void adpd4xxxcb(CSharpSdkWrapper.adpd4000_stream_cb_data s)
        {
            int slot = s.src;
            // Only slots 1 to 12 are mapped. Any other slot, or a record with no data array, is
            // dropped without touching a queue.
            if (slot < 1 || slot > 12 || s.adpddata_s == null)
            {
                return;
            }
            // There are two queues per slot, channel 1 then channel 2. Slot 3 channel 2 gives (3 -
            // 1) * 2 + 1 = 5, and slot 12 channel 2 gives 23, so CoolidgeQueues() must return at
            // least 24 entries. Any channel number other than 2 lands in the channel-1 queue.
            var queue = CoolidgeQueues()[(slot - 1) * 2 + (s.channel_num == 2 ? 1 : 0)];
            // The loop is bounded by both the reported length and the real array length. A
            // reported length larger than the array stops at the array's end instead of indexing
            // past it.
            for (int i = 0; i < s.adpd_s_length && i < s.adpddata_s.Length; i++)
            {
                queue?.Enqueue(new DataPacketClass.CoolidgeData { DATA = s.adpddata_s[i], adpd_data = s.adpddata_s[i], Timestamp = s.timestamp });
            }
        }
    }
}
