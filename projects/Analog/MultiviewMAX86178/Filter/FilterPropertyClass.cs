using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MultiviewMAX86178.Filter
{
    /// <summary>
    /// class provides support to create filter object, according to the supported filters required by filter
    /// pipe
    /// </summary>
    class FilterPropertyClass
    {
        /// <summary>
        /// singleton instance variable for current class
        /// </summary>
        static readonly FilterPropertyClass m_instance = new FilterPropertyClass();

        /// <summary>
        /// to return singleton instance of driver class to application layer
        /// </summary>
        public static FilterPropertyClass Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// to store file path of FilterProperty json
        /// </summary>
        string Json_FilterPropertyPath = AppContext.BaseDirectory + "etc\\FilterConfig\\FilterProperty.json";

        /// <summary>
        /// Filter property list will be used to keep track of FilterProperty json filter entries
        /// </summary>
        public List<FilterProperty_RootObject> FilterPropertyList = new List<FilterProperty_RootObject>();

        #region class methods

        /// <summary>
        /// API to populate a list of FilterProperty that is derived from FilterProperty json
        /// </summary>
        public void InitFilterProperty()
        {
            // Clearing first means a reload replaces the entries rather than appending duplicates.
            Clear_FilterPropertyList();
            Parse_FilterProperty(Json_FilterPropertyPath);
        }

        /// <summary>
        /// API to read and process FilterProperty json file
        /// </summary>
        /// <param name="file_Name">FilterProperty json path</param>
        /// <returns>boolean true if API execution success else false</returns>
        private Boolean Parse_FilterProperty(string file_Name)
        {
            // An exception after some lines are read leaves those entries in the list and still
            // returns true; a missing file returns false with the list left empty.
            try
            {
                if (!File.Exists(file_Name))
                    return false;

                using (StreamReader reader = new StreamReader(file_Name))
                {
                    string line;

                    // Each line must be one complete JSON object; multi-line JSON makes the first
                    // line fail and parsing stops.
                    while ((line = reader.ReadLine()) != null)
                    {
                        // The first line that fails stops reading, but earlier entries are kept.
                        if (!Populate_filterPropertyList(line))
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

        /// <summary>
        /// Helper API to populate filterpropertylist by deserializing the json line to FilterProperty_RootObject object
        /// </summary>
        /// <param name="JsonLine">Json string</param>
        /// <returns>Boolean true if API execution success else false</returns>
        private Boolean Populate_filterPropertyList(string JsonLine)
        {
            try
            {
                // Lines without the FilterProperty key, an empty line too, are skipped before
                // deserialization, so the empty check below is never reached with an empty line.
                if (!JsonLine.Contains("FilterProperty"))
                    return true;

                if (JsonLine != "")
                {
                    FilterProperty_RootObject FilterProperty_RootObject = Newtonsoft.Json.JsonConvert.DeserializeObject<FilterProperty_RootObject>(JsonLine);
                    FilterPropertyList.Add(FilterProperty_RootObject);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Populate_FilterPropertyList API = " + ex);
            }
            return false;
        }

        /// <summary>
        /// API to clear FilterPropertyList
        /// </summary>
        private void Clear_FilterPropertyList()
        {
            if (FilterPropertyList != null)
                FilterPropertyList.Clear();
        }
        #endregion class methods

        #region class properties

        /// <summary>
        /// FilterProperty_RootObject which encapslate FilterProperty
        /// </summary>
        public class FilterProperty_RootObject
        {
            public FilterProperty FilterProperty { get; set; }
        }

        /// <summary>
        /// FilterProperty class
        /// </summary>
        public class FilterProperty
        {
            public string FilterName { get; set; }
            public string PassType { get; set; }
            /// <summary>
            /// Frequencies are kept as strings exactly as written in the JSON; callers must parse
            /// them.
            /// </summary>
            public string LowFrequency_3db { get; set; }
            public string HighFrequency_3db { get; set; }
            public string[] SupportedView { get; set; }
        }

        #endregion
    }
}
