using Analog.Generic;
using DataHandler.ADXL367;

namespace DCBAccess
{
    /// <summary>
    /// The data handler of the open application, set by its view-side data handler: the DCB window's read, write
    /// and erase go to it as that application's DCB requests.
    /// </summary>
    public partial class DcbManager
    {
        private ADXL367DataHandler adxl367Handler;

        public void SetDependencyInstances(ADXL367DataHandler handler)
        {
            adxl367Handler = handler;
            ad7156Handler = null;
        }

        public void ReadDCB()
        {
            adxl367Handler?.ADXLRequestParser(new CommandRequest(ViewCommand.CMD_REQ_ADXL367_DCB_READ, null));
            ad7156Handler?.AD7156RequestParser(new CommandRequest(ViewCommand.dcb_read_command, null));
        }

        public void WriteDCB(byte[] dcbContent)
        {
            adxl367Handler?.ADXLRequestParser(new CommandRequest(ViewCommand.CMD_REQ_ADXL367_DCB_WRITE, dcbContent));
            ad7156Handler?.AD7156RequestParser(new CommandRequest(ViewCommand.dcb_write_command, dcbContent));
        }

        public void EraseDCB()
        {
            adxl367Handler?.ADXLRequestParser(new CommandRequest(ViewCommand.CMD_REQ_ADXL367_DCB_ERASE, null));
            ad7156Handler?.AD7156RequestParser(new CommandRequest(ViewCommand.dcb_erase_command, null));
        }
    }
}
