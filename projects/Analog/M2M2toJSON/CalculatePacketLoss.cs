/*
 * Tracks gaps in 16-bit packet sequence numbers for eleven sensor streams and builds small JSON
 * summary objects. Check_sequencenumber is called once per packet with the stream and that
 * packet's number. It picks the branch for the stream, compares the number with the stored
 * previous one, adds any gap to the stream's loss total and then stores the new number. Every
 * branch runs the same steps over its own group of static fields, so no two streams share state.
 * CRC_Status and Packetloss_Status read none of these fields; they only wrap counts the caller has
 * already turned into strings in Newtonsoft JObjects.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace M2M2toJSON
{
    /// <summary>
    /// Each stream keeps four static values: a first-packet flag, a wrap flag, the last sequence
    /// number and a running loss total.
    /// </summary>
    class CalculatePacketLoss
    {
        /// <summary>
        /// Each flag is true until the first packet of its stream arrives. Nothing in this class
        /// sets a flag back to true, so a later log in the same process compares its first packet
        /// against the last number of the earlier log.
        /// </summary>
        public static bool adpdFirstrun = true;
        public static bool adxlFirstrun = true;
        public static bool adpdclFirstrun = true;
        public static bool ecgFirstrun = true;
        public static bool edaFirstrun = true;
        public static bool syncppgFirstrun = true;
        public static bool ppgFirstrun = true;
        public static bool tempFirstrun = true;
        public static bool pedoFirstrun = true;
        public static bool agcFirstrun = true;
        public static bool staticAgcFirstrun = true;

        /// <summary>
        /// Each overflow field holds only 0 or 1. It is cleared on every call after the first and
        /// set to 1 only when the stored previous number is exactly 65535. Its value matters only
        /// inside that one call, even though it is kept as a field.
        /// </summary>
        public static int adpdOverflow = 0;
        public static int adxlOverflow = 0;
        public static int adpdclOverflow = 0;
        public static int ecgOverflow = 0;
        public static int edaOverflow = 0;
        public static int syncppgOverflow = 0;
        public static int ppgOverflow = 0;
        public static int tempOverflow = 0;
        public static int pedoOverflow = 0;
        public static int agcOverflow = 0;
        public static int staticAgcOverflow = 0;

        /// <summary>
        /// Only the A counter, noOfAdpdlossA, is ever updated for ADPD. prevAdpdseqB and
        /// noOfAdpdlossB are never changed in this class.
        /// </summary>
        public static int prevAdpdseqA = 0;
        public static int prevAdpdseqB = 0;
        /// <summary>
        /// Each previous-number field holds the last value passed in, unchanged. The wrap test
        /// compares it with exactly 65535, so a value one below that, such as 65534 followed by
        /// 65535, takes the ordinary in-order path.
        /// </summary>
        public static int prevAdxlseq = 0;
        public static int prevEcgseq = 0;
        public static int prevEdaseq = 0;
        public static int prevSyncppgseq = 0;
        public static int prevPpgseq = 0;
        public static int prevTempseq = 0;
        public static int prevPedoseq = 0;
        public static int prevAgcseq = 0;
        public static int prevStaticAgcseq = 0;



        /// <summary>
        /// The loss totals are plain ints with no floor. A repeated number lowers a total by one: 7
        /// followed by 7 gives value 0 and adds -1.
        /// </summary>
        public static int noOfAdpdlossA = 0;
        public static int noOfAdpdlossB = 0;
        public static int noOfAdxlloss = 0;
        /// <summary>
        /// Counts lost ADPDCL packets. It is updated only in the ADPDCL branch, which reads and
        /// writes prevAdpdclseq.
        /// </summary>
        public static int noOfAdpdclloss = 0;
        /// <summary>
        /// The ADPDCL previous number is declared among the loss counters but works like the other
        /// prev fields.
        /// </summary>
        public static int prevAdpdclseq=0;
        /// <summary>
        /// Like every other total here, ECG, EDA, sync PPG, PPG, temperature, pedometer, AGC and
        /// static AGC losses are only added to. Nothing in this class reads them back.
        /// </summary>
        public static int noOfEcgloss = 0;
        public static int noOfEdaloss = 0;
        public static int noOfSyncppgloss = 0;
        public static int noOfPpgloss = 0;
        public static int noOfTemploss = 0;
        public static int noOfPedoloss = 0;
        public static int noOfAgcloss = 0;
        public static int noOfStaticAgcloss = 0;

        /// <summary>
        /// Counts lost packets for one stream from its sequence numbers. All state is static and
        /// never reset here, so counts build up across every file processed in the same run.
        /// Streams not listed are ignored.
        /// </summary>
        public static void Check_sequencenumber(App_Stream e_appstream, int curr_seq_no)
        {
            // The try wraps the whole stream dispatch, so an exception from any branch ends the
            // call at the catch below.
            try
            {
                // The branches test one enum value each and cannot overlap, so their order does
                // not change which one runs. A stream with no branch changes no field at all.
                if (e_appstream == App_Stream.ADPD)
                {
                    // The first packet of a stream has nothing to compare with, so it only seeds
                    // the previous number and never counts as loss.
                    if (adpdFirstrun)
                    {
                        // The previous number is still stored after this branch, below the
                        // if/else, so the second packet has something to compare with.
                        adpdFirstrun = false;
                    }
                    else
                    {
                        // The flag is cleared before the wrap test so that a 1 left from an
                        // earlier call cannot lower the expected number now.
                        adpdOverflow = 0;
                        // Sequence numbers are 16-bit. After 65535 the next expected value is 0,
                        // not 65536, so the previous value is reset to 0 and the expected value
                        // becomes 0 + 1 - 1.
                        if (prevAdpdseqA == 65535)
                        {
                            prevAdpdseqA = 0;
                            adpdOverflow = 1;
                        }
                        // An empty branch means the packet is in order and nothing is counted.
                        if (curr_seq_no == (prevAdpdseqA + 1 - adpdOverflow))
                        {
                           
                        }
                        else
                        {
                            // A jump past the expected number adds the skipped count, so 5 then 9
                            // adds 3. After a wrap the previous value has been reset to zero, so
                            // 65535 then 2 adds 1. A repeat or a backward jump adds zero or a
                            // negative count.
                            int value = curr_seq_no - prevAdpdseqA;
                            // This catches a backward wrap that did not pass exactly through
                            // 65535. With previous 65000 and current 10, value is -64990, which
                            // becomes 546, so 545 is added: the 535 numbers 65001 to 65535 plus
                            // the 10 numbers 0 to 9.
                            if (value < -32768) value += 65536;
                            // The ADPD branch adds to the total but, unlike the other branches,
                            // prints nothing to the console.
                            noOfAdpdlossA += value - 1;
                        }
                    }
                    // The previous number is stored on every call, including the first and any
                    // gap, so each packet is compared only with the one just before it.
                    prevAdpdseqA = curr_seq_no;
				}
                else if (e_appstream == App_Stream.ADXL)
                {
                    // After its first packet, ADXL takes the same path as ADPD, using
                    // adxlOverflow, prevAdxlseq and noOfAdxlloss.
                    if (adxlFirstrun)
                    {
                        adxlFirstrun = false;
                    }
                    else
                    {
                        adxlOverflow = 0;
                        if (prevAdxlseq == 65535)
                        {
                            prevAdxlseq = 0;
                            adxlOverflow = 1;
                        }
                        // With previous 65535 the previous value is first reset to 0 and the flag
                        // set, so the expected number is 0 + 1 - 1 = 0. An incoming 0 counts as in
                        // order.
                        if (curr_seq_no == (prevAdxlseq + 1 - adxlOverflow))
                        {
                           
                        }
                        else
                        {
                            int value = curr_seq_no - prevAdxlseq;
                            if (value < -32768) value += 65536;
                            noOfAdxlloss += value - 1;
                            // The message shows the number that arrived, not the missing ones: for
                            // 5 followed by 9 it prints 9.
                            Console.WriteLine("ADXL data missed at " + curr_seq_no);
                        }
                    }
                    prevAdxlseq = curr_seq_no;
				}
                else if (e_appstream == App_Stream.ADPDCL)
                {
                    // ADPDCL keeps its own first-packet flag, so its first packet is never
                    // compared with the ADPD stream's numbers.
                    if (adpdclFirstrun)
                    {
                        adpdclFirstrun = false;
                    }
                    else
                    {
                        adpdclOverflow = 0;
                        if (prevAdpdclseq == 65535)
                        {
                            prevAdpdclseq = 0;
                            adpdclOverflow = 1;
                        }
                        if (curr_seq_no == (prevAdpdclseq + 1 - adpdclOverflow))
                        {
                            
                        }
                        else
                        {
                            int value = curr_seq_no - prevAdpdclseq;
                            if (value < -32768) value += 65536;
                            // ADPDCL losses go into noOfAdpdclloss, which is kept apart from both
                            // ADPD counters.
                            noOfAdpdclloss += value - 1;
                            Console.WriteLine("ADPDCL data missed at " + curr_seq_no);
                        }
                    }
                    prevAdpdclseq = curr_seq_no;
				}
                else if (e_appstream == App_Stream.ECG)
                {
                    if (ecgFirstrun)
                    {
                        ecgFirstrun = false;
                    }
                    else
                    {
                        ecgOverflow = 0;
                        if (prevEcgseq == 65535)
                        {
                            prevEcgseq = 0;
                            ecgOverflow = 1;
                        }
						
                        // With previous 41 the expected number is 42. Any other number, including
                        // 41 again, falls to the else branch.
                        if (curr_seq_no == (prevEcgseq + 1-ecgOverflow))
                        {
                           
                        }
                        else
                        {
                            int value = curr_seq_no - prevEcgseq;
                            if (value < -32768) value += 65536;
                            // A backward jump of less than 32768 keeps its negative value:
                            // previous 1000 and current 10 gives -990, so -991 is added.
                            noOfEcgloss += value - 1;
                            Console.WriteLine("ECG data missed at " + curr_seq_no);
                        }
                    }
                    prevEcgseq = curr_seq_no;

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
                        if (prevEdaseq == 65535)
                        {
                            prevEdaseq = 0;
                            edaOverflow = 1;
                        }
                        // When the same EDA number arrives twice, this test fails, value is 0, -1
                        // is added and the message below is still printed.
                        if (curr_seq_no == (prevEdaseq + 1 - edaOverflow))
                        {
                            
                        }
                        else
                        {
                            int value = curr_seq_no - prevEdaseq;
                            if (value < -32768) value += 65536;
                            // Only a value below -32768 gets 65536 added; exactly -32768 stays
                            // negative. Previous 32768 and current 0 adds -32769.
                            noOfEdaloss += value - 1;
                            Console.WriteLine("eda data missed at " + curr_seq_no);
                        }
                    }
                    prevEdaseq = curr_seq_no;
                }
                    else if (e_appstream == App_Stream.SYNCPPG)
                {
                    if (syncppgFirstrun)
                    {
                        syncppgFirstrun = false;
                    }
                    else
                    {
                        syncppgOverflow = 0;
						// The wrap test reads the stored previous number before it is compared, so
						// the reset to 0 happens only on the call after 65535 was seen.
						if (prevSyncppgseq == 65535)
                        {
                            prevSyncppgseq = 0;
                            syncppgOverflow = 1;
                        }
                        if (curr_seq_no == (prevSyncppgseq + 1-syncppgOverflow))
                        {
                           
                        }
                        else
                        {
                            int value = curr_seq_no - prevSyncppgseq;
                            if (value < -32768) value += 65536;
                            // The sync PPG total is counted apart from the PPG total below, even
                            // though both carry PPG data.
                            noOfSyncppgloss += value - 1;
                            Console.WriteLine("syncppg data missed at " + curr_seq_no);
                        }
                    }
                    prevSyncppgseq = curr_seq_no;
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
                        if (prevPpgseq == 65535)
                        {
                            prevPpgseq = 0;
                            ppgOverflow = 1;
                        }
                        // As in every branch, the stored previous number is overwritten after a
                        // gap, so one gap is counted only once and the next packet is compared
                        // with the new number.
                        if (curr_seq_no == (prevPpgseq + 1-ppgOverflow))
                        {
                            
                        }
                        else
                        {
                            int value = curr_seq_no - prevPpgseq;
                            // Example: previous 40000 and current 100 gives -39900, which becomes
                            // 25636, so 25635 lost packets are added to the PPG total.
                            if (value < -32768) value += 65536;
                            noOfPpgloss += value - 1;
                            Console.WriteLine("ppg data missed at " + curr_seq_no);
                        }
                    }
                    prevPpgseq = curr_seq_no;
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
                        if (prevTempseq == 65535)
                        {
                            prevTempseq = 0;
                            tempOverflow = 1;
                        }
                        // The temperature branch uses tempFirstrun, tempOverflow and prevTempseq,
                        // none of which any other stream touches.
                        if (curr_seq_no == (prevTempseq + 1-tempOverflow))
                        {
                            
                        }
                        else
                        {
                            int value = curr_seq_no - prevTempseq;
                            if (value < -32768) value += 65536;
                            noOfTemploss += value - 1;
                            Console.WriteLine("temp data missed at " + curr_seq_no);
                        }
                    }
                    // The current number is stored whether it was in order, skipped ahead or went
                    // backward.
                    prevTempseq = curr_seq_no;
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
                        if (prevPedoseq == 65535)
                        {
                            prevPedoseq = 0;
                            pedoOverflow = 1;
                        }
                        // Pedometer packets go through the same expected-number test, with
                        // pedoOverflow lowering the expected value by one only straight after
                        // 65535.
                        if (curr_seq_no == (prevPedoseq + 1 - pedoOverflow))
                        {
                            
                        }
                        else
                        {
                            int value = curr_seq_no - prevPedoseq;
                            if (value < -32768) value += 65536;
                            // Example: previous 10 and current 13 adds 2, for the missing numbers
                            // 11 and 12.
                            noOfPedoloss += value - 1;
                            Console.WriteLine("pedo data missed at " + curr_seq_no);
                        }
                    }
                    prevPedoseq = curr_seq_no;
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
                        if (prevAgcseq == 65535)
                        {
                            prevAgcseq = 0;
                            agcOverflow = 1;
                        }
                        // The AGC and static AGC streams each keep their own fields, so a gap in
                        // one never changes the other's total.
                        if (curr_seq_no == (prevAgcseq + 1 - agcOverflow))
                        {
                            
                        }
                        else
                        {
                            int value = curr_seq_no - prevAgcseq;
                            if (value < -32768) value += 65536;
                            noOfAgcloss += value - 1;
                            Console.WriteLine("agc data missed at " + curr_seq_no);
                        }
                    }
                    // This field is stored here even on the first AGC packet, when nothing is
                    // compared.
                    prevAgcseq = curr_seq_no;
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
                        if (prevStaticAgcseq == 65535)
                        {
                            prevStaticAgcseq = 0;
                            staticAgcOverflow = 1;
                        }
                        // Static AGC follows the same rule: previous 65535 followed by 0 is in
                        // order, and previous 65535 followed by 1 adds 0.
                        if (curr_seq_no == (prevStaticAgcseq + 1 - staticAgcOverflow))
                        {
                           
                        }
                        else
                        {
                            int value = curr_seq_no - prevStaticAgcseq;
                            if (value < -32768) value += 65536;
                            noOfStaticAgcloss += value - 1;
                            // This stream prints the same text as the AGC stream, so console
                            // output alone cannot tell the two apart.
                            Console.WriteLine("agc data missed at " + curr_seq_no);
                        }
                    }
                    // The number is stored even when the loss branch above ran, so the static AGC
                    // stream is always compared pair by pair.
                    prevStaticAgcseq = curr_seq_no;
                }
            }
            catch (Exception ex)
            {
                // An exception is only printed. The state of the stream being processed may be
                // left half updated.
                Console.WriteLine("**** Exception occurred in check_sequencenumber ****" + ex.Message);
            }
        }
        /// <summary>
        /// Both counts are passed in as strings and written as JSON strings, not numbers.
        /// </summary>
        public static JObject CRC_Status(string cRC_mismatch,string seq_mismatch)
        {
            JObject crcsummary = null;
            // The result has one top-level key, CRC_Status, holding an object with the two counts
            // under fixed keys that contain spaces and a full stop.
            crcsummary = new JObject( new JProperty("CRC_Status", 
                      new JObject(new JProperty("No. of CRC Mismatch", cRC_mismatch),
                                  new JProperty("No. of Sequence Mismatch", seq_mismatch)
                                  )));
            // A new object is built on each call; no static field is read or written.
            return crcsummary;
        }
        /// <summary>
        /// The stream name is placed inside the property key, for example "No. of ECG PacketLoss".
        /// </summary>
        public static JObject Packetloss_Status(string stream, string no_of_packetloss)
        {
            JObject packetlosssummary = null;
            // The result has one top-level key, PacketLoss_Status, holding a single property.
            // Because its key is built from the stream name, the key text changes from stream to
            // stream.
            packetlosssummary = new JObject(
               new JProperty("PacketLoss_Status",
               new JObject(
               new JProperty("No. of " + stream + " PacketLoss", no_of_packetloss))));
            // Callers that need several streams must call this once per stream; each call returns
            // a separate object.
            return packetlosssummary;
        }

    }
}
