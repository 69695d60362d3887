using System;
using System.Windows.Forms;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace Analog.DriverClasses
{
    /// <summary>
    /// The test-command window a view opens from its toolbar: a single shared window with the
    /// "Get CTR value" button the views enable while streaming.
    /// </summary>
    public class TestCommand : MetroForm
    {
        private static TestCommand m_instance;

        public MetroButton btnGetCtrValue;
        public Label label1;
        /// <summary>True while the sandbox (test) mode is on.</summary>
        public bool IsSandBoxOn;

        public static TestCommand Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new TestCommand();
                return m_instance;
            }
        }

        public TestCommand()
        {
            Text = "Test Commands";
            label1 = new Label { Text = "Test commands", AutoSize = true, Left = 20, Top = 70 };
            btnGetCtrValue = new MetroButton { Text = "Get CTR Value", Left = 20, Top = 100, Width = 140, Enabled = false };
            Controls.Add(label1);
            Controls.Add(btnGetCtrValue);
        }

        /// <summary>Back to the state the window opens in.</summary>
        public void Reset_Default_settings()
        {
            btnGetCtrValue.Enabled = false;
            IsSandBoxOn = false;
        }

        public void SandBox_Off()
        {
            IsSandBoxOn = false;
        }
    }
}
