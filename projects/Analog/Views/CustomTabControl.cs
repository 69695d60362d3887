/*
 * Extends the Metro tab control so callers can set a status for each of five slot tabs, map
 * statuses to colours, toggle tab backgrounds and switch a current-tab string. The five slot
 * statuses live in static fields shared by all instances. Each of the three button handlers
 * overwrites all five with a fixed preset and then calls UpdateCoolidgeTabStatusCollection. That
 * method writes them into the base class's static tabStatusCollection under the keys TabSlotA to
 * TabSlotE. The setter methods catch any exception and print it to the console instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using MetroFramework.Controls;

namespace Analog.Views
{
    public class CustomTabControl : MetroTabControl
    {
        /// <summary>
        /// Updates the Tab status collection.
        /// Used to update the dictionary values interms of status of each tab in the reference design.
        /// On the reference designs there are 5 tabs currently.
        /// </summary>
        public void UpdateCoolidgeTabStatusCollection()
        {
            // Each call writes one slot key, so after these five calls the base collection holds
            // every current field value.
            UpdateTabStatus("TabSlotA", slotA_Status);
            UpdateTabStatus("TabSlotB", slotB_Status);
            UpdateTabStatus("TabSlotC", slotC_Status);
            UpdateTabStatus("TabSlotD", slotD_Status);
            UpdateTabStatus("TabSlotE", slotE_Status);
        }

        new public static Dictionary<string, TAB_STATUS> CoolidgeTabStatusCollection = new Dictionary<string, TAB_STATUS>();

        /// <summary>
        /// These defaults reach the base collection only once UpdateCoolidgeTabStatusCollection
        /// runs.
        /// </summary>
        static TAB_STATUS slotA_Status = TAB_STATUS.TAB_LOWBRIGHT;
        static TAB_STATUS slotB_Status = TAB_STATUS.TAB_ENABLED;
        static TAB_STATUS slotC_Status = TAB_STATUS.TAB_LOWBRIGHT;
        static TAB_STATUS slotD_Status = TAB_STATUS.TAB_DISABLED;
        static TAB_STATUS slotE_Status = TAB_STATUS.TAB_DISABLED;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        public void UpdateTabStatus(string SlotName, TAB_STATUS tabStatus)
        {
            // A failure is only logged, so the caller gets no signal and the slot keeps its old
            // status.
            try
            {
                MetroTabControl.tabStatusCollection[SlotName] = tabStatus;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in UpdateTabstatus API = " + e);
            }
        }
        public void SetTabStatusColor(Color color, TAB_STATUS tabStatus)
        {
            try
            {
                MetroTabControl.tabStatusColorMap[tabStatus] = color;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in SetTabStatusColor API in CustomTabControl.cs = " + e);
            }
        }

        /// <summary>
        /// Despite the Is prefix, this sets the base flag rather than reading it.
        /// </summary>
        public void IsTabBackgroundSet(bool isEnable)
        {
            try
            {
                MetroTabControl.IsApplyTabBackground = isEnable;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in IsTabBackgroundSet API = " + e);
            }
        }

        /// <summary>
        /// Preset one sets A and D enabled, B disabled, and C and E low-bright, then pushes it at
        /// once.
        /// </summary>
        public void Onbtn_type1_Click()
        {
            
            slotA_Status = TAB_STATUS.TAB_ENABLED;
            slotB_Status = TAB_STATUS.TAB_DISABLED;
            slotC_Status = TAB_STATUS.TAB_LOWBRIGHT;
            slotD_Status = TAB_STATUS.TAB_ENABLED;
            slotE_Status = TAB_STATUS.TAB_LOWBRIGHT;
            UpdateCoolidgeTabStatusCollection();
            
        }

        /// <summary>
        /// Preset two sets B enabled, A and C disabled, and D and E low-bright.
        /// </summary>
        public void Onbtn_type2_Click()
        {

            slotA_Status = TAB_STATUS.TAB_DISABLED;
            slotB_Status = TAB_STATUS.TAB_ENABLED;
            slotC_Status = TAB_STATUS.TAB_DISABLED;
            slotD_Status = TAB_STATUS.TAB_LOWBRIGHT;
            slotE_Status = TAB_STATUS.TAB_LOWBRIGHT;
            UpdateCoolidgeTabStatusCollection();

        }
        /// <summary>
        /// The base string is static, so switching it here or in the reset method affects every
        /// instance.
        /// </summary>
        public void setAdpcl_HighlevelTab()
        {
            MetroTabControl.s_Current_CustomTab = "CustomTab";
        }
        public void resetAdpcl_HighlevelTab()
        {
            MetroTabControl.s_Current_CustomTab = "custom";
        }
        /// <summary>
        /// Preset three sets A, B and D enabled, and C and E disabled.
        /// </summary>
        public void Onbtn_type3_Click()
        {

            slotA_Status = TAB_STATUS.TAB_ENABLED;
            slotB_Status = TAB_STATUS.TAB_ENABLED;
            slotC_Status = TAB_STATUS.TAB_DISABLED;
            slotD_Status = TAB_STATUS.TAB_ENABLED;
            slotE_Status = TAB_STATUS.TAB_DISABLED;
            UpdateCoolidgeTabStatusCollection();

        }
    }
}
