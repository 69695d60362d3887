/*
 * Routes the program's diagnostic output through Serilog's static Log. Initialize builds the
 * global logger, after which each Print method writes one event at a fixed level. PrintException
 * and PrintError also build a timestamped multi-line text and send it either to a modal message
 * box or to LoggingFileClass.LogMessage, never both. Initialize must run first; until then
 * Log.Logger is Serilog's default logger, which discards events.
 */
using System;
using System.Windows.Forms;
using Serilog;
using Serilog.Events;
using Serilog.Formatting.Compact;
namespace Analog.Generic
{
    /// <summary>
    /// This class provides the print debug info, Error
    /// </summary>
    public static class ExceptionPrint
    {
        /// <summary>
        /// Serilog Initialize
        /// </summary>
        public static bool Initialize()
        {
            var appPath = AppDomain.CurrentDomain.BaseDirectory + @"debug_trace\";

            //Format: [10:00:30 INF]

            //'{ "@t": "2018-07-16T22:59:13.8098527Z", "@m": "HTS Status 0", "@i": "b207145a"}'

            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Verbose()
                .WriteTo.Console(restrictedToMinimumLevel: LogEventLevel.Verbose,
                outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
                .WriteTo
                .File(new CompactJsonFormatter(), appPath + @"\AWT-.json",
                restrictedToMinimumLevel: LogEventLevel.Verbose, fileSizeLimitBytes: 1048576,
                rollingInterval: RollingInterval.Hour, rollOnFileSizeLimit: true, retainedFileCountLimit: 20)
                .CreateLogger();
            return true;
        }

        /// <summary>
        /// The composed text goes only to the box or to LoggingFileClass. The Serilog event instead
        /// gets the three raw arguments as named properties. In the time format, ffff adds
        /// ten-thousandths of a second, and tt appends the AM/PM designator even though HH already
        /// gives 24-hour time.
        /// </summary>
        public static void PrintException(string p1, string p2, string p3, bool msgbox = false)
        {
            String msg = "";
            msg = msg + String.Format("{0}\n", DateTime.Now.ToString("HH:mm:ss:ffff tt"));
            msg = msg + String.Format("Class: {0}\n", p1);
            msg = msg + String.Format("Class->Method: {0}\n", p2);
            msg = msg + String.Format("Exception: {0}\n", p3);
            Log.Error("Error : {class} {Method} {Message}", p1, p2, p3);
            if (msgbox == true)
                MessageBox.Show(msg, "Exception");
            else
                LoggingFileClass.LogMessage(ref msg, false);
        }

        /// <summary>
        /// The form the callers use with a leading location line (file and line of the exception).
        /// </summary>
        public static void PrintException(string location, string p1, string p2, string p3, bool msgbox)
        {
            // The location is logged as its own Error event ahead of the main one, so it appears
            // as a separate entry. Unlike the other overload, msgbox has no default here and
            // callers must pass it.
            Log.Error("{Location}", location);
            PrintException(p1, p2, p3, msgbox);
        }

        /// <summary>
        /// Uses the same routing as PrintException, but the time shows whole seconds and the last
        /// line has no trailing newline.
        /// </summary>
        public static void PrintError(string p1, string p2, string p3, bool msgbox = false)
        {
            String msg = "";
            msg = msg + String.Format("{0}\n", DateTime.Now.ToString("HH:mm:ss tt"));
            msg = msg + String.Format("Class: {0}\n", p1);
            msg = msg + String.Format("Class->Method: {0}\n", p2);
            msg = msg + String.Format("Error Msg: {0}", p3);
            Log.Error("Error : {class} {Method} {Message}", p1, p2, p3);

            if (msgbox == true)
                MessageBox.Show(msg, "Error");
            else
                LoggingFileClass.LogMessage(ref msg, false);
        }
        /// <summary>
        /// This overload writes only to Serilog, with no message box and no LoggingFileClass copy.
        /// </summary>
        public static void PrintError(string p1)
        {
            Log.Error("Message : {msg}", p1);
        }

        public static void PrintInfo(string p1)
        {
            Log.Information("Message : {msg}", p1);
        }
        public static void PrintDebugInfo(string p1, string p2)
        {
            Log.Information("Debug Info : {Type} {Info}", p1, p2);
        }

        public static void PrintVersionInfo(string FW_VERSION, string TOOL_VERSION)
        {
            Log.Information("Version Info : {Firmware} {Tool}", FW_VERSION, TOOL_VERSION);
        }

        public static void PrintDeviceInfo(string DEV_ID, string HW_ID, string BOM_ID, string BATCH_ID)
        {
            Log.Information("Device Info : {DEV_ID} {HW_ID} {BOM_ID} {BATCH_ID}", DEV_ID, HW_ID, BOM_ID, BATCH_ID);
        }

        public static void PrintComInfo(string comport, string comType)
        {
            Log.Information("Communication Info : {COM_PORT} {COM_TYPE}",comport, comType);
        }

        public static void PrintCommandInfo(string p1, string p2)
        {
            Log.Debug("Command : {Type} -> {Packet}", p1, p2);
        }

        public static void PrintCommandInfo_Lowtouch(string p1, string p2)
        {
            Log.Debug("Command : {Type} -> {Lowtouch_Packet}", p1, p2);
        }

        public static void PrintAction(string p1)
        {
            Log.Debug("Action : {Type}", p1);
        }
        /// <summary>
        /// The object fills a plain hole, so Serilog renders it with ToString rather than capturing
        /// its structure.
        /// </summary>
        public static void PrintVerbose(Object p1)
        {
            Log.Verbose("Debug Info : {info}", p1);
        }

        public static void PrintTSJump(string p1)
        {
            Log.Debug("TS Jump : {Info}", p1);
        }

    } // end of class
} // end of name space
