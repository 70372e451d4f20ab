/*
 * Defines script steps that act on a V15 network connection: a timed delay with optional
 * reconnect, an MDC blank-display request, a ping and an add-to-schedule request, plus an enum and
 * plain holder classes with no behaviour. Every Execute here first returns without logging if
 * frmMain.cancellationPending is set. Otherwise it performs its network call and builds a Log that
 * FireLog hands on. The Log is pink with the error name on failure, or green with "OK" on success,
 * and carries the step's parameters as details.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AutomatedScriptUtility
{
	public enum RTDDataType
	{
		TEXT,
		FILE
	}

	/// <summary>
	/// Waits for a set time while still responding to cancellation, then can drop and re-establish
	/// the connection.
	/// </summary>
	public class DelayCommand : Command
	{
		
		int ms = 0;
		/// <summary>
		/// When true, Execute calls Disconnect then Connect after the wait, and the Connect result
		/// decides the logged outcome.
		/// </summary>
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

		public DelayCommand(int milliSeconds)
		{
			this.MilliSeconds = milliSeconds;
		}

		public DelayCommand(int milliSeconds, bool reconnect)
		{
			this.MilliSeconds = milliSeconds;
			this.Reconnect = reconnect;
		}

		public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
		{
			if (frmMain.cancellationPending)
				return;
			string commName = this.CommName;
			// The deadline is fixed once, so time spent in each Sleep call never stretches the
			// total wait.
			DateTime end = DateTime.Now.AddMilliseconds(this.MilliSeconds);
			while (DateTime.Now < end && !frmMain.cancellationPending)
			{
				// Sleeps in slices of at most 50 ms so a cancellation is noticed quickly; for 120
				// ms this sleeps 50, 50, then 20. The cast truncates, so 0.4 ms left gives 0,
				// which Math.Max raises to 1 to keep the loop moving.
				Thread.Sleep(Math.Max(1, Math.Min(50, (int)(end - DateTime.Now).TotalMilliseconds)));
			}
			// Reset so that a delay without reconnect is always logged as OK.
			iError = V15NetLib.V15NetError.NO_ERROR;
			// A cancellation during the wait skips the reconnect, but the step is still logged.
			if (this.Reconnect && !frmMain.cancellationPending)
			{
				network.Disconnect();
				iError = network.Connect();
			}
			Log e;
			if (iError != V15NetLib.V15NetError.NO_ERROR)
				e = new Log(iError.ToString(), "Delay", Color.LightPink, DateTime.Now, commName, "Milliseconds: " + this.MilliSeconds.ToString() + "\nReconnect: " + this.Reconnect.ToString());
			else
				e = new Log("OK", "Delay", Color.LightGreen, DateTime.Now, commName, "Milliseconds: " + this.MilliSeconds.ToString() + "\nReconnect: " + this.Reconnect.ToString());
			this.FireLog(e);
		}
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

	public class MDCBlankDisplay : Command
	{
		public MDCBlankDisplay(byte address)
		{
			this.DisplayAddress = address;
		}

		public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
		{
			if (frmMain.cancellationPending)
				return;
			string commName = this.CommName;
			// The returned code alone decides whether the pink or the green entry is built.
			iError = network.MdcBlankDisplay(this.DisplayAddress);
			Log e;
			if (iError != V15NetLib.V15NetError.NO_ERROR)
				e = new Log(iError.ToString(), "MDC Blank Display", Color.LightPink, DateTime.Now, commName, "Address: " + this.DisplayAddress.ToString());
			else
				e = new Log("OK", "MDC Blank Display", Color.LightGreen, DateTime.Now, commName, "Address: " + this.DisplayAddress.ToString());
			this.FireLog(e);
		}
	}

	public class Ping : Command
	{
		public Ping(byte address)
		{
			this.DisplayAddress = address;
		}

		public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
		{
			if (frmMain.cancellationPending)
				return;
			string commName = this.CommName;
			// Filled by network.Ping through ref, and shown in the details only when the ping
			// succeeds.
			int responseTime = 0;
			iError = network.Ping(this.DisplayAddress, ref responseTime);
			Log e;
			if (iError != V15NetLib.V15NetError.NO_ERROR)
				e = new Log(iError.ToString(), "Ping", Color.LightPink, DateTime.Now, commName, "Address: " + this.DisplayAddress.ToString());
			else
				e = new Log("OK", "Ping", Color.LightGreen, DateTime.Now, commName, "Address: " + this.DisplayAddress.ToString() + "\nResponse time: " + responseTime.ToString() + " ms");
			this.FireLog(e);
		}
	}

	public class MDCSetModuleMapping
	{
	}

	public class MDCGetBroadcastAddresses
	{
		public string DisplayAddress = "00000";
	}

	/// <summary>
	/// Holds every argument for one schedule entry and passes them unchanged, in constructor order,
	/// to MdcAddToSchedule.
	/// </summary>
	public class MDCAddToSchedule : Command
	{
		public V15NetLib.ScheduleEventType ScheduleEvent;
		public DateTime DateOn;
		public DateTime DateOff;
		public byte Days;
		public string MessageName = "";
		public V15NetLib.DimmingType DimmingType;
		public byte Level = 0;
		public bool EraseMessageWhenFinished = false;

		public MDCAddToSchedule(byte address, bool eraseMessageWhenFinished, V15NetLib.ScheduleEventType scheduleEvent, DateTime dateOn, DateTime dateOff, byte days, string messageName, V15NetLib.DimmingType dimmingType, byte level)
		{
			this.DisplayAddress = address;
			this.EraseMessageWhenFinished = eraseMessageWhenFinished;
			this.ScheduleEvent = scheduleEvent;
			this.DateOn = dateOn;
			this.DateOff = dateOff;
			this.Days = days;
			this.MessageName = messageName;
			this.DimmingType = dimmingType;
			this.Level = level;
		}

		public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
		{
			if (frmMain.cancellationPending)
				return;
			string commName = this.CommName;
			iError = network.MdcAddToSchedule(this.DisplayAddress, this.EraseMessageWhenFinished, this.ScheduleEvent, this.DateOn, this.DateOff, this.Days, this.MessageName, this.DimmingType, this.Level);
			// Built before the branch so both the failure and the success entries carry the same
			// full parameter list.
			string details = "Address: " + this.DisplayAddress.ToString() + "\nEvent: " + this.ScheduleEvent.ToString() + "\nDate on: " + this.DateOn.ToString() + "\nDate off: " + this.DateOff.ToString()
				+ "\nDays: " + this.Days.ToString() + "\nMessage name: " + this.MessageName + "\nDimming type: " + this.DimmingType.ToString() + "\nDimming level: " + this.Level.ToString()
				+ "\nErase message when finished: " + this.EraseMessageWhenFinished.ToString();
			Log e;
			if (iError != V15NetLib.V15NetError.NO_ERROR)
				e = new Log(iError.ToString(), "MDC Add To Schedule", Color.LightPink, DateTime.Now, commName, details);
			else
				e = new Log("OK", "MDC Add To Schedule", Color.LightGreen, DateTime.Now, commName, details);
			this.FireLog(e);
		}
	}
}
