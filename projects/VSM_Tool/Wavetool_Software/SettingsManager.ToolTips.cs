using MetroFramework.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Analog.AWSCloud;

namespace Wavetool_Software
{
    public partial class SettingsManager :MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Adding Tool tip for all the Controls in the UI from the json file
        /// </summary>
        public  static string GetToolTipName(string ControlName, ToolTipHandler.CATEGORY category)
        {
            // Two lookups: the control name selects a key from the name-map file, then that key
            // selects the text from the tooltip file. The result passes through static fields, so
            // each call overwrites the last.
            ToolTipName = string.Empty;
            
            // filtering toolTip control name from json file
            ControlMapName = ToolTipHandler.GetToolTipInfo(ControlName, controlNameMap, category);

            // Navigating to tool tip from json file
            ToolTipName = ToolTipHandler.GetToolTipInfo(ControlMapName, controlToolTip, category);

            return ToolTipName;
        }//GetToolTipName

        public void ApplyToolTips()
        {
            // Setting all the key value pairs as tool tip
            foreach (ToolTipHandler.CATEGORY category in System.Enum.GetValues(typeof(ToolTipHandler.CATEGORY)))
            {
                // Categories are applied in enum order. A control with text in several categories
                // keeps the last, since SetToolTip replaces earlier text.
                ApplyTooltips(this, category);
            }
        }//ApplyToolTips

        private void ApplyTooltips(Control form, ToolTipHandler.CATEGORY category)
        {
            var allControls = GetControls(form);

            // setting tooltip for all winform controls
            foreach (Control c in allControls)
            {
                // Lookups are keyed by name, so unnamed controls are skipped.
                if (c.Name != string.Empty)
                {
                    if (c is System.Windows.Forms.ToolStrip)
                    {
                        SetToolTip_ToolStrip(c, category);
                    }
                    else
                    {
                        SetToolTip_Controls(c, category);
                    }
                }
            }
        }

        /// <summary>
        /// Retrieving tool tip associated with the passed controls
        /// </summary>
        /// <param name="ctrl"></param>
        private void SetToolTip_ToolStrip(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            // This is an exact type match. A class derived from ToolStrip passes the check in
            // ApplyTooltips but gets no tooltips here.
            if (ctrl.GetType() == typeof(ToolStrip) || ctrl.GetType() == typeof(MenuStrip) || ctrl.GetType() == typeof(StatusStrip))
            {
                foreach (ToolStripItem item in (ctrl as ToolStrip).Items)
                {
                    string name = GetToolTipName(item.Name, category);
                    // Empty text leaves the item's current tooltip unchanged.
                    if (name != string.Empty)
                    {
                        item.ToolTipText = name;
                    }
                }
            }
        }//SetToolTip_ToolStrip

        /// <summary>
        /// Retrieving tool tip associated with controls like button, check box, text box other than menu and tool strip items
        /// </summary>
        /// <param name="ctrl"></param>
        private void SetToolTip_Controls(Control ctrl, ToolTipHandler.CATEGORY category)
        {
            string temp = GetToolTipName(ctrl.Name, category);
            if (temp != string.Empty)
            {
                toolTip_Settings.SetToolTip(ctrl, temp);
            }
        }//SetToolTip_Controls

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/yt2a94x2.aspx
        /// Getting all controls in the winform to enable user to retrieve control based on name, type etc
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static IEnumerable<Control> GetControls(Control form)
        {
            foreach (Control childControl in form.Controls)
            {
                // Depth-first, with children yielded before their parent. The root itself is never
                // yielded, and the tree is read lazily as the caller enumerates.
                foreach (Control grandChild in GetControls(childControl))
                {
                    yield return grandChild;
                }
                yield return childControl;
            }
        }//GetControls

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/bb397915(v=vs.110).aspx
        /// LINQ for getting all controls in the winform to enable user to retrieve control based on name, type etc 
        /// </summary> 
        /// <param name="form"></param>
        /// <returns></returns>
        public static List<Control> GetListControls(Control form)
        {
            List<Control> total = new List<Control>();
            foreach (Control c in form.Controls)
            {
                // Same order as GetControls, but built eagerly into a list.
                total.AddRange(GetListControls(c));
                total.Add(c);
            }

            return total;
        }//GetListControl

        // Contains json file name along with JSON Type 
        public const ToolTipHandler.JSON_TYPE controlNameMap = ToolTipHandler.JSON_TYPE.CONTROL_NAMEMAP,
                   controlToolTip = ToolTipHandler.JSON_TYPE.CONTROL_TOOLTIP;

        // Contains two categories of JSON like Generic and Config
        public const ToolTipHandler.CATEGORY GENERIC = ToolTipHandler.CATEGORY.GenericControl,
                                      CONFIG = ToolTipHandler.CATEGORY.ConfigurationControl;

        /// <summary>
        /// Built during type initialization. Exceptions in the constructor body are caught there,
        /// so a failure leaves a partly built instance. A user close only hides the form, which
        /// keeps this instance usable.
        /// </summary>
        private static readonly SettingsManager m_instance = new SettingsManager();

        public static SettingsManager Instance
        {
            get
            {
                return m_instance;
            }
        }

        private static string ControlMapName = string.Empty;

        private static string ToolTipName = string.Empty;

    }//SettingsManager
}//Namespace
