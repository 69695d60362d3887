/*
 * Provides one shared window holding six groups of slot controls, named D1, S1, D2, S2, L1 and L2,
 * each with twelve slots A to L. Each slot has a three-state checkbox and a colour panel, both
 * exposed as public fields so other classes can read and set them directly. Callers reach the
 * window through Instance, which creates it once under a lock and then keeps returning that same
 * object. Clicks routed to Cb_SlotX_Click are forwarded, with only the sender, to whatever handler
 * is stored in del_cb_slotX. Closing the window hides it instead, so the object and its checkbox
 * states persist until DisposeSlotSelection_Inst clears the shared reference.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MetroFramework.Forms;
using NetworkTransferClass;

namespace Analog.Views
{
    public partial class SlotSelection : MetroForm
    {
        /// <summary>
        /// Outermost layout panel. It is the only public panel without a group or slot suffix, so
        /// code outside the form can reach this container directly.
        /// </summary>
        public System.Windows.Forms.TableLayoutPanel tlpSlotSelection;
        /// <summary>
        /// Heading, group-name and slot-letter labels are private because nothing outside the form
        /// needs to change them.
        /// </summary>
        private MetroFramework.Controls.MetroLabel lbl_slots;
        private MetroFramework.Controls.MetroLabel lbl_D1;
        private MetroFramework.Controls.MetroLabel lbl_S1;
        private MetroFramework.Controls.MetroLabel lbl_D2;
        private MetroFramework.Controls.MetroLabel lbl_S2;
        private MetroFramework.Controls.MetroLabel lbl_slotA;
        private MetroFramework.Controls.MetroLabel lbl_slotB;
        private MetroFramework.Controls.MetroLabel lbl_slotC;
        private MetroFramework.Controls.MetroLabel lbl_slotD;
        private MetroFramework.Controls.MetroLabel lbl_slotE;
        private MetroFramework.Controls.MetroLabel lbl_slotF;
        private MetroFramework.Controls.MetroLabel lbl_slotG;
        private MetroFramework.Controls.MetroLabel lbl_slotH;
        private MetroFramework.Controls.MetroLabel lbl_slotI;
        private MetroFramework.Controls.MetroLabel lbl_slotJ;
        private MetroFramework.Controls.MetroLabel lbl_slotK;
        private MetroFramework.Controls.MetroLabel lbl_slotL;
        /// <summary>
        /// Each slot has three fields. A private container panel is named
        /// tlp_&lt;group&gt;_&lt;slot&gt;, the public checkbox is Cb_&lt;group&gt;_&lt;slot&gt;,
        /// and the public colour panel is tlp_&lt;group&gt;Color_&lt;slot&gt;. The checkbox and
        /// colour panel are public so other classes can change checked state or colour through
        /// Instance without going through a method.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlp_D1_A;
        /// <summary>
        /// Typed as bitmapeditor.CheckBox_ThreeState rather than the standard WinForms CheckBox, so
        /// code reading these fields must use that type's members.
        /// </summary>
        public bitmapeditor.CheckBox_ThreeState Cb_D1_A;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_A;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_B;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_B;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_B;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_C;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_C;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_C;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_D;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_D;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_D;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_E;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_E;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_E;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_F;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_F;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_F;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_G;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_G;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_G;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_H;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_H;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_H;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_I;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_I;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_I;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_J;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_J;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_J;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_K;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_K;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_K;
        private System.Windows.Forms.TableLayoutPanel tlp_D1_L;
        public bitmapeditor.CheckBox_ThreeState Cb_D1_L;
        public System.Windows.Forms.TableLayoutPanel tlp_D1Color_L;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_A;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_A;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_A;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_B;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_B;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_B;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_C;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_C;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_C;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_D;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_D;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_D;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_E;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_E;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_E;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_F;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_F;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_F;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_G;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_G;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_G;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_H;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_H;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_H;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_I;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_I;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_I;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_J;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_J;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_J;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_K;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_K;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_K;
        private System.Windows.Forms.TableLayoutPanel tlp_S1_L;
        public bitmapeditor.CheckBox_ThreeState Cb_S1_L;
        public System.Windows.Forms.TableLayoutPanel tlp_S1Color_L;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_A;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_A;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_A;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_B;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_B;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_B;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_C;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_C;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_C;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_D;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_D;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_D;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_E;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_E;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_E;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_F;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_F;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_F;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_G;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_G;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_G;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_H;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_H;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_H;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_I;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_I;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_I;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_J;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_J;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_J;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_K;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_K;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_K;
        private System.Windows.Forms.TableLayoutPanel tlp_D2_L;
        public bitmapeditor.CheckBox_ThreeState Cb_D2_L;
        public System.Windows.Forms.TableLayoutPanel tlp_D2Color_L;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_A;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_A;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_A;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_B;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_B;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_B;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_C;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_C;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_C;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_D;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_D;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_D;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_E;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_E;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_E;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_F;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_F;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_F;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_G;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_G;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_G;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_H;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_H;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_H;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_I;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_I;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_I;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_J;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_J;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_J;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_K;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_K;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_K;
        private System.Windows.Forms.TableLayoutPanel tlp_S2_L;
        public bitmapeditor.CheckBox_ThreeState Cb_S2_L;
        public System.Windows.Forms.TableLayoutPanel tlp_S2Color_L;
        /// <summary>
        /// Labels for the L1 and L2 groups. The slot fields after them are not declared in
        /// alphabetical order: L1 A and B come first, then L2 from L down to A, then L1 from L down
        /// to C. Both groups still have all twelve slots A to L.
        /// </summary>
        private MetroFramework.Controls.MetroLabel lbl_L1;
        private MetroFramework.Controls.MetroLabel lbl_L2;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_A;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_A;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_A;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_B;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_B;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_B;
        /// <summary>
        /// The L2 slots are declared in reverse, from L down to A.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlp_L2_L;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_L;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_L;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_K;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_K;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_K;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_J;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_J;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_J;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_I;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_I;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_I;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_H;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_H;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_H;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_G;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_G;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_G;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_F;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_F;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_F;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_E;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_E;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_E;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_D;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_D;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_D;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_C;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_C;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_C;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_B;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_B;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_B;
        private System.Windows.Forms.TableLayoutPanel tlp_L2_A;
        public bitmapeditor.CheckBox_ThreeState Cb_L2_A;
        public System.Windows.Forms.TableLayoutPanel tlp_L2Color_A;
        /// <summary>
        /// These L1 slots, L down to C, plus A and B declared above, make up the full L1 set of
        /// twelve.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlp_L1_L;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_L;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_L;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_K;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_K;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_K;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_J;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_J;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_J;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_I;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_I;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_I;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_H;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_H;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_H;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_G;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_G;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_G;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_F;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_F;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_F;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_E;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_E;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_E;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_D;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_D;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_D;
        private System.Windows.Forms.TableLayoutPanel tlp_L1_C;
        public bitmapeditor.CheckBox_ThreeState Cb_L1_C;
        public System.Windows.Forms.TableLayoutPanel tlp_L1Color_C;

        /// <summary>
        /// The signature carries only the sender and no event arguments. A receiver must work out
        /// which slot was clicked from the sender itself, for example by comparing it with the
        /// public Cb_ fields.
        /// </summary>
        public delegate void cb_SlotX_CheckedChanged(object sender);
        /// <summary>
        /// This is a single public delegate field. Assigning with = replaces any earlier handler,
        /// while += chains several. While it is null, Cb_SlotX_Click does nothing. The form is
        /// hidden rather than destroyed on close, so a registered handler stays attached across
        /// hide and show cycles.
        /// </summary>
        public cb_SlotX_CheckedChanged del_cb_slotX = null;

        /// <summary>
        /// Designer container for non-control components. It stays null unless InitializeComponent
        /// creates it, which is why Dispose tests it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The constructor is public, so calling new SlotSelection() directly builds a separate
        /// window that is not the one returned by Instance.
        /// </summary>
        public SlotSelection()
        {
            // Builds every control field. Until this runs, all of the control fields above are
            // null.
            InitializeComponent();
        }

        /// <summary>
        /// Creates Singleton.
        /// </summary>
        public static SlotSelection Instance
        {
            // padlock and m_instance are static members declared in another part of this partial
            // class.
            get
            {
                // The lock makes the null check and the creation one step. If two threads call at
                // once, only one builds a form and the other receives that same object. The lock
                // is taken on every access, even after the form exists.
                lock (padlock)
                {
                    // A form is created on first access, and again after
                    // DisposeSlotSelection_Inst(true) has cleared the reference. Example: the
                    // first call creates form A and the second call returns A. After
                    // DisposeSlotSelection_Inst(true), the next call builds form B with freshly
                    // initialised controls and a null del_cb_slotX.
                    if (m_instance == null)
                    {
                        m_instance = new SlotSelection();
                    }
                    return m_instance;
                }
            }
        }

        /// <summary>
        /// Dispose isInstance.
        /// </summary>
        public void DisposeSlotSelection_Inst(bool canDispose)
        {
            // When false is passed the call does nothing, and Instance keeps returning the current
            // form.
            if (canDispose)
            {
                // This only drops the static reference. The form object is neither closed nor
                // disposed here, so any window still held elsewhere stays alive until that holder
                // releases or disposes it.
                m_instance = null;
            }
        }

        /// <summary>
        /// Hides SlotSelection Form.
        /// </summary>
        private void SlotSelection_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application exit and Windows shutdown or logoff are let through so they can proceed.
            if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
                return;
            // Closing is cancelled for every other close reason, so the window object, its
            // checkbox states and the registered handler all survive being closed. Removing this
            // line would let the form dispose itself, and the next Instance access would hand back
            // that disposed form.
            e.Cancel = true;
            // Hide only changes visibility. Calling Show on the same instance brings the window
            // back with its checkbox states and colours as they were.
            this.Hide();
        }

        /// <summary>
        /// Has the standard click-handler signature, so it can be attached to control click events.
        /// It passes on the sender and discards the EventArgs.
        /// </summary>
        public void Cb_SlotX_Click(object sender, EventArgs e)
        {
            // The null-conditional call skips invocation when no handler is registered, so a click
            // before anything assigns del_cb_slotX does not throw.
            del_cb_slotX?.Invoke(sender);
        }

        /// <summary>
        /// Standard designer disposal pattern. A disposing value of true means an explicit Dispose
        /// call, where managed components may be released. False means the finaliser path, where
        /// only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no non-control components, so calling
            // Dispose on it without this check would throw.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases. The base form releases its window handle and disposes its child
            // controls whether or not components existed.
            base.Dispose(disposing);
        }
    }
}
