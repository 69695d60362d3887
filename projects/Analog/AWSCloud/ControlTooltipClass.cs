/*
 * Looks up tooltip text by display name and holds the JSON model for that data.
 * Parse_ControltoolTipJSON stores the deserialized object in ToolTipHandler.jObj_ControlTooltip,
 * and GetControlToolTip searches it. The name passed in can be the result of
 * ControlNameMapClass.GetControlMapName, which links a control to its tooltip. Until parsing
 * succeeds, every lookup returns an empty string.
 */
using System;
using System.Collections.Generic;

namespace Analog.AWSCloud
{
    public class ControlTooltipClass
    {
        /// <summary>
        /// An empty string leaves the tooltip data already loaded unchanged. A parse failure is
        /// logged to the console, not thrown, so the earlier data stays in use.
        /// </summary>
        internal static void Parse_ControltoolTipJSON(string JSONline)
        {
            try
            {
                if (JSONline != string.Empty)
                {
                    ToolTipHandler.jObj_ControlTooltip = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject_ControlTooltip>(JSONline);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Parse_ControltoolTipJSON API = " + ex);
            }
        }

        /// <summary>
        /// Only the list chosen by category is searched. The Tooltip of the first entry whose Name
        /// equals name exactly is returned; otherwise the result is an empty string.
        /// </summary>
        internal static string GetControlToolTip(string name, ToolTipHandler.CATEGORY category)
        {
            try
            {
                if (ToolTipHandler.jObj_ControlTooltip != null)
                {
                    if (category.ToString() == "GenericControl")
                    {
                        foreach (GenericControl genericControl in ToolTipHandler.jObj_ControlTooltip.GenericControls)
                        {
                            // Comparison is case-sensitive, and duplicate names resolve to the
                            // earliest entry in the JSON.
                            if (genericControl.Name == name)
                            {
                                return genericControl.Tooltip;
                            }
                        }
                    }
                    else if (category.ToString() == "ConfigurationControl")
                    {
                        foreach (ConfigurationControl configurationControl in ToolTipHandler.jObj_ControlTooltip.ConfigurationControls)
                        {
                            if (configurationControl.Name == name)
                            {
                                return configurationControl.Tooltip;
                            }
                        }
                    }
                    else if (category.ToString() == "GraphControl")
                    {
                        foreach (GraphControl graphControl in ToolTipHandler.jObj_ControlTooltip.GraphControls)
                        {
                            if (graphControl.Name == name)
                            {
                                return graphControl.Tooltip;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This includes a category list that is absent from the JSON and so is null, which
                // makes the lookup fall back to an empty string.
                Console.WriteLine("Exception in GetControlToolTip API = " + ex);
            }
            return string.Empty;
        }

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
    }
}
