/*
 * Loads a JSON use-case configuration from a fixed file under the application base directory into
 * a tree of plain classes, and hands out its list of multiview entries. The constructor runs the
 * parse right away, so each handler reads the file once and keeps the result in the
 * usecaseInfo_Inst field. ParseUsecaseInfo reads the whole file and passes the text to
 * PopulateUsecaseList, which deserializes it with Newtonsoft.Json. Failures are written to the
 * console rather than thrown, and the field is left unset.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace MultiviewApp
{
    public class CaseInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
    public class ViewsInfo
    {
        public string Name { get; set; }
        public int Freq { get; set; }
    }

    public class SlotInfo
    {
        /// <summary>
        /// Lists come straight from the JSON string arrays, and a key absent from the file leaves
        /// its list null.
        /// </summary>
        public List<string> Enabled_Slots { get; set; }
        public List<string> CH1_Selection { get; set; }
        public List<string> CH2_Selection { get; set; }
    }

    /// <summary>
    /// One use-case entry, with a default and an alternate slot configuration for USB and another
    /// pair for BLE.
    /// </summary>
    public class MultiviewInfo
    {
        public CaseInfo CaseInfo { get; set; }
        public List<ViewsInfo> ViewsInfo { get; set; }
        public bool CombineADXL { get; set; }
        public bool LOG_Default { get; set; }
        public List<SlotInfo> DefaultConfig_USB { get; set; }
        public List<SlotInfo> AlternateConfig_USB { get; set; }
        public List<SlotInfo> DefaultConfig_BLE { get; set; }
        public List<SlotInfo> AlternateConfig_BLE { get; set; }
    }
    public class UsecaseInfo
    {
        public List<MultiviewInfo> MultiviewInfo { get; set; }
    }
    public class UsecaseHandler
    {
        /// <summary>
        /// Null until a deserialization succeeds, so it stays null when the file is missing or its
        /// content is rejected.
        /// </summary>
        UsecaseInfo usecaseInfo_Inst;
        /// <summary>
        /// Built by plain concatenation, so it relies on BaseDirectory ending with a separator.
        /// </summary>
        String Json_UsecaseInfoPath = AppContext.BaseDirectory + @"etc\UsecaseConfig\MultiViewInfo.json";
        public UsecaseHandler()
        {
            ParseUsecaseInfo();
        }
        public List<MultiviewInfo> GetUsecaseInfoInstance()
        {
            // Yields null when nothing was loaded, so callers must check before iterating.
            return usecaseInfo_Inst?.MultiviewInfo;
        }
        /// <summary>
        /// Returns false for a missing file or rejected content, but a read exception is only
        /// logged and the method still returns true.
        /// </summary>
        private bool ParseUsecaseInfo()
        {
            try
            {
                /* If file not exists, there is nothing to load */
                if (false == File.Exists(Json_UsecaseInfoPath))
                {
                    return false;
                }

                using (StreamReader sr = new StreamReader(Json_UsecaseInfoPath))
                {
                    /* Read the whole file */
                    String Line;
                    // An empty file gives an empty string here, which PopulateUsecaseList then
                    // rejects.
                    if ((Line = sr.ReadToEnd()) != null)
                    {
                        if (false == PopulateUsecaseList(Line))
                        {
                            Console.WriteLine("Invalid file or end of file reached");
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_FilterProperty API = " + ex);
            }
            return true;
        }
        private bool PopulateUsecaseList(String JsonLine)
        {
            try
            {
                if (JsonLine != string.Empty)
                {
                    // Malformed JSON throws into the catch below, which leaves the field as it
                    // was.
                    usecaseInfo_Inst = JsonConvert.DeserializeObject<UsecaseInfo>(JsonLine);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Populate_FilterPropertyList API = " + ex);
            }
            return false;
        }
    }
}
