/*
 * Defines signal-name tables for inputs and outputs, a lookup from signal names to contact codes,
 * and the read-only monitor items for current and alarm-time status. Inputs and Outputs each hand
 * the Signals base a 25-entry name array along with the byte list and enabled I/O count.
 * GetContactNo maps a name, with asterisks removed, to its code in a fixed table. BasicInfos and
 * StatusAlarmInfos each fill themselves with three MonitorItem entries for position, speed and
 * force.
 */
using SELLEZO.p5069_62.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.p5069_62.Apl
{
	#region signal infomations

	/// <summary>
	/// Inputs
	/// </summary>
	internal class Inputs : Signals
	{
		protected override string[] Name
		{
			get
			{
				// A fresh 25-entry array is built on every read, so changing a returned array does
				// not affect later reads; empty strings mark unnamed slots and "IN(n)" sits at
				// indexes 1 and 20.
				return new string[]{"-", "IN(n)", "HOLD", "SVON", "DRIVE", "RESET", "SETUP", "JOG-", "JOG+", "FLGTH", 
									"MODE", "WRST", "EMS", "TL", "CLR", string.Empty, string.Empty, string.Empty, 
									string.Empty, string.Empty, "IN(n)", "STUDY", string.Empty, string.Empty, string.Empty};
			}
		}
		public Inputs(List<byte> list, int enabledIoNum) : base(list, enabledIoNum)
		{
		}
	}

	/// <summary>
	/// Outputs
	/// </summary>
	internal class Outputs : Signals
	{
		protected override string[] Name
		{
			get
			{
				// Also 25 entries, matching the input table's length, with "OUT(n)" at indexes 1
				// and 20.
				return new string[]{"-", "OUT(n)", "BUSY", "SVRE", "SETON", "INP", "AREA", "WAREA", "ESTOP", "ALARM", 
									"JOGM", "JOGP", "MODE", "WREND", "LS", "TLOUT", "WARNING", string.Empty, string.Empty, string.Empty, 
									"OUT(n)", "READY", "STUDY_OUT", string.Empty, string.Empty};
			}
		}
		public Outputs(List<byte> list, int enabledIoNum) : base(list, enabledIoNum)
		{
		}
	}

	#endregion

	internal static class MonitorSerialIO
	{
		#region API for Serial

		public static uint GetContactNo(string name)
		{
			// Every asterisk is stripped first, so "*HOLD" and "HOLD" both resolve to 0x68; a null
			// name throws here.
			string baseName = name.Replace("*", string.Empty);

			if (IOList.ContainsValue(baseName))
			{
				// JOG-, JOG+ and MODE each appear under both an output code and an input code (for
				// example 0x50 and 0x6D), so which key comes back depends on the dictionary's
				// enumeration order.
				return IOList.FirstOrDefault((i) => i.Value == baseName).Key;
			}

			// Zero is not a key in the table, so it serves as the not-found result.
			return 0;
		}

		#endregion

		#region Private definition

		/// <summary>
		/// Codes 0x40 to 0x57 hold output names and codes 0x60 to 0x73 hold input names; 0x56 has
		/// no entry.
		/// </summary>
		private static Dictionary<uint, string> IOList = new Dictionary<uint, string>()
				{
					{ 0x40, "OUT0" },
					{ 0x41, "OUT1" },
					{ 0x42, "OUT2" },
					{ 0x43, "OUT3" },
					{ 0x44, "OUT4" },
					{ 0x45, "OUT5" },
					{ 0x46, "OUT6" },
					{ 0x47, "OUT7" },

					{ 0x48, "BUSY" },
					{ 0x49, "SVRE" },
					{ 0x4A, "SETON" },
					{ 0x4B, "INP" },
					{ 0x4C, "AREA" },
					{ 0x4D, "WAREA" },
					{ 0x4E, "ESTOP" },
					{ 0x4F, "ALARM" },
					{ 0x50, "JOG-" },
					{ 0x51, "JOG+" },
					{ 0x52, "MODE" },
					{ 0x53, "WREND" },
					{ 0x54, "READY" },
					{ 0x55, "STUDY_OUT" },
					{ 0x57, "WARNING" },                    

					{ 0x60, "IN0" },
					{ 0x61, "IN1" },
					{ 0x62, "IN2" },
					{ 0x63, "IN3" },
					{ 0x64, "IN4" },
					{ 0x65, "IN5" },
					{ 0x66, "IN6" },
					{ 0x67, "IN7" },

					{ 0x68, "HOLD" },
					{ 0x69, "SVON" },
					{ 0x6A, "DRIVE" },
					{ 0x6B, "RESET" },
					{ 0x6C, "SETUP" },
					{ 0x6D, "JOG-" },
					{ 0x6E, "JOG+" },
					{ 0x6F, "FLGTH" },
					{ 0x70, "MODE" },
					{ 0x71, "WREST" },
					{ 0x72, "EMS" },
					{ 0x73, "STUDY" }
				};

		#endregion
	}

	#region MONITOR infomations

	/// <summary>
	/// Monitor Item
	/// </summary>
	internal class MonitorItem : Parameter
	{
		#region Properties

		/// <summary>
		/// Get monitor display
		/// </summary>
		public string Display
		{
			get
			{
				// Joins StrCtrl and CurrentUnit, both inherited from Parameter, with a single
				// space.
				return StrCtrl + " " + CurrentUnit;
			}           
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Monitor Item (default)
		/// </summary>
		internal MonitorItem()
			: base()
		{
		}

		/// <summary>
		/// Monitor Item (create from Parameter)
		/// </summary>
		/// <param name="parameter"></param>
		internal MonitorItem(Parameter parameter)
		{
			// Only these ten properties are copied; nothing else on the source Parameter is
			// carried over here.
			ID = parameter.ID;
			Parent = parameter.Parent;
			WordAddress = parameter.WordAddress;
			Text = parameter.Text;
			Info = parameter.Info;
			Unit = parameter.Unit;
			Attribute = parameter.Attribute;
			Length = parameter.Length;
			Bit = parameter.Bit;
			Shift = parameter.Shift;
		}
		#endregion
	}
	/// <summary>
	/// Monitor Information for Basic
	/// </summary>
	internal class BasicInfos : StatusInfos
	{
		#region Constructor

		internal BasicInfos(BaseParameters parent) : base(parent)
		{
			// Capacity is sized to the number of BasicStatusContents values, while only three
			// items are added below.
			Capacity = Enum.GetValues(typeof(BasicStatusContents)).Length;

			AddRange(new List<MonitorItem>() 
			{
				new MonitorItem()
				{
					// Text and Unit list English first, then Japanese. Position is the only SDW
					// item, and the next address skips 9001. A null UnitMark gives position an
					// empty unit and gives speed just "/s" through string concatenation.
					ID = 1,
					Parent = parent,
					WordAddress = "9000",
					Text = new List<string>() { "Position", "現在位置" },
					Unit = new List<string>() { Resources.UnitMark ?? "", Resources.UnitMark ?? "" },
					Attribute = Attributes.ReadOnly,
					Length = Length.SDW,
					Bit = 256,
					Shift = 0.01m
				},
				new MonitorItem()
				{
					ID = 2,
					Parent = parent,
					WordAddress = "9002",
					Text = new List<string>() { "Speed", "現在速度" },
					Unit = new List<string>() { Resources.UnitMark + "/s", Resources.UnitMark + "/s" },
					Attribute = Attributes.ReadOnly,
					Length = Length.W,
					Bit = 128,
					Shift = 1.0m
				},
				new MonitorItem()
				{
					ID = 3,
					Parent = parent,
					WordAddress = "9003",
					Text = new List<string>() { "Force", "現在推力" },
					Unit = new List<string>() { "%", "%" },
					Attribute = Attributes.ReadOnly,
					Length = Length.W,
					Bit = 128,
					Shift = 1.0m
				}
			}
			);
		}

		#endregion
	}

	/// <summary>
	/// Alarm Information
	/// </summary>
	internal class StatusAlarmInfos : StatusInfos
	{
		#region Constructor

		internal StatusAlarmInfos(BaseParameters parent) : base(parent)
		{
			AddRange(new List<MonitorItem>() 
			{
				new MonitorItem()
				{
					// These items use the same lengths, Bit and Shift values as BasicInfos but
					// have no WordAddress, and this class sets no Capacity.
					ID = 1,
					Parent = parent,                    
					Text = new List<string>() { "Alarm position", "アラーム発生時位置" },
					Unit = new List<string>() { Resources.UnitMark ?? "", Resources.UnitMark ?? "" },
					Attribute = Attributes.ReadOnly,
					Length = Length.SDW,
					Bit = 256,
					Shift = 0.01m
				},
				new MonitorItem()
				{
					ID = 2,
					Parent = parent,                    
					Text = new List<string>() { "Alarm speed", "アラーム発生時速度" },
					Unit = new List<string>() { Resources.UnitMark + "/s", Resources.UnitMark + "/s" },
					Attribute = Attributes.ReadOnly,
					Length = Length.W,
					Bit = 128,
					Shift = 1.0m
				},
				new MonitorItem()
				{
					ID = 3,
					Parent = parent,
					Text = new List<string>() { "Alarm force", "アラーム発生時推力" },
					Unit = new List<string>() { "%", "%" },
					Attribute = Attributes.ReadOnly,
					Length = Length.W,
					Bit = 128,
					Shift = 1.0m
				}
			}
			);
		}

		#endregion
	}

	#endregion   
}
