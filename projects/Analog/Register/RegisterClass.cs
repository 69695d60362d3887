/*
 * Reads and writes device registers through an I2C bridge by register name, field name or raw
 * address, and copies the values it reads into data-bound lists for display. Register and field
 * definitions come from dictionaries that Initialize clears and refills, so every name-based call
 * needs Initialize to have run first. Most operations take m_lock, which guards bridge access and
 * the binding lists together. UpdateRegisterView and LogRegisterDump collect a whole category's
 * addresses and read them in chunked multi-register reads. Per-register display formats are loaded
 * from application settings in the constructor and written back in the finalizer.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Analog.Generic;
using Analog.ASICBridge;
using Analog.Register.Properties;
using Analog.DataClass;

// Register class is the main class to manage our register access and display

namespace Analog.Register
{

    public sealed partial class RegisterClass
    {

        /// <summary>
        /// Fixed device byte order. Each write path compares it with BitConverter.IsLittleEndian
        /// and reverses the byte buffers when the two differ, so on a little-endian host every
        /// outgoing buffer is reversed.
        /// </summary>
        private readonly Endian m_device = Endian.BIG;
        /// <summary>
        /// Holds the rows for the fields of one register, rebuilt by UpdateFieldView.
        /// </summary>
        public RegBindingList m_fieldBindingList = new RegBindingList();
        /// <summary>
        /// Cleared by cln.
        /// </summary>
        private readonly List<string> m_listofViews = new List<string>();
        /// <summary>
        /// One lock covers bus access and binding-list updates. Monitor locks are reentrant, so
        /// UpdateRegisterView can call I2CGetMultipleRegisterValue and I2CSetRegisterFieldValue can
        /// call I2CSetRegisterValue while already holding it.
        /// </summary>
        private readonly object m_lock = new object();
        /// <summary>
        /// Holds rows only for registers whose display flag is set. I2CGetRegisterFieldValue and
        /// UpdateFieldView take register values from here rather than from the bus.
        /// </summary>
        public RegBindingList m_regBindingList = new RegBindingList();
        /// <summary>
        /// Holds rows for every register of the current view, whatever its display flag.
        /// </summary>
        public RegBindingList m_regBindingListAll = new RegBindingList();
        /// <summary>
        /// Maps a view (category) name to its register names. UpdateRegisterView and
        /// LogRegisterDump walk this list and return at once for a view name it does not contain.
        /// </summary>
        private readonly Dictionary<string, List<string>> m_regcatmappings = new Dictionary<string, List<string>>();
        /// <summary>
        /// Field definitions, keyed by the string GenerateFieldDicIndex builds from a register name
        /// and a field name.
        /// </summary>
        private readonly Dictionary<string, register_field> m_regfielddef = new Dictionary<string, register_field>();
        /// <summary>
        /// Register definitions by name. Initialize clears this together with the two dictionaries
        /// above it.
        /// </summary>
        private readonly Dictionary<string, register_definition> m_regnamedef = new Dictionary<string, register_definition>();
        private bool m_SetReadBack = true;
        /// <summary>
        /// Display format per register, keyed by the lower-cased register name. The constructor
        /// loads it from settings, getRegFormat adds HEX defaults, and the finalizer saves it back.
        /// </summary>
        private readonly Dictionary<string, RegBindingList.DisplayFormat> regFormat = new Dictionary<string, RegBindingList.DisplayFormat>();
        public int SelecReg = 0;
        /// <summary>
        /// Schema text for a register file. The root register_file needs a chip_id attribute and
        /// holds one or more register_definition elements. Each definition has a name, description,
        /// hexBinary address, byte width, display flag and category, plus one or more
        /// register_field elements with name, description, start bit, width and read-only flag.
        /// </summary>
        private readonly string xsdfile =
            "<?xml version=\"1.0\" encoding=\"iso-8859-1\" ?>" +
            "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">" +
            "<!-- definition of simple elements -->" +
            "<xs:element name=\"r_name\" type=\"xs:string\"/>" +
            "<xs:element name=\"r_description\" type=\"xs:string\"/>" +
            "<xs:element name=\"r_address\" type=\"xs:hexBinary\"/>" +
            "<xs:element name=\"r_width\" type=\"xs:byte\"/>" +
            "<xs:element name=\"r_display\" type=\"xs:boolean\"/>" +
            "<xs:element name=\"r_category\" type=\"xs:string\"/>" +
            "<xs:element name=\"rf_name\" type=\"xs:string\"/>" +
            "<xs:element name=\"rf_description\" type=\"xs:string\"/>" +
            "<xs:element name=\"rf_startbit\" type=\"xs:byte\"/>" +
            "<xs:element name=\"rf_width\" type=\"xs:byte\"/>" +
            "<xs:element name=\"rf_readonly\" type=\"xs:boolean\"/>" +
            "<!-- definition of attributes -->" +
            "<xs:attribute name=\"chip_id\" type=\"xs:integer\"/>" +
            "<!-- definition of complex elements -->" +
            "<xs:element name=\"register_field\">" +
            "<xs:complexType><xs:sequence><xs:element ref=\"rf_name\"/>" +
            "<xs:element ref=\"rf_description\"/><xs:element ref=\"rf_startbit\"/>" +
            "<xs:element ref=\"rf_width\"/><xs:element ref=\"rf_readonly\"/>" +
            "</xs:sequence></xs:complexType></xs:element>" +
            "<xs:element name=\"register_definition\">" +
            "<xs:complexType><xs:sequence><xs:element ref=\"r_name\"/><xs:element ref=\"r_description\"/>" +
            "<xs:element ref=\"r_address\"/><xs:element ref=\"r_width\"/>" +
            "<xs:element ref=\"r_display\"/>" +
            "<xs:element ref=\"r_category\"/>" +
            "<xs:element ref=\"register_field\" maxOccurs=\"unbounded\"/>" +
            "</xs:sequence></xs:complexType></xs:element>" +
            "<xs:element name=\"register_file\">" +
            "<xs:complexType><xs:sequence>" +
            "<xs:element ref=\"register_definition\" maxOccurs=\"unbounded\"/>" +
            "</xs:sequence>" +
            "<xs:attribute ref=\"chip_id\" use=\"required\"/>" +
            "</xs:complexType></xs:element></xs:schema>";
        /// <summary>
        /// Numeric addresses of the current view. UpdateRegisterView and LogRegisterDump rebuild it
        /// and then use it up chunk by chunk.
        /// </summary>
        public List<int> regAddressList = new List<int>();
        /// <summary>
        /// Chunk size for multi-register reads. For example, 120 addresses are sent as chunks of
        /// 50, 50 and 20.
        /// </summary>
        public int nSize = 50;
        public int bleSize = 10;
        public int usbSize = 23;

        /// <summary>
        /// The constructor is private, so only code inside this class can create instances; the
        /// static properties below hand them out.
        /// </summary>
        private RegisterClass()
        {
            try
            {
                Trace.TraceInformation(GetType().Name);
                // Reload brings in the persisted values before RegisterViewType is read.
                Settings.Default.Reload();

                // we need to read the register display format from settings
                if (Settings.Default.RegisterViewType != null)
                    try
                    {
                        // The saved format string is parsed as key=value pairs. For example,
                        // "regA=1;regB=0" gives two keys, and each value is converted to an
                        // integer and cast to DisplayFormat.
                        var cir = new DbConnectionStringBuilder();
                        var dict = new Dictionary<string, RegBindingList.DisplayFormat>();
                        cir.ConnectionString = Settings.Default.RegisterViewType;
                        foreach (string k in cir.Keys)
                            dict[k] = (RegBindingList.DisplayFormat) Convert.ToInt32(cir[k]);
                        // regFormat is assigned only after every key has parsed. A bad entry jumps
                        // to the catch, and regFormat keeps its empty initial map instead of a
                        // partial one.
                        regFormat = dict;
                    }
                    catch (Exception ex)
                    {
                        ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                    }
            }
            catch (Exception ex1)
            {
                // Any failure here is only printed, and the object is still built with whatever
                // formats were loaded.
                Console.WriteLine(ex1.Message);
            }
        }

        // when we destroy this instance

        ~RegisterClass()
        {
            // The finalizer runs when the garbage collector reclaims the instance, which can be
            // late or only at process exit. It turns regFormat back into one key=value string and
            // saves the settings.
            try
            {
                var cir = new DbConnectionStringBuilder();
                foreach (string k in regFormat.Keys)
                    try
                    {
                        // A key the builder rejects is skipped on its own, so the other formats
                        // are still saved.
                        cir[k] = (int) regFormat[k];
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Register class exception = " + e);
                    }
                Settings.Default.RegisterViewType = cir.ConnectionString;
                Settings.Default.Save();
            }
            catch (Exception ex1)
            {
                Console.WriteLine(ex1.Message);
            }
        }

        /// <summary>
        /// Clears the three definition dictionaries and rebuilds them for the given register set,
        /// returning GenerateRegisterSet's result. The binding lists are not touched here.
        /// </summary>
        public bool Initialize(InitializeRegisters classtype)
        {
            try
            {
                m_regnamedef.Clear();
                m_regfielddef.Clear();
                m_regcatmappings.Clear();
            }
            catch (Exception ex1)
            {
                Console.WriteLine(ex1.Message);
            }
            return GenerateRegisterSet(classtype);
        }

        /// <summary>
        /// Read-modify-write of one field: reads the current register value, replaces only the
        /// field's bits and writes the whole register back. Argument errors, including an unknown
        /// register/field pair, are caught and printed here, so the caller sees no exception.
        /// </summary>
        public void I2CSetRegisterFieldValue(string regName, string fieldName, int fieldValue, bool flag)
        {
            try
            {
                //Masking off the value
                //get the register fiels in the register...
                if (regName == null)
                {
                    var ie = new ArgumentException("Index is null", "regName");
                    throw ie;
                }
                if (fieldName == null)
                {
                    var ie = new ArgumentException("Index is null", "fieldName");
                    throw ie;
                }
                lock (m_lock)
                {
                    string index = GenerateFieldDicIndex(regName, fieldName);
                    if (m_regfielddef.ContainsKey(index))
                    {
                        // get the object
                        register_field listField = m_regfielddef[index];

                        // Start bit and width come from the field definition and are cast to
                        // sbyte, so stored values must fit that type.
                        var rf_startbitField = (sbyte) GetRegisterField(typeof(register_field), listField, "rf_startbitField");
                        var rf_widthField = (sbyte) GetRegisterField(typeof(register_field), listField, "rf_widthField");
                        // flag is passed on and decides whether this read also refreshes the
                        // binding lists.
                        int regValue = I2CGetRegisterValue(regName, flag);
                        // Worked example with start 3, width 2, fieldValue 5 and register 0xFF.
                        // fieldValue becomes 1, then 8 after the shift. The register is cleared to
                        // 0xE7 and ORed to 0xEF. Bits above the field width are dropped, not
                        // rejected.
                        fieldValue &= (1 << rf_widthField) - 1;
                        fieldValue <<= rf_startbitField;
                        regValue &= ~(((1 << rf_widthField) - 1) << rf_startbitField);
                        regValue |= fieldValue;
                        I2CSetRegisterValue(regName, regValue);
                    }
                    else
                    {
                        var ie = new ArgumentException("Index is null", "fieldName");
                        throw ie;
                    }
                }
            }
            catch (Exception ex1)
            {
                Console.WriteLine(ex1.Message);
            }
        }

        /// <summary>
        /// Does not touch the bus. The register value comes from m_regBindingList, so it is the
        /// last value shown there, and the register must be in the display list. A null name or an
        /// unknown field throws ArgumentException to the caller.
        /// </summary>
        public int I2CGetRegisterFieldValue(string regName, string fieldName, bool length)
        {
            Console.WriteLine(length);
            if (regName == null)
            {
                var ie = new ArgumentException("Index is null", "regName");
                throw ie;
            }
            if (fieldName == null)
            {
                var ie = new ArgumentException("Index is null", "fieldName");
                throw ie;
            }
            lock (m_lock)
            {
                // The same index scheme as the write path, so a field is found only under the
                // exact register and field names used when the definitions were loaded.
                string index = GenerateFieldDicIndex(regName, fieldName);
                if (m_regfielddef.ContainsKey(index))
                {
                    // get the object
                    register_field listField = m_regfielddef[index];

                    var rf_startbitField = (sbyte) GetRegisterField(typeof(register_field), listField, "rf_startbitField");
                    var rf_widthField = (sbyte) GetRegisterField(typeof(register_field), listField, "rf_widthField");
                    // Read the value from regbindlist
                    int val = m_regBindingList.GetValueInt32(regName);
                    // mask the field
                    return (val >> rf_startbitField) & ((1 << rf_widthField) - 1);
                }
                var ie = new ArgumentException("Index is null", "fieldName");
                throw ie;
            }
        }

        /// <summary>
        /// Pure bit extraction from a value the caller supplies, with no bus or list access. For
        /// example, start 4 and width 3 on 0xB5 give (0xB5 &gt;&gt; 4) &amp; 7 = 3.
        /// </summary>
        public int GetRegisterFieldValue(string regName, string fieldName, int regValue)
        {
            if (regName == null)
            {
                var ie = new ArgumentException("Index is null", "regName");
                throw ie;
            }
            if (fieldName == null)
            {
                var ie = new ArgumentException("Index is null", "fieldName");
                throw ie;
            }
            lock (m_lock)
            {
                string index = GenerateFieldDicIndex(regName, fieldName);
                if (m_regfielddef.ContainsKey(index))
                {
                    // get the object
                    register_field listField = m_regfielddef[index];

                    var rf_startbitField = (sbyte) GetRegisterField(typeof(register_field), listField, "rf_startbitField");
                    var rf_widthField = (sbyte) GetRegisterField(typeof(register_field), listField, "rf_widthField");
                    // mask the fiel
                    return (regValue >> rf_startbitField) & ((1 << rf_widthField) - 1);
                }
                var ie = new ArgumentException("Index is null", "fieldName");
                throw ie;
            }
        }

        // get the register display format; if it is not set, default is Hex
        private RegBindingList.DisplayFormat getRegFormat(string regName)
        {
            RegBindingList.DisplayFormat df;
            // The name is lower-cased for both lookup and insert, so names that differ only in
            // case share one format.
            if (regFormat.ContainsKey(regName.ToLower()))
            {
                df = regFormat[regName.ToLower()];
            }
            else
            {
                // The HEX default is stored as well as returned, so after the first query the
                // finalizer saves it along with the others.
                df = RegBindingList.DisplayFormat.HEX;
                regFormat[regName.ToLower()] = df;
            }

            return df;
        }

        // get the register name from the register index
        private string getRegNameByIndex(int index)
        {
            // Returns "Unknown" for an index out of range, a null name list or any exception. The
            // format setters below then act on the key "unknown".
            string val = "Unknown";
            try
            {
                lock (m_lock)
                {
                    // The index is a position among the displayed registers of the current view,
                    // not among all registers.
                    List<string> lst = m_regBindingList.GetRegNames();
                    if (lst == null)
                        return val;

                    if (index >= 0 && index < lst.Count)
                        val = lst[index];
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
            return val;
        }

        // set the register display to hec
        public void setRegFormatHex(int idx)
        {
            // Only the dictionary entry changes. Existing rows keep their text until a later
            // SetValue call passes the new format in.
            regFormat[getRegNameByIndex(idx).ToLower()] = RegBindingList.DisplayFormat.HEX;
        }

        // set the register display to dex
        public void setRegFormatDec(int idx)
        {
            regFormat[getRegNameByIndex(idx).ToLower()] = RegBindingList.DisplayFormat.DEC;
        }

        // query if the register is being displayed as HEX
        public bool isFormatHex(int idx)
        {
            // Returns false both for a DEC format and for a register that has no entry yet, even
            // though getRegFormat treats a missing entry as HEX.
            if (regFormat.ContainsKey(getRegNameByIndex(idx).ToLower()))
                if (regFormat[getRegNameByIndex(idx).ToLower()] == RegBindingList.DisplayFormat.HEX)
                {
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Reads one register by name from the bus using its definition's address and width. With
        /// flag set, it also copies the value into the binding lists.
        /// </summary>
        public int I2CGetRegisterValue(string regName, bool flag)
        {
            //if null throw exception ...
            if (regName == null)
            {
                var ie = new ArgumentException("Index is null", "regName");
                throw ie;
            }
            int regValue = 0;
            //acquire lock ....
            try
            {
                lock (m_lock)
                {
                    register_definition listField = FindRegisterDefinition(regName);
                    // Register width in bits, expected to be 8, 16 or 32.
                    var rwidth = (sbyte) GetRegisterField(typeof(register_definition), listField, "r_widthField");
                    var RegisterWidth = Convert.ToInt32(rwidth);
                    var str =
                        (string) GetRegisterField(typeof(register_definition), listField, "r_addressField");
                    byte[] cmdAddress = StringToByteArray(str);

                    // The read asks the bridge for 4 bytes for a 32-bit register and 2 bytes
                    // otherwise. A missing bridge or a failed read returns 0 and leaves the
                    // display lists unchanged.
                    byte[] regVal = m_bridgesMEF?.I2CReadReg(0, cmdAddress, RegisterWidth == 32 ? 4 : 2);
                    if (regVal == null)
                    {
                        Console.WriteLine(@"------------unable to Read Register-------------");
                        return 0;
                    }
                    bool rdisplayField = (bool) GetRegisterField(typeof(register_definition), listField, "r_displayField");
                    // Bytes are decoded in host order with no endian reversal. An 8-bit register
                    // uses only the first byte. A 16-bit value is sign-extended, so 0xFFFE becomes
                    // -2. Any other width leaves 0.
                    switch (RegisterWidth)
                    {
                        case 8:
                            regValue = regVal[0];
                            break;
                        case 16:
                            regValue = BitConverter.ToInt16(regVal, 0);
                            break;
                        case 32:
                            regValue = BitConverter.ToInt32(regVal, 0);
                            break;
                    }
                    // With flag false the value is only returned. With flag true it goes into the
                    // all-registers list, and also into the display list when the definition's
                    // display flag is set.
                    if (flag)
                    {
                        string format = FormatType(RegisterWidth);
                        m_regBindingListAll.SetValue(regName, regValue, RegisterWidth, format, getRegFormat(regName));
                        // if it is supposed to display
                        if (rdisplayField)
                            m_regBindingList.SetValue(regName, regValue, RegisterWidth, format, getRegFormat(regName));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as an unknown register name are printed. The method then returns
                // whatever regValue held, which is 0 if the failure came before decoding.
                Console.WriteLine(ex.Message);
            }
            return regValue;
        }

        /// <summary>
        /// Same list update as I2CGetRegisterValue, but the value is looked up in a map filled by
        /// an earlier multi-register read instead of reading the bus.
        /// </summary>
        public int I2CGetMultipleRegisterValue(string regName, bool flag, Dictionary<int, int> regDict)
        {
            int val, mask = 0;

            //if null throw exception ...
            if (regName == null)
            {
                var ie = new ArgumentException("Index is null", "regName");
                throw ie;
            }

            val = 0;

            //acquire lock ....
            try
            {
                lock (m_lock)
                {
                    register_definition listField = FindRegisterDefinition(regName);
                    var rwidth = (sbyte) GetRegisterField(typeof(register_definition), listField, "r_widthField");
                    var RegisterWidth = Convert.ToInt32(rwidth);
                    var str =
                        (string) GetRegisterField(typeof(register_definition), listField, "r_addressField");
                    byte[] cmdAddress = StringToByteArray(str);
                    // The map key depends on address length. A 4-byte address uses its last two
                    // bytes, a longer-than-one-byte address its first two, and a single byte uses
                    // itself; for example {0x01,0x2A} gives 0x012A. These keys match the 16-bit
                    // addresses UpdateRegisterView sends.
                    if (cmdAddress.Length == 4)
                        mask = ((cmdAddress[3] & 0xFF) | ((cmdAddress[2] << 8) & 0xFF00));
                    else if (cmdAddress.Length > 1)
                        mask = ((cmdAddress[1] & 0xFF) | ((cmdAddress[0] << 8) & 0xFF00));
                    else
                        mask = cmdAddress[0];

                    // TryGetValue sets val to 0 when the key is absent, so a register missing from
                    // the batch shows as 0; res is never checked.
                    bool res = regDict.TryGetValue(mask, out val);

                    var rdisplayField = (bool) GetRegisterField(typeof(register_definition), listField, "r_displayField");

                    if (flag)
                    {
                        string format = FormatType(RegisterWidth);
                        m_regBindingListAll.SetValue(regName, val, RegisterWidth, format, getRegFormat(regName));
                        // if it is supposed to display
                        if (rdisplayField)
                            m_regBindingList.SetValue(regName, val, RegisterWidth, format, getRegFormat(regName));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return val;
        }

        /// <summary>
        /// Writes a register by name. With no value, CompressFields builds it from the register's
        /// fields. Otherwise regValue must be a boxed int, or the cast throws and the method
        /// returns false.
        /// </summary>
        public bool I2CSetRegisterValue(string regName, object regValue = null)
        {
            //if null throw exception ...
            if (regName == null)
            {
                var ie = new ArgumentException("Index is null", "regName");
                throw ie;
            }
            //put the 'lock' on an high level function
            // vs. I2CRawSetRegisterValue()
            try
            {
                //acquire lock ....
                lock (m_lock)
                {
                    int regVal;
                    if (regValue == null)
                        regVal = CompressFields(regName);
                    else
                        regVal = (int) regValue;

                    register_definition listField = FindRegisterDefinition(regName);

                    var str = (string) GetRegisterField(typeof(register_definition), listField, "r_addressField");
                    byte[] cmdAddress = StringToByteArray(str);
                    var regSize = (sbyte) GetRegisterField(typeof(register_definition), listField, "r_widthField");
                    bool rdisplayField = (bool) GetRegisterField(typeof(register_definition), listField, "r_displayField");
                    byte[] cmdValue = null;
                    // 8-bit and 16-bit registers are sent as two bytes and all other widths as
                    // four. For example, 8-bit 0x5A becomes {0x5A,0x00} on a little-endian host,
                    // and {0x00,0x5A} after the reversal for the big-endian device.
                    switch (regSize)
                    {
                        case 8:
                            cmdValue = BitConverter.GetBytes((short) (byte) regVal);
                            break;
                        case 16:
                            cmdValue = BitConverter.GetBytes((short) regVal);
                            break;
                        default:
                            cmdValue = BitConverter.GetBytes(regVal);
                            break;
                    }
                    if ((BitConverter.IsLittleEndian && (m_device == Endian.BIG)) ||
                        (!BitConverter.IsLittleEndian && (m_device == Endian.LITTLE)))
                        Array.Reverse(cmdValue);
                    // With no bridge the write is skipped, but the lists below are still updated
                    // and true is returned.
                    m_bridgesMEF?.I2CWriteReg(0, cmdAddress, cmdValue);
                    string format = FormatType(regSize);
                    // The all-registers list stores the value as given, before any truncation to
                    // the register width.
                    m_regBindingListAll.SetValue(regName, regVal, regSize, format, getRegFormat(regName));
                    // The display row is updated only when the register is flagged for display and
                    // already has a row in that list.
                    if (rdisplayField && m_regBindingList.IsAvailable(regName))
                    {
                        Thread.Sleep(2); // Delay to avoid issue in USB Write speed
                        // The reversal is undone and the sent bytes decoded, so the displayed
                        // value is truncated to the register width. For example, an 8-bit write of
                        // 0x1FF shows 0xFF.
                        if ((BitConverter.IsLittleEndian && (m_device == Endian.BIG)) ||
                            (!BitConverter.IsLittleEndian && (m_device == Endian.LITTLE)))
                            Array.Reverse(cmdValue);
                        switch (regSize)
                        {
                            case 8:
                                regVal = cmdValue[0];
                                break;
                            case 16:
                                regVal = BitConverter.ToInt16(cmdValue, 0);
                                break;
                            case 32:
                                regVal = BitConverter.ToInt32(cmdValue, 0);
                                break;
                        }
                        m_regBindingList.SetValue(regName, regVal, regSize, format, getRegFormat(regName));
                    }
                }
                // Returned after any pass that raised no exception, including one with no bridge.
                return true;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
            return false;
        }

        /// <summary>
        /// Returns the register address as two host-order bytes. The first two address bytes are
        /// read most-significant first: {0x01,0x2A} gives 0x012A, emitted as {0x2A,0x01} on a
        /// little-endian host. A single byte 0x5C gives {0x5C,0x00}, and for a 4-byte address only
        /// its first two bytes count.
        /// </summary>
        public byte[] I2CGetRegisterAddress(string regName)
        {
            byte[] bytelist = new byte[2];
            register_definition listField = FindRegisterDefinition(regName);
            var str = (string) GetRegisterField(typeof(register_definition), listField, "r_addressField");
            bytelist = StringToByteArray(str);
            if (bytelist.Length > 1)
            {
                short converted = (short) ((bytelist[1] & 0xFF) | ((bytelist[0] << 8) & 0xFF00));
                bytelist = BitConverter.GetBytes(converted);
            }
            else
            {
                short converted = (short) ((bytelist[0] & 0xFF) | 0);
                bytelist = BitConverter.GetBytes(converted);
            }



            return bytelist;
        }

        /// <summary>
        /// Raw write by numeric address, without using any definitions. Address 0x1234 and value
        /// 0xABCD start as {0x34,0x12} and {0xCD,0xAB}, then are reversed on a little-endian host
        /// into {0x12,0x34} and {0xAB,0xCD}, most significant byte first.
        /// </summary>
        public bool I2CRawSetRegisterValue(ushort regAddr, ushort regValue)
        {
            //Convert the address to bytes
            byte[] bytecmdAddress = new byte[2];
            byte[] byteregData = new byte[2];
            bytecmdAddress[0] = (byte) (regAddr & 0xFF);
            bytecmdAddress[1] = (byte) ((regAddr & 0xFF00) >> 8);
            byteregData[0] = (byte) (regValue & 0xFF);
            byteregData[1] = (byte) ((regValue & 0xFF00) >> 8);
            if ((BitConverter.IsLittleEndian && (m_device == Endian.BIG)) ||
                (!BitConverter.IsLittleEndian && (m_device == Endian.LITTLE)))
            {
                // Both buffers are reversed together, so address and data always go out in the
                // same byte order.
                Array.Reverse(bytecmdAddress);
                Array.Reverse(byteregData);
            }

            //acquire lock ....
            try
            {
                lock (m_lock)
                {
                    //call function
                    m_bridgesMEF?.I2CWriteReg(0, bytecmdAddress, byteregData);
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }

            return false;
        }

        /// <summary>
        /// Single-byte address variant. Reversing a one-element array changes nothing, so only the
        /// data bytes are affected by byte order.
        /// </summary>
        public bool I2CRawSetRegisterValue(byte regAddr, ushort regValue)
        {
            //Convert the address to bytes
            byte[] bytecmdAddress = new byte[1];
            byte[] byteregData = new byte[2];
            bytecmdAddress[0] = regAddr;
            byteregData[0] = (byte) (regValue & 0xFF);
            byteregData[1] = (byte) ((regValue & 0xFF00) >> 8);
            if ((BitConverter.IsLittleEndian && (m_device == Endian.BIG)) ||
                (!BitConverter.IsLittleEndian && (m_device == Endian.LITTLE)))
            {
                Array.Reverse(bytecmdAddress);
                Array.Reverse(byteregData);
            }

            //acquire lock ....
            try
            {
                lock (m_lock)
                {
                    //call function
                    m_bridgesMEF?.I2CWriteReg(0, bytecmdAddress, byteregData);
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }

            return false;
        }

        /// <summary>
        /// Reads two bytes from a 16-bit address. On a little-endian host the reply is reversed
        /// before the bytes are combined, so a device reply of {0xAB,0xCD} yields 0xABCD. A null
        /// reply throws inside the try, and the method returns 0.
        /// </summary>
        public ushort I2CRawGetRegisterValue(ushort regAddr)
        {
            //Convert the address to bytes
            byte[] bytecmdAddress = new byte[2];
            bytecmdAddress[0] = (byte) (regAddr & 0xFF);
            bytecmdAddress[1] = (byte) ((regAddr & 0xFF00) >> 8);

            if ((BitConverter.IsLittleEndian && (m_device == Endian.BIG)) ||
                (!BitConverter.IsLittleEndian && (m_device == Endian.LITTLE)))
                Array.Reverse(bytecmdAddress);
            //acquire lock ....
            try
            {
                lock (m_lock)
                {
                    //call function
                    var readData = m_bridgesMEF?.I2CReadReg(0, bytecmdAddress, 2);
                    if ((BitConverter.IsLittleEndian && (m_device == Endian.BIG)) ||
                        (!BitConverter.IsLittleEndian && (m_device == Endian.LITTLE)))
                        Array.Reverse(readData);
                    ushort retData = 0;
                    retData = (ushort) (readData[1] << 8);
                    retData += readData[0];
                    return retData;
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }

            return 0;
        }

        /// <summary>
        /// Single-byte address variant. The reply is not reversed, so {0xAB,0xCD} yields 0xCDAB,
        /// and a null reply returns 0 directly.
        /// </summary>
        public ushort I2CRawGetRegisterValue(byte regAddr)
        {
            //Convert the address to bytes
            byte[] bytecmdAddress = new byte[1];
            bytecmdAddress[0] = regAddr;

            if ((BitConverter.IsLittleEndian && (m_device == Endian.BIG)) ||
                (!BitConverter.IsLittleEndian && (m_device == Endian.LITTLE)))
                Array.Reverse(bytecmdAddress);
            //acquire lock ....
            try
            {
                lock (m_lock)
                {
                    //call function
                    byte[] readData = m_bridgesMEF?.I2CReadReg(0, bytecmdAddress, 2);
                    if (readData != null)
                    {
                        ushort retData = 0;
                        retData = (ushort) (readData[1] << 8);
                        retData += readData[0];
                        return retData;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }

            return 0;
        }

        // clean the prefilled register view set
        public void cln()
        {
            // Clears only m_listofViews; definitions and binding lists are left as they are.
            try
            {
                m_listofViews.Clear();
            }
            catch (Exception ex1)
            {
                Console.WriteLine(ex1.Message);
            }
        }

        #region Properties Section
        //Read-only property
        public static RegisterClass Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Each property returns its own static field. m_lock and every list are per-instance
        /// fields, so calls through different properties share a lock only if those fields hold the
        /// same object.
        /// </summary>
        public static RegisterClass ADPDRegInstance
        {
            get { return ADPDReg_instance; }
        }
        public static RegisterClass ADXLRegInstance
        {
            get { return ADXLReg_instance; }
        }
        public static RegisterClass EDARegInstance
        {
            get { return EDAReg_instance; }
        }
        public static RegisterClass BIARegInstance
        {
            get { return BIAReg_instance; }
        }
        public static RegisterClass AD7156RegInstance
        {
            get { return AD7156Reg_instance; }
        }
        public static RegisterClass ADP5360RegInstance
        {
            get { return ADP5360_instance; }
        }

        #endregion

        // update the display of the register list
        public void UpdateRegisterView(string viewname, bool flag)
        {
            // Rebuilds the view: empties both register lists, collects the view's addresses, reads
            // them in chunks, then adds a row for each register and fills in its value from the
            // batch.
            try
            {
                // check name, don't update in invalid name
                if (viewname == null || !m_regcatmappings.ContainsKey(viewname))
                    return;
                // These shared fields are reset on every call, before the lock is taken;
                // LogRegisterDump reuses the same fields.
                regAddressList = new List<int>();
                regDict = new Dictionary<int, int>();
                regDictTemp = new Dictionary<int, int>();
                var regAddresses = new List<List<int>>();
                //acquire lock ....
                lock (m_lock)
                {
                    if (m_regBindingList == null)
                        m_regBindingList = new RegBindingList();
                    m_regBindingList.Clear();
                    if (m_regBindingListAll == null)
                        m_regBindingListAll = new RegBindingList();
                    m_regBindingListAll.Clear();
                    // Collects 16-bit addresses. For a 4-byte address the ushort casts drop the
                    // upper bytes, so {0x12,0x34,0x01,0x2A} gives 0x012A, the same key
                    // I2CGetMultipleRegisterValue derives. A 3-byte address gives 0.
                    foreach (var regname in m_regcatmappings[viewname])
                        if (!m_regBindingListAll.IsAvailable(regname))
                        {
                            register_definition listField = FindRegisterDefinition(regname);
                            var str =
                                (string) GetRegisterField(typeof(register_definition), listField, "r_addressField");
                            byte[] cmdAddress = StringToByteArray(str);

                            ushort val = 0;
                            if (cmdAddress.Length == 1)
                            {
                                val = cmdAddress[0];
                            }
                            else if (cmdAddress.Length == 2)
                            {
                                val = (ushort) ((ushort) (cmdAddress[0] << 8) + cmdAddress[1]);
                            }
                            else if (cmdAddress.Length == 4)
                            {
                                val = (ushort) ((ushort) (cmdAddress[0] << 24) + (cmdAddress[1] << 16) +
                                                (cmdAddress[2] << 8) + cmdAddress[3]);
                            }
                            regAddressList.Add(val);
                        }

                    // Splits the address list into chunks of nSize, leaving regAddressList empty
                    // afterwards.
                    while (regAddressList.Any())
                    {
                        regAddresses.Add(regAddressList.Take(nSize).ToList());
                        regAddressList = regAddressList.Skip(nSize).ToList();
                        Thread.Sleep(2);
                    }

                    // Each chunk is read with a 20 ms pause afterwards. ToDictionary throws if a
                    // key repeats across chunks, and a null result when there is no bridge makes
                    // Concat throw. Either error is caught per chunk: that chunk's values are lost
                    // while values already merged stay.
                    for (int i = 0; i < regAddresses.Count; i++)
                        try
                        {
                            regDictTemp = m_bridgesMEF?.ReadMultiReg(0, regAddresses[i], 2);
                            Thread.Sleep(20);
                            regDict = regDict.Concat(regDictTemp)
                                .ToDictionary(x => x.Key, x => x.Value);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }

                    // Second pass over the same names. New registers get a row titled with the
                    // name and the 16-bit address in hex, padded to 2, 4 or 8 digits by address
                    // length (e.g. "name (0000012A)"), with an initial value of 0.
                    foreach (var regname in m_regcatmappings[viewname])
                    {
                        if (!m_regBindingListAll.IsAvailable(regname))
                        {
                            register_definition listField = FindRegisterDefinition(regname);

                            // display flag
                            var flagDis = (bool) GetRegisterField(typeof(register_definition), listField,
                                "r_displayField");

                            // get the width
                            var rwidth = (sbyte) GetRegisterField(typeof(register_definition), listField, "r_widthField");
                            var format = FormatType(rwidth);

                            var str =
                                (string) GetRegisterField(typeof(register_definition), listField, "r_addressField");
                            byte[] cmdAddress = StringToByteArray(str);

                            ushort val = 0;

                            // we provide format as a string build function
                            var sformat = "X2";

                            if (cmdAddress.Length == 1)
                            {
                                val = cmdAddress[0];
                                sformat = "X2";
                            }
                            else if (cmdAddress.Length == 2)
                            {
                                val = (ushort) ((ushort) (cmdAddress[0] << 8) + cmdAddress[1]);
                                sformat = "X4";
                            }
                            else if (cmdAddress.Length == 4)
                            {
                                val = (ushort) ((ushort) (cmdAddress[0] << 24) + (cmdAddress[1] << 16) +
                                                (cmdAddress[2] << 8) + cmdAddress[3]);
                                sformat = "X8";
                            }

                            string names = regname + @" (" + val.ToString(sformat) + @")";
                            // if we need to display this register (in binding list for display), we need to add it to displaylist

                            m_regBindingListAll.Add(new RegSnapShot(names, 0.ToString(format)));
                            // The display list gets the row only when the definition's display
                            // flag is set, matching how values are later routed.
                            if (flagDis)
                            {
                                m_regBindingList.Add(new RegSnapShot(names, 0.ToString(format)));
                            }
                        }

                        try
                        {
                            // Runs for every register in the view, including ones that already had
                            // a row, and takes the value from regDict rather than the bus.
                            I2CGetMultipleRegisterValue(regname, flag, regDict);
                        }
                        catch (Exception ex)
                        {
                            ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                        }
                    }
                    Console.WriteLine(@"Count = " + regAddressList.Count);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        // update the view for field list
        public void UpdateFieldView(string regName)
        {
            // no name, just quit
            if (regName == null)
                return;
            // Rebuilds the field rows for one register from its value in m_regBindingList, with no
            // bus read, so the register must already be shown in the current view. Start bit,
            // width and read-only flag are cached per field index.
            try
            {
                lock (m_lock)
                {
                    // check if null ...
                    if (m_fieldBindingList == null)
                        m_fieldBindingList = new RegBindingList();
                    m_fieldBindingList.Clear();
                    // The caches are reset first, so an exception below leaves them null or partly
                    // filled rather than holding the previous register's data.
                    cache_read_only = null;
                    cache_start = null;
                    cache_width = null;
                    // get the register def
                    register_definition listField = FindRegisterDefinition(regName);
                    // get the max width field
                    var rwidth = (sbyte) GetRegisterField(typeof(register_definition), listField, "r_widthField");
                    int value = m_regBindingList.GetValueInt32(regName);
                    int temp = 0;
                    // get field list
                    var listoffields = (List<register_field>) GetRegisterField(typeof(register_definition), listField,
                        "register_Field");
                    // The arrays are sized to the full field count, but the loop stops at the
                    // smaller of field count and register width. For example, 40 fields on a
                    // 32-bit register fill only the first 32 entries; the rest stay 0 or false.
                    cache_start = new ushort[listoffields.Count];
                    cache_width = new ushort[listoffields.Count];
                    cache_read_only = new bool[listoffields.Count];
                    for (int i = 0; i < (listoffields.Count > rwidth ? rwidth : listoffields.Count); i++)
                    {
                        register_field listdetails = listoffields[i];
                        var fname =
                            (string) GetRegisterField(typeof(register_field), listdetails, "rf_nameField");
                        var rf_startbitField = (sbyte) GetRegisterField(typeof(register_field), listdetails,
                            "rf_startbitField");
                        var rf_widthField =
                            (sbyte) GetRegisterField(typeof(register_field), listdetails, "rf_widthField");
                        var rf_readonlyField = (bool) GetRegisterField(typeof(register_field), listdetails,
                            "rf_readonlyField");
                        cache_start[i] = (ushort) rf_startbitField;
                        cache_width[i] = (ushort) rf_widthField;
                        cache_read_only[i] = rf_readonlyField;
                        // compute the field value here
                        temp = (value >> rf_startbitField) & ((1 << rf_widthField) - 1);
                        // For start 4, width 3 and register value 0xB5, the row reads "fieldname
                        // (4:3:r)" for a read-only field, with value "3" in unpadded hex.
                        string names = fname +
                                       String.Format(@" ({0}:{1}{2})", rf_startbitField, rf_widthField,
                                           rf_readonlyField ? ":r" : "");
                        m_fieldBindingList.Add(new RegSnapShot(names,
                            temp.ToString("X")));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as an unknown register name are printed, and the field list keeps
                // whatever rows were added before the failure.
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
            }
        }

        // get register dump of certain view
        public void LogRegisterDump(string viewname, string logpath, string reg_set)
        {
            // Collects the view's addresses without filtering out listed registers and without
            // changing any binding list. It reads them in chunks and passes the resulting
            // address-to-value map to Dump_Register with the log path.
            try
            {
                // check name, don't update in invalid name
                if (viewname == null || !m_regcatmappings.ContainsKey(viewname))
                    return;
                regAddressList = new List<int>();
                regDict = new Dictionary<int, int>();
                regDictTemp = new Dictionary<int, int>();
                var regAddresses = new List<List<int>>();
                //acquire lock ....
                lock (m_lock)
                {
                    // Every register of the view is added while m_regBindingListAll is non-null,
                    // so a name listed twice is read twice.
                    foreach (var regname in m_regcatmappings[viewname])
                        if (m_regBindingListAll != null)
                        {
                            register_definition listField = FindRegisterDefinition(regname);
                            var str =
                                (string) GetRegisterField(typeof(register_definition), listField, "r_addressField");
                            byte[] cmdAddress = StringToByteArray(str);

                            ushort val = 0;
                            if (cmdAddress.Length == 1)
                            {
                                val = cmdAddress[0];
                            }
                            else if (cmdAddress.Length == 2)
                            {
                                val = (ushort) ((ushort) (cmdAddress[0] << 8) + cmdAddress[1]);
                            }
                            else if (cmdAddress.Length == 4)
                            {
                                val = (ushort) ((ushort) (cmdAddress[0] << 24) + (cmdAddress[1] << 16) +
                                                (cmdAddress[2] << 8) + cmdAddress[3]);
                            }
                            regAddressList.Add(val);
                        }

                    // For these two set names, one address is taken out of the batch before
                    // reading. Remove drops only its first occurrence and does nothing if the
                    // address is absent.
                    if (reg_set == "ADPD")
                    {
                        regAddressList.Remove(96);
                    }
                    else if (reg_set == "ADPDCL")
                    {
                        regAddressList.Remove(47);
                    }

                    while (regAddressList.Any())
                    {
                        regAddresses.Add(regAddressList.Take(nSize).ToList());
                        regAddressList = regAddressList.Skip(nSize).ToList();
                        Thread.Sleep(2);
                    }

                    // Unlike UpdateRegisterView, there is no per-chunk catch. A failing chunk ends
                    // the whole dump in the outer catch, and Dump_Register is not called.
                    for (int i = 0; i < regAddresses.Count; i++)
                    {
                        regDictTemp = m_bridgesMEF?.ReadMultiReg(0, regAddresses[i], 2);
                        Thread.Sleep(5);
                        regDict = regDict.Concat(regDictTemp)
                            .ToDictionary(x => x.Key, x => x.Value);
                    }

                    // flag is true for every set name except "ADXL" and is passed to Dump_Register
                    // unchanged.
                    bool flag = true;
                    if (reg_set == "ADXL")
                    {
                        flag = false;
                    }

                    // regDict is keyed by the same 16-bit addresses collected above.
                    Dump_Register(logpath, regDict, flag);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
