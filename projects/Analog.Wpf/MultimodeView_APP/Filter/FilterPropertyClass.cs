/*
 * Loads filter definitions from a JSON-lines file into one shared list. InitFilterProperty empties
 * FilterPropertyList, then Parse_FilterProperty reads the file line by line and hands each line to
 * Populate_filterPropertyList. That method deserializes the line into a FilterProperty_RootObject
 * wrapper and appends it. Callers reach the list through Instance, so they all see the same
 * entries, and the list is empty until InitFilterProperty has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace MultimodeView_APP.Filter
{
    class FilterPropertyClass
    {
        /// <summary>
        /// Created when the type is first used, and Instance always returns this one object, so
        /// every caller shares FilterPropertyList.
        /// </summary>
        private static readonly FilterPropertyClass m_instance = new FilterPropertyClass();
        public static FilterPropertyClass Instance
        {
            get
            {
                return m_instance;
            }
        }
        /// <summary>
        /// Path is relative to the application folder, not the current working directory.
        /// </summary>
        private string Json_FilterPropertyPath = AppContext.BaseDirectory + @"etc\FilterConfig\FilterProperty.json";
        public List<FilterProperty_RootObject> FilterPropertyList = new List<FilterProperty_RootObject>();

        /// <summary>
        /// Json.NET maps members by property name, so a line takes the form of an object with one
        /// FilterProperty member holding FilterName, PassType, LowFrequency_3db and
        /// HighFrequency_3db.
        /// </summary>
        public class FilterProperty_RootObject
        {
            public FilterProperty FilterProperty { get; set; }
        }

        public class FilterProperty
        {
            public string FilterName { get; set; }
            public string PassType { get; set; }
            /// <summary>
            /// Kept as text from the file, and nothing in this class converts it to a number.
            /// </summary>
            public string LowFrequency_3db { get; set; }
            public string HighFrequency_3db { get; set; }
        }

        /// <summary>
        /// Clears first, so repeated calls replace the list rather than appending duplicates.
        /// </summary>
        public void InitFilterProperty()
        {
            Clear_FilterPropertyList();
            Parse_FilterProperty(Json_FilterPropertyPath);
        }
      
        /// <summary>
        /// Expects one JSON object per line. Lines without "FilterProperty" are skipped; parsing
        /// stops at the first line that fails, and any entries read before it are kept.
        /// </summary>
        private bool Parse_FilterProperty(string file_Name)
        {
            try
            {
                if (File.Exists(file_Name))
                {
                    string Line;
                    using (StreamReader f = new StreamReader(file_Name))
                    {
                        while ((Line = f.ReadLine()) != null)
                        {
                            bool state = Populate_filterPropertyList(Line);
                            if (false == state)
                            {
                                Console.WriteLine("Invalid file or end of file reached");
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // A missing file returns false and leaves the list empty, because
                    // InitFilterProperty cleared it before this call.
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_FilterProperty API = " + ex.ToString());
            }
            // Reached after the last line and also after a caught exception, so an error while
            // reading still returns true. InitFilterProperty ignores the result either way.
            return true;
        }
        private bool Populate_filterPropertyList(string JsonLine)
        {
            try
            {
                // Blank lines and other lines without a filter record are skipped.
                if (!JsonLine.Contains("FilterProperty"))
                {
                    return true;
                }
                else
                {
                    if (JsonLine != "")
                    {
                        // Invalid JSON throws here, and the catch logs it. The false returned at
                        // the end then makes Parse_FilterProperty stop reading.
                        FilterProperty_RootObject itemfilterProperty_RootObject = JsonConvert.DeserializeObject<FilterProperty_RootObject>(JsonLine);

                        FilterPropertyList.Add(itemfilterProperty_RootObject);

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Populate_FilterPropertyList API = " + ex.ToString());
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
    }
}
