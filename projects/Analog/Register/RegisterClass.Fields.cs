using System;
using System.Collections.Generic;
using System.ComponentModel;
using Analog.ASICBridge;

// Description:	This .cs file emplements the RegisterClass class for registers and variables
//				FUNCTIONAL SUMMARY:
//				(1) It defines constants for bit position
//				(2) Read(), Write() and WriteBit() methods act on the rigidly defined members, regDict/regDictTemp.

namespace Analog.Register {
	/// <summary>
	/// This class manages registers and variables.
	/// Methods are provided to read the values from a device and to write the values to a device.
	/// Members regDict indicates the registers/varibales and values for these registers/variables.
	/// Note: a register is 16 bits wide and starts at an address that is divisible by 2
	/// </summary>
	
	[Serializable()]
	public sealed partial class RegisterClass {
		/// <summary>
		/// Bit indices for a register value; a register is 16 bits wide, so valid positions run
		/// from 0 to 15.
		/// </summary>
		public const int BIT_POSITION_0    = 0;		/// <summary>Constant that indicates bit position 0 of a register/variable value</summary>
		public const int BIT_POSITION_1    = 1;
		public const int BIT_POSITION_2    = 2;
		public const int BIT_POSITION_3    = 3;
		public const int BIT_POSITION_4    = 4;
		public const int BIT_POSITION_5    = 5;
		public const int BIT_POSITION_6    = 6;
		public const int BIT_POSITION_7    = 7;
		public const int BIT_POSITION_8    = 8;
		public const int BIT_POSITION_9    = 9;
		public const int BIT_POSITION_10   = 10;
		public const int BIT_POSITION_11   = 11;
		public const int BIT_POSITION_12   = 12;
		public const int BIT_POSITION_13   = 13;
		public const int BIT_POSITION_14   = 14;
		public const int BIT_POSITION_15   = 15;

		/// <summary>
		/// Static, so every RegisterClass instance shares one bridge for device access; replacing
		/// it affects all instances.
		/// </summary>
		private static IASICBridgeInterface			m_bridgesMEF;			/// <summary>MEF interface for accessing bridge DLL functions</summary>

		/// <summary>
		/// Keyed by register or variable address, with the value stored as an int.
		/// </summary>
		public	Dictionary<int, int>				regDict;				/// <summary>Dictionary that holds registers/variables of the device</summary>
		public	Dictionary<int, int>				regDictTemp;			/// <summary>Temporary dictionary that holds registers/variables of the device</summary>
		/// <summary>
		/// Parallel arrays: the same index in cache_start, cache_width and cache_read_only
		/// describes one cached block, so all three must keep equal length and order.
		/// </summary>
		public ushort[]								cache_start;            /// <summary>Address of starting register</summary>
		public ushort[]								cache_width;			/// <summary>Contains the width of the block that is cached in regDict</summary>
		/// <summary>
		/// One flag per cached block, matched by index to cache_start.
		/// </summary>
		public bool[]								cache_read_only;		// Addresses can be declared read_only
	}
}
