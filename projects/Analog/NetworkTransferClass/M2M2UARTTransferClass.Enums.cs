using System;

namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass : IDisposable
    {

        #region Enums

        /// <summary>
        /// Each member names the algorithm whose version is requested; NONE marks that no query is
        /// selected.
        /// </summary>
        public enum GET_ALGO_VERSION_TYPE
        {
            PPG_ALGO,
            ADPD_ALGO,
            ADXL_ALGO,
            EDA_ALGO,
            ECG_ALGO,
            MD_ALGO,
            SWO2_ALGO,
            RR_ALGO,
            NONE
        }

        public enum WATCH_VIEW
        {
            ADPD,
            VSM,
            NONE
        }

        public enum VSM_TYPE
        {
            HC,
            OPTICAL,
            PERSEUS,
            MULTIMODE,
            VSM_PLUS_BITM,
            NONE,
            // the board kinds the Wavetool_Software main window tells apart
            WATCH, VSM_VERSION_1, APOLLO3_OPTICAL, APOLLO2_OPTICAL_BETABOX_BEETLE, AD5940, ADPD4003_VSM, ADPD4004_VSM, ADPD107_HC, WRIST_VSM,
            // Board kinds the configuration windows compare with.
            VSM1_0,
            VSM_C_IMPLEMENTATION,
            MAX86178_356,
            LVM2_0,
            ADPD107,
            COOLIDGE,
            // the boards the SpO2 view hides its calibration selection on
            VSM_SIFTNEURON, VSM_EXODISK,
            // the ADXL board the ADXL high-level window names
            IMU,
            // the chip-evaluation boards the ADPDCL view tells apart
            CHIPBIO,
            CHIPBIO_DCB,
            // the VSM 1.4 board the PPG view hides its calibration buttons on
            VSM_TYPE_VSM14,
            // the board kinds the AD7689 view tells apart (VSM_OPTICAL: the OPTICAL board, VSM_ECG: the HC board)
            VSM_VAREC = VSM_TYPE_VSM14 + 2, VSM_3_LEAD, VSM_HIBERNATE, VSM_OPTICAL = OPTICAL, VSM_ECG = HC,
            // the board kinds, links and firmware generations the HR Apps view tells apart
            VSM_ST = VSM_HIBERNATE + 1, ECG_H10, ECG_30005, USB_E4_STREAMING, USB_STANDARD, VSM2, NEW, OLD, V1, V3,
            VSM_GEN3, VSM_GEN4, EVALUATION_MODE, PRODUCTION_MODE, EVAL_SMOKE, VSM_ADPD, VSM_ADPD_CL, VSM_TYPE_4000_SENSOR_BOARD1,
            VSM_TYPE_4010_SENSOR_BOARD1, VSM_TYPE_4010_SENSOR_BOARD3, VSM_TYPE_SpO2, VSM_TYPE_ECG, VSM_TYPE_PPG, VSM_4000, VSM_17,
            VSM_14, Coolidge_Gen1, Coolidge_Gen2, DC_HR_TYPE,
            // the ADPD4x00 (Coolidge) board on the UART link under the HR Apps view's names for it: the view's V2 (its slot
            // read pattern, ADPDCL data rate), the ECG panel's chest device whose ECG is read through the slots (ECG_CHEST)
            // and its data path's UART_COOLIDGE_SSAGE3
            V2 = COOLIDGE, ECG_CHEST = COOLIDGE, UART_COOLIDGE_SSAGE3 = COOLIDGE,
            // the ADPD4x00 (Coolidge) board as the ADPD4x00 high-level window names it
            ADPD = COOLIDGE, VSMTYPE_ADPD = COOLIDGE, VSM_TYPE_ADPD4XXX = COOLIDGE,
            // the ADPD4x00 view: the Coolidge board on USB, and the watch/USB boards it tells apart (values of their own)
            USB_COOLIDGE = COOLIDGE, VSM_L12 = DC_HR_TYPE + 1, VSM_USB, VSM_DV_V2,
            // the WPF ADPD view: a board it gives its own register view size (a value of its own, past the highest)
            VSMPACE,
            // the MAX86178 high-level window: the Coolidge board (V2, where the ADPD4x00 high-level window names ADPD), the encrypted, M2M2 and NAND flash boards
            VSM_COOLIDGE_V2 = COOLIDGE, VSM_ENC = VSMPACE + 1, VSM_M2M2, NAND_FLASH
        }

        public enum HR_APPLICATIONS
        {
            PPG,
            ECG,
            HR,
            NONE,
            // the HR Apps view's PPG and ECG panel
            PPG_ECG
        }

        /// <summary>
        /// Slot values start at 1, not 0, so casting a zero-based slot index to this enum needs an
        /// offset of one.
        /// </summary>
        public enum COOLIDGE_SLOT                              /*!< Supported Slot List in COOLIDGE*/
        {
            SLOT_A = 1,
            SLOT_B = 2,  /*!< Supported Slot List in COOLIDGE*/
            SLOT_C = 3,   /*!< Supported Slot List in COOLIDGE*/
            SLOT_D = 4,   /*!< Supported Slot List in COOLIDGE*/
            SLOT_E = 5,   /*!< Supported Slot List in COOLIDGE*/
            SLOT_F = 6,   /*!< Supported Slot List in COOLIDGE*/
            SLOT_G = 7,   /*!< Supported Slot List in COOLIDGE*/
            SLOT_H = 8,   /*!< Supported Slot List in COOLIDGE*/
            SLOT_I = 9,   /*!< Supported Slot List in COOLIDGE*/
            SLOT_J = 10,  /*!< Supported Slot List in COOLIDGE*/
            SLOT_K = 11,  /*!< Supported Slot List in COOLIDGE*/
            SLOT_L = 12,   /*!< Supported Slot List in COOLIDGE*/
            SLOTA = SLOT_A, SLOTB = SLOT_B, SLOTC = SLOT_C, SLOTD = SLOT_D, SLOTE = SLOT_E, SLOTF = SLOT_F,
            SLOTG = SLOT_G, SLOTH = SLOT_H, SLOTI = SLOT_I, SLOTJ = SLOT_J, SLOTK = SLOT_K, SLOTL = SLOT_L,
            // the names the ADPDCL view uses
            COOLIDGE_SLOT_1 = SLOT_A, COOLIDGE_SLOT_A = SLOT_A, COOLIDGE_Slot_A_Num = SLOT_A, COOLIDGE_SLOTB = SLOT_B,
            // no slot chosen (the HR Apps view's ECG panel)
            SLOT_INVALID = 0
        };

        /// <summary>
        /// The underlying value equals the byte count of one data sample, so it can be used
        /// directly as a width, e.g. TWO_BYTE gives 2 bytes per sample.
        /// </summary>
        public enum COOLIDGE_DS_BYTE_SIZE
        {
            ONE_BYTE = 1,/*!< Adpd 8bit configuration */
            TWO_BYTE = 2,/*!< Adpd 16bit configuration : default*/
            THREE_BYTE = 3,/*!< Adpd 24bit configuration */
            FOUR_BYTE = 4/*!< Adpd 32bit configuration */
        };

        /// <summary>
        /// Values are not sequential; ADPD4000 maps to 40 rather than 4000, so a numeric ID read
        /// back from a device must match these exact numbers.
        /// </summary>
        public enum DeviceID
        {
            ADPD105 = 105,
            ADPD107 = 107,
            ADPD108 = 108,
            ADPD185 = 185,
            ADPD188 = 188,
            ADPD4000 = 40
        }

        //Common command for READ WRITE PAUSE RESUME
        public enum UARTCommands
        {
            READ = 1,
            WRITE = 2,
            PAUSE = 5,
            RESUME = 6,
            PLAY = 7,
            STOP = 8,
            DETECTEDGESTURE = 9,
            M2M2APP_COMM_START_STREAMING_CMD,
            M2M2APP_COMM_STOP_STREAMING_CMD,
            M2M2APP_COMM_PAUSE_STREAMING_CMD,
            M2M2APP_COMM_RESUME_STREAMING_CMD,
            GO,
            // the PPG view's names
            COMMAND_START_STREAMING = M2M2APP_COMM_START_STREAMING_CMD,
            COMMAND_STOP_STREAMING = M2M2APP_COMM_STOP_STREAMING_CMD,
            // the ADPD4x00 high-level window's names: stop and start (again) the playing application's stream
            UART_STOP_PERIODIC = M2M2APP_COMM_STOP_STREAMING_CMD, UART_START_STREAMING = M2M2APP_COMM_START_STREAMING_CMD,
            ENABLE_SAMPLE = M2M2APP_COMM_START_STREAMING_CMD,
            // the HR Apps view's commands the old streaming API has no request for
            DOWNLOAD_STREAM_DISABLE = GO + 1, DOWNLOAD_STREAM_ENABLE, Set_Operation_Mode, Start_device,
            // the MAX86178 high-level window's names: start (where the ADPD4x00 high-level window names ENABLE_SAMPLE), pause and start the playing application's stream
            START = M2M2APP_COMM_START_STREAMING_CMD, M2M2_APP_COMMON_CMD_STREAM_START_REQ = M2M2APP_COMM_START_STREAMING_CMD,
            M2M2_APP_COMMON_CMD_STREAM_PAUSE_REQ = M2M2APP_COMM_PAUSE_STREAMING_CMD
        };

        public enum Status
        {
            LT_FILE_DELETED,
            FS_ERROR
        }

        public enum ConnectionType
        {
            SELECT_PORT,
            COM,
            BT,
            NONE
        }

        public enum SLOTMODE
        {
            A_MODE = 0,
            B_MODE,
            NONE
        }


        /// <summary>
        /// Each member encodes the data mode of slot A and slot B together, with SLOT_OFF as the
        /// last value.
        /// </summary>
        private enum SLOTINFO
        {
            SUM_A = 0,
            SUM_B,
            _4CH_A,
            _4CH_B,
            SUM_A_4CH_B,
            _4CH_A_SUM_B,
            SUM_A_SUM_B,
            _4CH_A_4CH_B,
            SLOT_OFF
        }       

        /// <summary>
        /// Members count up from 0 in groups of three (A, B, AB), first for 4-channel then for sum
        /// mode, each at 16-bit then 32-bit, so reordering changes every value after it.
        /// </summary>
        public enum SLOT_MODE
        {
            SLOTA_4CH_16bit = 0,
            SLOTB_4CH_16bit,
            SLOTAB_4CH_16bit,
            SLOTA_4CH_32bit,
            SLOTB_4CH_32bit,
            SLOTAB_4CH_32bit,
            SLOTA_SUM_16bit,
            SLOTB_SUM_16bit,
            SLOTAB_SUM_16bit,
            SLOTA_SUM_32bit,
            SLOTB_SUM_32bit,
            SLOTAB_SUM_32bit,
            NONE,
            // the slot-mode names the logging window sets
            SLOT_A_16 = SLOTA_4CH_16bit, SLOT_B_16 = SLOTB_4CH_16bit, SUM_A_16 = SLOTA_SUM_16bit, SUM_B_16 = SLOTB_SUM_16bit,
            SUM_A_32 = SLOTA_SUM_32bit, SUM_B_32 = SLOTB_SUM_32bit, SLOT_A_OFF = NONE + 1, SLOT_B_OFF,
            // the PPG view's names (the slot-agnostic ADPDDrv_ ones as the slot-mode boxes list them)
            SLOTA_4CH_16 = SLOTA_4CH_16bit, SLOTB_4CH_16 = SLOTB_4CH_16bit, SLOTA_4CH_32 = SLOTA_4CH_32bit,
            SLOTB_4CH_32 = SLOTB_4CH_32bit, SLOTA_SUM_16 = SLOTA_SUM_16bit, ADPDDrv_SUM_16 = SLOTB_SUM_16bit,
            ADPDDrv_SUM_32 = SLOTA_SUM_32bit, ADPDDrv_SLOT_OFF = SLOT_A_OFF
        }

        public enum DATAMODE
        {
            SUM = 0,
            _4CHANNEL,
            NONE
        }

        public enum SUBSCRIBEMODE
        {
            SUBSCRIBE,
            UNSUBSCRIBE,
            // the ADPD4x00 view's subscription of its selected slot streams
            SUBSCRIBE_ADPD_SLOTS = SUBSCRIBE, UNSUBSCRIBE_ADPD_SLOTS = UNSUBSCRIBE
        }

        /// <summary>
        /// Values are byte positions in the logging response status, so each must match the layout
        /// of that response.
        /// </summary>
        private enum CTR_PTR_LOG
        {
            STATUS_POS_CTR_A = 0,   /*!< RESPONSE STATUS Byte counter position for Slot A in LOGGING*/
            STATUS_POS_CTR_B = 1,   /*!< RESPONSE STATUS Byte counter position for Slot B in LOGGING*/
            STATUS_POS_PTR_A = 2,   /*!< RESPONSE STATUS Byte pointer position for Slot A in LOGGING*/
            STATUS_POS_PTR_B = 3,    /*!< RESPONSE STATUS Byte pointer position for Slot B in LOGGING*/
            STATUS_POS_uV = 4
        }

        public enum MODE { ADXL,
                            HR,
                            PPG,
                            NONE};
        #endregion

        public delegate bool LogValidation_Delegate();

        public delegate void CSVParserDelegate(string fileName);
        public delegate void JSONParserDelegate(string fileName);

    }
}
