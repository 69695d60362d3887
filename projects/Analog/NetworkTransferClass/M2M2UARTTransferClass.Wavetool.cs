using System;
using System.Collections.Generic;

namespace Analog.NetworkTransferClass
{
    /// <summary>
    /// The transport state and calls the Wavetool_Software main window uses: which of its windows are open, the
    /// replay and turn-off flags, the applications to subscribe again after a cable reconnect, the BLE wait times, and
    /// the PM's DUT power and system reset, the sensor's communication interface and the multi-register write.
    /// </summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>Windows open (the main window closes or hides them on disconnect).</summary>
        public bool is_Efusewindow_opened, is_Settingswindow_Opened, is_UartFormClosed;

        /// <summary>Turn OFF asked for from the settings; the main window disconnects when it sees it.</summary>
        public bool IsTurnOFFWatch;

        /// <summary>Replay: 1 = playing (controls disabled), 2 = ended (controls enabled), 0 = handled.</summary>
        public int is_replay_clicked;

        /// <summary>The applications unsubscribed when the cable was removed, subscribed again on reconnect.</summary>
        public List<string> unsubscriberList = new List<string>();

        public bool is_response_check, isADXL_no_ps;

        /// <summary>The PM firmware version ("Major.Minor.Patch") read at connect.</summary>
        public string version_pm = "";

        /// <summary>Wait times over BLE for sensor and register requests (BLE_SENSOR_WAIT_TIME, BLE_REGISTER_WAIT_TIME).</summary>
        public int WaitTimeSensor_BLE, WaitTimeRegister_BLE;

        /// <summary>The views the connected firmware offers (the transport's view list).</summary>
        public List<string> GetValidViews()
        {
            return new List<string>(viewlist);
        }

        /// <summary>
        /// The ADPD's interface to the board (GET_COMMUNICATION, reply 0x6A in adpdInfoQueue, the type at byte 10);
        /// -1 when the board does not answer (no interface named).
        /// </summary>
        public int GetCommunicationType()
        {
            if (is_not_responding)
                return -1;
            ushort adpd = m2m2_cmd.RALDAREN_MAIL_ADDR_SENSOR_ADPD;
            List<byte> request = new List<byte>(m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, adpd, 11, 0));
            request.Add(m2m2_cmd.RALDAREN_MAIL_SENSOR_COMMAND_GET_COMMUNICATION_REQ);
            request.Add(m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            request.Add(0);
            if (!SendAndWait(request.ToArray(), "GET COMMUNICATION TYPE", () => HasReply(adpdInfoQueue, adpd, SENSOR_GET_COMMUNICATION_TYPE_RESP)))
                return -1;
            byte[] reply = TakeReply(adpdInfoQueue, adpd, SENSOR_GET_COMMUNICATION_TYPE_RESP);
            return (reply != null && reply.Length > 10) ? reply[10] : -1;
        }

        /// <summary>Powers the sensor (DUT) on (1) or off (0) through the PM (DUT_POWER_ON / DUT_POWER_OFF).</summary>
        public void DUT_PowerControl(int power)
        {
            SendPMCommand(power == 1 ? m2m2_cmd.M2M2_PM_SYS_COMMAND_DUT_POWER_ON_REQ : m2m2_cmd.M2M2_PM_SYS_COMMAND_DUT_POWER_OFF_REQ,
                power == 1 ? "DUT POWER ON" : "DUT POWER OFF");
        }

        /// <summary>Resets the board's system (PM SYSTEM_RESET); the link stays open.</summary>
        public void SystemReset()
        {
            SendPMCommand(m2m2_cmd.M2M2_PM_SYS_COMMAND_SYSTEM_RESET_REQ, "SYSTEM RESET");
        }

        void SendPMCommand(byte command, string name)
        {
            List<byte> request = new List<byte>(m2m2_cmd.header(m2m2_cmd.RALDAREN_MAIL_ADDR_APP_WT, m2m2_cmd.RALDAREN_MAIL_ADDR_SYS_PM, 10, 0));
            request.Add(command);
            request.Add(m2m2_cmd.RALDAREN_MAIL_APPLICATION_COMMON_STATUS_OK);
            Send_EncodedCmd(request.ToArray(), name);
            Print_Command_Pkts(request.ToArray(), name);
        }

        /// <summary>Writes each register of the list with its value (WriteRegister, one after another); false at the first that fails.</summary>
        public bool WriteMultiRegister(List<byte[]> regaddrs, int width, List<byte[]> values)
        {
            for (int i = 0; i < regaddrs.Count && i < values.Count; i++)
            {
                if (!WriteRegister(regaddrs[i], width, values[i]))
                    return false;
            }
            return true;
        }
    }
}
