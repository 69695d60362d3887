/*
 * Re-syncs a connected sensor board with the tool and sets up the views that match its sensors.
 * Reconfiguration initializes the device and chooses an application type from the chip id. It then
 * writes every bound register value in batches through ReloadConfiguration and calls
 * Retrieve_Controls to open views on the UI thread. IsSameDevice re-reads the ASIC revision and
 * board info, then reports whether the chip id is unchanged. m2m2CommandSerializer.ApplicationType
 * is shared state that decides which application later commands address, so it is set before each
 * group of register writes. Most methods catch exceptions and only write them to the console, so a
 * failure shows up as a false result or a partial update.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.Net.Sockets;
using System.Runtime;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Linq;
using System.Media;
using Wavetool_Software.Properties;
using Analog.Register;
using Analog.DriverClasses;
using Analog.NetworkTransferClass;
using Analog.NetworkDataTransfer;
using Analog.Views;
using Analog.Generic;
using MetroFramework.Forms;
using Analog.ASICBridge.UartBridge;
using Nordic.nRF.DFU;
using System.Runtime.CompilerServices;

#endregion

namespace Wavetool_Software
{
    public partial class MainWindow : MetroForm
    {
        #region Public functions
        /// <summary>
        /// Check same device or not
        /// </summary>
        /// <returns>retrun TRUE or false</returns>
        public bool IsSameDevice()
        {
            try
            {
                // The chip id from the earlier connection is kept here. The comparison at the end
                // tests whether driverClass.chipid still holds it after the revision check and the
                // board-info read.
                ushort chip_id = driverClass.chipid;
                int current_HW_ID = m2m2UartTransferClass.HW_ID;
                int current_BOM_ID = m2m2UartTransferClass.BOM_ID;
                int current_BATCH = m2m2UartTransferClass.BATCH;
                // The revision check runs under MEM_ACCESS, and the type is put back to BRIDGE_APP
                // before GetBoardInfo, so each call goes out under the application type set just
                // before it.
                m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.MEM_ACCESS;
                driverClass.m_checkRevision = 8;// Check ASIC revision
                driverClass.checkASICRevision();
                m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.BRIDGE_APP;
                GetBoardInfo();
                // Returns true only when the ids match. Any exception from the calls above falls
                // through to false.
                if (chip_id == driverClass.chipid)
                    return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }
        /// <summary>
        /// Calling from EnableControls and nRF dev kit
        /// </summary>
        public void Reconfiguration()
        {
            try
            {
                // Device initialization runs first, then the board clock is set, before any
                // register is written.
                Device_Intialization();
                m2m2UartTransferClass.Set_DateTime();

                // The full chipid is compared here, with no mask. The three listed chip families
                // get APPLICATION1 and every other chip gets MEM_ACCESS. The choice also matters
                // to skipRegister, which skips FIFO_DATA only under APPLICATION1.
                if (driverClass.chipid == m2m2UartTransferClass.CHIP400x || driverClass.chipid == m2m2UartTransferClass.CHIP410x || driverClass.chipid == m2m2UartTransferClass.CHIP410x_0xc1)
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION1;
                else
                { m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.MEM_ACCESS; }
                
#region For Multi Transaction
                // nSize is the batch size that ReloadConfiguration uses to split the register
                // list. For 120 registers over BLE that gives 14 × 8 plus a last batch of 8, so 9
                // writes. Over the other link it gives 50, 50 and 20, so 3 writes. Only m_rc's
                // nSize is set here, and rc_adxl keeps its own.
                if (m2m2UartTransferClass.is_BLE_connected)
                    m_rc.nSize = 14;// Samples Per Transaction //default parameter
                else
                    m_rc.nSize = 50;// Samples Per Transaction //default parameter
                
                ReloadConfiguration(m_rc);
                if (rc_adxl.m_regBindingListAll.Count != 0)
                {
                    // The ADXL register set is written under APPLICATION2. ApplicationType stays
                    // APPLICATION2 after this block.
                    m2m2CommandSerializer.ApplicationType = M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION2;
                    ReloadConfiguration(rc_adxl);
                }
#endregion

                SaveConfiguration();
                Thread.Sleep(500);

                int getMcu = 0;
                // getMcu holds MCU_Type when GetMcuType returns true, otherwise 0.
                getMcu = m2m2UartTransferClass.GetMcuType() ? m2m2UartTransferClass.MCU_Type : 0;

                // isSetControl is true only while Retrieve_Controls runs from here. That enables
                // its HW_ID checks, which show or hide the PPG button, and both flags are cleared
                // again once the status text is set.
                m2m2UartTransferClass.isGetControl = false;
                m2m2UartTransferClass.isSetControl = true;
                Retrieve_Controls();

                // The status text joins portType, the connected COM port and Sensor_Name, and the
                // platform label shows EvalBoard_Name in angle brackets.
                Connected_String = "Connected on " + portType + Analog.ASICBridge.UartBridge.Connect.connectedComport + " to " + Sensor_Name;
                toolStripStatusLabel1.Text = Connected_String;
                lblPlatform.Text = "<" + EvalBoard_Name + ">";
                m2m2UartTransferClass.isGetControl = false;
                m2m2UartTransferClass.isSetControl = false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Generic Controls libraries load(like ADPD device ,Angle Device ,Gesture Device)
        /// </summary>
        public void Retrieve_Controls()
        {

            try
            {

                // When called from a worker thread, the method re-runs itself on the UI thread
                // through the synchronous Invoke, so the WinForms controls and views are touched
                // only there.
                if (InvokeRequired)
                {
                    var d = new EnableControlsCallback(Retrieve_Controls);
                    Invoke(d);
                }
                else
                {
                    // Each driver flag is checked on its own, so several views can be opened in
                    // one call. m_views is the shared ViewsMEFHandler instance.
                    m_views = ViewsMEFHandler.Instance;
                    if (driverClass.is_adpdopen)
                    {
                        m_views.Update("ADPD Device", true);
                    }
                    if (driverClass.is_adpdclopen)
                    {
                        m_views.Update("ADPDCL Device", true);
                    }
                    if (driverClass.is_lrpopen)
                    {
                        m_views.Update("Long Range Proximity", true);
                    }
                    if (driverClass.is_angleopen)
                    {
                        m_views.Update("Angle Device", true);
                    }
                    if (driverClass.is_smokeopen)
                    {
                        m_views.Update("Smoke Device", true);
                    }
                    if (driverClass.is_gestureopen)
                    {
                        m_views.Update("Gesture Device", true);
                    }
                    if (driverClass.is_adxlopen)
                    {
                        m_views.Update("ADXL Device", true);
                    }
                    if (driverClass.is_ecgopen)
                    {
                        m_views.Update("HR Apps", true);
                    }
                    if (driverClass.is_edaopen)
                    {
                        m_views.Update("EDA App", true); 
                    }
                    if (driverClass.is_spo2open)
                    {
                        m_views.Update("SPO2", true);
                    }
                    // With PPG open and isSetControl set, the board's HW_ID is checked against a
                    // list for its chip family. An unlisted HW_ID closes HR Apps, drops "PPG View"
                    // and hides the PPG button. HR Apps is then updated at the end of this branch
                    // whichever case ran.
                    if (driverClass.is_ppgopen)
                    {
                        if (m2m2UartTransferClass.isSetControl)
                        {
                            // Only the low byte of chipid is compared here, unlike the full-id
                            // comparison in Reconfiguration.
                            if ((driverClass.chipid & 0xFF) == m2m2UartTransferClass.CHIP400x ||
                                (driverClass.chipid & 0xFF) == m2m2UartTransferClass.CHIP410x || (driverClass.chipid & 0xFF) == m2m2UartTransferClass.CHIP410x_0xc1 )
                            {
                                // HW_ID here is MainWindow's own member, not
                                // m2m2UartTransferClass.HW_ID.
                                switch (HW_ID)
                                {
                                    case 0x9130:
                                    case 0x9131:
                                    case 0x9210:
                                    case 0x9211:
                                    case 0x9910:
                                        Console.WriteLine("Same Device");
                                        break;
                                    default:
                                        m_views.CloseView("HR Apps", true);
                                        if (m_udp.Viewslist.Contains("PPG View"))
                                           m_udp.Viewslist.Remove("PPG View");
                                        btn_ppg.Enabled = false;
                                        btn_ppg.Visible = false;
                                        break;
                                }
                            }
                            // This check is separate from the one above. If a chip id passes both,
                            // this switch runs last and decides the final state of btn_ppg.
                            if (driverClass.chipid >= 0x0916)
                            {
                                switch (HW_ID)
                                {
                                    case 0x9030:
                                    case 0x9031:
                                        Console.WriteLine("Same Device");
                                        break;
                                    default:
                                        m_views.CloseView("HR Apps", true);
                                        if (m_udp.Viewslist.Contains("PPG View"))
                                            m_udp.Viewslist.Remove("PPG View");
                                        btn_ppg.Enabled = false;
                                        btn_ppg.Visible = false;
                                        break;
                                }
                            }
                        }
                        m_views.Update("HR Apps", true);
                    }
                    else
                    {
                        // With PPG not open, the same chip and HW_ID checks also add "PPG View" to
                        // the view list for a listed board. The Contains guard keeps the entry
                        // from being added twice.
                        if (m2m2UartTransferClass.isSetControl)
                        {
                            if ((driverClass.chipid & 0xFF) == m2m2UartTransferClass.CHIP400x ||
                                (driverClass.chipid & 0xFF) == m2m2UartTransferClass.CHIP410x || (driverClass.chipid & 0xFF) == m2m2UartTransferClass.CHIP410x_0xc1)
                            {
                                switch (HW_ID)
                                {
                                    case 0x9130:
                                    case 0x9131:
                                    case 0x9210:
                                    case 0x9211:
                                    case 0x9910:
                                        Console.WriteLine("Same Device");
                                        if (!m_udp.Viewslist.Contains("PPG View"))
                                           m_udp.Viewslist.Add("PPG View");
                                        btn_ppg.Enabled = true;
                                        btn_ppg.Visible = true;
                                        break;
                                    default:
                                        if (m_udp.Viewslist.Contains("PPG View"))
                                            m_udp.Viewslist.Remove("PPG View");
                                        btn_ppg.Enabled = false;
                                        btn_ppg.Visible = false;
                                        break;
                                }
                            }
                            if (driverClass.chipid >= 0x0916)
                            {
                                switch (HW_ID)
                                {
                                    case 0x9030:
                                    case 0x9031:
                                        Console.WriteLine("Same Device");
                                        if (!m_udp.Viewslist.Contains("PPG View"))
                                            m_udp.Viewslist.Add("PPG View");
                                        btn_ppg.Enabled = true;
                                        btn_ppg.Visible = true;
                                        break;
                                    default:
                                        if (m_udp.Viewslist.Contains("PPG View"))
                                            m_udp.Viewslist.Remove("PPG View");
                                        btn_ppg.Enabled = false;
                                        btn_ppg.Visible = false;
                                        break;
                                }
                            }
                        }
                    }
                    // This flag opens HR Apps as well, so Update("HR Apps") can run twice in one
                    // call when both PPG flags are set.
                    if (driverClass.is_ppg_ecgopen)
                    {
                        m_views.Update("HR Apps", true);
                    }
                    if (driverClass.is_ecg_edaopen)
                    {
                        m_views.Update("AD7689 View", true);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are written to the console and also passed to ExceptionPrint, so the
                // method returns without opening the remaining views.
                Console.WriteLine("Exception in Enable Controls: {0}", e.Message);
                const string info = "Exception in Enable Controls";
                ExceptionPrint.PrintInfo(info);
            }
        }
        /// <summary>
        /// Used for save or store the configuration
        /// </summary>
        public void SaveConfiguration()
        {
            try
            {
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Reloading register libraries
        /// </summary>
        /// <param name="m_rc"></param>
        public void ReloadConfiguration(RegisterClass m_rc)
        {
            try
            {
                // Two parallel lists are built, one of register addresses and one of the matching
                // values, so that index i in both refers to the same register.
                int len = 0;
                string name = "";
                string value = "";
                string[] arr3 = new string[2];
                byte[] addr1 = new byte[2];
                byte[] temp1 = new byte[2];
                List<byte[]> bytes = new List<byte[]>();
                List<byte[]> bytes1 = new List<byte[]>();
                List<List<byte[]>> big_Output = new List<List<byte[]>>();
                List<List<byte[]>> big_Output0 = new List<List<byte[]>>();
                

                // An empty binding list writes nothing.
                if (m_rc.m_regBindingListAll.Count != 0)
                {
                    for (int i = 0; i < m_rc.m_regBindingListAll.Count; i++)
                    {
                        name = m_rc.m_regBindingListAll[i].Name;
                        // Only the text before the first space in the register name is used to
                        // look up the address.
                        arr3 = name.Split(' ');
                        addr1 = m_rc.I2CGetRegisterAddress(arr3[0]);

                        {
                            value = m_rc.m_regBindingListAll[i].Value.ToString();
                            value = value.Replace("0x", "");
                            // The value text is read as hex once any "0x" is removed. For example,
                            // "0x1A2B" becomes 6699.
                            len = Convert.ToInt32(value, 16);
                            // The cast to short keeps only the low 16 bits. BitConverter then
                            // gives two bytes in machine order, which is little-endian on x86, so
                            // 0x1A2B becomes {0x2B, 0x1A}.
                            temp1 = BitConverter.GetBytes((short)len);
                            bytes.Add(addr1);
                            bytes1.Add(temp1);
                        }
                    }
                    // Take and Skip run on both lists in step, so big_Output[i] and big_Output0[i]
                    // hold matching address and value batches. nSize must be positive, because
                    // with 0 the lists never shrink and the loop does not end.
                    while (bytes.Any())
                    {
                        big_Output.Add(bytes.Take(m_rc.nSize).ToList());
                        big_Output0.Add(bytes1.Take(m_rc.nSize).ToList());
                        bytes = bytes.Skip(m_rc.nSize).ToList();
                        bytes1 = bytes1.Skip(m_rc.nSize).ToList();
                        Thread.Sleep(5);
                    }
                    for (int i = 0; i < big_Output.Count; i++)
                    {
                        // Each batch goes out as one multi-register write, with a 10 ms pause
                        // between batches.
                        m2m2UartTransferClass.WriteMultiRegister(big_Output[i], 2, big_Output0[i]);
                        Thread.Sleep(10);
                    }

                }


            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Returns true only when ApplicationType is APPLICATION1 and the name contains "FIFO_DATA"
        /// as a case-sensitive substring.
        /// </summary>
        public bool skipRegister(string regName)
        {
            string regSkip = "FIFO_DATA";
            if (m2m2CommandSerializer.ApplicationType == M2M2CommandSerializer.APPLICATION_TYPE.APPLICATION1
                && regName.Contains(regSkip))
                return true;
            else
                return false;
        }

        protected override void WndProc(ref Message m)
        {
            // 0x0210 is the Windows WM_PARENTNOTIFY message. A child window sends it to its parent
            // when it is created or destroyed, or when it is clicked.
            if (m.Msg == 0x0210)
            {
                // Bring window to front if not top-most already
                if (!this.Focused)
                    this.Activate();
            }

            // Carry on processing as usual
            base.WndProc(ref m);
        }
        #endregion



        private void tableLayoutMain_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// When disposing, the form disposes its designer component container and then lets the
        /// base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
