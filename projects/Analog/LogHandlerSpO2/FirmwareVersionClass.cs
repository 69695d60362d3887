/*
 * Turns device version records, each one JSON line, into rows of a text file. Each public parser
 * deserializes its line with Newtonsoft into a wrapper type whose single property name is the
 * record's required top-level key. It formats major, minor and patch as strings and appends a
 * five-row block (module, major, minor, patch, buildversion) to the one writer held in
 * VersionInfo. That writer is shared state: the PM, Algo, Firmware, MD, SWO2, RR and Pedo parsers
 * open it when it is still null, while PS, ECG, SQI and PPG only write to it, so an opening parser
 * must run first. Each call picks comma or semicolon from CommonLogSystem.SepatorType, and each
 * parser catches every exception and reports it on the console instead of rethrowing.
 */
using System;
using System.Numerics;
using Newtonsoft.Json;
using static LogHandlerSpO2.Common_Packetstructer;

namespace LogHandlerSpO2
{
    /// <summary>
    /// Each instance owns one writer in VersionInfo, so every block written through the same
    /// instance lands in the same output, in call order.
    /// </summary>
    class FirmwareVersionClass
    {
        /* ========================================================
         * All Class variable declaration 
         * ======================================================== */

        private string pMPacketname = "PMFirmwareVersion";
        /// <summary>
        /// This name and the ones around it are written verbatim as the value of a block's module
        /// row. They are not used to match incoming JSON; the wrapper property names below do that.
        /// </summary>
        private string pSPacketname = "PSFirmwareVersion";
        private string ECGAlgoPacketname = "ECGAlgoVersion";
        private string SQIAlgoPacketname = "SQIAlgoVersion";
        private string PPGAlgoPacketname = "PPGAlgoVersion";
        private string MDAlgoPacketname = "MDAlgoVersion";
        private string SWO2AlgoPacketname = "SWO2AlgoVersion";
        private string RRAlgoPacketname = "RRAlgoVersion";
        private string PedoAlgoPacketname = "PedoAlgoVersion";
        private string Algo_VersionPacketname = "Algo_Version";
        private string Firmware_VersionPacketname = "Firmware_Version";

        /// <summary>
        /// Starts with FileCsvWrite null. The first opening parser assigns it, and none of these
        /// methods closes or clears it, so it stays open across calls. The field is public, so
        /// outside code can read or swap the writer too.
        /// </summary>
        public PacketInformation VersionInfo = new PacketInformation();




        /// <summary>
        /// Writes the first block of the version file and opens the writer if none exists, so the
        /// PM record should arrive before the others. Parsers that run later append to whatever
        /// writer this call leaves in VersionInfo.
        /// </summary>
        public void Parse_PMFirmwareVersion(string jsonline, string output_csv_path)
        {
            
            try
            {
                // Malformed JSON throws here. If the line parses but lacks the "PMFirmwareVersion"
                // key, the property stays null and the first member access below throws instead.
                // Both cases end in the catch with nothing written.
                RootObject_PMFirmwareVersion VersionRespData = JsonConvert.DeserializeObject<RootObject_PMFirmwareVersion>(jsonline);

                // Format "{0}" of an int gives its plain number text. A Major absent from the JSON
                // keeps the int default and is written as "0".
                string major = string.Format("{0}", VersionRespData.PMFirmwareVersion.Major);
                    string minor = string.Format("{0}", VersionRespData.PMFirmwareVersion.Minor);
                    string patch = string.Format("{0}", VersionRespData.PMFirmwareVersion.Patch);

                // Like the other parsers, the writer is opened only when none exists yet, so a
                // second PM record, or one after another parser opened the file, appends to it.
                if (VersionInfo.FileCsvWrite == null)
                {
                    // Every opening parser passes its own output_csv_path with the same
                    // "FirmwareVersion" tag. Once the writer exists the path is no longer used, so
                    // the path from the first opening call is where every later block goes.
                    VersionInfo.FileCsvWrite = GetFileStreamObject(output_csv_path, "FirmwareVersion");
                }

                // Written as is. A null Buildversion formats as empty text, giving a row such as
                // "buildversion," with nothing after the separator.
                string buildversion = VersionRespData.PMFirmwareVersion.Buildversion;

                // Only the value 0 selects comma. Every other value, not just 1, falls to the
                // semicolon branch.
                if (CommonLogSystem.SepatorType == 0)
                {
                    // Example:
                    // {"PMFirmwareVersion":{"Major":1,"Minor":2,"Patch":3,"Buildversion":"b7"}}
                    // gives the rows module,PMFirmwareVersion / major,1 / minor,2 / patch,3 /
                    // buildversion,b7. Inner rows are split by literal "\n" and the last ends with
                    // the writer's own NewLine. There is no leading "\n", so the block starts
                    // exactly where the writer currently is.
                    VersionInfo.FileCsvWrite.WriteLine("module,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", pMPacketname, major, minor, patch, buildversion);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("module;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", pMPacketname, major, minor, patch, buildversion);
                }
            }
            catch (Exception e1)
            {
                // The method returns void and swallows the error, so the caller can't tell a
                // failed record from a written one. Unlike the other parsers, this message does
                // not carry the output path.
                Console.WriteLine("**** Exception occurred in Parse_PMFirmwareVersion ****" + e1.Message);
            }
        }

