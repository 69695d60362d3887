using System;
using M2M2toJSON;
using Newtonsoft.Json.Linq;

namespace LogHandlerMultimode
{
    /// <summary>
    /// Tracks lost packets per stream from gaps in 16-bit sequence numbers. All state is static, so
    /// the counts cover every log handled in this process until the fields are reset.
    /// </summary>
    class CalculatePacketLoss
    {
        public static bool adpdFirstrun = true, adxlFirstrun = true, adpdclFirstrun = true, ecgFirstrun = true, edaFirstrun = true, syncppgFirstrun = true, ppgFirstrun = true, tempFirstrun = true, pedoFirstrun = true, agcFirstrun = true;
        public static int adpdOverflow = 0, adxlOverflow = 0, adpdclOverflow = 0, ecgOverflow = 0, edaOverflow = 0, syncppgOverflow = 0, ppgOverflow = 0, tempOverflow = 0, pedoOverflow = 0, agcOverflow = 0;
        public static int prevAdpdseqA = 0, prevAdpdseqB = 0, prevAdxlseq = 0, prevEcgseq = 0, prevEdaseq = 0, prevSyncppgseq = 0, prevPpgseq = 0, prevTempseq = 0, prevPedoseq = 0, prevAgcseq = 0;
        public static int noOfAdpdlossA = 0, noOfAdpdlossB = 0, noOfAdxlloss = 0, noOfAdpdclloss = 0, prevAdpdclseq = 0, noOfEcgloss = 0, noOfEdaloss = 0, noOfSyncppgloss = 0, noOfPpgloss = 0, noOfTemploss = 0,noOfPedoloss = 0,noOfAgcloss = 0;

        /// <summary>
        /// Only ADPDCL, SYNCPPG and PPG are checked; any other stream value falls through and
        /// changes no state. A gap of n adds n - 1 to the stream's loss count, e.g. previous 10 and
        /// current 14 adds 3.
        /// </summary>
        public static void Check_sequencenumber(App_Stream e_appstream, int curr_seq_no)
        {
            try
            {
                if (e_appstream == App_Stream.ADPDCL)    //For ADPDCL packets
                {
                    // The first packet has no predecessor, so only its number is stored. Whatever
                    // number a log starts at is never counted as loss.
                    if (adpdclFirstrun == true)   //avoid loss for first packet when we run the log
                    {
                        adpdclFirstrun = false;  // unset the first run flag   
                    }
                    else
                    {
                        // The flag is cleared on every packet so a wrap seen once does not shift
                        // the expected value for the packets that follow.
                        adpdclOverflow = 0;
                        // After 65535 the counter wraps to 0. With the previous value set to 0 and
                        // the flag at 1, the expected value is 0 + 1 - 1 = 0, so 65535 followed by
                        // 0 counts no loss.
                        if(prevAdpdclseq == 65535)  //Seq no reached max value
                        {
                            prevAdpdclseq = 0;    //re instantiate previous seq number
                            adpdclOverflow = 1;  // set flag for overflow
                        }    

                        if (curr_seq_no != (prevAdpdclseq + 1 - adpdclOverflow))
                        {
                            // k is the raw distance from the previous number, e.g. 100 to 103
                            // gives k = 3 and adds 2 lost packets.
                            int k = (curr_seq_no - prevAdpdclseq + adpdclOverflow) & 0xFFFF;
                            noOfAdpdclloss = noOfAdpdclloss + (k - 1);
                            Console.WriteLine(("ADPDCL data missed at " + curr_seq_no));
                        }
                    }
                    // This runs on the first packet too, so the next call compares against it.
                    prevAdpdclseq = curr_seq_no;   //Update the previous sequence number
                }
                else if (e_appstream == App_Stream.SYNCPPG)      // For SYNCPPG packets
                {
                    if (syncppgFirstrun == true)    // avoid loss for first packet when we run the log
                    {
                        syncppgFirstrun = false;     // unset the first run flag
                    }
                    else
                    {
                        syncppgOverflow = 0;    
                        if (prevSyncppgseq == 65535) //Seq no reached max value
                        {
                            prevSyncppgseq = 0;      //re instantiate previous seq number
                            syncppgOverflow = 1;     // set flag for overflow
                        }

                        // The same wrap rule as ADPDCL: 65535 followed by 0 matches the expected
                        // value and counts no loss.
                        if (curr_seq_no != (prevSyncppgseq + 1 - syncppgOverflow))
                        {
                            int k = (curr_seq_no - prevSyncppgseq + syncppgOverflow) & 0xFFFF;
                            noOfSyncppgloss = noOfSyncppgloss + (k - 1);
                            Console.WriteLine(("syncppg data missed at " + curr_seq_no));
                        }
                    }
                    prevSyncppgseq = curr_seq_no;      //Update the previous sequence number
                }
                else if (e_appstream == App_Stream.PPG) // For PPG packets
                {
                    if (ppgFirstrun == true)    // avoid loss for first packet when we run the log
                    {
                        ppgFirstrun = false;     // unset the first run flag
                    }
                    else
                    {
                        ppgOverflow = 0;
                        if (prevPpgseq == 65535)  //Seq no reached max value
                        {
                            prevPpgseq = 0;    //re instantiate previous seq number
                            ppgOverflow = 1;  // set flag for overflow
                        }

                        // The same wrap rule as ADPDCL: 65535 followed by 0 matches the expected
                        // value and counts no loss.
                        if (curr_seq_no != (prevPpgseq + 1 - ppgOverflow))
                        {
                            int k = (curr_seq_no - prevPpgseq + ppgOverflow) & 0xFFFF;
                            noOfPpgloss = noOfPpgloss + (k - 1);
                            Console.WriteLine(("ppg data missed at " + curr_seq_no));
                        }
                    }
                    prevPpgseq = curr_seq_no;     //Update the previous sequence number
                }            
            }
            catch (Exception e)
            {
                // Errors are only logged. Counters updated before the failure keep their new
                // values.
                Console.WriteLine("**** Exception occurred in check_sequencenumber ****" + e.Message);
            }

        }

        /// <summary>
        /// Both counts are taken as strings, so they appear as JSON strings, not numbers.
        /// </summary>
        public static JObject CRC_Status(string cRC_mismatch,string seq_mismatch)
        {
            JObject retCtxSummary = null;
            retCtxSummary = new JObject(
                  new JProperty("CRC_Status",
                        new JObject(
                              new JProperty("No. of CRC Mismatch", cRC_mismatch),       // number of times crc check failed
                              new JProperty("No. of Sequence Mismatch", seq_mismatch)   //number of times out of sequence packets received
            )));
            return retCtxSummary;
        }

        /// <summary>
        /// The stream name becomes part of the key, e.g. "PPG" gives "No. of PPG PacketLoss".
        /// </summary>
        public static JObject Packetloss_Status(string stream, string no_of_packetloss)
        {
            JObject retStreamp = null;
               retStreamp = new JObject(
                  new JProperty("PacketLoss_Status",
                        new JObject(
                              new JProperty("No. of "+ stream +" PacketLoss", no_of_packetloss)
            )));

            return retStreamp;
        }
    }
}
