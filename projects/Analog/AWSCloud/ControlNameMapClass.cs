/*
 * Turns a control identifier into a shared display name, and holds the JSON model for that lookup.
 * Parse_ControlNameMapJSON deserializes the JSON into ToolTipHandler.jObj_controlMap, which
 * GetControlMapName then reads. Parsing must happen before any lookup, or every lookup returns an
 * empty string. The name returned here can serve as the key that
 * ControlTooltipClass.GetControlToolTip matches against its own Name fields.
 */
using System;
using System.Collections.Generic;

namespace Analog.AWSCloud
{
    public class ControlNameMapClass
    {
        /// <summary>
        /// An empty string is ignored and keeps whatever map was loaded earlier, while any other
        /// text replaces the shared map. A JSON error is written to the console instead of being
        /// thrown, which leaves the previous map in place.
        /// </summary>
        internal static void Parse_ControlNameMapJSON(string JSONline)
        {
            try
            {
                if (JSONline != string.Empty)
                {
                    ToolTipHandler.jObj_controlMap = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ControlNameMap>(JSONline);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_ControlNameMapJSON API = " + ex);
            }
        }

        /// <summary>
        /// Searches only the one list picked by category and returns the Name of the first group
        /// whose Controls contain ControlName. If the map is missing, nothing matches, or the
        /// category has no branch, the result is an empty string.
        /// </summary>
        internal static string GetControlMapName(string ControlName, ToolTipHandler.CATEGORY category)
        {
            try
            {
                if (ToolTipHandler.jObj_controlMap != null)
                {
                    // The category is picked by comparing the enum value's name as a string, so an
                    // enum member with any other name falls through with no match.
                    if (category.ToString() == "GenericControl")
                    {
                        foreach (GenericControl genericControl in ToolTipHandler.jObj_controlMap.GenericControls)
                        {
                            foreach (string control in genericControl.Controls)
                            {
                                // The match is exact and case-sensitive. If a control appears in
                                // several groups, the group listed first in the JSON wins, for
                                // example "btnRun" in both "Run" and "Start" returns "Run".
                                if (control == ControlName)
                                {
                                    return genericControl.Name;
                                }
                            }
                        }
                    }
                    else if (category.ToString() == "ConfigurationControl")
                    {
                        foreach (ConfigurationControl configurationControl in ToolTipHandler.jObj_controlMap.ConfigurationControls)
                        {
                            foreach (string control in configurationControl.Controls)
                            {
                                if (control == ControlName)
                                {
                                    return configurationControl.Name;
                                }
                            }
                        }
                    }
                    else if (category.ToString() == "GraphControl")
                    {
                        foreach (GraphControl graphControl in ToolTipHandler.jObj_controlMap.GraphControls)
                        {
                            foreach (string control in graphControl.Controls)
                            {
                                if (control == ControlName)
                                {
                                    return graphControl.Name;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches a missing list or a missing Controls array in the JSON, which
                // makes foreach fail on null; the lookup then gives an empty string.
                Console.WriteLine("Exception in GetControlMapName API = " + ex);
            }
            return string.Empty;
        }

        public class GenericControl
        {
            public string Name { get; set; }
            public List<string> Controls { get; set; }
        }

        public class ConfigurationControl
        {
            public string Name { get; set; }
            public List<string> Controls { get; set; }
        }

        public class GraphControl
        {
            public string Name { get; set; }
            public List<string> Controls { get; set; }
        }

        /// <summary>
        /// Property names must match the JSON keys so the deserializer can fill each list; a key
        /// absent from the JSON leaves its list null.
        /// </summary>
        public class RootObject_ControlNameMap
        {
            public List<GenericControl> GenericControls { get; set; }
            public List<ConfigurationControl> ConfigurationControls { get; set; }
            public List<GraphControl> GraphControls { get; set; }
        }
    }
}
