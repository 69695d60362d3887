/*
 * Turns per-slot sample lists into one fixed-size Q offset packet and records it. The work runs in
 * order on shared fields: m2m2Block_QOffset is replaced, isQOffsetEnabled gates everything after
 * that, listX_slot supplies the samples, and rawdataFileWriter receives the result. Within the
 * enabled branch there are four stages in sequence: the header bytes, the 72 averages (twelve
 * slots A to L, six lists each, located through GetCoolidgeSampleIndex), the conversion of each
 * average by ConvertDoubleToByteArray, and the back-to-back copies from byte 9. The finished
 * buffer is then printed and recorded. Callers read the result from m2m2Block_QOffset, because the
 * method returns nothing.
 */
using System;
using System.IO.Compression;
using System.Linq;
using Analog.DataClass;
using Newtonsoft.Json;
using Analog.Register;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Analog.NetworkTransferClass
{
    public partial class M2M2UARTTransferClass : IDisposable
    {
        /// <summary>
        /// Fills m2m2Block_QOffset with a header and twelve slots of six averaged readings each,
        /// then prints the packet and writes it to the raw data recording. Nothing is printed or
        /// written when isQOffsetEnabled is false. Any exception, such as an out-of-range list
        /// index or an overflowing copy, is caught and only its message goes to the console, so the
        /// caller never sees a failure.
        /// </summary>
        public void QOffset_SettingsADPDCL()
        {
            // The allocation, the list reads and the file write all sit inside this one try. A
            // fault at any stage ends the call at the catch below.
            try
            {
                int loop = 0;
                // Payload values start at byte 9, directly after the header bytes 0 to 8 written
                // below.
                int defaultIndex = 9;
                // A fresh 600-byte buffer on each call means every byte not set below is zero.
                // That covers bytes 6 and 7 and any tail past the last copied value. The field is
                // replaced even when the feature is off, so callers reading it afterwards get an
                // all-zero buffer in that case.
                m2m2Block_QOffset = new byte[600];
                // This is the running write offset into m2m2Block_QOffset. It stays 0 through the
                // averaging and conversion stages and is first given a real value just before the
                // copies.
                int index = 0;
                #region QOffset_SloctA_X_Variables
                // These are slot A's six averages, X1 to X6 matching the six consecutive lists
                // read for the slot. They are declared outside the enabled branch, so each one
                // keeps its initial 0 unless its list has samples.
                double SloctA_X1_data = 0;
                double SloctA_X2_data = 0;
                double SloctA_X3_data = 0;
                double SloctA_X4_data = 0;
                double SloctA_X5_data = 0;
                double SloctA_X6_data = 0;
                #endregion

                #region QOffset_SloctB_X_Variables
                // These are slot B's six averages, filled the same way from the six lists that
                // start at slot B's looked-up index.
                double SloctB_X1_data = 0;
                double SloctB_X2_data = 0;
                double SloctB_X3_data = 0;
                double SloctB_X4_data = 0;
                double SloctB_X5_data = 0;
                double SloctB_X6_data = 0;
                #endregion

                #region QOffset_SloctC_X_Variables
                // These are slot C's six averages. Every slot block from here to L follows the
                // same pattern of six doubles left at 0 until averaged.
                double SloctC_X1_data = 0;
                double SloctC_X2_data = 0;
                double SloctC_X3_data = 0;
                double SloctC_X4_data = 0;
                double SloctC_X5_data = 0;
                double SloctC_X6_data = 0;
                #endregion

                #region QOffset_SloctD_X_Variables
                // These are slot D's six averages, which go to the fourth group of six values in
                // the packet.
                double SloctD_X1_data = 0;
                double SloctD_X2_data = 0;
                double SloctD_X3_data = 0;
                double SloctD_X4_data = 0;
                double SloctD_X5_data = 0;
                double SloctD_X6_data = 0;
                #endregion

                #region QOffset_SloctE_X_Variables
                double SloctE_X1_data = 0;
                double SloctE_X2_data = 0;
                double SloctE_X3_data = 0;
                double SloctE_X4_data = 0;
                double SloctE_X5_data = 0;
                double SloctE_X6_data = 0;
                #endregion

                #region QOffset_SloctF_X_Variables
                double SloctF_X1_data = 0;
                double SloctF_X2_data = 0;
                double SloctF_X3_data = 0;
                double SloctF_X4_data = 0;
                double SloctF_X5_data = 0;
                double SloctF_X6_data = 0;
                #endregion

                #region QOffset_SloctG_X_Variables
                double SloctG_X1_data = 0;
                double SloctG_X2_data = 0;
                double SloctG_X3_data = 0;
                double SloctG_X4_data = 0;
                double SloctG_X5_data = 0;
                double SloctG_X6_data = 0;
                #endregion

                #region QOffset_SloctH_X_Variables
                // These are slot H's six averages. Their position in the packet comes only from
                // the copy order further down, not from this declaration.
                double SloctH_X1_data = 0;
                double SloctH_X2_data = 0;
                double SloctH_X3_data = 0;
                double SloctH_X4_data = 0;
                double SloctH_X5_data = 0;
                double SloctH_X6_data = 0;
                #endregion

                #region QOffset_SloctI_X_Variables
                double SloctI_X1_data = 0;
                double SloctI_X2_data = 0;
                double SloctI_X3_data = 0;
                double SloctI_X4_data = 0;
                double SloctI_X5_data = 0;
                double SloctI_X6_data = 0;
                #endregion

                #region QOffset_SloctJ_X_Variables
                double SloctJ_X1_data = 0;
                double SloctJ_X2_data = 0;
                double SloctJ_X3_data = 0;
                double SloctJ_X4_data = 0;
                double SloctJ_X5_data = 0;
                double SloctJ_X6_data = 0;
                #endregion

                #region QOffset_SloctK_X_Variables
                double SloctK_X1_data = 0;
                double SloctK_X2_data = 0;
                double SloctK_X3_data = 0;
                double SloctK_X4_data = 0;
                double SloctK_X5_data = 0;
                double SloctK_X6_data = 0;
                #endregion

                #region QOffset_SloctL_X_Variables
                // These are slot L's six averages, the last group written and the one that ends
                // nearest the buffer's tail.
                double SloctL_X1_data = 0;
                double SloctL_X2_data = 0;
                double SloctL_X3_data = 0;
                double SloctL_X4_data = 0;
                double SloctL_X5_data = 0;
                double SloctL_X6_data = 0;
                #endregion              

                // Every _data variable starts at 0, so a slot whose sample list is empty is sent
                // as a zero value rather than skipped.
                int slotIndex = 0;
                // The flag is read once. When it is false, none of listX_slot is touched, so an
                // empty or short list collection cannot make a disabled call fail.
                if (isQOffsetEnabled)
                {
                    // Bytes 0 to 3 are fixed header constants. Bytes 1 and 3 are set to 0
                    // explicitly, although the fresh buffer already holds zero there.
                    m2m2Block_QOffset[0] = 0xDD;
                    m2m2Block_QOffset[1] = 0;
                    m2m2Block_QOffset[2] = 0xDE;
                    m2m2Block_QOffset[3] = 0;
                    m2m2Block_QOffset[4] = 0x02;
                    // Bytes 4 and 5 together read 0x0258 = 600 when taken high byte first, which
                    // matches the buffer length allocated above. If the buffer size changes, these
                    // two bytes must change with it.
                    m2m2Block_QOffset[5] = 0x58;
                    // Byte 8 is the last header byte written. The payload begins right after it,
                    // at defaultIndex.
                    m2m2Block_QOffset[8] = 0x70;

                    #region QOffset_SlocA_X
                    // GetCoolidgeSampleIndex gives the position of the slot's first list in
                    // listX_slot. The six reads below step forward from there through the
                    // post-increment of slotIndex, past an empty list too.
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_A);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctA_X1_data = listX_slot[slotIndex - 1].Average();
                    // The Count check guards Average, which throws InvalidOperationException on an
                    // empty sequence. For example, if GetCoolidgeSampleIndex returned 6, the first
                    // line tests list 6 and averages list 6, and this line tests and averages list
                    // 7.
                    if (listX_slot[slotIndex++].Count != 0) SloctA_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctA_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctA_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctA_X5_data = listX_slot[slotIndex - 1].Average();
                    // After the sixth read, slotIndex sits six past the start (12 if the start was
                    // 6). That value is not carried into slot B, which looks up its own start.
                    if (listX_slot[slotIndex++].Count != 0) SloctA_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocB_X
                    // Each slot's start index is looked up again rather than carried on from the
                    // previous slot. This way the layout of listX_slot between slots is decided
                    // only by GetCoolidgeSampleIndex.
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_B);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctB_X1_data = listX_slot[slotIndex - 1].Average();
                    // An average of a list holding 100, 102 and 104 is 102, so X2 for this slot
                    // would be 102.0. A list with one sample gives that sample unchanged.
                    if (listX_slot[slotIndex++].Count != 0) SloctB_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctB_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctB_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctB_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctB_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocC_X
                    // If the looked-up start plus six runs past the end of listX_slot, the indexer
                    // throws ArgumentOutOfRangeException. The catch then ends the call with the
                    // header written but no value copied, because copies begin only after every
                    // slot is averaged.
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_C);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctC_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctC_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctC_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctC_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctC_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctC_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocD_X
                    // Slot D's start is looked up the same way. Its six averages land in the
                    // fourth group of six values in the packet.
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_D);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctD_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctD_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctD_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctD_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctD_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctD_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocE_X
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_E);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctE_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctE_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctE_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctE_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctE_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctE_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocF_X
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_F);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctF_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctF_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctF_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctF_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctF_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctF_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocG_X
                    // Slot G's lists are read the same way. Any empty list among the six leaves
                    // its value at 0 while the rest are still averaged.
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_G);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctG_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctG_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctG_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctG_X4_data = listX_slot[slotIndex - 1].Average(); 
                    if (listX_slot[slotIndex++].Count != 0) SloctG_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctG_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocH_X
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_H);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctH_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctH_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctH_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctH_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctH_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctH_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocI_X
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_I);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctI_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctI_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctI_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctI_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctI_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctI_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocJ_X
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_J);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctJ_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctJ_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctJ_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctJ_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctJ_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctJ_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocK_X
                    // Slot K's six reads follow. A fault here discards slot A to J averages
                    // already computed, since they are locals and nothing has been copied yet.
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_K);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctK_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctK_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctK_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctK_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctK_X5_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctK_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    #region QOffset_SlocL_X
                    // Slot L is the last lookup. Its sixth list must exist in listX_slot, or the
                    // indexer throws before any conversion runs.
                    slotIndex = GetCoolidgeSampleIndex(COOLIDGE_SLOT.SLOT_L);
                    //;Q Offset
                    if (listX_slot[slotIndex++].Count != 0) SloctL_X1_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctL_X2_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctL_X3_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctL_X4_data = listX_slot[slotIndex - 1].Average();
                    if (listX_slot[slotIndex++].Count != 0) SloctL_X5_data = listX_slot[slotIndex - 1].Average();
                    // At this point all 72 locals hold either an average or 0, and slotIndex is no
                    // longer used.
                    if (listX_slot[slotIndex++].Count != 0) SloctL_X6_data = listX_slot[slotIndex - 1].Average();
                    #endregion

                    // All 72 averages are converted before any copy begins. The byte length of
                    // each value comes from ConvertDoubleToByteArray and is not fixed here.
                    byte[] SloctA_X1 = ConvertDoubleToByteArray(SloctA_X1_data);
                    // The byte order and length inside each array are whatever
                    // ConvertDoubleToByteArray produces. The copies below write them unchanged.
                    byte[] SloctA_X2 = ConvertDoubleToByteArray(SloctA_X2_data);
                    byte[] SloctA_X3 = ConvertDoubleToByteArray(SloctA_X3_data);
                    byte[] SloctA_X4 = ConvertDoubleToByteArray(SloctA_X4_data);
                    byte[] SloctA_X5 = ConvertDoubleToByteArray(SloctA_X5_data);
                    byte[] SloctA_X6 = ConvertDoubleToByteArray(SloctA_X6_data);

                    // Slot B's six arrays are converted in the same way. All 72 conversions finish
                    // before the first copy, so a conversion failure leaves the payload area all
                    // zero.
                    byte[] SloctB_X1 = ConvertDoubleToByteArray(SloctB_X1_data);
                    byte[] SloctB_X2 = ConvertDoubleToByteArray(SloctB_X2_data);
                    byte[] SloctB_X3 = ConvertDoubleToByteArray(SloctB_X3_data);
                    byte[] SloctB_X4 = ConvertDoubleToByteArray(SloctB_X4_data);
                    byte[] SloctB_X5 = ConvertDoubleToByteArray(SloctB_X5_data);
                    byte[] SloctB_X6 = ConvertDoubleToByteArray(SloctB_X6_data);

                    byte[] SloctC_X1 = ConvertDoubleToByteArray(SloctC_X1_data);
                    byte[] SloctC_X2 = ConvertDoubleToByteArray(SloctC_X2_data);
                    byte[] SloctC_X3 = ConvertDoubleToByteArray(SloctC_X3_data);
                    byte[] SloctC_X4 = ConvertDoubleToByteArray(SloctC_X4_data);
                    byte[] SloctC_X5 = ConvertDoubleToByteArray(SloctC_X5_data);
                    byte[] SloctC_X6 = ConvertDoubleToByteArray(SloctC_X6_data);

                    byte[] SloctD_X1 = ConvertDoubleToByteArray(SloctD_X1_data);
                    byte[] SloctD_X2 = ConvertDoubleToByteArray(SloctD_X2_data);
                    byte[] SloctD_X3 = ConvertDoubleToByteArray(SloctD_X3_data);
                    byte[] SloctD_X4 = ConvertDoubleToByteArray(SloctD_X4_data);
                    byte[] SloctD_X5 = ConvertDoubleToByteArray(SloctD_X5_data);
                    byte[] SloctD_X6 = ConvertDoubleToByteArray(SloctD_X6_data);

                    byte[] SloctE_X1 = ConvertDoubleToByteArray(SloctE_X1_data);
                    byte[] SloctE_X2 = ConvertDoubleToByteArray(SloctE_X2_data);
                    byte[] SloctE_X3 = ConvertDoubleToByteArray(SloctE_X3_data);
                    byte[] SloctE_X4 = ConvertDoubleToByteArray(SloctE_X4_data);
                    byte[] SloctE_X5 = ConvertDoubleToByteArray(SloctE_X5_data);
                    byte[] SloctE_X6 = ConvertDoubleToByteArray(SloctE_X6_data);

                    byte[] SloctF_X1 = ConvertDoubleToByteArray(SloctF_X1_data);
                    byte[] SloctF_X2 = ConvertDoubleToByteArray(SloctF_X2_data);
                    byte[] SloctF_X3 = ConvertDoubleToByteArray(SloctF_X3_data);
                    byte[] SloctF_X4 = ConvertDoubleToByteArray(SloctF_X4_data);
                    byte[] SloctF_X5 = ConvertDoubleToByteArray(SloctF_X5_data);
                    byte[] SloctF_X6 = ConvertDoubleToByteArray(SloctF_X6_data);

                    byte[] SloctG_X1 = ConvertDoubleToByteArray(SloctG_X1_data);
                    byte[] SloctG_X2 = ConvertDoubleToByteArray(SloctG_X2_data);
                    byte[] SloctG_X3 = ConvertDoubleToByteArray(SloctG_X3_data);
                    byte[] SloctG_X4 = ConvertDoubleToByteArray(SloctG_X4_data);
                    byte[] SloctG_X5 = ConvertDoubleToByteArray(SloctG_X5_data);
                    byte[] SloctG_X6 = ConvertDoubleToByteArray(SloctG_X6_data);

                    byte[] SloctH_X1 = ConvertDoubleToByteArray(SloctH_X1_data);
                    byte[] SloctH_X2 = ConvertDoubleToByteArray(SloctH_X2_data);
                    byte[] SloctH_X3 = ConvertDoubleToByteArray(SloctH_X3_data);
                    byte[] SloctH_X4 = ConvertDoubleToByteArray(SloctH_X4_data);
                    byte[] SloctH_X5 = ConvertDoubleToByteArray(SloctH_X5_data);
                    byte[] SloctH_X6 = ConvertDoubleToByteArray(SloctH_X6_data);

                    byte[] SloctI_X1 = ConvertDoubleToByteArray(SloctI_X1_data);
                    byte[] SloctI_X2 = ConvertDoubleToByteArray(SloctI_X2_data);
                    byte[] SloctI_X3 = ConvertDoubleToByteArray(SloctI_X3_data);
                    byte[] SloctI_X4 = ConvertDoubleToByteArray(SloctI_X4_data);
                    byte[] SloctI_X5 = ConvertDoubleToByteArray(SloctI_X5_data);
                    byte[] SloctI_X6 = ConvertDoubleToByteArray(SloctI_X6_data);

                    byte[] SloctJ_X1 = ConvertDoubleToByteArray(SloctJ_X1_data);
                    byte[] SloctJ_X2 = ConvertDoubleToByteArray(SloctJ_X2_data);
                    byte[] SloctJ_X3 = ConvertDoubleToByteArray(SloctJ_X3_data);
                    byte[] SloctJ_X4 = ConvertDoubleToByteArray(SloctJ_X4_data);
                    byte[] SloctJ_X5 = ConvertDoubleToByteArray(SloctJ_X5_data);
                    byte[] SloctJ_X6 = ConvertDoubleToByteArray(SloctJ_X6_data);

                    byte[] SloctK_X1 = ConvertDoubleToByteArray(SloctK_X1_data);
                    byte[] SloctK_X2 = ConvertDoubleToByteArray(SloctK_X2_data);
                    byte[] SloctK_X3 = ConvertDoubleToByteArray(SloctK_X3_data);
                    byte[] SloctK_X4 = ConvertDoubleToByteArray(SloctK_X4_data);
                    byte[] SloctK_X5 = ConvertDoubleToByteArray(SloctK_X5_data);
                    byte[] SloctK_X6 = ConvertDoubleToByteArray(SloctK_X6_data);

                    // Slot L's arrays are the last converted. If any conversion throws here, no
                    // Buffer.BlockCopy has run yet.
                    byte[] SloctL_X1 = ConvertDoubleToByteArray(SloctL_X1_data);
                    byte[] SloctL_X2 = ConvertDoubleToByteArray(SloctL_X2_data);
                    byte[] SloctL_X3 = ConvertDoubleToByteArray(SloctL_X3_data);
                    byte[] SloctL_X4 = ConvertDoubleToByteArray(SloctL_X4_data);
                    byte[] SloctL_X5 = ConvertDoubleToByteArray(SloctL_X5_data);
                    byte[] SloctL_X6 = ConvertDoubleToByteArray(SloctL_X6_data);

                    // Copies are written back to back in the order A1..A6, B1..B6, ... L1..L6. The
                    // device side relies on this order, so reordering the blocks changes the
                    // packet. Each offset is the previous offset plus the previous array's length.
                    // For example, with 8-byte arrays A1 lands at 9, A2 at 17, and the last value
                    // L6 ends at 9 + 72 * 8 = 585, inside the 600-byte buffer.
                    index = defaultIndex;

                    #region QOffset_SloctA_X_data_copy
                    // Buffer.BlockCopy throws ArgumentException if a copy would run past byte 600.
                    // With 72 values starting at byte 9, each converted value must be at most 8
                    // bytes to fit, since 9 + 72 * 8 = 585 and 9 + 72 * 9 = 657.
                    Buffer.BlockCopy(SloctA_X1, 0, m2m2Block_QOffset, index, SloctA_X1.Length);
                    // The offset advances by the array just written. For example, an 8-byte A1
                    // copied at 9 moves index to 17, where A2 starts.
                    index = index + SloctA_X1.Length;
                    Buffer.BlockCopy(SloctA_X2, 0, m2m2Block_QOffset, index, SloctA_X2.Length);
                    // The offsets are cumulative, so an array shorter or longer than 8 bytes
                    // shifts every later value by the difference rather than leaving a gap.
                    index = index + SloctA_X2.Length;
                    Buffer.BlockCopy(SloctA_X3, 0, m2m2Block_QOffset, index, SloctA_X3.Length);
                    index = index + SloctA_X3.Length;
                    Buffer.BlockCopy(SloctA_X4, 0, m2m2Block_QOffset, index, SloctA_X4.Length);
                    index = index + SloctA_X4.Length;
                    Buffer.BlockCopy(SloctA_X5, 0, m2m2Block_QOffset, index, SloctA_X5.Length);
                    index = index + SloctA_X5.Length;
                    Buffer.BlockCopy(SloctA_X6, 0, m2m2Block_QOffset, index, SloctA_X6.Length);
                    // After A6, index is 9 plus the six A lengths. With 8-byte arrays that is 57,
                    // where B1 starts.
                    index = index + SloctA_X6.Length;
                    #endregion

                    #region QOffset_SloctB_X_data_copy
                    // With 8-byte arrays the slot B group occupies bytes 57 to 104.
                    Buffer.BlockCopy(SloctB_X1, 0, m2m2Block_QOffset, index, SloctB_X1.Length);
                    index = index + SloctB_X1.Length;
                    Buffer.BlockCopy(SloctB_X2, 0, m2m2Block_QOffset, index, SloctB_X2.Length);
                    index = index + SloctB_X2.Length;
                    Buffer.BlockCopy(SloctB_X3, 0, m2m2Block_QOffset, index, SloctB_X3.Length);
                    index = index + SloctB_X3.Length;
                    Buffer.BlockCopy(SloctB_X4, 0, m2m2Block_QOffset, index, SloctB_X4.Length);
                    index = index + SloctB_X4.Length;
                    Buffer.BlockCopy(SloctB_X5, 0, m2m2Block_QOffset, index, SloctB_X5.Length);
                    index = index + SloctB_X5.Length;
                    Buffer.BlockCopy(SloctB_X6, 0, m2m2Block_QOffset, index, SloctB_X6.Length);
                    index = index + SloctB_X6.Length;
                    #endregion

                    #region QOffset_SloctC_X_data_copy
                    // With 8-byte arrays the slot C group starts at 105.
                    Buffer.BlockCopy(SloctC_X1, 0, m2m2Block_QOffset, index, SloctC_X1.Length);
                    index = index + SloctC_X1.Length;
                    Buffer.BlockCopy(SloctC_X2, 0, m2m2Block_QOffset, index, SloctC_X2.Length);
                    index = index + SloctC_X2.Length;
                    Buffer.BlockCopy(SloctC_X3, 0, m2m2Block_QOffset, index, SloctC_X3.Length);
                    index = index + SloctC_X3.Length;
                    Buffer.BlockCopy(SloctC_X4, 0, m2m2Block_QOffset, index, SloctC_X4.Length);
                    index = index + SloctC_X4.Length;
                    Buffer.BlockCopy(SloctC_X5, 0, m2m2Block_QOffset, index, SloctC_X5.Length);
                    index = index + SloctC_X5.Length;
                    Buffer.BlockCopy(SloctC_X6, 0, m2m2Block_QOffset, index, SloctC_X6.Length);
                    index = index + SloctC_X6.Length;
                    #endregion

                    #region QOffset_SloctD_X
                    // With 8-byte arrays the slot D group starts at 153.
                    Buffer.BlockCopy(SloctD_X1, 0, m2m2Block_QOffset, index, SloctD_X1.Length);
                    index = index + SloctD_X1.Length;
                    Buffer.BlockCopy(SloctD_X2, 0, m2m2Block_QOffset, index, SloctD_X2.Length);
                    index = index + SloctD_X2.Length;
                    Buffer.BlockCopy(SloctD_X3, 0, m2m2Block_QOffset, index, SloctD_X3.Length);
                    index = index + SloctD_X3.Length;
                    Buffer.BlockCopy(SloctD_X4, 0, m2m2Block_QOffset, index, SloctD_X4.Length);
                    index = index + SloctD_X4.Length;
                    Buffer.BlockCopy(SloctD_X5, 0, m2m2Block_QOffset, index, SloctD_X5.Length);
                    index = index + SloctD_X5.Length;
                    Buffer.BlockCopy(SloctD_X6, 0, m2m2Block_QOffset, index, SloctD_X6.Length);
                    index = index + SloctD_X6.Length;
                    #endregion

                    #region QOffset_SloctE_X
                    // With 8-byte arrays the slot E group starts at 201.
                    Buffer.BlockCopy(SloctE_X1, 0, m2m2Block_QOffset, index, SloctE_X1.Length);
                    index = index + SloctE_X1.Length;
                    Buffer.BlockCopy(SloctE_X2, 0, m2m2Block_QOffset, index, SloctE_X2.Length);
                    index = index + SloctE_X2.Length;
                    Buffer.BlockCopy(SloctE_X3, 0, m2m2Block_QOffset, index, SloctE_X3.Length);
                    index = index + SloctE_X3.Length;
                    Buffer.BlockCopy(SloctE_X4, 0, m2m2Block_QOffset, index, SloctE_X4.Length);
                    index = index + SloctE_X4.Length;
                    Buffer.BlockCopy(SloctE_X5, 0, m2m2Block_QOffset, index, SloctE_X5.Length);
                    index = index + SloctE_X5.Length;
                    Buffer.BlockCopy(SloctE_X6, 0, m2m2Block_QOffset, index, SloctE_X6.Length);
                    index = index + SloctE_X6.Length;
                    #endregion

                    #region QOffset_SloctF_X
                    // With 8-byte arrays the slot F group starts at 249.
                    Buffer.BlockCopy(SloctF_X1, 0, m2m2Block_QOffset, index, SloctF_X1.Length);
                    index = index + SloctF_X1.Length;
                    Buffer.BlockCopy(SloctF_X2, 0, m2m2Block_QOffset, index, SloctF_X2.Length);
                    index = index + SloctF_X2.Length;
                    Buffer.BlockCopy(SloctF_X3, 0, m2m2Block_QOffset, index, SloctF_X3.Length);
                    index = index + SloctF_X3.Length;
                    Buffer.BlockCopy(SloctF_X4, 0, m2m2Block_QOffset, index, SloctF_X4.Length);
                    index = index + SloctF_X4.Length;
                    Buffer.BlockCopy(SloctF_X5, 0, m2m2Block_QOffset, index, SloctF_X5.Length);
                    index = index + SloctF_X5.Length;
                    Buffer.BlockCopy(SloctF_X6, 0, m2m2Block_QOffset, index, SloctF_X6.Length);
                    index = index + SloctF_X6.Length;
                    #endregion

                    #region QOffset_SloctG_X
                    // With 8-byte arrays the slot G group starts at 297.
                    Buffer.BlockCopy(SloctG_X1, 0, m2m2Block_QOffset, index, SloctG_X1.Length);
                    index = index + SloctG_X1.Length;
                    Buffer.BlockCopy(SloctG_X2, 0, m2m2Block_QOffset, index, SloctG_X2.Length);
                    index = index + SloctG_X2.Length;
                    Buffer.BlockCopy(SloctG_X3, 0, m2m2Block_QOffset, index, SloctG_X3.Length);
                    index = index + SloctG_X3.Length;
                    Buffer.BlockCopy(SloctG_X4, 0, m2m2Block_QOffset, index, SloctG_X4.Length);
                    index = index + SloctG_X4.Length;
                    Buffer.BlockCopy(SloctG_X5, 0, m2m2Block_QOffset, index, SloctG_X5.Length);
                    index = index + SloctG_X5.Length;
                    Buffer.BlockCopy(SloctG_X6, 0, m2m2Block_QOffset, index, SloctG_X6.Length);
                    index = index + SloctG_X6.Length;
                    #endregion

                    #region QOffset_SloctH_X
                    // With 8-byte arrays the slot H group starts at 345.
                    Buffer.BlockCopy(SloctH_X1, 0, m2m2Block_QOffset, index, SloctH_X1.Length);
                    index = index + SloctH_X1.Length;
                    Buffer.BlockCopy(SloctH_X2, 0, m2m2Block_QOffset, index, SloctH_X2.Length);
                    index = index + SloctH_X2.Length;
                    Buffer.BlockCopy(SloctH_X3, 0, m2m2Block_QOffset, index, SloctH_X3.Length);
                    index = index + SloctH_X3.Length;
                    Buffer.BlockCopy(SloctH_X4, 0, m2m2Block_QOffset, index, SloctH_X4.Length);
                    index = index + SloctH_X4.Length;
                    Buffer.BlockCopy(SloctH_X5, 0, m2m2Block_QOffset, index, SloctH_X5.Length);
                    index = index + SloctH_X5.Length;
                    Buffer.BlockCopy(SloctH_X6, 0, m2m2Block_QOffset, index, SloctH_X6.Length);
                    index = index + SloctH_X6.Length;
                    #endregion

                    #region QOffset_SloctI_X
                    Buffer.BlockCopy(SloctI_X1, 0, m2m2Block_QOffset, index, SloctI_X1.Length);
                    index = index + SloctI_X1.Length;
                    Buffer.BlockCopy(SloctI_X2, 0, m2m2Block_QOffset, index, SloctI_X2.Length);
                    index = index + SloctI_X2.Length;
                    Buffer.BlockCopy(SloctI_X3, 0, m2m2Block_QOffset, index, SloctI_X3.Length);
                    index = index + SloctI_X3.Length;
                    Buffer.BlockCopy(SloctI_X4, 0, m2m2Block_QOffset, index, SloctI_X4.Length);
                    index = index + SloctI_X4.Length;
                    Buffer.BlockCopy(SloctI_X5, 0, m2m2Block_QOffset, index, SloctI_X5.Length);
                    index = index + SloctI_X5.Length;
                    Buffer.BlockCopy(SloctI_X6, 0, m2m2Block_QOffset, index, SloctI_X6.Length);
                    index = index + SloctI_X6.Length;
                    #endregion

                    #region QOffset_SloctJ_X
                    // With 8-byte arrays the slot J group starts at 441.
                    Buffer.BlockCopy(SloctJ_X1, 0, m2m2Block_QOffset, index, SloctJ_X1.Length);
                    index = index + SloctJ_X1.Length;
                    Buffer.BlockCopy(SloctJ_X2, 0, m2m2Block_QOffset, index, SloctJ_X2.Length);
                    index = index + SloctJ_X2.Length;
                    Buffer.BlockCopy(SloctJ_X3, 0, m2m2Block_QOffset, index, SloctJ_X3.Length);
                    index = index + SloctJ_X3.Length;
                    Buffer.BlockCopy(SloctJ_X4, 0, m2m2Block_QOffset, index, SloctJ_X4.Length);
                    index = index + SloctJ_X4.Length;
                    Buffer.BlockCopy(SloctJ_X5, 0, m2m2Block_QOffset, index, SloctJ_X5.Length);
                    index = index + SloctJ_X5.Length;
                    Buffer.BlockCopy(SloctJ_X6, 0, m2m2Block_QOffset, index, SloctJ_X6.Length);
                    index = index + SloctJ_X6.Length;
                    #endregion

                    #region QOffset_SloctK_X
                    // With 8-byte arrays the slot K group starts at 489.
                    Buffer.BlockCopy(SloctK_X1, 0, m2m2Block_QOffset, index, SloctK_X1.Length);
                    index = index + SloctK_X1.Length;
                    Buffer.BlockCopy(SloctK_X2, 0, m2m2Block_QOffset, index, SloctK_X2.Length);
                    index = index + SloctK_X2.Length;
                    Buffer.BlockCopy(SloctK_X3, 0, m2m2Block_QOffset, index, SloctK_X3.Length);
                    index = index + SloctK_X3.Length;
                    Buffer.BlockCopy(SloctK_X4, 0, m2m2Block_QOffset, index, SloctK_X4.Length);
                    index = index + SloctK_X4.Length;
                    Buffer.BlockCopy(SloctK_X5, 0, m2m2Block_QOffset, index, SloctK_X5.Length);
                    index = index + SloctK_X5.Length;
                    Buffer.BlockCopy(SloctK_X6, 0, m2m2Block_QOffset, index, SloctK_X6.Length);
                    index = index + SloctK_X6.Length;
                    #endregion

                    #region QOffset_SloctL_X
                    // With 8-byte arrays the slot L group starts at 537. L6 is then copied at 577
                    // and ends at byte 584.
                    Buffer.BlockCopy(SloctL_X1, 0, m2m2Block_QOffset, index, SloctL_X1.Length);
                    index = index + SloctL_X1.Length;
                    Buffer.BlockCopy(SloctL_X2, 0, m2m2Block_QOffset, index, SloctL_X2.Length);
                    index = index + SloctL_X2.Length;
                    Buffer.BlockCopy(SloctL_X3, 0, m2m2Block_QOffset, index, SloctL_X3.Length);
                    index = index + SloctL_X3.Length;
                    Buffer.BlockCopy(SloctL_X4, 0, m2m2Block_QOffset, index, SloctL_X4.Length);
                    index = index + SloctL_X4.Length;
                    Buffer.BlockCopy(SloctL_X5, 0, m2m2Block_QOffset, index, SloctL_X5.Length);
                    index = index + SloctL_X5.Length;
                    Buffer.BlockCopy(SloctL_X6, 0, m2m2Block_QOffset, index, SloctL_X6.Length);
                    // After the last copy, index is the end of the payload (585 with 8-byte
                    // arrays). Bytes from there to 599 keep the zeros of the new buffer. If
                    // rawdataFileWriter below is null, the Write call throws
                    // NullReferenceException, and the catch logs its message after the packet has
                    // already been printed.
                    index = index + SloctL_X6.Length;
                    #endregion

                    // The packet is printed before it is recorded, so if Print_Command_Pkts
                    // throws, the recording write is skipped.
                    Print_Command_Pkts(m2m2Block_QOffset, "Q Offset");
                    // The whole 600-byte buffer is written, including the zeroed tail after the
                    // last value.
                    rawdataFileWriter.Write(m2m2Block_QOffset);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The stack trace and exception type are dropped, and
                // a partly filled buffer stays in m2m2Block_QOffset.
                Console.WriteLine(ex.Message);
            }
        }



    }
}
