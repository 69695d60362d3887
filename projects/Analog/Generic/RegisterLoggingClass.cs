using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Analog.Generic
{
    public class RegisterLoggingClass
    {
        public static string userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
	public static string subFolderPart1 = @"AppData\Local\DortaTor\Applications Wave Tool\WaveToolMsg";
        public static string DateTimeCurr = DateTime.Now.ToString("yyyy_MM_dd_hh_mm_ss"); 
	public static string fileExtension = ".txt";
        public static string subFolder = subFolderPart1 + "_" + DateTimeCurr + fileExtension;
        /// <summary>
        /// Built from the same parts as LoggingFileClass.fileName. CreateSystemLogFile reassigns
        /// subFolderPart1 and subFolder but leaves this value as first computed.
        /// </summary>
        public static string fileName = Path.Combine(userProfile, subFolder);

        /// <summary>
        /// Null until CreateSystemLogFile runs. Writes made before that fail, and the exception is
        /// reported on the console.
        /// </summary>
        public static string RegDbgfileName;
        public static FileStream Fs;
        public static StreamWriter FileWr;
        public static StreamWriter FileWrReg;
        public static string LogType = "v1";

        /*
        @ To avoid more then one thread accessing/writing on same file. A mutex object is created for this purpose.
        EnableLogging parameter turns on/off logging. Mutex object is used to synchronise between more than one
        threads trying to access the same resource (here, it is resource file).
        Some part of the code is in try...Catch(){} block to make sure the resources like file are cleaned up explicitly
        */
        private static string _logMutexID = @"{WaveTool-Log_3F3435B3-0867-443D-BA02-E7E17FDD96BB}";
        /// <summary>
        /// Register operations take their own mutex name, separate from the one shared with
        /// LoggingFileClass.
        /// </summary>
        private static string _logRegMutexID = @"{WaveTool-RegLog_FEEDC97D-6239-4B78-AF06-DBC4C9A2F452}";

        /// <summary>
        /// Off by default, so nothing is written until ChangeLoggingStatus(true) is called.
        /// </summary>
        public static bool EnableLogging = false;
        private static bool _isUsed;
        private static bool _isRegLogUsed;

        public static void CreateSystemLogFile()
        {
            // Every call recomputes the path, so each call starts a new timestamped file. Two
            // calls within the same second get the same name, and the second call empties that
            // file.
            DateTimeCurr = DateTime.Now.ToString("yyyy_MM_dd_hh_mm_ss");
            subFolderPart1 = @"AppData\Local\DortaTor\Register Debug Trace\DebugRegFile";
            subFolder = subFolderPart1 + "_" + DateTimeCurr + fileExtension;
            RegDbgfileName = Path.Combine(userProfile, subFolder);

            if (!Directory.Exists(userProfile + @"\AppData\Local\DortaTor\Register Debug Trace"))
                Directory.CreateDirectory(userProfile + @"\AppData\Local\DortaTor\Register Debug Trace");
            try
            {
                if (File.Exists(RegDbgfileName))
                {
                    File.Delete(RegDbgfileName);
                }
                using (Fs = File.Create(RegDbgfileName))
                {
                    Fs.Close();
                }
            }
            catch
            {
            }
        }

       
        
        public static void LogMessage(String msg, bool isTimestampReq)
        {
            // Errors while opening or writing are reported on the console and never reach the
            // caller.
            try
            {
		//Mutelock is achieved so that file is not accessed by multiple threads at same time.
                using (Mutex logMutex = new Mutex(false, _logMutexID, out _isUsed))
                {
                    logMutex.WaitOne();
                    try
                    {
                    if (EnableLogging == true) //if logging is enabled
                    {
                        string dispMsg;
                        if (isTimestampReq == true)
                        {
                            string timeStr = DateTime.Now.ToString("HH:mm:ss tt");
                            dispMsg = timeStr + ": " + msg;/*concatenate timestamp to the message*/
                        }
                        else
                        {
                            dispMsg = msg;
                        }
                        try
                        {
                            using (FileWr = new StreamWriter(RegDbgfileName, true))//open file in append mode 
                            {
                                FileWr.WriteLine(dispMsg);
                            }
                        }
                        finally
                        {
                            FileWr.Close(); //close the file resource
                        }
                    }
                    }
                    finally
                    {
                        logMutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in Debug LogMessage: " + exp.Message);
            }
        }

        public static void ChangeLoggingStatus(bool isLogging)
        {
            EnableLogging = isLogging;
        }
	
	//Function to log register Read/Write
	public static void Log_Register_Operation(short RegAddr, short RegVal, string command_type)
        {
            try
            {
                using (Mutex logMutex = new Mutex(false, _logRegMutexID, out _isRegLogUsed))
                {
                    logMutex.WaitOne();
                    try
                    {
                    if (EnableLogging == true) //if logging is enabled
                    {
                        string timeStr = DateTime.Now.ToString("HH:mm:ss tt");
                        StringBuilder dispMsg = new StringBuilder(timeStr + ": " + command_type + ":: ");
                        dispMsg.Append(" Reg Address(0x): ");
                        // x2 pads to at least two lowercase hex digits: RegAddr 26 and RegVal 5
                        // give "1a" and "05". A wider value such as 0x123 prints all three digits,
                        // and a negative short prints its 16-bit pattern, so -1 gives "ffff".
                        dispMsg.Append(String.Format("{0:x2}", RegAddr));
                        dispMsg.Append("\tReg Val(0x): ");
                        dispMsg.Append(String.Format("{0:x2}", RegVal));

                        try
                        {
                            using (FileWrReg = new StreamWriter(RegDbgfileName, true))//open file in append mode 
                            {
                                // The StringBuilder is written as its ToString text.
                                FileWrReg.WriteLine(dispMsg);
                            }
                        }
                        finally
                        {
                            FileWrReg.Close();//close the file resource
                        }
                    }
                    }
                    finally
                    {
                        logMutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception in Log_Register_Operation: " + exp.Message);
            }
        }
    }
}
