using Analog.Generic;
using Analog.NetworkTransferClass;

namespace Analog.NetworkTransferClass
{
    /// <summary>The transport members the ADXL367 application's data handler calls.</summary>
    public partial class M2M2UARTTransferClass
    {
        /// <summary>The ADXL367 log handler (ADXL367LoggingHandler), created with the other log handlers.</summary>
        public ADXL367LoggingHandler adxl367Logging_Inst;
    }

    public partial class MultiviewSpO2Handler
    {
        /// <summary>Asks the board which DCB blocks it holds; the reply reaches OnDCBStatusResp_Received.</summary>
        public bool Get_DCB_Status()
        {
            return Multiview_REQ_API(MULTIVIEW_REQUEST.DCB_STATUS_REQ, null);
        }
    }
}

namespace Analog.DriverClasses
{
    public partial class DriverClass
    {
        /// <summary>One ADXL367 sample from the transport's ADXL367 queue into the handler's stream record, refilled in place.</summary>
        public bool ReadDriverDataqueue_ADXL367(ref ADXLStreamData datapacket)
        {
            ADXLStreamData sample;
            if (m2m_uartTransClassInst.ADXL367_DataQueue == null || !m2m_uartTransClassInst.ADXL367_DataQueue.TryDequeue(out sample))
            {
                return false;
            }
            datapacket.timeStamp = sample.timeStamp;
            datapacket.xData = sample.xData;
            datapacket.yData = sample.yData;
            datapacket.zData = sample.zData;
            return true;
        }
    }
}
