/*
 * Shows nearby BLE devices in a window and connects to one through the shared ConnectionHandler.
 * OpenConnectionWindow starts a background scan. The handler's OnBLEDevicesFound callback, set in
 * the constructor, then fills the grid through DeviceReload, and the user double-clicks a row to
 * connect. When an address is passed in, no window is shown and the connection is made on the
 * caller's thread after a fixed wait.
 */
using MahApps.Metro.Controls;
using static Analog.ASICBridge.UartBridge.ConnectionHandler;
using System.Threading.Tasks;
using Analog.ASICBridge.UartBridge;
using System.Windows.Controls;
using System.ComponentModel;

namespace BridgeHandler.BLEDevice
{


    public partial class BLE_Device : MetroWindow
    {
        ConnectionHandler connectionHandler = ConnectionHandler.Instance;
        public BLE_Device()
        {
            InitializeComponent(); 
            // Dispatcher.Invoke moves the callback onto the UI thread, because the scan started
            // with Task.Run may report from a worker thread. WPF controls can only be changed from
            // the thread that owns them.
            connectionHandler.OnBLEDevicesFound = () => Dispatcher.Invoke(DeviceReload);
        }

        private async void ConfigdataGrid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
           
           
        }

        /// <summary>
        /// An empty address blocks in ShowDialog until the window closes. Any other address blocks
        /// the calling thread for about seven seconds in all: six seconds to let the scan run, then
        /// the connect, then one more second.
        /// </summary>
        public void OpenConnectionWindow(string bleaddress = "")
        {
            WaitProgress.Visibility = System.Windows.Visibility.Visible;
           Task.Run(() => connectionHandler.GetBLEDevice());
            if (bleaddress == "")
                this.ShowDialog();
            else
            {
                 System.Threading.Thread.Sleep(6000);
               
                 connectionHandler.ConnectToBLEDevice(bleaddress);
                System.Threading.Thread.Sleep(1000); 
                
            }
          
        }

        public void DeviceReload()
        {
           
            
            try
            {
                WaitProgress.Visibility = System.Windows.Visibility.Hidden;
              
                // If no devices were found the window closes, and the loop below has nothing to
                // add.
                if (connectionHandler.bleDetailslist.Count == 0)
                {
                    this.Close();
                }
                
                foreach (BLE_Details details in connectionHandler.bleDetailslist)
                {
                    BLEScan bleDetails = new BLEScan()
                    {
                        BLEName = details.blename,
                        BLEAddress = details.btaddress,
                        Connection = details.connection
                    };
                  
                    ConfigdataGrid.Items.Add(bleDetails);
                }
                
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        public void SetProgress(bool Status)
        {
            if (Status)
            {
                WaitProgress.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                WaitProgress.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        private void ConfigdataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                DataGrid dg = e.Source as DataGrid;
                // Rows are BLEScan objects. If the click is outside a row, s is null and nothing
                // happens; if the source is not a DataGrid, dg is null, the next access throws,
                // and the catch logs it. In both cases no connection is attempted.
                BLEScan s = dg.CurrentCell.Item as BLEScan;
                if (s != null)

                {
                    WaitProgress.Visibility = System.Windows.Visibility.Visible;
                    connectionHandler.ConnectToBLEDevice(s.BLEAddress);
                    WaitProgress.Visibility = System.Windows.Visibility.Hidden;
                    this.Close();
                }
            }
            catch (System.Exception ex)
            {
                Analog.Generic.ExceptionPrint.PrintError("Exception in ConfigdataGrid_MouseDoubleClick : " + ex);
            }
        }

        private void BLEDevice_Closing(object sender, CancelEventArgs e)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
    }

    /// <summary>
    /// One grid row, copied in DeviceReload from a ConnectionHandler BLE_Details entry.
    /// </summary>
    public class BLEScan
    {
        public string BLEAddress { get; set; }
        public string Connection { get; set; }
        public string BLEName { get; set; }
    }

}
