/*
 * Loads filter descriptions from a JSON-lines file into FilterPropertyList, kept on one shared
 * instance reached through Instance. InitFilterProperty empties the list and reads
 * etc\FilterConfig\FilterProperty.json under the application base directory. Each line holding
 * "FilterProperty" is deserialized with Newtonsoft.Json and appended, and other lines are skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TemplateView.Filter
{
    public class FilterPropertyClass
    {
        #region Variable Declaration
        private String Json_FilterPropertyPath = AppContext.BaseDirectory + @"etc\FilterConfig\FilterProperty.json";
        #endregion

        #region Global Variable Declaration
        public List<FilterProperty_RootObject> FilterPropertyList = new List<FilterProperty_RootObject>();
        #endregion

        /// <summary>
        /// Values from one record; the 3 dB frequencies stay strings as read.
        /// </summary>
        public class FilterProperty
        {
            public String FilterName { get; set; }
            public String PassType { get; set; }
            public String LowFrequency_3db { get; set; }
            public String HighFrequency_3db { get; set; }
            public String[] SupportedView { get; set; }
        }

        /// <summary>
        /// Shape of one line: an object whose FilterProperty member holds the record.
        /// </summary>
        public class FilterProperty_RootObject
        {
            public FilterProperty FilterProperty { get; set; }
        }

        public static FilterPropertyClass Instance
        {
            get
            {
                return m_instance;
            }
        }

        #region Global Function Definitions
        /// <summary>
        /// The parse result is ignored, so a missing file simply leaves the list empty.
        /// </summary>
        public void InitFilterProperty()
        {
            Clear_FilterPropertyList();
            Parse_FilterProperty(this.Json_FilterPropertyPath);
        }

        // Function for parsing json file
        private bool Parse_FilterProperty(string file_Name)
        {
            try
            {
                bool flag_return = false;
                // A missing file returns false before any line is read.
                if (!File.Exists(file_Name))
                {
                    return false;
                }
                string line;
                using (StreamReader file = new StreamReader(file_Name))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        flag_return = Populate_filterPropertyList(line);
                        // A line that fails stops parsing and returns false, so entries read
                        // before it stay in the list.
                        if (!flag_return)
                        {
                            Console.WriteLine("Invalid file or end of file reached");
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A read error is logged and the method still returns true, keeping whatever lines
                // were added before it.
                Console.WriteLine("Exception in Parse_FilterProperty API = " + e);
            }
            return true;
        }

        // Populate Default Config List
        private bool Populate_filterPropertyList(string JsonLine)
        {
            try
            {
                // Empty lines and other lines without a filter record are skipped.
                if (!JsonLine.Contains("FilterProperty"))
                {
                    return true;
                }
                if (JsonLine != "")
                {
                    // A line that does not deserialize throws; the error is logged below and false
                    // is returned, which stops the file loop.
                    FilterProperty_RootObject filterPropertyObject = Newtonsoft.Json.JsonConvert.DeserializeObject<FilterProperty_RootObject>(JsonLine);
                    FilterPropertyList.Add(filterPropertyObject);
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Populate_FilterPropertyList API = " + e);
            }
            return false;
        }

        private void Clear_FilterPropertyList()
        {
            if(this.FilterPropertyList != null)
            {
                this.FilterPropertyList.Clear();
            }
        }
        #endregion

        /// <summary>
        /// Created once when the class is first used; Instance returns it.
        /// </summary>
        private static readonly FilterPropertyClass m_instance = new FilterPropertyClass();
    }
}
