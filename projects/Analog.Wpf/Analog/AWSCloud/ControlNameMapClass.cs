/*
 * Maps concrete control names to group names using a JSON document held in the shared static
 * ToolTipHandler.jObj_controlMap. Parse_ControlNameMapJSON deserializes the document into
 * RootObject_ControlNameMap, whose three lists mirror three JSON arrays. GetControlMapName then
 * searches the list chosen by the category for a group whose Controls contains the given name.
 * Lookups return an empty string until a document has been parsed.
 */
using System;
using System.Collections.Generic;

namespace Analog.AWSCloud
{
    public class ControlNameMapClass
    {
        /// <summary>
        /// Each group pairs one Name with every control name that maps to it, so many controls can
        /// share a Name.
        /// </summary>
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

        public class RootObject_ControlNameMap
        {
            public List<GenericControl> GenericControls { get; set; }
            public List<ConfigurationControl> ConfigurationControls { get; set; }
            public List<GraphControl> GraphControls { get; set; }
        }

        /// <summary>
        /// An empty string is skipped and invalid JSON is only logged; in both cases any earlier
        /// map stays in place.
        /// </summary>
        internal static void Parse_ControlNameMapJSON(String JSONline)
        {
            try
            {
                if (JSONline != string.Empty)
                {
                    ToolTipHandler.jObj_controlMap = Newtonsoft.Json.JsonConvert.DeserializeObject<ControlNameMapClass.RootObject_ControlNameMap>(JSONline);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_ControlNameMapJSON API = " + ex);
            }
        }

        /// <summary>
        /// Picks the list by the category's enum name, so only members named exactly
        /// GenericControl, ConfigurationControl or GraphControl match anything. Within that list
        /// the first group containing ControlName wins, so a name listed under two groups returns
        /// the earlier group's Name. No match, an unparsed map or an exception such as a null list
        /// all yield String.Empty.
        /// </summary>
        internal static String GetControlMapName(String ControlName, ToolTipHandler.CATEGORY category)
        {
            try
            {
                if (ToolTipHandler.jObj_controlMap != null)
                {
                    if (category.ToString() == "GenericControl")
                    {
                        foreach (ControlNameMapClass.GenericControl control in ToolTipHandler.jObj_controlMap.GenericControls)
                        {
                            foreach (string Controls in control.Controls)
                            {
                                if (Controls == ControlName)
                                {
                                    return control.Name;
                                }
                            }
                        }
                    }
                    else if (category.ToString() == "ConfigurationControl")
                    {
                        foreach (ControlNameMapClass.ConfigurationControl control in ToolTipHandler.jObj_controlMap.ConfigurationControls)
                        {
                            foreach (string Controls in control.Controls)
                            {
                                if (Controls == ControlName)
                                {
                                    return control.Name;
                                }
                            }
                        }
                    }
                    else if (category.ToString() == "GraphControl")
                    {
                        foreach (ControlNameMapClass.GraphControl control in ToolTipHandler.jObj_controlMap.GraphControls)
                        {
                            foreach (string Controls in control.Controls)
                            {
                                if (Controls == ControlName)
                                {
                                    return control.Name;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetControlMapName API = " + ex);
            }
            return String.Empty;
        }
    }
}
