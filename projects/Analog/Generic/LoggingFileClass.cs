using System;
using System.IO;
using System.Threading;

namespace Analog.Generic
{
    public class LoggingFileClass
    {
        public static string userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
	public static string subFolderPart1 = @"AppData\Local\DortaTor\Applications Wave Tool\WaveToolMsg";
        
	/*
	* Appended datetime to have unique file names for log files created in different sessions
	* This can be helpful to retrieve log files created in previous sessions
	*/
	public static string DateTimeCurr = DateTime.Now.ToString("yyyy_MM_dd_hh_mm_ss");
	public static string fileExtension = ".txt";
        /// <summary>
        /// Static initializers run in textual order, so DateTimeCurr and fileExtension must stay
        /// above this line. The name takes the form WaveToolMsg_yyyy_MM_dd_hh_mm_ss.txt.
        /// </summary>
        public static string subFolder = subFolderPart1 + "_" + DateTimeCurr + fileExtension;
        /// <summary>
        /// This path is fixed when the class is first used, so every message of one process goes to
        /// the same file.
        /// </summary>
        public static string fileName = Path.Combine(userProfile, subFolder);

        public static FileStream Fs;
        public static StreamWriter FileWr;
	public static string LogType="v1";

        /*
        @ To avoid more then one thread accessing/writing on same file. A mutex object is created for this purpose.
        EnableLogging parameter turns on/off logging. Mutex object is used to synchronise between more than one
        threads trying to access the same resource (here, it is resource file).
        Some part of the code is in try...Catch(){} block to make sure the resources like file are cleaned up explicitly
        */
        private static string _logMutexID = @"{WaveTool-Log_3F3435B3-0867-443D-BA02-E7E17FDD96BB}";

        public static bool EnableLogging = true;
        private static bool _isUsed;

        public static void CreateSystemLogFile()
        {
            // Creates the folder that holds the log file, since File.Create fails when the folder
            // is missing.
            if (!Directory.Exists(userProfile + @"\AppData\Local\DortaTor\Applications Wave Tool"))
                Directory.CreateDirectory(userProfile + @"\AppData\Local\DortaTor\Applications Wave Tool");
            try
            {
                // Deleting and then creating leaves an empty file. A failure here is swallowed,
                // and LogMessage can still create the file later, because append mode creates a
                // missing file.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                using (Fs = File.Create(fileName))
                {
                    Fs.Close();
                }
            }
            catch
            {
            }
        }

        public static void LogMessage(ref string msg, bool isTimestampReq )
        {
            // The named mutex is system-wide and shares its name with
            // RegisterLoggingClass.LogMessage.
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
                        dispMsg = timeStr + " :- " + msg;/*concatenate timestamp to the message*/
                    }
                    else
                    {
                        dispMsg = msg;
                    }
                    try
                    {
                        using (FileWr = new StreamWriter(fileName, true))//open file in append mode 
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

        public static void ChangeLoggingStatus(bool isLogging)
        {
            EnableLogging = isLogging;
        }
    }
}
