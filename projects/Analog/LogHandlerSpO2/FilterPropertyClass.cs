using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace LogHandlerSpO2
{
    /// <summary>
    /// This is a singleton that holds the filter settings read from a file with one JSON record per
    /// line, found under the application base directory.
    /// </summary>
    public class FilterPropertyClass
    {
        string Json_FilterPropertyPath = AppContext.BaseDirectory + @"etc\FilterConfig\FilterProperty.json";
        public List<FilterProperty_RootObject> FilterPropertyList = new List<FilterProperty_RootObject>();
        private static readonly FilterPropertyClass m_instance = new FilterPropertyClass();
        public static FilterPropertyClass Instance { get { return m_instance; } }
        public class FilterProperty
        {
            public string FilterName { get; set; }
            public string PassType { get; set; }
            public string LowFrequency_3db { get; set; }
            public string HighFrequency_3db { get; set; }
        }

        /// <summary>
        /// Json_FilterProperty Root class
        /// </summary>
        public class FilterProperty_RootObject
        {
            public FilterProperty FilterProperty { get; set; }
        }






        /// <summary>
        /// Method to fill the FilterPropertyList
        /// </summary>
        public void InitFilterProperty()
        {
            // The list is cleared first, so calling this again reloads the settings instead of
            // appending duplicates.
            Clear_FilterPropertyList();
            Parse_FilterProperty(Json_FilterPropertyPath);
        }



        /// <summary>
        /// Method to parse the FilterProperty json file
        /// </summary>
        /// <param name="file_Name">Name of FilterProperty json file</param>
        /// <returns>false, when the file is missing or a line could not be parsed
        /// true, otherwise</returns>
        private bool Parse_FilterProperty(string file_Name)
        {
            string strTemp;
            if (File.Exists(file_Name))
            {

                try
                {
                    //Pass the file path and file name to the StreamReader constructor
                    using (StreamReader sr = new StreamReader(file_Name))
                    {

                        //Continue to read until you reach end of file
                        while ((strTemp = sr.ReadLine()) != null)
                        {
                            //Parse and fill the list
                            if (!Populate_filterPropertyList(strTemp))
                            {
                                Console.WriteLine("Invalid file or end of file reached");
                                return false;

                            }
                        }
                    }
                }
                catch (Exception Exp)
                {
                    Console.WriteLine($"Exception in Parse_FilterProperty API = {Exp}");

                }

            }
            else
            {
                return false;
            }
            return true;


        }

        /// <summary>
        /// Method to parse the FilterProperty json line by line and populate the FilterPropertyList
        /// </summary>
        /// <param name="JsonLine">Each Json line</param>
        /// <returns>true, when populated successfully or the line is skipped
        /// false, when exception occured while populating the FilterPropertyList</returns>
        private bool Populate_filterPropertyList(string JsonLine)
        {


            try
            {

                //Filter out whether current Json line contains the required key word to fill the class
                //Else skip the line
                if (!JsonLine.Contains("FilterProperty"))
                {
                    return true;
                }


                if (JsonLine != "")
                {
                    // If the JSON lacks the FilterProperty object, the root's FilterProperty
                    // property is null and is still added. Bad JSON throws, the exception is
                    // logged, and the method returns false.
                    FilterProperty_RootObject RootObjectList = JsonConvert.DeserializeObject<FilterProperty_RootObject>(JsonLine);

                    FilterPropertyList.Add(RootObjectList);
                    return true;
                }

            }
            catch (Exception Exp)
            {
                Console.WriteLine($"Exception in Populate_FilterPropertyList API = {Exp}");

            }
            return false;
        }

        /// <summary>
        /// Method to clear the whole FilterPropertyList
        /// </summary>
        private void Clear_FilterPropertyList()
        {
          if(FilterPropertyList!=null)
            {
                FilterPropertyList.Clear();
            }
        }
    }
}
