using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace MultiviewApp.Model
{
    /// <summary>
    /// The part of the multiview settings the Gen2 UDP controller uses: the shared instance and the filter list
    /// (the rest of this class: Model/SettingModel*.cs).
    /// </summary>
    public partial class SettingModel
    {
        public static SettingModel Instance { get { return m_instance; } }

        /// <summary>
        /// Names of the filters the settings windows offer, from etc\FilterConfig\FilterProperty.json (one
        /// {"FilterProperty": {...}} object per line).
        /// </summary>
        public List<string> FilterNames = new List<string>();

        /// <summary>
        /// Reads the filter list again (a UDP client calls it after switching UDPStateManager.isValidateFilter).
        /// </summary>
        public void InitFilterSetting()
        {
            FilterNames.Clear();
            FilterNames.Add("NONE");
            string path = Path.Combine(AppContext.BaseDirectory, "etc", "FilterConfig", "FilterProperty.json");
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                if (!line.Contains("FilterProperty"))
                    break;
                string name = (string)JObject.Parse(line)["FilterProperty"]?["FilterName"];
                if (!string.IsNullOrEmpty(name))
                    FilterNames.Add(name);
            }
        }
    }
}
