/*
 * Tracks 16-bit packet sequence numbers for each data stream and keeps a running count of missed
 * packets. All counts live in public static fields shared by the whole process.
 * Check_sequencenumber is meant to be called once per received packet, in arrival order. The first
 * call for a stream only records its number; each later call compares the new number with the
 * stored one, handles rollover from 65535 to 0, and adds the size of any gap to that stream's loss
 * counter. CRC_Status and Packetloss_Status wrap counts, passed in as strings, into Newtonsoft
 * JObject fragments for reporting.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LogHandlerSpO2
{
    class CalculatePacketLoss
    {

        /// <summary>
        /// First-call flags, one per stream. While a flag is true, the next number for that stream
        /// is only stored, so no loss is counted against the initial 0 in the prev fields.
        /// </summary>
        public static bool adpdFirstrun = true, adxlFirstrun = true, adpdclFirstrun = true, ecgFirstrun = true, edaFirstrun = true, syncppgFirstrun = true, ppgFirstrun = true, tempFirstrun = true, pedoFirstrun = true, agcFirstrun = true,
            staticAgcFirstrun = true;
        /// <summary>
        /// Per-call rollover markers: each later call clears its stream's marker, and it is set to
        /// 1 only when the stored previous number was 65535.
        /// </summary>
        public static int adpdOverflow = 0, adxlOverflow = 0, adpdclOverflow = 0, ecgOverflow = 0, edaOverflow = 0, syncppgOverflow = 0, ppgOverflow = 0, tempOverflow = 0, pedoOverflow = 0, agcOverflow = 0,
            staticAgcOverflow = 0;
        /// <summary>
        /// Last sequence number seen per stream, overwritten at the end of every call for that
        /// stream.
        /// </summary>
        public static int prevAdpdseqA = 0, prevAdpdseqB = 0, prevAdxlseq = 0, prevEcgseq = 0, prevEdaseq = 0, prevSyncppgseq = 0, prevPpgseq = 0, prevTempseq = 0, prevPedoseq = 0, prevAgcseq = 0, prevStaticAgcseq = 0;
        /// <summary>
        /// Running totals of missed packets; Check_sequencenumber adds to them and never resets
        /// them.
        /// </summary>
        public static int noOfAdpdlossA = 0, noOfAdpdlossB = 0, noOfAdxlloss = 0, noOfAdpdclloss = 0;
        public static int prevAdpdclseq = 0;
        public static int noOfEcgloss = 0, noOfEdaloss = 0, noOfSyncppgloss = 0, noOfPpgloss = 0, noOfTemploss = 0, noOfPedoloss = 0, noOfAgcloss = 0, noOfStaticAgcloss = 0;
        /// <summary>
        /// The App_Stream value selects one set of flag, overflow, prev and loss fields. Every
        /// branch follows the same steps, so a change to the rollover or gap rule must be repeated
        /// in each one. Streams not tested below fall through with no state change.
        /// </summary>
        public static void Check_sequencenumber(App_Stream e_appstream, int curr_seq_no)
        {
            try
            {
                if (e_appstream == App_Stream.ADXL)
                {
                    if (adxlFirstrun)
                    {

                        // The first packet only clears the flag; its number is still stored below
                        // as the baseline.
                        adxlFirstrun = false;

                    }
                    else
                    {
                        adxlOverflow = 0;
                        // A previous value of 65535 means the counter must wrap to 0. prev is set
                        // to 0, and the overflow marker lowers the expected value from 1 to 0, so
                        // an incoming 0 passes with no loss counted.
                        if (CalculatePacketLoss.prevAdxlseq == 65535)
                        {
                            CalculatePacketLoss.prevAdxlseq = 0;
                            adxlOverflow = 1;
                        }
                        // The expected number is prev + 1, or 0 right after 65535; any other value
                        // is treated as a gap.
                        if (curr_seq_no != (CalculatePacketLoss.prevAdxlseq + 1 - adxlOverflow))
                        {
                            int diff = curr_seq_no - CalculatePacketLoss.prevAdxlseq;
                            // Turns a negative difference caused by wrapping into the forward
                            // distance. Example: prev 65534 and curr 1 give -65533, plus 65536
                            // makes 3, so the two packets 65535 and 0 are counted as lost.
                            if (diff < -32768) diff += 65536;
                            // Adds the numbers skipped between the two packets, diff minus one;
                            // prev 10 and curr 13 add 2. A repeated number gives diff 0, and a
                            // smaller number within 32768 gives a negative diff; both make the
                            // added amount negative.
                            CalculatePacketLoss.noOfAdxlloss = CalculatePacketLoss.noOfAdxlloss + (diff - 1);
                            Console.WriteLine("ADXL data missed at " + curr_seq_no.ToString());
                        }
                    }
                    // The number is stored after every check, the first call included, so the next
                    // packet is compared with this one and a gap is counted only once.
                    CalculatePacketLoss.prevAdxlseq = curr_seq_no;
                }
                else if (e_appstream == App_Stream.PPG)
                {
                    // PPG numbers are tracked in the adpdcl fields and in noOfAdpdclloss, and this
                    // branch writes nothing to the console on a gap.
                    if (adpdclFirstrun)
                    {

                        adpdclFirstrun = false;

                    }
                    else
                    {
                        adpdclOverflow = 0;
                        if (CalculatePacketLoss.prevAdpdclseq == 65535)
                        {
                            CalculatePacketLoss.prevAdpdclseq = 0;
                            adpdclOverflow = 1;
                        }
                        if (curr_seq_no != (CalculatePacketLoss.prevAdpdclseq + 1 - adpdclOverflow))
                        {
                            int diff = curr_seq_no - CalculatePacketLoss.prevAdpdclseq;
                            if (diff < -32768) diff += 65536;
                            CalculatePacketLoss.noOfAdpdclloss = CalculatePacketLoss.noOfAdpdclloss + (diff - 1);
                        }
                    }
                    CalculatePacketLoss.prevAdpdclseq = curr_seq_no;
                }
                else if (e_appstream == App_Stream.ECG)
                {
                    // The ECG, EDA, temperature, pedometer, AGC and static AGC branches repeat the
                    // ADXL steps, each with its own fields and log message.
                    if (ecgFirstrun)
                    {

                        ecgFirstrun = false;

                    }
                    else
                    {
                        ecgOverflow = 0;
                        if (CalculatePacketLoss.prevEcgseq == 65535)
                        {
                            CalculatePacketLoss.prevEcgseq = 0;
                            ecgOverflow = 1;
                        }
                        if (curr_seq_no != (CalculatePacketLoss.prevEcgseq + 1 - ecgOverflow))
                        {
                            int diff = curr_seq_no - CalculatePacketLoss.prevEcgseq;
                            if (diff < -32768) diff += 65536;
                            CalculatePacketLoss.noOfEcgloss = CalculatePacketLoss.noOfEcgloss + (diff - 1);
                            Console.WriteLine("ECG data missed at " + curr_seq_no.ToString());
                        }
                    }
                    CalculatePacketLoss.prevEcgseq = curr_seq_no;
                }
                else if (e_appstream == App_Stream.EDA)
                {
                    if (edaFirstrun)
                    {

                        edaFirstrun = false;

                    }
                    else
                    {
                        edaOverflow = 0;
                        if (CalculatePacketLoss.prevEdaseq == 65535)
                        {
                            CalculatePacketLoss.prevEdaseq = 0;
                            edaOverflow = 1;
                        }
                        if (curr_seq_no != (CalculatePacketLoss.prevEdaseq + 1 - edaOverflow))
                        {
                            int diff = curr_seq_no - CalculatePacketLoss.prevEdaseq;
                            if (diff < -32768) diff += 65536;
                            CalculatePacketLoss.noOfEdaloss = CalculatePacketLoss.noOfEdaloss + (diff - 1);
                            Console.WriteLine("eda data missed at " + curr_seq_no.ToString());
                        }
                    }
                    CalculatePacketLoss.prevEdaseq = curr_seq_no;
                }
                else if (e_appstream == App_Stream.PPG)
                {
                    if (ppgFirstrun)
                    {

                        ppgFirstrun = false;

                    }
                    else
                    {
                        ppgOverflow = 0;
                        if (CalculatePacketLoss.prevPpgseq == 65535)
                        {
                            CalculatePacketLoss.prevPpgseq = 0;
                            ppgOverflow = 1;
                        }
                        if (curr_seq_no != (CalculatePacketLoss.prevPpgseq + 1 - ppgOverflow))
                        {
                            int diff = curr_seq_no - CalculatePacketLoss.prevPpgseq;
                            if (diff < -32768) diff += 65536;
                            CalculatePacketLoss.noOfPpgloss = CalculatePacketLoss.noOfPpgloss + (diff - 1);
                            Console.WriteLine("ppg data missed at " + curr_seq_no.ToString());
                        }
                    }
                    CalculatePacketLoss.prevPpgseq = curr_seq_no;
                }
                else if (e_appstream == App_Stream.TEMPERATURE)
                {
                    if (tempFirstrun)
                    {

                        tempFirstrun = false;

                    }
                    else
                    {
                        tempOverflow = 0;
                        if (CalculatePacketLoss.prevTempseq == 65535)
                        {
                            CalculatePacketLoss.prevTempseq = 0;
                            tempOverflow = 1;
                        }
                        if (curr_seq_no != (CalculatePacketLoss.prevTempseq + 1 - tempOverflow))
                        {
                            int diff = curr_seq_no - CalculatePacketLoss.prevTempseq;
                            if (diff < -32768) diff += 65536;
                            CalculatePacketLoss.noOfTemploss = CalculatePacketLoss.noOfTemploss + (diff - 1);
                            Console.WriteLine("temp data missed at " + curr_seq_no.ToString());
                        }
                    }
                    CalculatePacketLoss.prevTempseq = curr_seq_no;
                }
                else if (e_appstream == App_Stream.PEDOMETER)
                {
                    if (pedoFirstrun)
                    {

                        pedoFirstrun = false;

                    }
                    else
                    {
                        pedoOverflow = 0;
                        if (CalculatePacketLoss.prevPedoseq == 65535)
                        {
                            CalculatePacketLoss.prevPedoseq = 0;
                            pedoOverflow = 1;
                        }
                        if (curr_seq_no != (CalculatePacketLoss.prevPedoseq + 1 - pedoOverflow))
                        {
                            int diff = curr_seq_no - CalculatePacketLoss.prevPedoseq;
                            if (diff < -32768) diff += 65536;
                            CalculatePacketLoss.noOfPedoloss = CalculatePacketLoss.noOfPedoloss + (diff - 1);
                            Console.WriteLine("pedo data missed at " + curr_seq_no.ToString());
                        }
                    }
                    CalculatePacketLoss.prevPedoseq = curr_seq_no;
                }
                else if (e_appstream == App_Stream.AGC)
                {
                    if (agcFirstrun)
                    {

                        agcFirstrun = false;

                    }
                    else
                    {
                        agcOverflow = 0;
                        if (CalculatePacketLoss.prevAgcseq == 65535)
                        {
                            CalculatePacketLoss.prevAgcseq = 0;
                            agcOverflow = 1;
                        }
                        if (curr_seq_no != (CalculatePacketLoss.prevAgcseq + 1 - agcOverflow))
                        {
                            int diff = curr_seq_no - CalculatePacketLoss.prevAgcseq;
                            if (diff < -32768) diff += 65536;
                            CalculatePacketLoss.noOfAgcloss = CalculatePacketLoss.noOfAgcloss + (diff - 1);
                            Console.WriteLine("agc data missed at " + curr_seq_no.ToString());
                        }
                    }
                    CalculatePacketLoss.prevAgcseq = curr_seq_no;
                }
                else if (e_appstream == App_Stream.STATIC_AGC)
                {
                    if (staticAgcFirstrun)
                    {

                        staticAgcFirstrun = false;

                    }
                    else
                    {
                        staticAgcOverflow = 0;
                        if (CalculatePacketLoss.prevStaticAgcseq == 65535)
                        {
                            CalculatePacketLoss.prevStaticAgcseq = 0;
                            staticAgcOverflow = 1;
                        }
                        if (curr_seq_no != (CalculatePacketLoss.prevStaticAgcseq + 1 - staticAgcOverflow))
                        {
                            int diff = curr_seq_no - CalculatePacketLoss.prevStaticAgcseq;
                            if (diff < -32768) diff += 65536;
                            CalculatePacketLoss.noOfStaticAgcloss = CalculatePacketLoss.noOfStaticAgcloss + (diff - 1);
                            Console.WriteLine("agc data missed at " + curr_seq_no.ToString());
                        }
                    }
                    CalculatePacketLoss.prevStaticAgcseq = curr_seq_no;
                }
            }
            catch (Exception e)
            {
                // Only the message is printed; the exception is swallowed and the caller is not
                // told.
                Console.WriteLine("**** Exception occurred in check_sequencenumber ****" + e.Message);
            }
        }

        /// <summary>
        /// Builds {"CRC_Status": {"No. of CRC Mismatch": x, "No. of Sequence Mismatch": y}}. Both
        /// counts stay strings, such as "3" and "0", so no number formatting happens here.
        /// </summary>
        public static JObject CRC_Status(string cRC_mismatch, string seq_mismatch)
        {

            JObject crc_Status = new JObject(
            new JProperty("CRC_Status",
                new JObject(
                new JProperty("No. of CRC Mismatch", cRC_mismatch),
                new JProperty("No. of Sequence Mismatch", seq_mismatch)))
            );
            return crc_Status;
        }

        /// <summary>
        /// The stream name goes inside the key, so ("ECG", "5") gives {"PacketLoss_Status": {"No.
        /// of ECG PacketLoss": "5"}}, with one object per call.
        /// </summary>
        public static JObject Packetloss_Status(string stream, string no_of_packetloss)
        {

            JObject crc_Status = new JObject(
            new JProperty("PacketLoss_Status",
                new JObject(
                new JProperty("No. of " + stream + " PacketLoss", no_of_packetloss)))
            );
            return crc_Status;
        }


    }
}
