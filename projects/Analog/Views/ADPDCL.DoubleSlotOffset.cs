/*
 * Handles the double-slot graph's offset check boxes: the sender's Name picks which flag on
 * zedGraph_double_slot follows its Checked state. Qoffset also calls QOffsetEnabled, statsOffset
 * reports to the base class, and any other name clears both flags.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using ZedGraph;
using System.Collections.Concurrent;
using BiQuadFilter;

namespace Analog.Views
 {
    public partial class ADPDCL : TemplateViewClass, IViewsInterface
    {

        private void zedGraph_double_slot_ContextMenuOffset(object sender, EventArgs e)
        {
            // The cast throws if the sender is not a CheckBox.
            CheckBox menuItem_single_dp = (CheckBox)sender;
            if (menuItem_single_dp.Name == "Qoffset")
            {
                if (menuItem_single_dp.Checked)
                {
                    zedGraph_double_slot.IsQoffset = true;
                }
                else
                {
                    zedGraph_double_slot.IsQoffset = false;
                }
              
                QOffsetEnabled(menuItem_single_dp.Checked);
            }
            else if (menuItem_single_dp.Name == "statsOffset")
            {

                if (menuItem_single_dp.Checked)
                {
                    zedGraph_double_slot.IsStatsOffset = true;
                }
                else
                {
                    zedGraph_double_slot.IsStatsOffset = false;
                }

                base.updateNullOffsetStatus(menuItem_single_dp.Checked);

                // Re-asserts the status if either graph still uses stats offset. For example,
                // unchecking here while zedGraph_ADPD.IsStatsOffset is true sends false, then
                // true.
                if (zedGraph_ADPD.IsStatsOffset || zedGraph_double_slot.IsStatsOffset)
                {
                    base.updateNullOffsetStatus(true);
                }
            }
            else
            {
                // Neither QOffsetEnabled nor the base status is updated on this path.
                zedGraph_double_slot.IsQoffset = false;
                zedGraph_double_slot.IsStatsOffset = false;
            }

        }

    }
}
