/*
 * Turns SPO2 application stream records into CSV lines. Parse_SPO2AppStream reads the Source field
 * of a JSON line and hands the raw line to one of twelve per-source parsers. The other methods
 * write the lines those CSV files are made of: DataTimeWriter writes a time preamble, the header
 * writers write column names, and each call to Channel1Writer or Channel2Writer writes one sample
 * row. Every writer picks its columns from static flags read at call time (LitStatus,
 * QoffsetStatus, MathOpStatus, ECGUnitType, ECGFilterType). Those flags must keep the same values
 * from a file's header to its last row for the columns to line up.
 */
using LogHandlerSpO2;
using System.ComponentModel.Composition;
using CsvHelper;
using MathNet.Filtering;
using Newtonsoft.Json;

namespace M2M2toJSON
{
	public partial class SPO2AppStreamClass
	{		
		/// <summary>
		/// Deserialises the line only to read SPO2AppStream.Source, which is compared as text
		/// against "1" through "12". The unparsed line and the CSV path are passed on, not the
		/// deserialised object. A value such as "01" or " 1" does not match any case, and neither
		/// does a null Source.
		/// </summary>
		public void Parse_SPO2AppStream(string jsonline,string output_csv_path)
		{
			RootObject_ADPDInfo test = JsonConvert.DeserializeObject<RootObject_ADPDInfo>(jsonline);
			switch (test.SPO2AppStream.Source) {
				case "1":
					this.Parse_ADPDCLAppStream1( jsonline,output_csv_path);
					break;
				case "2":
					this.Parse_ADPDCLAppStream2( jsonline,output_csv_path);
					break;
				case "3":
					this.Parse_ADPDCLAppStream3( jsonline,output_csv_path);
					break;
				case "4":
					this.Parse_ADPDCLAppStream4( jsonline,output_csv_path);
					break;
				case "5":
					this.Parse_ADPDCLAppStream5( jsonline,output_csv_path);
					break;
				case "6":
					this.Parse_ADPDCLAppStream6( jsonline,output_csv_path);
					break;
				case "7":
					this.Parse_ADPDCLAppStream7( jsonline,output_csv_path);
					break;
				case "8":
					this.Parse_ADPDCLAppStream8( jsonline,output_csv_path);
					break;
				case "9":
					this.Parse_ADPDCLAppStream9( jsonline,output_csv_path);
					break;
				case "10":
					this.Parse_ADPDCLAppStream10( jsonline,output_csv_path);
					break;
				case "11":
					this.Parse_ADPDCLAppStream11( jsonline,output_csv_path);
					break;
				case "12":
					this.Parse_ADPDCLAppStream12( jsonline,output_csv_path);
					break;
				// An unknown Source is dropped silently: nothing is written, thrown or logged for
				// that line.
				default:
					break;
			}
		}
		/// <summary>
		/// Writes two preamble lines from shared static values. The first gives the local date as
		/// dd-MMM-yy, the 12-hour time with its AM/PM marker, and DisassemblePacket.G_Timezone
		/// after a tz_sec label. The second gives the Linux epoch in milliseconds. No culture is
		/// passed, so the month name and AM/PM text follow the current culture. Nothing here sets
		/// ParseM2M2headerClass.datetime or epochdatetime, so they must already hold the packet's
		/// time.
		/// </summary>
		public void DataTimeWriter(Common_Packetstructer.PacketInformation DateTime_Info){
			DateTime_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, "Local: ", ParseM2M2headerClass.datetime.ToString("dd-MMM-yy"),ParseM2M2headerClass.datetime.ToString("hh:mm:ss tt"),"tz_sec ",DisassemblePacket.G_Timezone);
			DateTime_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_1, "Linux Epoch (ms): ",ParseM2M2headerClass.epochdatetime.ToString());
		}
		/// <summary>
		/// Writes the channel-1 header for files that carry QOffset columns. Lit mode (LitStatus 1)
		/// lists D1, S1, L1 and three QOffset columns and never reads ECGFilterType. Otherwise only
		/// the D and S columns appear, with Filtered D1 and Filtered S1 added last when
		/// ECGFilterType is non-zero. A non-zero ECGUnitType adds uV columns after the QOffset
		/// ones, and MathOpStatus 1 appends ParseM2M2headerClass.OprEqn as the final cell.
		/// </summary>
		public void Channel1WriterHeaderQoffset(Common_Packetstructer.PacketInformation ADPDCL_Info)
		{
			// In lit mode every group has three members (D, S, L), which is why these calls use
			// larger format constants than the unlit ones.
			if (PMSystemClass.LitStatus == 1) 
			{	
				if (CommonLogSystem.ECGUnitType == 0)
				{
					if(PMSystemClass.MathOpStatus==1)
					{
						// In every call here the number after formatArg_ is one less than the
						// count of values passed. Here formatArg_7 takes eight cells, so adding or
						// removing a column means switching to the matching constant.
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_7, "Epoch Delta TS","D1", "S1","L1","QOffsetD1","QOffsetS1","QOffsetL1", ParseM2M2headerClass.OprEqn);
					}
					else
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D1", "S1","L1","QOffsetD1","QOffsetS1","QOffsetL1");
					}
				}
				else
				{
					if(PMSystemClass.MathOpStatus==1)
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_10, "Epoch Delta TS","D1", "S1","L1","QOffsetD1","QOffsetS1","QOffsetL1","uV_D1", "uV_S1","uV_L1",ParseM2M2headerClass.OprEqn);
					}
					else
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_9, "Epoch Delta TS","D1", "S1","L1","QOffsetD1","QOffsetS1","QOffsetL1","uV_D1", "uV_S1","uV_L1");
					}
				}
			} 
			else 
			{	
				// Example: not lit, ECGUnitType 0, MathOpStatus 1 and ECGFilterType 0 give Epoch
				// Delta TS, D1, S1, QOffsetD1, QOffsetS1 and the equation text, six cells for
				// formatArg_5.
				if(CommonLogSystem.ECGUnitType==0)
				{
					if(PMSystemClass.MathOpStatus==1)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_5, "Epoch Delta TS","D1", "S1","QOffsetD1","QOffsetS1", ParseM2M2headerClass.OprEqn);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_7, "Epoch Delta TS","D1", "S1","QOffsetD1","QOffsetS1", "Filtered D1","Filtered S1", ParseM2M2headerClass.OprEqn);
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, "Epoch Delta TS","D1", "S1","QOffsetD1","QOffsetS1");
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D1", "S1","QOffsetD1","QOffsetS1", "Filtered D1","Filtered S1");
						}
					}
				}
				else
				{
					if(PMSystemClass.MathOpStatus==1)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_7, "Epoch Delta TS","D1", "S1","QOffsetD1","QOffsetS1","uV_D1", "uV_S1",ParseM2M2headerClass.OprEqn);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_9, "Epoch Delta TS","D1", "S1","QOffsetD1","QOffsetS1","uV_D1", "uV_S1", "Filtered D1","Filtered S1",ParseM2M2headerClass.OprEqn);
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D1", "S1","QOffsetD1","QOffsetS1","uV_D1", "uV_S1");
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_8, "Epoch Delta TS","D1", "S1","QOffsetD1","QOffsetS1","uV_D1","uV_S1", "Filtered D1","Filtered S1");
						}
					}
				}
			}
		}
		/// <summary>
		/// Uses the same decision tree as Channel1WriterHeaderQoffset but without the QOffset
		/// columns. Neither header method reads QoffsetStatus, so the caller chooses between them.
		/// Channel1Writer does read QoffsetStatus, so the chosen header must agree with that flag
		/// for each row's cells to sit under the right names.
		/// </summary>
		public void Channel1WriterHeader(Common_Packetstructer.PacketInformation ADPDCL_Info)
		{
			if (PMSystemClass.LitStatus == 1) 
			{	
				if (CommonLogSystem.ECGUnitType == 0)
				{
					if(PMSystemClass.MathOpStatus==1)
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, "Epoch Delta TS","D1", "S1","L1", ParseM2M2headerClass.OprEqn);
					}
					else
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_3, "Epoch Delta TS","D1", "S1","L1");
					}
				}
				else
				{
					if(PMSystemClass.MathOpStatus==1)
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_7, "Epoch Delta TS","D1", "S1","L1","uV_D1", "uV_S1","uV_L1",ParseM2M2headerClass.OprEqn);
					}
					else
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D1", "S1","L1","uV_D1", "uV_S1","uV_L1");
					}
				}
			} 
			else 
			{	
				// Not lit: ECGFilterType is read only in this branch and places Filtered D1 and
				// Filtered S1 just before any equation cell.
				if(CommonLogSystem.ECGUnitType==0)
				{
					if(PMSystemClass.MathOpStatus==1)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_3, "Epoch Delta TS","D1", "S1", ParseM2M2headerClass.OprEqn);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_5, "Epoch Delta TS","D1", "S1", "Filtered D1","Filtered S1",ParseM2M2headerClass.OprEqn);
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							// Smallest possible header: three names, matching the three-value row
							// that Channel1Writer writes with formatArg_2.
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_2, "Epoch Delta TS","D1", "S1");
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, "Epoch Delta TS","D1", "S1", "Filtered D1","Filtered S1");
						}
					}
				}
				else
				{
					if(PMSystemClass.MathOpStatus==1)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_5, "Epoch Delta TS","D1", "S1","uV_D1", "uV_S1",ParseM2M2headerClass.OprEqn);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_7, "Epoch Delta TS","D1", "S1","uV_D1", "uV_S1", "Filtered D1","Filtered S1",ParseM2M2headerClass.OprEqn);
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, "Epoch Delta TS","D1", "S1","uV_D1", "uV_S1");
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D1", "S1","uV_D1","uV_S1", "Filtered D1","Filtered S1");
						}
					}
				}
			}
		}
		/// <summary>
		/// Unlike channel 1, the channel-2 header reads QoffsetStatus itself and never adds an
		/// equation column, because MathOpStatus is not read here. Columns keep the same order as
		/// channel 1: raw values, QOffset, uV, then Filtered. The Filtered columns appear only when
		/// not lit and ECGFilterType is non-zero.
		/// </summary>
		public void Channel2WriterHeader(Common_Packetstructer.PacketInformation ADPDCL_Info)
		{
			if (PMSystemClass.LitStatus == 1) 
			{
				if(PMSystemClass.QoffsetStatus==1)
				{
					if (CommonLogSystem.ECGUnitType == 0)
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D2", "S2","L2","QOffsetD2","QOffsetS2","QOffsetL2");
					}
					else
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_9, "Epoch Delta TS","D2", "S2","L2","QOffsetD2","QOffsetS2","QOffsetL2","uV_D2", "uV_S2","uV_L2");
					}
				}
				else
				{
					if (CommonLogSystem.ECGUnitType == 0)
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_3, "Epoch Delta TS","D2", "S2","L2");
					}
					else
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D2", "S2","L2","uV_D2", "uV_S2","uV_L2");
					}
				}
			} 
			else 
			{	
				// Not lit: only D2 and S2 appear, each group has two members, and the filtered
				// pair comes last when ECGFilterType is non-zero.
				if(PMSystemClass.QoffsetStatus==1)
				{
					if(CommonLogSystem.ECGUnitType==0)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, "Epoch Delta TS","D2", "S2","QOffsetD2","QOffsetS2");
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D2", "S2","QOffsetD2","QOffsetS2", "Filtered D2","Filtered S2");
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D2", "S2","QOffsetD2","QOffsetS2","uV_D2", "uV_S2");
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_8, "Epoch Delta TS","D2", "S2","QOffsetD2","QOffsetS2","uV_D2","uV_S2", "Filtered D2","Filtered S2");
						}
					}
				}
				else
				{
					if(CommonLogSystem.ECGUnitType==0)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_2, "Epoch Delta TS","D2", "S2");
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, "Epoch Delta TS","D2", "S2","Filtered D2","Filtered S2");
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, "Epoch Delta TS","D2", "S2","uV_D2", "uV_S2");
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, "Epoch Delta TS","D2", "S2","uV_D2","uV_S2", "Filtered D2","Filtered S2");
						}
					}
				}
			}
		}
		/// <summary>
		/// Writes one channel-1 sample row in the header's column order: Timestamp, Dark, Signal,
		/// then Lit in lit mode only, then the QOffset, unit-converted and filtered values that the
		/// flags select. The QOffset group depends on QoffsetStatus. Arguments that the chosen
		/// branch does not write have no effect, so callers may pass null for them.
		/// </summary>
		public void Channel1Writer(Common_Packetstructer.PacketInformation ADPDCL_Info,double? Timestamp,int? Dark,int? Signal,int? Lit,
			double? QoffsetD,double? QoffsetS,double? QoffsetL,double? UnitDataD,double? UnitDataS,double? UnitDataL,double? MathOp,double? FilteredD,double? FilteredS,double? FilteredL)
		{
			// Lit mode writes Lit and the three-value QOffset and uV groups, and leaves out the
			// filtered values whatever ECGFilterType holds.
			if (PMSystemClass.LitStatus == 1) 
			{
				if (CommonLogSystem.ECGUnitType == 0)
				{	
					if(PMSystemClass.QoffsetStatus==1)
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,Lit,QoffsetD ,QoffsetS ,QoffsetL);
					}
					else
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_3, Timestamp, Dark, Signal,Lit);
					}
				}
				else
				{
					if(PMSystemClass.QoffsetStatus==1)
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_9, Timestamp, Dark, Signal,Lit,QoffsetD ,QoffsetS ,QoffsetL ,UnitDataD,UnitDataS,UnitDataL);
					}
					else
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,Lit,UnitDataD,UnitDataS,UnitDataL);
					}
				}
			} 
			else 
			{	
				// Not lit: Lit and QoffsetL are not written even when they hold values, and
				// ECGFilterType alone decides whether FilteredD and FilteredS end the row.
				if(CommonLogSystem.ECGUnitType==0)
				{
					if(PMSystemClass.QoffsetStatus==1)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal,QoffsetD,QoffsetS);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,QoffsetD,QoffsetS,FilteredD,FilteredS);
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_2, Timestamp, Dark, Signal);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal,FilteredD,FilteredS);
						}
					}
				}
				else
				{
					if(PMSystemClass.QoffsetStatus==1)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,QoffsetD,QoffsetS,UnitDataD,UnitDataS );
						}
						else
						{
							// Example: LitStatus 0, ECGUnitType 1, QoffsetStatus 1 and
							// ECGFilterType 1 give nine cells, Timestamp through FilteredS. These
							// match the nine names of Channel1WriterHeaderQoffset when
							// MathOpStatus is 0.
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_8, Timestamp, Dark, Signal,QoffsetD,QoffsetS,UnitDataD,UnitDataS,FilteredD,FilteredS);
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal,UnitDataD,UnitDataS);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,UnitDataD,UnitDataS,FilteredD,FilteredS);
						}
					}
				}
			}
		}
		/// <summary>
		/// Has the same branches and cell order as Channel1Writer and writes to whichever file
		/// ADPDCL_Info holds. Its rows line up with Channel2WriterHeader because both read
		/// LitStatus, QoffsetStatus, ECGUnitType and ECGFilterType in matching combinations.
		/// </summary>
		public void Channel2Writer(Common_Packetstructer.PacketInformation ADPDCL_Info,double? Timestamp,int? Dark,int? Signal,int? Lit,
			double? QoffsetD,double? QoffsetS,double? QoffsetL,double? UnitDataD,double? UnitDataS,double? UnitDataL,double? MathOp,double? FilteredD,double? FilteredS,double? FilteredL)
		{
			if (PMSystemClass.LitStatus == 1) 
			{
				if (CommonLogSystem.ECGUnitType == 0)
				{	
					if(PMSystemClass.QoffsetStatus==1)
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,Lit,QoffsetD ,QoffsetS ,QoffsetL);
					}
					else
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_3, Timestamp, Dark, Signal,Lit);
					}
				}
				else
				{
					if(PMSystemClass.QoffsetStatus==1)
					{
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_9, Timestamp, Dark, Signal,Lit,QoffsetD ,QoffsetS ,QoffsetL ,UnitDataD,UnitDataS,UnitDataL);
					}
					else
					{
						// Example: lit, ECGUnitType 1 and QoffsetStatus 0 give seven cells:
						// Timestamp, Dark, Signal, Lit and the three uV values. These match the
						// seven-name lit header without QOffset.
						ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,Lit,UnitDataD,UnitDataS,UnitDataL);

					}
				}
			} 
			else 
			{	
				// Not lit: Lit, QoffsetL, UnitDataL and FilteredL are not written in any of the
				// four combinations below.
				if(CommonLogSystem.ECGUnitType==0)
				{
					if(PMSystemClass.QoffsetStatus==1)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal,QoffsetD,QoffsetS);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,QoffsetD,QoffsetS,FilteredD,FilteredS);
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_2, Timestamp, Dark, Signal);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal,FilteredD,FilteredS);
						}
					}
				}
				else
				{
					if(PMSystemClass.QoffsetStatus==1)
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,QoffsetD,QoffsetS,UnitDataD,UnitDataS);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_8, Timestamp, Dark, Signal,QoffsetD,QoffsetS,UnitDataD,UnitDataS,FilteredD,FilteredS);
						}
					}
					else
					{
						if(CommonLogSystem.ECGFilterType==0)
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_4, Timestamp, Dark, Signal,UnitDataD,UnitDataS);
						}
						else
						{
							ADPDCL_Info.FileCsvWrite.WriteLine (Common_Packetstructer.formatArg_6, Timestamp, Dark, Signal,UnitDataD,UnitDataS,FilteredD,FilteredS);
						}
					}
				}
			}
		}
	}
}
