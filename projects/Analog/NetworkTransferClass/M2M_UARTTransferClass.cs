/*
 * Sends command packets to a device and blocks until each one is answered, retrying a fixed number
 * of times before giving up. Most methods build the request through m2m2_inst, though a few send
 * fixed hex strings through send_cmd. They then call WaitHandle_Reset, send with Send_EncodedCmd,
 * and wait with Waiting_for_Response, Waiting_for_Response_RW or Waiting_for_Response_FS. When
 * most of the retrying methods spend their RetryCount or RetryCount_FS budget, they store a
 * message in Response and set is_not_responding, and several methods skip their work while that
 * flag is set. Reply bytes that matter are dequeued from one of four queues into the shared
 * reg_parse buffer and read at fixed offsets. The target application is passed implicitly through
 * m2m2_cmd.ApplicationType, and Start_LogFile sends the file-system start only after decimation
 * succeeds.
 */
using LiteDB;
using UART_M2M2CommandClass = Analog.NetworkTransferClass.M2M2CommandSerializer;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass
    {
        /// <summary>
        /// Sends the set-decimation request once per application, in the fixed order ADPD, ADXL,
        /// ECG, then the sync application. It returns true only after all four have been
        /// acknowledged. The first stage that runs out of retries ends the method with false, so
        /// the applications after it get no request at all.
        /// </summary>
        public bool set_Decimation()
        {
            bool status = false;
            // Each stage sets ApplicationType first, because m2m2_APPLICATION_SET_DECIMATION_REQ
            // builds its packet for the application that is currently selected.
            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADPD_APPLICATION;
            byte[] data;
            // A single retry counter is shared by all four stages without being reset between
            // them. Retries used by an earlier stage therefore reduce what later stages get, and
            // the total across all stages is capped at RetryCount.
            int ar = 0;
            while (true)
            {
                // Each attempt repeats the whole sequence of reset, build, send, log and wait, so
                // a retry sends a freshly built packet rather than reusing the previous attempt's
                // bytes.
                WaitHandle_Reset();
                // The build has to stay after the ApplicationType assignment for its stage.
                // Calling it earlier would produce the packet for the application set by the stage
                // before.
                data = m2m2_inst.m2m2_APPLICATION_SET_DECIMATION_REQ();
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, "ADPD: ");
                // The _RW wait variant is used by the decimation stages and the two USB power
                // commands. FS requests use Waiting_for_Response_FS, and stream, sensor and power
                // commands use the plain Waiting_for_Response.
                status = Waiting_for_Response_RW();
                if (status == true)
                {
                    break;
                }
                else
                {
                    Console.WriteLine("adpd decimation Failed ");
                    status = false;
                    ar++;
                    // Example with RetryCount 3: an ADPD stage that fails three times in a row
                    // reaches ar == 3 on its third failure and returns after exactly three sends.
                    // A single ADPD failure followed by a success leaves ar at 1, so the second
                    // ADXL failure would then end the method.
                    if (ar == RetryCount)
                    {
                        ar = 0;
                        // The message names the stage that gave out, so a caller reading Response
                        // can tell which application was not acknowledged.
                        Response = "adpd decimation failed";
                        // The flag stays set after this return. Stop_LogFile, Stream_Sub,
                        // Sensor_Start and the other methods that test it on entry then do nothing
                        // until it is cleared elsewhere.
                        is_not_responding = true;
                        return false;
                    }
                }
            }
            // On success, ApplicationType is left set to the last stage's application, which
            // callers will see afterwards.
            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION;//.....adding adxl for decimation
            // Reached only after ADPD has been acknowledged. This stage continues with whatever
            // part of the retry budget ADPD left in ar.
            while (true)
            {
                WaitHandle_Reset();
                data = m2m2_inst.m2m2_APPLICATION_SET_DECIMATION_REQ();
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, "ADXL: ");
                status = Waiting_for_Response_RW();
                if (status == true)
                {
                    break;
                }
                else
                {
                    Console.WriteLine("adxl decimation Failed ");
                    status = false;
                    ar++;
                    if (ar == RetryCount)
                    {
                        ar = 0;
                        Response = "adxl decimation failed";
                        is_not_responding = true;
                        return false;
                    }
                }
            }
            // ECG is third in this order, after ADXL. set_Decimation_ChestStrap reverses the ECG
            // and ADXL order.
            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;// .....adding ecg for decimation
            while (true)
            {
                WaitHandle_Reset();
                data = m2m2_inst.m2m2_APPLICATION_SET_DECIMATION_REQ();
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, "ECG: ");
                status = Waiting_for_Response_RW();
                if (status == true)
                {
                    break;
                }
                else
                {
                    Console.WriteLine("ecg decimation Failed ");
                    status = false;
                    ar++;
                    if (ar == RetryCount)
                    {
                        ar = 0;
                        Response = "ecg decimation failed";
                        is_not_responding = true;
                        return false;
                    }
                }
            }

            // Last stage. Its success is the only path to the true return below.
            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SYNC_DATA_ADXL_APPLICATION;
            while (true)
            {
                WaitHandle_Reset();
                data = m2m2_inst.m2m2_APPLICATION_SET_DECIMATION_REQ();
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, "SYNC: ");
                status = Waiting_for_Response_RW();
                if (status == true)
                {
                    break;
                }
                else
                {
                    Console.WriteLine("sync ppg decimation Failed ");
                    status = false;
                    ar++;
                    if (ar == RetryCount)
                    {
                        Response = "sync ppg decimation failed";
                        is_not_responding = true;
                        ar = 0;
                        return false;
                    }
                }
            }
            // Each loop exits without returning only after a successful wait, so every stage has
            // been acknowledged by this point.
            status = true;
            return status;
        }

        /// <summary>
        /// Chest-strap counterpart of set_Decimation: only ECG and then ADXL receive the decimation
        /// request, and it returns true only when both are acknowledged. Start_LogFile chooses
        /// between the two methods using is_Cheststrap_device.
        /// </summary>
        public bool set_Decimation_ChestStrap()
        {
            bool status = false;
            byte[] data;
            // As in set_Decimation, the ECG and ADXL stages share one retry budget of RetryCount.
            int ar = 0;

            // ECG goes first here. If ECG runs out of retries, ADXL is never sent.
            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORECG_APPLICATION;// .....adding ecg for decimation
            while (true)
            {
                WaitHandle_Reset();
                data = m2m2_inst.m2m2_APPLICATION_SET_DECIMATION_REQ();
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, "ECG: ");
                status = Waiting_for_Response_RW();
                if (status == true)
                {
                    break;
                }
                else
                {
                    Console.WriteLine("ECG decimation Failed ");
                    status = false;
                    ar++;
                    if (ar == RetryCount)
                    {
                        ar = 0;
                        Response = "ECG decimation failed";
                        is_not_responding = true;
                        return false;
                    }
                }
            }
            // ADXL gets whatever part of the RetryCount budget the ECG stage did not use. With
            // RetryCount 3 and two ECG failures, a single ADXL failure ends the method with false.
            m2m2_cmd.ApplicationType = UART_M2M2CommandClass.APPLICATION_TYPE.SENSORADXL_APPLICATION;//.....adding adxl for decimation
            while (true)
            {
                WaitHandle_Reset();
                data = m2m2_inst.m2m2_APPLICATION_SET_DECIMATION_REQ();
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, "ADXL: ");
                status = Waiting_for_Response_RW();
                if (status == true)
                {
                    break;
                }
                else
                {
                    Console.WriteLine("ADXL decimation Failed ");
                    status = false;
                    ar++;
                    if (ar == RetryCount)
                    {
                        ar = 0;
                        Response = "ADXL decimation failed";
                        is_not_responding = true;
                        return false;
                    }
                }
            }
            status = true;
            return status;
        }

        /// <summary>
        /// Starts file-system logging in three steps: clear stale FS replies, set decimation for
        /// the device type, then send the FS start until it is acknowledged or RetryCount_FS
        /// failures occur. It returns nothing, so callers learn the outcome from is_log_started,
        /// is_status_error, is_not_responding and Response. Unlike Stop_LogFile, it does not test
        /// is_not_responding on entry, so it still sends after an earlier command has given up.
        /// </summary>
        public void Start_LogFile()
        {
            bool status = false;
            int ar = 0;

            // The reply value that marks a failed configuration. It is compared with byte 9 of the
            // FS reply only after a successful wait.
            byte cfgStatus_ret_fail = 1;
            byte cfgStatus = 0;

            // Stale FS replies are drained and zeroed first, so the dequeue after success can only
            // return a packet that answers this request.
            while (FS_InfoQueue.Count > 0)
            {
                // Array.Clear zeroes the array just dequeued, which is the same object reg_parse
                // now refers to. If the queue is already empty, this loop does nothing and
                // reg_parse keeps whatever the previous command left in it.
                FS_InfoQueue.TryDequeue(out reg_parse);
                Array.Clear(reg_parse, 0, reg_parse.Length);
            }
            // Decimation has to be set before logging starts. If it fails, no FS start is sent,
            // and set_Decimation has already flagged is_not_responding.
            if (is_Cheststrap_device)
            {
                // A failure here leaves status false, so the FS start below is skipped entirely
                // and is_log_started is not touched.
                status = set_Decimation_ChestStrap();
            }
            else
            {
                status = set_Decimation();
            }

            if (status)
            {
                while (true)
                {
                    // The start packet is rebuilt on each attempt, just before WaitHandle_Reset.
                    byte[] data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_START_REQ();
                    WaitHandle_Reset();
                    Send_EncodedCmd(data);
                    Print_Command_Pkts(data, "FS START_REQ");
                    // FS commands are counted against RetryCount_FS, a budget separate from the
                    // RetryCount used by the decimation stages above.
                    status = Waiting_for_Response_FS();
                    if (status)
                    {
                        Console.WriteLine("FS START_REQ SUCCESS");
                        if (FS_InfoQueue.Count > 0)
                            FS_InfoQueue.TryDequeue(out reg_parse);
                        // Set right after the successful wait and before byte 9 is checked. A
                        // reply carrying the error code therefore leaves both is_log_started and
                        // is_status_error true.
                        is_log_started = true;
                        // Byte 9 of the FS reply is a config status, and 1 flags an error. If the
                        // queue was empty, reg_parse is the buffer zeroed by the drain above, so
                        // this reads 0 and no error is raised.
                        cfgStatus = reg_parse[9];
                        if (cfgStatus_ret_fail == cfgStatus)
                            is_status_error = true;
                        break;
                    }
                    else
                    {
                        Console.WriteLine("FS START_REQ Failed");
                        ar++;
                        // With RetryCount_FS 3, the third failed wait ends the loop and sets
                        // is_not_responding. That flag then makes Stop_LogFile and
                        // Get_FS_FileCount skip their work.
                        if (ar == RetryCount_FS)
                        {
                            Response = "Start Log Failed";
                            is_not_responding = true;
                            // A break rather than a return, but nothing follows the loop, so the
                            // effect is the same and is_log_started keeps its earlier value.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops file-system logging with the same drain, send and status-byte pattern as
        /// Start_LogFile. It sets is_log_stopped after a successful wait, and sets is_status_error
        /// when byte 9 equals 1. It does nothing while is_not_responding is set, so a start that
        /// failed also prevents any stop from being sent.
        /// </summary>
        public void Stop_LogFile()
        {
            byte[] data;
            int ar = 0;
            bool status = false;

            byte cfgStatus_ret_fail = 1;
            byte cfgStatus = 0;

            // Once any earlier command has exhausted its retries, FS calls are skipped until
            // is_not_responding is cleared elsewhere.
            if (is_not_responding)
                return;
            else
            {
                // Stale replies are discarded so the dequeue after a successful wait picks up the
                // reply to this stop request. An empty queue leaves reg_parse as the previous
                // command left it.
                while (FS_InfoQueue.Count > 0)
                {
                    FS_InfoQueue.TryDequeue(out reg_parse);
                    Array.Clear(reg_parse, 0, reg_parse.Length);
                }

                while (true)
                {
                    data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_STOP_REQ();
                    WaitHandle_Reset();
                    Send_EncodedCmd(data);
                    Print_Command_Pkts(data, "FS STOP_REQ");
                    status = Waiting_for_Response_FS();
                    if (status)
                    {
                        Console.WriteLine("FS STOP_REQ SUCCESS");
                        if (FS_InfoQueue.Count > 0)
                            FS_InfoQueue.TryDequeue(out reg_parse);
                        // Like is_log_started, this is set before the status byte is checked. An
                        // error reply therefore sets both is_log_stopped and is_status_error.
                        is_log_stopped = true;
                        cfgStatus = reg_parse[9];
                        if (cfgStatus_ret_fail == cfgStatus)
                            is_status_error = true;
                        break;
                    }
                    else
                    {
                        Console.WriteLine("FS STOP_REQ Failed");
                        ar++;
                        // Reaching RetryCount_FS marks the device as not responding, and Response
                        // then reads "Stop Log Failed".
                        if (ar == RetryCount_FS)
                        {
                            Response = "Stop Log Failed";
                            is_not_responding = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the device how many files the file system holds and writes the answer into Count.
        /// Count is zeroed first, so every path that gives up leaves the caller with 0, including
        /// the is_not_responding shortcut and running out of RetryCount_FS. A caller cannot tell
        /// that 0 apart from a real count of zero.
        /// </summary>
        public void Get_FS_FileCount(ref int Count)
        {
            byte[] data;
            int ar = 0;
            bool status = false;
            Count = 0;

            // If the device is marked as not responding, Count stays at 0.
            if (is_not_responding)
            {
            }
            else
            {
                // Clearing FS_InfoQueue first means the matching loop below starts from replies
                // that arrive after this request is sent.
                while (FS_InfoQueue.Count > 0)
                {
                    FS_InfoQueue.TryDequeue(out reg_parse);
                    Array.Clear(reg_parse, 0, reg_parse.Length);
                }

                while (true)
                {
                    data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_GET_FILE_COUNT_REQ();
                    WaitHandle_Reset();
                    Send_EncodedCmd(data);
                    Print_Command_Pkts(data, "Get FS FileCount REQ");
                    status = Waiting_for_Response_FS();
                    if (status)
                    {
                        Console.WriteLine("Get FS FileCount SUCCESS");
                        // Skips queued packets until one with byte 8 equal to 113 turns up. If the
                        // queue empties first, reg_parse keeps its last value and the loop spins
                        // until another thread enqueues a matching packet.
                        do
                        {
                            // Packets dequeued and discarded by this loop are removed for good, so
                            // any other reader of FS_InfoQueue will not see them.
                            if (FS_InfoQueue.Count > 0)
                                FS_InfoQueue.TryDequeue(out reg_parse);
                        } while (reg_parse[8] != 113);
                        if (reg_parse[8] == 113)
                        {
                            // The file count is little-endian in bytes 10 and 11. Example: bytes
                            // 0x2C and 0x01 give 0x012C = 300. The mask keeps the high byte in
                            // bits 8..15.
                            Count = reg_parse[10] | ((reg_parse[11] << 8) & 0xFF00);
                        }
                        break;
                    }
                    else
                    {
                        Console.WriteLine("Get FS FileCount Failed");
                        ar++;
                        // Count stays at the 0 it was given on entry when this budget runs out.
                        if (ar == RetryCount_FS)
                        {
                            Response = "Get FS FileCount Failed";
                            is_not_responding = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the get-low-touch-status request and returns true as soon as
        /// Waiting_for_Response_FS reports success. It reads no reply bytes and drains no queue, so
        /// the return value reports that the request was answered, not what the status is. It
        /// returns false at once while is_not_responding is set. After RetryCount_FS failed waits
        /// it also returns false, and sets that flag.
        /// </summary>
        public bool Get_Low_Touch_Status()
        {
            byte[] data;
            int ar = 0;
            bool status = false;

            if (is_not_responding)
            {
                return false;
            }
            else
            {
                while (true)
                {
                    data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_GET_LOW_TOUCH_STATUS_REQ();
                    WaitHandle_Reset();
                    Send_EncodedCmd(data);
                    Print_Command_Pkts(data, "Get Low Touch Status REQ");
                    status = Waiting_for_Response_FS();
                    if (status)
                    {
                        Console.WriteLine("Get Low Touch Status SUCCESS");
                        return true;
                    }
                    else
                    {
                        Console.WriteLine("Get Low Touch Status Failed");
                        ar++;
                        if (ar == RetryCount_FS)
                        {
                            Response = "Get Low Touch Status Failed";
                            is_not_responding = true;
                            return false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same shape as Get_Low_Touch_Status, but for the low-touch-disable request. It returns
        /// true once Waiting_for_Response_FS succeeds. It returns false on entry while
        /// is_not_responding is set, or after RetryCount_FS failures, which also set that flag.
        /// </summary>
        public bool Low_Touch_Disable()
        {
            byte[] data;
            int ar = 0;
            bool status = false;

            if (is_not_responding)
            {
                return false;
            }
            else
            {
                while (true)
                {
                    data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_LOW_TOUCH_DISABLE_REQ();
                    WaitHandle_Reset();
                    Send_EncodedCmd(data);
                    Print_Command_Pkts(data, "Low Touch Disable REQ");
                    status = Waiting_for_Response_FS();
                    if (status)
                    {
                        Console.WriteLine("Low Touch Disable SUCCESS");
                        return true;
                    }
                    else
                    {
                        Console.WriteLine("Low Touch Disable Failed");
                        ar++;
                        if (ar == RetryCount_FS)
                        {
                            Response = "Low Touch Disable Failed";
                            is_not_responding = true;
                            return false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends no file-system request of its own. Any device traffic this method causes comes
        /// only from Bat_Info_Subscribe.
        /// </summary>
        public void Force_Unsub_FilesystemTask()
        {
            Console.WriteLine("10");
            // The battery-info subscribe is issued only when viewlist is non-empty.
            if (viewlist.Count != 0)
            {
                Bat_Info_Subscribe();
            }
        }

        /// <summary>
        /// Sends the FS unsubscribe repeatedly until one of four things happens: a reply carries
        /// config status 10, RetryCount_FS waits fail, 11 sends have gone out, or sw passes 3000
        /// ms. It returns the result of the last wait, so true only means the last reply arrived,
        /// not that status 10 was seen. It never touches Response or is_not_responding. The time
        /// guard depends on sw having been started elsewhere, and this method restarts sw only when
        /// that guard fires.
        /// </summary>
        public bool Unsubscribe_FS_task()
        {
            byte[] a;
            bool status = false;
            // retry_count counts failed waits, while ar counts sends, and each ends the loop under
            // its own rule. With RetryCount_FS 3, three failed waits stop the loop even if only
            // three sends went out.
            int retry_count = 0;
            // The failure code here is 10, whereas the FS start and stop paths treat 1 as failure.
            byte cfgStatus_ret_fail = 10;
            byte cfgStatus = 0;
            int ar = 0;
            // Uses UnSub_InfoQueue rather than FS_InfoQueue, so the drain here does not disturb
            // pending FS start or stop replies.
            while (UnSub_InfoQueue.Count > 0)
            {
                UnSub_InfoQueue.TryDequeue(out reg_parse);
                Array.Clear(reg_parse, 0, reg_parse.Length);
            }
            Console.WriteLine("sw.ElapsedMilliseconds = " + sw.ElapsedMilliseconds);
            // Built once and resent unchanged on every pass, unlike the FS start and stop packets,
            // which are rebuilt on each attempt.
            a = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ();
            while (true)
            {
                WaitHandle_Reset();
                try
                {
                    // Two guards end the loop early. One is a cap of 11 sends. The other is a 3 s
                    // budget measured on sw, which is restarted before returning so the next call
                    // gets a fresh window.
                    if (ar > 10)
                    {
                        return status;
                    }
                    if (sw.ElapsedMilliseconds > 3000)
                    {
                        // Reset stops and zeroes sw, Stop does nothing to a watch that is already
                        // stopped, and Start resumes it from zero. Together they leave sw running
                        // from 0 ms for the next call.
                        sw.Reset();
                        sw.Stop();
                        sw.Start();
                        return status;
                    }
                    Send_EncodedCmd(a);
                    // ar is incremented after Send_EncodedCmd, so it counts only sends that were
                    // actually made. A pass that returns from a guard adds nothing to it.
                    ar++;
                    Print_Command_Pkts(a, "UNSUB COMMAND");
                    status = Waiting_for_Response_FS();
                    if (status)
                    {
                        if (UnSub_InfoQueue.Count > 0)
                            UnSub_InfoQueue.TryDequeue(out reg_parse);

                        // If the drain above emptied the queue and no reply was enqueued since,
                        // this reads 0 from the zeroed buffer, which is not 10, so the loop sends
                        // again.
                        cfgStatus = reg_parse[9];
                        // A config status of 10 ends the loop. Any other status on a successful
                        // reply sends the same unsubscribe again, until one of the guards above
                        // stops it.
                        if (cfgStatus == cfgStatus_ret_fail)
                        {
                            return status;
                        }
                    }
                    else
                    {
                        retry_count++;
                        if (retry_count == RetryCount_FS)
                        {
                            // Returning here leaves is_not_responding untouched, so later commands
                            // still run.
                            return status;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception inside an attempt is logged and ends the loop. The method then
                    // returns the status of the last completed wait, or false if none completed.
                    Console.WriteLine("exception in read reg = " + ex);
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// Sends the FS subscribe request until Waiting_for_Response_FS succeeds or RetryCount_FS
        /// attempts fail; the second outcome sets Response and is_not_responding. It neither drains
        /// a queue nor reads any reply bytes. Unlike FS_UnSubscribe, it does not check
        /// is_not_responding first, so it still sends after an earlier failure.
        /// </summary>
        public void FS_Subscribe()
        {
            byte[] a;
            bool status = false;
            int retry_count = 0;
            
            // Built once and resent unchanged on every retry. No packet log is printed for this
            // request.
            a = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(a);
                status = Waiting_for_Response_FS();
                if (status)
                {
                    Console.WriteLine("FS Subscribe Success");
                    break;
                }
                else
                {
                    Console.WriteLine("FS Subscribe Failed");
                    retry_count++;
                    if (retry_count == RetryCount_FS)
                    {
                        Response = "FS Subscribe Failed";
                        is_not_responding = true;
                        break;
                    }
                }

            }
            
        }


        /// <summary>
        /// Queries the file-system subscription status for the application currently set in
        /// m2m2_cmd.ApplicationType. It returns true when Waiting_for_Response_FS succeeds,
        /// whatever the status byte says. Callers learn whether the application is subscribed from
        /// FS_SUB_Status_List, which gains an entry only when byte 12 of the reply is 1. After
        /// RetryCount_FS failures it returns false without setting is_not_responding or Response.
        /// </summary>
        public bool FS_Sub_Status()
        {
            byte[] a;
            bool status = false;
            int retry_count = 0;
            byte cfgStatus_ret_fail = 1;
            byte cfgStatus = 0;

            while (Sub_Status_Queue.Count > 0)
            {
                Sub_Status_Queue.TryDequeue(out reg_parse);
                Array.Clear(reg_parse, 0, reg_parse.Length);
            }
            a = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_SUBSCRIBE_STATUS();
            while (true)
            {
                WaitHandle_Reset();
                try
                {
                    Send_EncodedCmd(a);
                    // The log label reads "UNSUB COMMAND" even though the packet sent is the
                    // subscribe-status request.
                    Print_Command_Pkts(a, "UNSUB COMMAND");
                    status = Waiting_for_Response_FS();
                    if (status)
                    {
                        // If the drain above ran and nothing new has arrived, reg_parse is the
                        // zeroed buffer. Byte 12 then reads 0 and nothing is added to the list.
                        if (Sub_Status_Queue.Count > 0)
                            Sub_Status_Queue.TryDequeue(out reg_parse);

                        // Subscription status sits at byte 12 here, not byte 9. A value of 1
                        // records the current ApplicationType in FS_SUB_Status_List.
                        cfgStatus = reg_parse[12];
                        if (cfgStatus == cfgStatus_ret_fail)
                        {
                            FS_SUB_Status_List.Add(m2m2_cmd.ApplicationType.ToString());
                            return status;
                        }
                        // Any status other than 1 still ends the loop with status true. Unlike
                        // Unsubscribe_FS_task, no resend happens here.
                        break;
                    }
                    else
                    {
                        retry_count++;
                        if (retry_count == RetryCount_FS)
                        {
                            return status;
                        }
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine("exception in read reg = " + ex);
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// Sends the boost request and returns whether the device's reply reports success. After a
        /// successful wait it pulls the matching reply, byte 8 equal to 91, out of Info_DataQueue
        /// and decides by byte 9. Running out of RetryCount returns false at once, skipping the
        /// request log, the result log and the 50 ms pause, and leaves is_not_responding and
        /// Response untouched. set_powerboost calls it last in its MCU_Type 1 sequence.
        /// </summary>
        public bool ADPD_BOOST()
        {
            byte[] data;
            int ar = 0;
            bool status = false;
            // Built once and sent unchanged on every attempt.
            data = m2m2_inst.m2m_PM_SYS_COMMAND_BOOST_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                status = Waiting_for_Response();
                if (status)
                {
                    // Drains Info_DataQueue until the reply whose byte 8 is 91 is at hand.
                    // Unrelated queued packets are discarded along the way, and an empty queue
                    // makes this spin on the previous reg_parse.
                    do
                    {
                        if (Info_DataQueue.Count > 0)
                        {
                            Info_DataQueue.TryDequeue(out reg_parse);
                            Print_Command_Pkts(reg_parse, "ADPD BOOST");
                        }
                    } while (reg_parse[8] != 91);
                    // Byte 9 is the result code. 1 means failure and 0 means success. Any other
                    // value leaves status as true, carried over from Waiting_for_Response.
                    if (reg_parse[9] == 1)
                        status = false;
                    else if (reg_parse[9] == 0)
                        status = true;
                    break;
                }
                else
                {
                    ar++;
                    if (ar == RetryCount)
                    {
                        return false;
                    }
                }
            }
            // The request packet is logged only once, after the exchange has finished, not before
            // each send.
            Print_Command_Pkts(data, "ADPD BOOST");
            if (!status)
            {
                Console.WriteLine("BOOST Failed ");
            }
            else
            {
                Console.WriteLine("BOOST Success ");
            }
            // The 50 ms pause follows every completed exchange, presumably to space out
            // back-to-back power commands. It is skipped when the retries run out.
            System.Threading.Thread.Sleep(50);
            return status;
        }

        /// <summary>
        /// Same flow as ADPD_BOOST, but for the boost OVP request, matching the reply on byte 8
        /// equal to 115. Byte 9 is read the same way: 1 gives false, 0 gives true, and any other
        /// value keeps the true from the wait. set_powerboost sends it between the M3 write and
        /// ADPD_BOOST.
        /// </summary>
        public bool ADPD_BOOST_OVP()
        {
            byte[] data;
            int ar = 0;
            bool status = false;
            data = m2m2_inst.m2m_PM_SYS_COMMAND_BOOST_OVP_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                status = Waiting_for_Response();
                if (status)
                {
                    do
                    {
                        if (Info_DataQueue.Count > 0)
                        {
                            Info_DataQueue.TryDequeue(out reg_parse);
                            Print_Command_Pkts(reg_parse, "ADPD_BOOST_OVP");
                        }
                        // ar is also bumped for every packet drained here, but nothing after this
                        // point reads it, because the loop breaks right after.
                        ar++;
                    } while (reg_parse[8] != 115);
                    if (reg_parse[9] == 1)
                        status = false;
                    else if (reg_parse[9] == 0)
                        status = true;
                    break;
                }
                else
                {
                    ar++;
                    if (ar == RetryCount)
                    {
                        return false;
                    }
                }
            }
            Print_Command_Pkts(data, "ADPD_BOOST_OVP");
            if (!status)
            {
                Console.WriteLine("ADPD_BOOST_OVP Failed ");
            }
            else
            {
                Console.WriteLine("ADPD_BOOST_OVP Success ");
            }
            System.Threading.Thread.Sleep(50);
            return status;
        }

        /// <summary>
        /// Same flow as ADPD_BOOST, but for the packet built by
        /// m2m_PM_SYS_COMMAND_STORE_RDAC_TOEEPROM_REQ. The reply is found by byte 8 equal to 101
        /// and judged by byte 9.
        /// </summary>
        public bool ADPD_POWERCHECK()
        {
            byte[] data;
            int ar = 0;
            bool status = false;
            data = m2m2_inst.m2m_PM_SYS_COMMAND_STORE_RDAC_TOEEPROM_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                status = Waiting_for_Response();
                if (status)
                {
                    do
                    {
                        if (Info_DataQueue.Count > 0)
                        {
                            Info_DataQueue.TryDequeue(out reg_parse);
                            Print_Command_Pkts(reg_parse, "ADPD POWERCHECK");
                        }
                    } while (reg_parse[8] != 101);
                    if (reg_parse[9] == 1)
                        status = false;
                    else if (reg_parse[9] == 0)
                        status = true;
                    break;
                }
                else
                {
                    ar++;
                    if (ar == RetryCount)
                    {
                        return false;
                    }
                }
            }
            Print_Command_Pkts(data, "ADPD POWERCHECK");
            if (!status)
            {
                Console.WriteLine("POWERCHECK Failed ");
            }
            else
            {
                Console.WriteLine("POWERCHECK Success ");
            }
            System.Threading.Thread.Sleep(50);
            return status;
        }

        /// <summary>
        /// Sends the power-control request and judges the reply, found by byte 8 equal to 93, on
        /// byte 9 as ADPD_BOOST does. set_M4Power stores the rounded power_setting on m2m2_cmd just
        /// before calling this, and ignores the result.
        /// </summary>
        public bool ADPD_POWERBOOST()
        {
            byte[] data;
            int ar = 0;
            bool status = false;

            data = m2m2_inst.m2m_PM_SYS_COMMAND_POWERCONTROL_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                status = Waiting_for_Response();
                if (status)
                {
                    do
                    {
                        if (Info_DataQueue.Count > 0)
                        {
                            Info_DataQueue.TryDequeue(out reg_parse);
                            Print_Command_Pkts(reg_parse, "ADPD POWERBOOST");
                        }
                    } while (reg_parse[8] != 93);
                    if (reg_parse[9] == 1)
                        status = false;
                    else if (reg_parse[9] == 0)
                        status = true;
                    break;
                }
                else
                {
                    ar++;
                    if (ar == RetryCount)
                    {
                        return false;
                    }
                }
            }
            Print_Command_Pkts(data, "ADPD POWERBOOST");
            if (!status)
            {
                Console.WriteLine("POWERBOOST Failed ");
            }
            else
            {
                Console.WriteLine("POWERBOOST Success ");
            }
            System.Threading.Thread.Sleep(50);
            return status;
        }

        /// <summary>
        /// Sends the M3 power-control write, matching the reply by byte 8 equal to 109. It is the
        /// first step of the MCU_Type 1 sequence in set_powerboost, and its failure does not stop
        /// the later steps.
        /// </summary>
        public bool M3POWERBOOST_WRITE()
        {
            byte[] data;
            int ar = 0;
            bool status = false;

            data = m2m2_inst.m2m_PM_SYS_COMMAND_M3POWERCONTROL_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                status = Waiting_for_Response();
                if (status)
                {
                    do
                    {
                        if (Info_DataQueue.Count > 0)
                        {
                            Info_DataQueue.TryDequeue(out reg_parse);
                            Print_Command_Pkts(reg_parse, "M3POWERBOOST_WRITE");
                        }
                    } while (reg_parse[8] != 109);
                    if (reg_parse[9] == 1)
                        status = false;
                    else if (reg_parse[9] == 0)
                        status = true;
                    break;
                }
                else
                {
                    ar++;
                    if (ar == RetryCount)
                    {
                        return false;
                    }
                }
            }
            Print_Command_Pkts(data, "M3POWERBOOST_WRITE");
            if (!status)
            {
                Console.WriteLine("M3POWERBOOST_WRITE Failed ");
            }
            else
            {
                Console.WriteLine("M3POWERBOOST_WRITE Success ");
            }
            System.Threading.Thread.Sleep(50);
            return status;
        }

        /// <summary>
        /// Sends the M3 power-control read request and judges the reply whose byte 8 is 111 by its
        /// byte 9; when byte 9 is 0, byte 11 is copied into voltage. A byte 9 that is neither 0 nor
        /// 1 returns true without writing voltage, so a true return alone does not prove voltage
        /// was updated.
        /// </summary>
        public bool M3POWERBOOST_READ(ref byte voltage)
        {
            byte[] data;
            int ar = 0;
            bool status = false;

            data = m2m2_inst.m2m_PM_SYS_COMMAND_M3POWERCONTROL_READ_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                status = Waiting_for_Response();
                if (status)
                {
                    do
                    {
                        if (Info_DataQueue.Count > 0)
                        {
                            Info_DataQueue.TryDequeue(out reg_parse);
                            Print_Command_Pkts(reg_parse, "M3POWERBOOST READ");
                        }
                    } while (reg_parse[8] != 111);
                    // voltage is written only when byte 9 is 0, so on failure the caller's ref
                    // value keeps whatever it held before.
                    if (reg_parse[9] == 1)
                        status = false;
                    else if (reg_parse[9] == 0)
                    {
                        status = true;
                        // The read voltage is taken from byte 11 of the reply packet, whose byte 8
                        // is 111.
                        voltage = reg_parse[11];
                    }
                    break;
                }
                else
                {
                    ar++;
                    if (ar == RetryCount)
                    {
                        return false;
                    }
                }
            }
            Print_Command_Pkts(data, "M3POWERBOOST READ");
            if (!status)
            {
                Console.WriteLine("M3POWERBOOST READ Failed");
            }
            else
            {
                Console.WriteLine("M3POWERBOOST READ Success");
            }
            System.Threading.Thread.Sleep(50);
            return status;

        }

        /// <summary>
        /// M4 counterpart of M3POWERBOOST_READ, with byte 8 equal to 113 selecting the reply. The
        /// same rules apply to status and voltage. Get_FS_FileCount waits for the same byte 8
        /// value, but it reads FS_InfoQueue rather than Info_DataQueue.
        /// </summary>
        public bool M4POWERBOOST_READ(ref byte voltage)
        {
            byte[] data;
            int ar = 0;
            bool status = false;

            data = m2m2_inst.m2m_PM_SYS_COMMAND_M4POWERCONTROL_READ_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                status = Waiting_for_Response();
                if (status)
                {
                    do
                    {
                        if (Info_DataQueue.Count > 0)
                        {
                            Info_DataQueue.TryDequeue(out reg_parse);
                            Print_Command_Pkts(reg_parse, "M4POWERBOOST READ");
                        }
                    } while (reg_parse[8] != 113);
                    if (reg_parse[9] == 1)
                        status = false;
                    else if (reg_parse[9] == 0)
                    {
                        status = true;
                        // Same layout as the M3 read, except the reply is matched on byte 8 equal
                        // to 113.
                        voltage = reg_parse[11];
                    }
                    break;
                }
                else
                {
                    ar++;
                    if (ar == RetryCount)
                    {
                        return false;
                    }
                }
            }
            Print_Command_Pkts(data, "M4POWERBOOST READ");
            if (!status)
            {
                Console.WriteLine("M4POWERBOOST READ Failed");
            }
            else
            {
                Console.WriteLine("M4POWERBOOST READ Success");
            }
            System.Threading.Thread.Sleep(50);
            return status;

        }

        /// <summary>
        /// Returns nothing and reports no failure. Each step's outcome shows up only in its console
        /// output.
        /// </summary>
        public void set_powerboost()
        {
            // MCU_Type 1 runs three separate boost writes in this order. Type 2 instead derives a
            // single setting from M4_PowerVoltage. Any other value does nothing.
            if (MCU_Type == 1)
            {
                // The return values are ignored, so a failure in one step does not stop the steps
                // that follow.
                M3POWERBOOST_WRITE();
                // Each of these calls sleeps 50 ms after an exchange that reaches a reply, so when
                // all three complete, the sequence adds at least 150 ms.
                ADPD_BOOST_OVP();
                ADPD_BOOST();
            }
            else if (MCU_Type == 2)
            {
                // M4_PowerVoltage goes straight through set_M4Power's formula. Any value above 0
                // and below about 2.92 produces the maximum setting of 63.
                set_M4Power(M4_PowerVoltage);
            }

        }

        public void set_M4Power (double boostvalue)
        {
            // Maps a requested boost value to a 0..0.984 fraction, which is then scaled by 64 into
            // the power_setting byte. Example: boostvalue 4.5 gives (64.85/4.5 - 12.4)/10 =
            // (14.411 - 12.4)/10 = 0.2011, and 0.2011*64 = 12.87, which rounds to 13. A boostvalue
            // of 0 divides to infinity and clamps to 0.984; any value above about 5.23 goes
            // negative and clamps to 0.
            double Total_M4_Boost = (64.85 / boostvalue - 12.4) / 10;
            // A negative boostvalue lands here too: -1 gives (-64.85 - 12.4)/10 = -7.725, which
            // clamps to 0. At the other end, any boostvalue above 0 and below about 2.92 gives
            // more than 0.984 and is clamped, and 0.984*64 = 62.976 rounds to the maximum setting
            // of 63.
            if (Total_M4_Boost < 0)
                Total_M4_Boost = 0;
            else if (Total_M4_Boost > 0.984)
                Total_M4_Boost = 0.984;

            // The 0.984 cap keeps the product at or below 62.98, which rounds to at most 63, so
            // the value always fits in six bits before the byte cast.
            double updated_M4_Boost = Total_M4_Boost * 64;
            // Math.Round uses banker's rounding by default, so an exact .5 goes to the even
            // neighbour (for example 12.5 becomes 12, not 13).
            double round_M4_Boost = Math.Round(updated_M4_Boost, 0);
            // The clamps keep the rounded value between 0 and 63, so this cast always has a value
            // in range.
            m2m2_cmd.power_setting = (byte)round_M4_Boost;
            Console.WriteLine("m2m2_inst.power_setting = " + m2m2_cmd.power_setting);
            // The result of ADPD_POWERBOOST is discarded. A device that rejects the setting is
            // visible only in the console output.
            ADPD_POWERBOOST();
        }

        /// <summary>
        /// Reads the device date and time into reg_date_time in a single attempt. There are no
        /// retries, no is_not_responding check or update, and no Response message. After a
        /// successful wait it takes packets from Info_DataQueue until one has byte 8 equal to 83.
        /// </summary>
        public void Get_DateTime()
        {
            byte[] data;
            bool status = false;

            data = m2m2_inst.m2m_PM_SYS_COMMAND_GET_DATE_TIME_REQ();
            WaitHandle_Reset();
            Send_EncodedCmd(data);
            status = Waiting_for_Response();
            if (status)
            {
                do
                {
                    if (Info_DataQueue.Count > 0)
                    {
                        Info_DataQueue.TryDequeue(out reg_parse);
                        Print_Command_Pkts(reg_parse, "GET DATE");
                    }
                } while (reg_parse[8] != 83);

            }
            // This copy runs even when the request failed, so reg_date_time then receives whatever
            // reg_parse last held. It copies reg_parse.Length bytes, so reg_date_time must be at
            // least that long.
            Array.Copy(reg_parse, reg_date_time, reg_parse.Length);
            Print_Command_Pkts(data, "GET DATE");
            if (!status)
            {
                Console.WriteLine("GET DATE Failed ");
            }
            else
            {
                Console.WriteLine("GET DATE Success ");
            }
            // The same 50 ms pause used by the power commands follows the exchange whether it
            // succeeded or not.
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Subscribes to the device stream for the application in m2m2_cmd.ApplicationType,
        /// retrying up to RetryCount times. no_of_subscribes counts only acknowledged subscribes,
        /// while Subscribe_List is updated whatever the outcome, so the two can disagree.
        /// </summary>
        public void Stream_Sub()
        {
            byte[] data;
            int ar = 0;
            bool status = false;

            // Returning here leaves Subscribe_List unchanged, because the Add below is never
            // reached.
            if (is_not_responding)
                return;
            // The application is recorded in Subscribe_List before the device has acknowledged, so
            // the entry remains even if the subscribe fails.
            Subscribe_List.Add(m2m2_cmd.ApplicationType.ToString());
            // Built once and resent unchanged on every retry.
            data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_SUBSCRIBE_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, StatusName + " Stream SUBSCRIBE");
                status = Waiting_for_Response();
                if (status)
                {
                    Console.WriteLine(StatusName + " Sub Success");
                    no_of_subscribes++;
                    break;
                }
                else
                {
                    Console.WriteLine(StatusName + " Stream_Sub Failed");
                    ar++;
                    if (ar == RetryCount)
                    {
                        Response = StatusName + " Subscribe Failed";
                        is_not_responding = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes the stream for the current application. It first moves the application name
        /// from Subscribe_List to UnSub_List, then sends until the request is acknowledged,
        /// RetryCount failures occur, or is_force_stop is seen at the top of an attempt. Because
        /// the force-stop flag is tested before every send, setting it while retries are running
        /// stops further sends at the next attempt.
        /// </summary>
        public void Stream_UnSub()
        {
            // While the flag is set, neither list is touched.
            if (is_not_responding)
                return;
            // Both lists are updated before the request is sent. An early exit on is_force_stop
            // leaves them updated with no command sent.
            UnSub_List.Add(m2m2_cmd.ApplicationType.ToString());
            Subscribe_List.Remove(m2m2_cmd.ApplicationType.ToString());
            byte[] data;
            int ar = 0;
            bool status = false;

            data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_UNSUBSCRIBE_REQ();
            while (true)
            {
                WaitHandle_Reset();
                if (is_force_stop)
                {
                    break;
                }
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, StatusName + " Stream UNSUBSCRIBE");
                status = Waiting_for_Response();
                if (status)
                {
                    Console.WriteLine(StatusName + " UnSub Success");
                    // Keeps no_of_subscribes from going below zero when an unsubscribe is
                    // acknowledged for a stream that was never counted, such as one whose
                    // subscribe failed.
                    if (no_of_subscribes > 0) no_of_subscribes--;
                    break;
                }
                else
                {
                    Console.WriteLine(StatusName + " UnSub Failed");
                    ar++;
                    if (ar == RetryCount)
                    {
                        Response = StatusName + " UnSubscribe Failed";
                        is_not_responding = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the sensor stream for the current application, with a reference count across
        /// callers. The first request for an application sends the start command. Later requests
        /// only add another Play_List entry, and Sensor_Stop sends the stop only when the last
        /// entry is removed.
        /// </summary>
        public void Sensor_Start()
        {
            byte[] data;
            int ar = 0;
            bool status = false;
            // Returning before the Add means no reference is counted for a request that arrives
            // while the device is marked as not responding.
            if (is_not_responding)
                return;

            // Play_List counts every start request, duplicates included, while sensor_list holds
            // each sensor only once. A device start is sent only for the first request.
            Play_List.Add(m2m2_cmd.ApplicationType.ToString());
            // f we get start ctrl request for sensor when it is already started then don't do anything
            if (sensor_list.Contains(m2m2_cmd.ApplicationType.ToString()) == true)
                return;
            // sensor_list is updated before the device replies, so the application stays listed
            // even if every attempt fails. Once is_not_responding is cleared, a later Sensor_Start
            // for it returns at the check above without sending.
            sensor_list.Add(m2m2_cmd.ApplicationType.ToString());


            data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_START_REQ();
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, StatusName + " Sensor START");
                status = Waiting_for_Response();
                if (status)
                {
                    Console.WriteLine(StatusName + " Start Success");
                    break;
                }
                else
                {
                    Console.WriteLine(StatusName + " Start Failed");
                    ar++;
                    if (ar == RetryCount)
                    {
                        Response = StatusName + " Start Failed";
                        is_not_responding = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Example: two Sensor_Start calls for one application put two entries in Play_List and
        /// send one start. The first Sensor_Stop removes one entry, finds the other and returns.
        /// The second removes the last entry, drops the application from sensor_list and sends the
        /// stop.
        /// </summary>
        public void Sensor_Stop()
        {
            // While the flag is set, Play_List is not changed, so the reference stays for a later
            // stop.
            if (is_not_responding)
                return;
            // Removes only one Play_List entry. While other entries for the same application
            // remain, the sensor stays running and no stop is sent.
            Play_List.Remove(m2m2_cmd.ApplicationType.ToString());
            if (Play_List.Contains(m2m2_cmd.ApplicationType.ToString()) == true)
                return;
            // Removed before any stop is sent, including when is_force_stop skips it. The next
            // Sensor_Start for this application is then treated as a first start.
            sensor_list.Remove(m2m2_cmd.ApplicationType.ToString());

            byte[] data;
            int ar = 0;
            bool status = false;

            // With is_force_stop set, only the local bookkeeping is updated and no stop command
            // goes to the device.
            if (is_force_stop == false)
            {
                data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_STOP_REQ();
                while (true)
                {
                    WaitHandle_Reset();
                    Send_EncodedCmd(data);
                    Print_Command_Pkts(data, StatusName + " Sensor STOP");
                    status = Waiting_for_Response();
                    if (status)
                    {
                        Console.WriteLine(StatusName + " Stop Success");
                        break;
                    }
                    else
                    {
                        Console.WriteLine(StatusName + " Stop Failed");
                        ar++;
                        if (ar == RetryCount)
                        {
                            Response = StatusName + " Stop Failed";
                            is_not_responding = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the FS unsubscribe until Waiting_for_Response_FS succeeds, then reads byte 9 of
        /// the reply from UnSub_InfoQueue and sets is_status_error when it equals 0. Unlike
        /// Unsubscribe_FS_task, it stops at the first successful wait and ignores the stopwatch.
        /// After RetryCount_FS failures it sets Response and is_not_responding.
        /// </summary>
        public void FS_UnSubscribe()
        {
            byte[] data;
            bool status = false;
            int ar = 0;
            // For this unsubscribe, a status of 0 is treated as the error value. If the queue is
            // empty, the buffer zeroed by the drain above is read, so it also reads 0 and the
            // error flag gets set.
            byte cfgStatus_ret_fail = 0;
            byte cfgStatus = 0;

            if (is_not_responding)
            {
                return;
            }

            // Draining UnSub_InfoQueue here means the single dequeue after a successful wait takes
            // the reply to this request rather than an older one.
            while (UnSub_InfoQueue.Count > 0)
            {
                UnSub_InfoQueue.TryDequeue(out reg_parse);
                Array.Clear(reg_parse, 0, reg_parse.Length);
            }
            data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_STREAM_FS_UNSUBSCRIBE_REQ();
            while (true)
            {
                // WaitHandle_Reset runs even on the pass that then returns for is_force_stop.
                WaitHandle_Reset();
                // A force stop exits without sending and without reading any status, so
                // is_status_error is left unchanged.
                if (is_force_stop)
                    return;
                Send_EncodedCmd(data);
                status = Waiting_for_Response_FS();
                if (status)
                {
                    break;
                }
                else
                {
                    Console.WriteLine("UnSubscribe Failed ");
                    status = false;
                    ar++;
                    if (ar == RetryCount_FS)
                    {
                        Response = "FS UnSubscribe Failed";
                        is_not_responding = true;
                        return;
                    }
                }
            }
            Console.WriteLine("UnSubscribe Success ");
            if (UnSub_InfoQueue.Count > 0)
                UnSub_InfoQueue.TryDequeue(out reg_parse);
            // Uses the same byte 9 offset as the FS start and stop replies, but the comparison
            // value is 0 here rather than 1.
            cfgStatus = reg_parse[9];
            if (cfgStatus == cfgStatus_ret_fail)
                is_status_error = true;

        }

        /// <summary>
        /// Returns false only after RetryCount failed sends, and also sets is_not_responding at
        /// that point.
        /// </summary>
        public bool Set_SubjectID(byte[] b_subID)
        {
            byte[] data;
            int ar = 0;
            bool status = false;

            // b_subID is passed straight to the builder, and the resulting packet is resent
            // unchanged on every attempt. Its length and content are not checked here.
            data = m2m2_inst.m2m_APPLICATION_COMMON_CMD_FS_SUBJECT_ID_REQ(b_subID);
            while (true)
            {
                WaitHandle_Reset();
                Send_EncodedCmd(data);
                Print_Command_Pkts(data, StatusName + " Inject SUBECT_ID");
                status = Waiting_for_Response();
                if (status)
                {
                    Console.WriteLine(StatusName + " SUBECT_ID Injected");
                    return true;
                }
                else
                {
                    Console.WriteLine(StatusName + " SUBECT_ID Not Injected");
                    ar++;
                    if (ar == RetryCount)
                    {
                        Response = StatusName + " SUBECT_ID Inject Failed";
                        is_not_responding = true;
                        return false;
                    }
                }

            }
        }

        //received from command 10.4.17
        public void ADXL_Start_Pedometer ()
        {
            // Does not read m2m2_cmd.ApplicationType or test is_not_responding on entry, so it
            // sends even after an earlier command gave up. A failure still sets that flag for the
            // methods that check it.
            bool status = false;
            int ar = 0;
            while (true)
            {
                WaitHandle_Reset();
                // These are fixed pre-encoded packets. The start and stop packets differ in only
                // one byte.
                send_cmd("c703c102000c000008000000");
                // Uses the plain Waiting_for_Response, whereas the USB power commands, which also
                // send fixed strings, use the _RW variant.
                status = Waiting_for_Response();
                if (status)
                {
                    Console.WriteLine("ADXL_Start_Pedometer Success");
                    break;
                }
                else
                {
                    Console.WriteLine("ADXL_Start_Pedometer Failed");
                    ar++;
                    if (ar == RetryCount)
                    {
                        // Callers matching on Response see "ADXL Sensor start Failed" for this
                        // pedometer command.
                        Response = "ADXL Sensor start Failed";
                        is_not_responding = true;
                        break;
                    }
                }

            }
        }
        //received from command 10.4.18
        public void ADXL_Stop_Pedometer()
        {
            bool status = false;
            int ar = 0;
            while (true)
            {
                WaitHandle_Reset();
                // Sent under the same retry rules as the start packet. Failure stores "ADXL Sensor
                // stop Failed" in Response.
                send_cmd("c703c102000c00000a000000");
                status = Waiting_for_Response();
                if (status)
                {
                    Console.WriteLine("ADXL_Stop_Pedometer Success");
                    break;
                }
                else
                {
                    Console.WriteLine("ADXL_Stop_Pedometer Failed");
                    ar++;
                    if (ar == RetryCount)
                    {
                        Response = "ADXL Sensor stop Failed";
                        is_not_responding = true;
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Sends a fixed packet with the _RW wait, retries up to RetryCount times, and sets
        /// Response and is_not_responding when that budget runs out. Like the pedometer commands,
        /// it does not test is_not_responding on entry.
        /// </summary>
        public void USB_pwr_disable()
        {
            bool status = false;
            int ar = 0;
            while (true)
            {
                WaitHandle_Reset();
                // The enable and disable packets differ only in their last two bytes.
                send_cmd("c703c500000c000050000100");
                status = Waiting_for_Response_RW();
                if (status)
                {
                    Console.WriteLine("USB_pwr_disable Success");
                    break;
                }
                else
                {
                    Console.WriteLine("USB_pwr_disable Failed");
                    ar++;
                    if (ar == RetryCount)
                    {
                        Response = "USB Power disable failed";
                        is_not_responding = true;
                        break;
                    }
                }

            }
        }

        public void USB_pwr_enable()
        {
            bool status = false;
            int ar = 0;
            while (true)
            {
                WaitHandle_Reset();
                // Same retry and flag handling as USB_pwr_disable. Only the fixed packet and the
                // failure message differ.
                send_cmd("c703c500000c000050000000");
                status = Waiting_for_Response_RW();
                if (status)
                {
                    Console.WriteLine("USB_pwr_enable Success");
                    break;
                }
                else
                {
                    Console.WriteLine("USB_pwr_enable Failed");
                    ar++;
                    if (ar == RetryCount)
                    {
                        Response = "USB Power Enable Failed";
                        is_not_responding = true;
                        break;
                    }
                }

            }
        }
    }
}
