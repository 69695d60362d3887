using System;

namespace Analog.Generic
{
    /// <summary>
    /// One decoded sample set handed from the transport queues to the driver and the views. The
    /// arrays are sized as the driver fills them (Coolidge and SpO2 data: 12 slots of 6 values, each with its timestamp (ADPDCL_TS),
    /// and timestamps one per slot; PPG debug blocks of 16); the nested structs are the records
    /// the transport queues per stream.
    /// </summary>
    public class DataPacketClass
    {
        public double[] ADPDCL_DATA = new double[72];
        public double[] ADPDCL_DATA_I = new double[12];
        public double[] ADPDCL_INT_STATUS = new double[8];
        public double[] ADPDCL_TS = new double[72];
        public double[] CoolidgeTimestamp = new double[12];
        public double[] ADPD_DATA_A = new double[4];
        public double[] ADPD_DATA_B = new double[4];
        public double slotATimestamp;
        public double slotBTimestamp;
        public double[] SPO2_DATA = new double[72];
        public double[] SPO2Timestamp = new double[12];
        public double[] SPO2_DEBUG_DATA = new double[16];
        public double SPO2_MOTION_DATA;
        public double[] PPG_DEBUG_DATA = new double[16];
        public double[] PPG_ADXL_DATA = new double[3];
        public double PPG_ADPD_DATA;
        public double ppgADPDTimestamp;
        public double ppgADXLTimestamp;
        public double[] TEMP_DATA = new double[2];
        public double[] EDA_DATA = new double[2];
        public double[] HRV_DATA = new double[2];
        public double[] GESTURE_DATA_A = new double[4];
        public double[] GESTURE_DATA_B = new double[4];
        public double[] ANGLE_DATA_A = new double[4];
        public double[] ANGLE_DATA_B = new double[4];
        public double[] MAX86178_DATA = new double[8];
        public double[] MAX86178_TS = new double[8];
        public double[] MAX86178Timestamp = new double[8];
        public double[] ADXL_DATA = new double[3];
        public double adxlTimestamp;
        public double ECG_HR_DATA;
        public double ECG_HR_DATA_SPORT;
        public double ECG_DATA;
        public double ECG_DATA_SPORT;
        public double ECG_INFO;
        public double RSSI_DATA;
        public double[] BCM_DATA = new double[2];
        public BCMData m_BCM_DATA;

        /// <summary>One ADPD slot A sample: the channel values and the sample's timestamp.</summary>
        public struct ADPDDataSlotA
        {
            public double ADPD_DATA_A;
            public double slotATimestamp;
        }

        /// <summary>One ADPD slot B sample: the channel values and the sample's timestamp.</summary>
        public struct ADPDDataSlotB
        {
            public double ADPD_DATA_B;
            public double slotBTimestamp;
        }

        /// <summary>One ADPD sample of a Coolidge (ADPD4x00) slot channel.</summary>
        public struct CoolidgeData
        {
            public double DATA;
            public double adpd_data;
            public double Timestamp;
        }

        /// <summary>One SpO2 stream sample of a slot channel.</summary>
        public struct SPO2Data
        {
            public double DATA;
            public double Timestamp;
        }

        /// <summary>One PPG stream ADPD sample.</summary>
        public struct PPGADPDData
        {
            public double PPG_ADPD_DATA;
            public double ppgADPDTimestamp;
        }

        /// <summary>One PPG stream accelerometer axis value.</summary>
        public struct PPGADXLData
        {
            public double PPG_ADXL_DATA;
            public double ppgADXLTimestamp;
        }

        /// <summary>One accelerometer axis value.</summary>
        public struct ADXLData
        {
            public double ADXL_DATA;
            public double adxlTimestamp;
        }

        /// <summary>One body-composition algorithm result (fat-free mass, BMI, fat percentage).</summary>
        public class BIAAlgoStreamData
        {
            public double timeStamp;
            public double ffm_estimated;
            public double bmi;
            public double fat_percent;
        }

        /// <summary>One body-composition (BCM) impedance sample.</summary>
        public struct BCMData
        {
            public double real;
            public double imaginary;
            public double timestamp;
            public int index;
        }
    }
}
