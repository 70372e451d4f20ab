using System.Windows.Forms;

namespace AutomatedScriptUtility
{
	public class M2Authenticate
	{
		string AccessPassword = "0000000";
		bool AsHex = false;
		int Timeout = 30;
		bool ShowEventMessage = false;

		public bool SendAsHash
		{
			get{return AsHex;}
			set{AsHex = value;}
		}

		public string Password
		{
			get{return AccessPassword;}
			set{AccessPassword = value;}
		}

		public int AccessTimeout
		{
			get{return Timeout;}
			set{Timeout = value;}
		}

		public string DisplayAddress
		{
			get{return DeviceAddress;}
			set{DeviceAddress = value;}
		}

		string DeviceAddress = "00000";
	}

	public class DelayCommand
	{
		
		int ms = 0;
		bool reconnect = false;
		bool showTickCount = false;
		public bool Reconnect
		{
			get{return reconnect;}
			set{reconnect = value;}
		}

		public bool ShowTickCount
		{
			get{return showTickCount;}
			set{showTickCount = value;}
		}

		public int MilliSeconds
		{
			get{return ms;}
			set{ms = value;}
		}
	}

	public class MDCStartCounter
	{
		public string DisplayAddress = "00000";
		public int TimerID = 0;
		public bool Reset = true;
	}

	public class MDCStopCounter
	{
		public string DisplayAddress = "00000";
		public int TimerID = 0;
	}

	public class MDCSetCounter
	{
		public string DisplayAddress = "00000";
		public int Timer = 0;
		public int EventType = 0;
		public int Option = 0;
		public int CountType = 0;
		public int RTDOffset = 0;
		public int Justification = 0;
		public int CountInterval = 0;
		public string MessageName = "";
		public int StartValue = 0;
		public int EndValue = 0;
		public int CountValue = 0;
	}

	public class MDCSetDimming
	{
		public string DisplayAddress = "00000";
		public V15NetLib.DimmingType Type = V15NetLib.DimmingType.Manual;
		public int DimmingLevel = 100;

	}

	public class MDCRunMessage
	{
		public string DisplayAddress = "00000";
		public string MessageName = "";
		public bool RunImmediately = true;
		public int RunTimes;
	}

	public class MDCStopMessage
	{
		public string DisplayAddress = "00000";
		public string MessageName = "";
	}

	public class MDCDeleteFile
	{
		public string DisplayAddress = "00000";
		public string FileName = "";
	}

	public class MDCDelete
	{
		public string DisplayAddress = "00000";
		public string FileName = "";
	}

	public class MDCResetDisplay
	{
		public string DisplayAddress = "00000";
		public bool ClearMemory = false;
		public int Retries = 3;
	}

	public class MDCGetStatus
	{
		public string DisplayAddress = "00000";
	}

	public class MDCGetMessageList
	{
		public string DisplayAddress = "00000";
	}

	public class MDCGetMessage
	{
		public string DisplayAddress = "00000";
		public string MessageName = "";
		public string FileName = "GetMessage.xml";
	}

	public class MDCRemoveMessage
	{
		public string DisplayAddress = "00000";
		public string MessageName = "";
	}

	public class MDCGetGraphicList
	{
		public string DisplayAddress = "00000";
	}

	public class MDCGetGraphic
	{
		public string DisplayAddress = "00000";
		public string GraphicName = "";
		public string FileName = "GetGraphic.xxx";
		public int Height = 256;
		public int Width = 256;
	}

	public class MDCRemoveGraphic
	{
		public string DisplayAddress = "00000";
		public string GraphicName = "";
	}

	public class MDCBlankDisplay
	{
		public string DisplayAddress = "00000";
	}

	public class MDCSetConfiguration
	{
		public string DisplayAddress = "00000";
		public string DisplayName = "";
		public string Param1 = "";
		public string Param2 = "";
		public string Param3 = "";
		public V15NetLib.DisplayColor DisplayColor = V15NetLib.DisplayColor.Green;
		public V15NetLib.CommProtocol Com2Protocol = V15NetLib.CommProtocol.DataSource;
		public string Com2Param = "";
		public int Retries = 3;
	}

	public class MDCSetTime
	{
		public string DisplayAddress = "00000";
		public string Time = "080000";
		public bool UseCurrentTime = true;
	}
	public class Ping
	{
		public string DisplayAddress = "00000";
	}

	public class MDCTestPattern
	{
		public string DisplayAddress = "00000";
		public string Pattern = "00";
	}

	public class MDCSetDefaultMessage
	{
		public string DisplayAddress = "00000";
		public string MessageName = "";
		public V15NetLib.Mode Mode = V15NetLib.Mode.Append;
	}

	public class MDCSendMessage
	{
		public string DisplayAddress = "00000";
		public string FileName = "";
		public string DestFileName = "";
	}

	public class MDCSetSerialNumber
	{
		public string DisplayAddress = "00000";
		public string SerialNumber = "00000";
	}

	public class MDCSendRTD
	{
		public string DisplayAddress = "00000";
		public string Data = "";
		public int Offset = 0;
		public int Length;
		public RTDType RTDType = RTDType.Text;
		public string DataFilePath = "";
	}

	public class MDCSendGraphic
	{
		public V15NetLib.DisplayColor DisplayColor = V15NetLib.DisplayColor.Green;
		public string DisplayAddress = "00000";
		public string FileName = "";
		public int Width = 256;
		public int Height = 256;
	}

	public class MDCSetModuleMapping
	{
	}
	public class MDCSetLineFrequencyMode
	{
		public string DisplayAddress = "00000";
		public LineFrequencyMode Mode = LineFrequencyMode.Auto;
	}

	public class MDCGetBroadcastAddresses
	{
		public string DisplayAddress = "00000";
	}

	public class MDCSetSoftwareAddress
	{
		public string DisplayAddress = "00000";
		public string SoftwareAddress = "";
	}

	public class MDCStopSchedule
	{
		public string DisplayAddress = "00000";
		public bool AutoDelete = true;
	}

	public class MDCRunSchedule
	{
		public string DisplayAddress = "00000";
		public V15NetLib.ScheduleOption Option = V15NetLib.ScheduleOption.OneTime;
	}

	public class MDCSetTemperatureOffset
	{
		public string DisplayAddress = "00000";
		public float Offset = 0f;
	}

	public class MDCSendSchedule
	{
		public string DisplayAddress = "00000";
		public string FileName = "";
		public V15NetLib.ScheduleOption Mode = V15NetLib.ScheduleOption.OneTime;
	}

	public class MDCAddToSchedule
	{
		public string DisplayAddress = "00000";
		public string ScheduleEvent = "00000";
		public string DateOn = "000101";
		public string DateOff = "000101";
		public string Days = "0000000";
		public string MessageName = "";
		public V15NetLib.DimmingType DimmingType = V15NetLib.DimmingType.Manual;
		public int Level = 0;
		public bool EraseMessageWhenFinished = false;
	}
}
