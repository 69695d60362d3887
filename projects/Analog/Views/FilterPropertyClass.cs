/*
 * Loads filter descriptions from a JSON-lines file into a shared list. InitFilterProperty empties
 * FilterPropertyList, then reads the file one line at a time. Each line that mentions
 * FilterProperty is deserialized into a FilterProperty_RootObject and appended. A missing file
 * leaves the list empty, and the parse result is not passed back to the caller.
 */
using System;

namespace Analog.Views
{
    using System.IO;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class FilterPropertyClass
    {
        /// <summary>
        /// The path is resolved against the application base directory and uses backslash
        /// separators.
        /// </summary>
        string Json_FilterPropertyPath = AppContext.BaseDirectory + @"etc\FilterConfig\FilterProperty.json";
        public List<FilterProperty_RootObject> FilterPropertyList = new List<FilterProperty_RootObject>();
        private static readonly FilterPropertyClass m_instance = new FilterPropertyClass();
        public static FilterPropertyClass Instance
        {
            get
            {
                return m_instance;
            }
        }


        public void InitFilterProperty()
        {
            Clear_FilterPropertyList();
            Parse_FilterProperty(Json_FilterPropertyPath);
        }

        /// <summary>
        /// Returns false for a missing file or for a line that fails to deserialize. An exception
        /// thrown while reading is only logged, and the method still returns true.
        /// </summary>
        private bool Parse_FilterProperty(string file_Name)
        {
            try
            {
                string ReadLine;
                if (!File.Exists(file_Name))
                {
                    return false;
                }
                using (StreamReader sr = new StreamReader(file_Name))
                {
                    // Lines without "FilterProperty" are skipped. Parsing stops at the first line
                    // that fails; entries read before that line stay in the list.
                    while ((ReadLine = sr.ReadLine()) != null)
                    {
                        bool result = Populate_filterPropertyList(ReadLine);
                        if (result == false)
                        {
                            Console.WriteLine("Invalid file or end of file reached");
                            return false;
                        }
                    }
                }
            }
            catch (Exception parseExc)
            {
                Console.WriteLine("Exception in Parse_FilterProperty API = " + parseExc);
            }
            return true;
        }
        /// <summary>
        /// Returns true both for skipped lines and for added entries. It returns false only when
        /// deserialization throws.
        /// </summary>
        private bool Populate_filterPropertyList(string JsonLine)
        {
            try
            {

                // This test already skips empty strings, so the empty check below always passes.
                if (!JsonLine.Contains("FilterProperty"))
                {
                    return true;
                }
                if (JsonLine != "")
                {
                    // Each matching line must hold a whole JSON object shaped like
                    // {"FilterProperty": {"FilterName": ..., "PassType": ...}}, because lines are
                    // never joined.
                    var result = JsonConvert.DeserializeObject<FilterProperty_RootObject>(JsonLine);
                    FilterPropertyList.Add(result);
                    return true;
                }
            }
            catch (Exception Exception)
            {
                Console.WriteLine("Exception in Populate_FilterPropertyList API = " + Exception);
            }
            return false;
        }

        private void Clear_FilterPropertyList()
        {
            if (FilterPropertyList != null)
            {
                FilterPropertyList.Clear();
            }
        }

        public class FilterProperty
        {
            public string FilterName { get; set; }
            public string PassType { get; set; }
            /// <summary>
            /// The -3 dB frequencies are kept as strings, so callers have to convert them to
            /// numbers themselves.
            /// </summary>
            public string LowFrequency_3db { get; set; }
            public string HighFrequency_3db { get; set; }
        }

        public class FilterProperty_RootObject
        {
            public FilterProperty FilterProperty { get; set; }
        }
    }
}