        /// <summary>
        /// Follows the PM pattern with two differences: the record's key is "Algo_Version", and the
        /// buildversion row is filled from its sha field. It opens the writer itself when none
        /// exists.
        /// </summary>
        public void Parse_Algo_Version(string jsonline, string output_csv_path)
        {
            try
            {
                // The record must carry the top-level key "Algo_Version", taken from the wrapper's
                // property name rather than the wrapper's class name.
                RootObject_AlgoVersion AlgoVersionRespData = JsonConvert.DeserializeObject<RootObject_AlgoVersion>(jsonline);
                string major = string.Format("{0}", AlgoVersionRespData.Algo_Version.Major);
                string minor = string.Format("{0}", AlgoVersionRespData.Algo_Version.Minor);
                string patch = string.Format("{0}", AlgoVersionRespData.Algo_Version.Patch);

                if (VersionInfo.FileCsvWrite == null)
                {
                    VersionInfo.FileCsvWrite = GetFileStreamObject(output_csv_path, "FirmwareVersion");
                }

                if (CommonLogSystem.SepatorType == 0)
                {
                    // The leading "\n" adds an empty row after the previous block, since that
                    // block's WriteLine already ended its line. This leaves one blank row between
                    // blocks. The sha text goes in the row labelled buildversion.
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", Algo_VersionPacketname, major, minor, patch, AlgoVersionRespData.Algo_Version.sha);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", Algo_VersionPacketname, major, minor, patch, AlgoVersionRespData.Algo_Version.sha);
                }
            }
            catch (Exception e1)
            {
                // The path is joined directly onto the exception message with no space or
                // separator.
                Console.WriteLine("**** Exception occurred in Parse_Algo_Version ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Same steps as Parse_Algo_Version, but it reads a record keyed "Firmware_Version" and
        /// writes its sha into the buildversion row under the module name Firmware_Version.
        /// </summary>
        public void Parse_Firmware_Version(string jsonline, string output_csv_path)
        {
            try
            {
                // A line keyed "Algo_Version" instead would leave Firmware_Version null and throw
                // at the next line, landing in the catch.
                RootObject_Firmware_Version AlgoVersionRespData = JsonConvert.DeserializeObject<RootObject_Firmware_Version>(jsonline);
                string major = string.Format("{0}", AlgoVersionRespData.Firmware_Version.Major);
                string minor = string.Format("{0}", AlgoVersionRespData.Firmware_Version.Minor);
                string patch = string.Format("{0}", AlgoVersionRespData.Firmware_Version.Patch);

                // Because of this null check, calling this parser first creates the file, and a
                // later PM block then starts mid-file rather than at the top.
                if (VersionInfo.FileCsvWrite == null)
                {
                    VersionInfo.FileCsvWrite = GetFileStreamObject(output_csv_path, "FirmwareVersion");
                }

                if (CommonLogSystem.SepatorType == 0)
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", Firmware_VersionPacketname, major, minor, patch, AlgoVersionRespData.Firmware_Version.sha);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", Firmware_VersionPacketname, major, minor, patch, AlgoVersionRespData.Firmware_Version.sha);
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("**** Exception occurred in Parse_Firmware_Version ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Never opens the writer; it assumes an earlier opening parser already set
        /// VersionInfo.FileCsvWrite. If it is still null, the WriteLine below throws, the catch
        /// prints the message and path, and this record is dropped.
        /// </summary>
        public void Parse_PSFirmwareVersion(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_PSFirmwareVersion VersionRespData = JsonConvert.DeserializeObject<RootObject_PSFirmwareVersion>(jsonline);

                string major = string.Format("{0}", VersionRespData.PSFirmwareVersion.Major);
                string minor = string.Format("{0}", VersionRespData.PSFirmwareVersion.Minor);
                string patch = string.Format("{0}", VersionRespData.PSFirmwareVersion.Patch);

                if (CommonLogSystem.SepatorType == 0)
                {
                    // This format, like PM's, has no leading "\n". After a PM block it follows on
                    // the next line with no blank row between the two.
                    VersionInfo.FileCsvWrite.WriteLine("module,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", pSPacketname, major, minor, patch, VersionRespData.PSFirmwareVersion.Buildversion);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("module;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", pSPacketname, major, minor, patch, VersionRespData.PSFirmwareVersion.Buildversion);
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("**** Exception occurred in Parse_PSFirmwareVersion ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Depends on an existing writer, as Parse_PSFirmwareVersion does. Run alone on a fresh
        /// instance, it only prints an exception.
        /// </summary>
        public void Parse_ECGAlgoVersion(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_ECGAlgoVersion VersionRespData = JsonConvert.DeserializeObject<RootObject_ECGAlgoVersion>(jsonline);

                string major = string.Format("{0}", VersionRespData.ECGAlgoVersion.Major);
                string minor = string.Format("{0}", VersionRespData.ECGAlgoVersion.Minor);
                string patch = string.Format("{0}", VersionRespData.ECGAlgoVersion.Patch);

                if (CommonLogSystem.SepatorType == 0)
                {
                    // The leading "\n" gives a blank row before this block, matching the later
                    // algorithm blocks.
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", ECGAlgoPacketname, major, minor, patch, VersionRespData.ECGAlgoVersion.Buildversion);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", ECGAlgoPacketname, major, minor, patch, VersionRespData.ECGAlgoVersion.Buildversion);
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("**** Exception occurred in Parse_ECGAlgoVersion ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Also writes only to a writer some earlier call opened. A record missing the
        /// "SQIAlgoVersion" key fails the same way as a missing writer: the catch reports it and
        /// nothing is written.
        /// </summary>
        public void Parse_SQIAlgoVersion(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_SQIAlgoVersion VersionRespData = JsonConvert.DeserializeObject<RootObject_SQIAlgoVersion>(jsonline);

                string major = string.Format("{0}", VersionRespData.SQIAlgoVersion.Major);
                string minor = string.Format("{0}", VersionRespData.SQIAlgoVersion.Minor);
                string patch = string.Format("{0}", VersionRespData.SQIAlgoVersion.Patch);

                if (CommonLogSystem.SepatorType == 0)
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", SQIAlgoPacketname, major, minor, patch, VersionRespData.SQIAlgoVersion.Buildversion);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", SQIAlgoPacketname, major, minor, patch, VersionRespData.SQIAlgoVersion.Buildversion);
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("**** Exception occurred in Parse_SQIAlgoVersion ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Also has no null check, so the order of calls decides whether this record reaches the
        /// file.
        /// </summary>
        public void Parse_PPGAlgoVersion(string jsonline, string output_csv_path)
        {
            try

            {
                RootObject_PPGAlgoVersion VersionRespData = JsonConvert.DeserializeObject<RootObject_PPGAlgoVersion>(jsonline);

                string major = string.Format("{0}", VersionRespData.PPGAlgoVersion.Major);
                string minor = string.Format("{0}", VersionRespData.PPGAlgoVersion.Minor);
                string patch = string.Format("{0}", VersionRespData.PPGAlgoVersion.Patch);

                // The separator is read on every call, so changing CommonLogSystem.SepatorType
                // mid-run gives one file with some blocks using commas and others semicolons.
                if (CommonLogSystem.SepatorType == 0)
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", PPGAlgoPacketname, major, minor, patch, VersionRespData.PPGAlgoVersion.Buildversion);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", PPGAlgoPacketname, major, minor, patch, VersionRespData.PPGAlgoVersion.Buildversion);
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("**** Exception occurred in Parse_PPGAlgoVersion ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Opens the writer when it is still null, so this parser can safely be the first call on
        /// an instance.
        /// </summary>
        public void Parse_MDAlgoVersion(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_MDAlgoVersion VersionRespData = JsonConvert.DeserializeObject<RootObject_MDAlgoVersion>(jsonline);

                string major = string.Format("{0}", VersionRespData.MDAlgoVersion.Major);
                string minor = string.Format("{0}", VersionRespData.MDAlgoVersion.Minor);
                string patch = string.Format("{0}", VersionRespData.MDAlgoVersion.Patch);

                if (VersionInfo.FileCsvWrite == null)
                {
                    VersionInfo.FileCsvWrite = GetFileStreamObject(output_csv_path, "FirmwareVersion");
                }

                if (CommonLogSystem.SepatorType == 0)
                {
                    // Major, minor and patch are formatted before the writer check, so a missing
                    // "MDAlgoVersion" key throws before any file is opened.
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", MDAlgoPacketname, major, minor, patch, VersionRespData.MDAlgoVersion.Buildversion);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", MDAlgoPacketname, major, minor, patch, VersionRespData.MDAlgoVersion.Buildversion);
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("**** Exception occurred in Parse_MDAlgoVersion ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Same open-if-null and block steps as the MD parser, for records keyed "SWO2AlgoVersion".
        /// </summary>
        public void Parse_SWO2AlgoVersion(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_SWO2AlgoVersion VersionRespData = JsonConvert.DeserializeObject<RootObject_SWO2AlgoVersion>(jsonline);

                string major = string.Format("{0}", VersionRespData.SWO2AlgoVersion.Major);
                string minor = string.Format("{0}", VersionRespData.SWO2AlgoVersion.Minor);
                string patch = string.Format("{0}", VersionRespData.SWO2AlgoVersion.Patch);

                if (VersionInfo.FileCsvWrite == null)
                {
                    VersionInfo.FileCsvWrite = GetFileStreamObject(output_csv_path, "FirmwareVersion");
                }

                if (CommonLogSystem.SepatorType == 0)
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", SWO2AlgoPacketname, major, minor, patch, VersionRespData.SWO2AlgoVersion.Buildversion);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", SWO2AlgoPacketname, major, minor, patch, VersionRespData.SWO2AlgoVersion.Buildversion);
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("**** Exception occurred in Parse_SWO2AlgoVersion ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Same steps for records keyed "RRAlgoVersion". It opens the writer if needed, so it also
        /// works as the first call.
        /// </summary>
        public void Parse_RRAlgoVersion(string jsonline, string output_csv_path)
        {
            try

            {
                RootObject_RRAlgoVersion VersionRespData = JsonConvert.DeserializeObject<RootObject_RRAlgoVersion>(jsonline);

                string major = string.Format("{0}", VersionRespData.RRAlgoVersion.Major);
                string minor = string.Format("{0}", VersionRespData.RRAlgoVersion.Minor);
                string patch = string.Format("{0}", VersionRespData.RRAlgoVersion.Patch);

                if (VersionInfo.FileCsvWrite == null)
                {
                    VersionInfo.FileCsvWrite = GetFileStreamObject(output_csv_path, "FirmwareVersion");
                }

                if (CommonLogSystem.SepatorType == 0)
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", RRAlgoPacketname, major, minor, patch, VersionRespData.RRAlgoVersion.Buildversion);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", RRAlgoPacketname, major, minor, patch, VersionRespData.RRAlgoVersion.Buildversion);
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("**** Exception occurred in Parse_RRAlgoVersion ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Last of the opening parsers. Its block is written with module name PedoAlgoVersion and
        /// the record's Buildversion string.
        /// </summary>
        public void Parse_PedoAlgoVersion(string jsonline, string output_csv_path)
        {
            try
            {
                RootObject_PedoAlgoVersion VersionRespData = JsonConvert.DeserializeObject<RootObject_PedoAlgoVersion>(jsonline);

                string major = string.Format("{0}", VersionRespData.PedoAlgoVersion.Major);
                string minor = string.Format("{0}", VersionRespData.PedoAlgoVersion.Minor);
                string patch = string.Format("{0}", VersionRespData.PedoAlgoVersion.Patch);

                if (VersionInfo.FileCsvWrite == null)
                {
                    VersionInfo.FileCsvWrite = GetFileStreamObject(output_csv_path, "FirmwareVersion");
                }

                if (CommonLogSystem.SepatorType == 0)
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule,{0}\nmajor,{1}\nminor,{2}\npatch,{3}\nbuildversion,{4}", PedoAlgoPacketname, major, minor, patch, VersionRespData.PedoAlgoVersion.Buildversion);
                }
                else
                {
                    VersionInfo.FileCsvWrite.WriteLine("\nmodule;{0}\nmajor;{1}\nminor;{2}\npatch;{3}\nbuildversion;{4}", PedoAlgoPacketname, major, minor, patch, VersionRespData.PedoAlgoVersion.Buildversion);
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("**** Exception occurred in Parse_PedoAlgoVersion ****" + e1.Message + output_csv_path);
            }
        }

        /// <summary>
        /// Deserialization target for the PM record body. Newtonsoft fills each property from the
        /// JSON member with the same name, and members it does not know are ignored. A Major, Minor
        /// or Patch value that can't be turned into an int makes deserialization throw, which the
        /// parser catches.
        /// </summary>
        public class PMFirmwareVersion
        {
            /// <summary>
            /// The type comes from Common_Packetstructer through the static using. It is filled
            /// only when the record body has a matching member, and otherwise stays null.
            /// </summary>
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }

            /// <summary>
            /// Kept as a string, so any build text, including one with letters, passes through to
            /// the buildversion row unchanged.
            /// </summary>
            public string Buildversion
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Mirrors the JSON envelope: its one property's name is the top-level key a PM record must
        /// carry, e.g. {"PMFirmwareVersion":{...}}.
        /// </summary>
        public class RootObject_PMFirmwareVersion
        {
            public PMFirmwareVersion PMFirmwareVersion {get;set;}
        }

        /// <summary>
        /// Same fields as the PM shape, read by Parse_PSFirmwareVersion.
        /// </summary>
        public class PSFirmwareVersion
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }

            public string Buildversion
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Envelope for lines whose top-level key is "PSFirmwareVersion".
        /// </summary>
        public class RootObject_PSFirmwareVersion
        {
            public PSFirmwareVersion PSFirmwareVersion { get; set; }
        }

        /// <summary>
        /// Body of an ECG algorithm record, with the same five members as the firmware shapes.
        /// </summary>
        public class ECGAlgoVersion
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }
            public string Buildversion
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Envelope keyed "ECGAlgoVersion". A line without that key deserializes with this property
        /// null.
        /// </summary>
        public class RootObject_ECGAlgoVersion
        {
            public ECGAlgoVersion ECGAlgoVersion { get; set; }
        }

        /// <summary>
        /// Body of the SQI algorithm record read by Parse_SQIAlgoVersion.
        /// </summary>
        public class SQIAlgoVersion
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }
            public string Buildversion
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Envelope keyed "SQIAlgoVersion".
        /// </summary>
        public class RootObject_SQIAlgoVersion
        {
            public SQIAlgoVersion SQIAlgoVersion { get; set; }
        }

        /// <summary>
        /// Body of the PPG algorithm record. Its Buildversion is the value written in that block's
        /// last row.
        /// </summary>
        public class PPGAlgoVersion
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }
            public string Buildversion
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Envelope keyed "PPGAlgoVersion".
        /// </summary>
        public class RootObject_PPGAlgoVersion
        {
            public PPGAlgoVersion PPGAlgoVersion { get; set; }
        }

        /// <summary>
        /// Body of the MD algorithm record.
        /// </summary>
        public class MDAlgoVersion
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }
            public string Buildversion
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Envelope keyed "MDAlgoVersion".
        /// </summary>
        public class RootObject_MDAlgoVersion
        {
            public MDAlgoVersion MDAlgoVersion { get; set; }
        }

        /// <summary>
        /// Body of the SWO2 algorithm record.
        /// </summary>
        public class SWO2AlgoVersion
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }
            public string Buildversion
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Envelope keyed "SWO2AlgoVersion".
        /// </summary>
        public class RootObject_SWO2AlgoVersion
        {
            public SWO2AlgoVersion SWO2AlgoVersion { get; set; }
        }

        /// <summary>
        /// Body of the RR algorithm record.
        /// </summary>
        public class RRAlgoVersion
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }
            public string Buildversion
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Envelope keyed "RRAlgoVersion".
        /// </summary>
        public class RootObject_RRAlgoVersion
        {
            public RRAlgoVersion RRAlgoVersion { get; set; }
        }

        /// <summary>
        /// Body of the Pedo algorithm record.
        /// </summary>
        public class PedoAlgoVersion
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }
            public string Buildversion
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Envelope keyed "PedoAlgoVersion".
        /// </summary>
        public class RootObject_PedoAlgoVersion
        {
            public PedoAlgoVersion PedoAlgoVersion { get; set; }
        }

        /// <summary>
        /// Unlike the shapes above, this one has sha instead of Buildversion. A "Buildversion"
        /// member in the record would be ignored, and the buildversion row would come out empty
        /// unless sha is present.
        /// </summary>
        public class Algo_Version
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }
            /// <summary>
            /// Bound by name. Newtonsoft falls back to a case-insensitive match, so a member
            /// spelled "Sha" or "SHA" still lands here.
            /// </summary>
            public string sha
            {
                get;
                set;
            }
        }

        /// <summary>
        /// The class name differs from the key. The key is "Algo_Version" because that is the
        /// property's name.
        /// </summary>
        public class RootObject_AlgoVersion
        {
            public Algo_Version Algo_Version { get; set; }
        }

        /// <summary>
        /// Same layout as Algo_Version, with sha feeding the buildversion row of the
        /// Firmware_Version block.
        /// </summary>
        public class Firmware_Version
        {
            public RawPacket RawPacket
            {
                get;
                set;
            }
            public int Major
            {
                get;
                set;
            }
            public int Minor
            {
                get;
                set;
            }
            public int Patch
            {
                get;
                set;
            }
            public string sha
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Envelope keyed "Firmware_Version", read by Parse_Firmware_Version.
        /// </summary>
        public class RootObject_Firmware_Version
        {
            public Firmware_Version Firmware_Version { get; set; }
        }
    }




}
