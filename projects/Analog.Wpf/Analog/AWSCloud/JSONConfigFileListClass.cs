/*
 * Reads the downloaded configuration file list from disk and turns it into a filtered list of
 * DCFGFile entries. Fetch_ADPDConfigDetails_JSON reads the whole file and hands the text to
 * Parse_ADPD_ConfigFileListJSON. That method fills the static ADPD_ConfigFileListDetails in place,
 * and the same list object is then returned.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;

namespace Analog.AWSCloud
{
    public class JSONConfigFileListClass
    {
        public static List<DCFGFile> ADPD_ConfigFileListDetails = null;
        private static String INTERNAL_ONLY_KEY = "<INTERNAL_ONLY_KEY>";
        private static String INTERNAL_DCFG = "false";
        public static List<DCFGFile> Fetch_ADPDConfigDetails_JSON(String ConfigFileList_JSONPath)
        {
            String JSONline = string.Empty;
            // Replaced on every call, so a failed read returns a fresh empty list rather than the
            // previous contents.
            ADPD_ConfigFileListDetails = new List<DCFGFile>();

            try
            {
                using (StreamReader r = new StreamReader(ConfigFileList_JSONPath))
                {
                    if ((JSONline = r.ReadToEnd()) != null)
                    {
                        Parse_ADPD_ConfigFileListJSON(JSONline);
                    }
                }
            }
            catch (System.UnauthorizedAccessException u)
            {
                Console.WriteLine("File Access Error while accessing ADPD config file json in Fetch_ADPDConfigDetails_JSON API = " + u);
                // Only this case returns null; a missing file or any other error is logged and the
                // empty list is returned.
                ADPD_ConfigFileListDetails = null;
            }
            catch (Exception e)
            {
                Console.WriteLine("EXception in Fetch_ADPDConfigDetails_JSON API = " + e);
            }
            return ADPD_ConfigFileListDetails;
        }

        static void Parse_ADPD_ConfigFileListJSON(String JSONline)
        {
            try
            {
                // A missing INTERNAL_ONLY setting gives null, which fails the key comparison and
                // selects the filtered path.
                string INTERNAL_ONLY_CONFIG = ConfigurationManager.AppSettings["INTERNAL_ONLY"];

                if (ADPD_ConfigFileListDetails != null && JSONline != string.Empty)
                {
                    RootObject_ADPDConfigFileList modone = JsonConvert.DeserializeObject<RootObject_ADPDConfigFileList>(JSONline);
                    foreach (DCFGFile obj in modone.DCFGFile)
                    {
                        if (INTERNAL_ONLY_CONFIG != "" && INTERNAL_ONLY_CONFIG == INTERNAL_ONLY_KEY)
                        {
                            ADPD_ConfigFileListDetails.Add(obj);
                        }
                        else
                        {
                            // IsInternal is compared as a string, so only the exact value "false"
                            // passes; "False" or an absent value leaves the entry out.
                            if (obj.IsInternal == INTERNAL_DCFG)
                            {
                                ADPD_ConfigFileListDetails.Add(obj);
                            }
                        }
                    }
                }
            }
            catch
            {
                Console.WriteLine("Exception in JSONConfigFileListClass Parse_ADPD_ConfigFileListJSON");
            }
        }
    }
}
