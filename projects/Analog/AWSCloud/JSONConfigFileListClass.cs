/*
 * Reads a config file list JSON from disk, deserializes it into RootObject_ADPDConfigFileList, and
 * copies the wanted entries into the static ADPD_ConfigFileListDetails, which is also what
 * Fetch_ADPDConfigDetails_JSON returns. When the INTERNAL_ONLY app setting equals
 * INTERNAL_ONLY_KEY, every entry is kept; otherwise only entries whose IsInternal is exactly
 * "false" are kept. The list is replaced at the start of each fetch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Configuration;

namespace Analog.AWSCloud
{
    /// <summary>
    /// Parser class handles parsing of downloaded config file list JSON files
    /// </summary>
    public class JSONConfigFileListClass
    {
        /// <summary>
        /// Holds the result of the latest fetch. It is null after an access error, and it may be
        /// empty or partly filled after other failures.
        /// </summary>
        public static List<DCFGFile> ADPD_ConfigFileListDetails = null;
        private static string INTERNAL_ONLY_KEY = "<INTERNAL_ONLY_KEY>";
        /// <summary>
        /// The comparison is exact string equality, so an IsInternal of "False" or null excludes
        /// the entry.
        /// </summary>
        private static string INTERNAL_DCFG = "false";
        /// <summary>
        /// Handles parsing of downloaded config file list JSON files
        /// </summary>
        /// <param name="ConfigFileList_JSONPath"></param>
        ///<returns>
        /// List<DCFGFile> </returns>
        public static List<DCFGFile> Fetch_ADPDConfigDetails_JSON(string ConfigFileList_JSONPath)
        {
            string JSONline = string.Empty;
            // A new list is created before reading, so entries from an earlier fetch never carry
            // over.
            ADPD_ConfigFileListDetails = new List<DCFGFile> { };
            try
            {
                using (var JSONfileStream = new StreamReader(ConfigFileList_JSONPath))
                {
                    if ((JSONline = JSONfileStream.ReadToEnd()) != null)
                    {
                        Parse_ADPD_ConfigFileListJSON(JSONline);
                    }
                }
            }
            catch (UnauthorizedAccessException ex2)
            {
                Console.WriteLine("File Access Error while accessing ADPD config file json in Fetch_ADPDConfigDetails_JSON API = " + ex2);
                // Only access errors give null. Other errors, such as a missing file, fall to the
                // next catch and return the empty list.
                ADPD_ConfigFileListDetails = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXception in Fetch_ADPDConfigDetails_JSON API = " + ex);
            }
            return ADPD_ConfigFileListDetails;
        }
        /// <summary>
        /// Parse the config file list JSON to fetch config files
        /// </summary>
        /// <param name="JSONline"></param>
        private static void Parse_ADPD_ConfigFileListJSON(string JSONline)
        {
            try
            {
                // AppSettings returns null for a missing key, and null never equals
                // INTERNAL_ONLY_KEY, so a missing setting gives the filtered branch.
                string INTERNAL_ONLY_VALUE = ConfigurationManager.AppSettings["INTERNAL_ONLY"];
                if (ADPD_ConfigFileListDetails != null && JSONline != string.Empty)
                {
                    RootObject_ADPDConfigFileList configFiles = JsonConvert.DeserializeObject<RootObject_ADPDConfigFileList>(JSONline);
                    // A missing DCFGFile array throws here, and the catch below leaves the list
                    // empty.
                    foreach (DCFGFile ADPDDevice in configFiles.DCFGFile)
                    {
                        if (INTERNAL_ONLY_VALUE != "" && INTERNAL_ONLY_VALUE == INTERNAL_ONLY_KEY)
                        {
                            ADPD_ConfigFileListDetails.Add(ADPDDevice);
                        }
                        else {
                            if (ADPDDevice.IsInternal == INTERNAL_DCFG)
                            {
                                ADPD_ConfigFileListDetails.Add(ADPDDevice);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The exception is not rethrown, so the caller returns whatever entries were added
                // before the failure.
                Console.WriteLine("Exception in JSONConfigFileListClass Parse_ADPD_ConfigFileListJSON");
            }
        }

    }
}
