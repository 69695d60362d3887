/*
 * Looks up tooltip text for a control by name from a JSON document kept in the shared static
 * ToolTipHandler.jObj_ControlTooltip. Parse_ControltoolTipJSON fills that document from a JSON
 * string, and GetControlToolTip searches the list chosen by the category for an entry with a
 * matching Name.
 */
using System;
using System.Collections.Generic;

namespace Analog.AWSCloud
{
    public class ControlTooltipClass
    {
        /// <summary>
        /// Each entry maps one Name to one tooltip string, unlike ControlNameMapClass, where one
        /// Name groups several controls.
        /// </summary>
        public class GenericControl
        {
            public string Name { get; set; }
            public string Tooltip { get; set; }
        }

        public class ConfigurationControl
        {
            public string Name { get; set; }
            public string Tooltip { get; set; }
        }

        public class GraphControl
        {
            public string Name { get; set; }
            public string Tooltip { get; set; }
        }

        public class RootObject_ControlTooltip
        {
            public List<GenericControl> GenericControls { get; set; }
            public List<ConfigurationControl> ConfigurationControls { get; set; }
            public List<GraphControl> GraphControls { get; set; }
        }

        /// <summary>
        /// Empty input is skipped and a deserialization exception is only logged; either way the
        /// previously parsed document stays in use.
        /// </summary>
        internal static void Parse_ControltoolTipJSON(String JSONline)
        {
            try
            {
                if (JSONline != string.Empty)
                {
                    ToolTipHandler.jObj_ControlTooltip = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ControlTooltip>(JSONline);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in Parse_ControltoolTipJSON API = " + e);
            }
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, and the first entry with that Name wins. The
        /// entry's Tooltip is returned as stored, so it is null if the JSON omitted it. No match,
        /// no parsed document, an unrecognized category name or an exception all return
        /// String.Empty.
        /// </summary>
        internal static String GetControlToolTip(String name, ToolTipHandler.CATEGORY category)
        {
            try
            {
                if (ToolTipHandler.jObj_ControlTooltip !=  null)
                {
                    if (category.ToString() == "GenericControl")
                    {
                        foreach (GenericControl control in ToolTipHandler.jObj_ControlTooltip.GenericControls)
                        {
                            if (control.Name == name)
                            {
                                return control.Tooltip;
                            }
                        }
                    }
                    else if (category.ToString() == "ConfigurationControl")
                    {
                        foreach (ConfigurationControl control in ToolTipHandler.jObj_ControlTooltip.ConfigurationControls)
                        {
                            if (control.Name == name)
                            {
                                return control.Tooltip;
                            }
                        }
                    }
                    else if (category.ToString() == "GraphControl")
                    {
                        foreach (GraphControl control in ToolTipHandler.jObj_ControlTooltip.GraphControls)
                        {
                            if (control.Name == name)
                            {
                                return control.Tooltip;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in GetControlToolTip API = " + ex);
            }
            return String.Empty;
        }
    }
}
