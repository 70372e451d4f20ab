// Stand-in for the unavailable display library V15NetLib: it plays the displays in memory.
// No port or socket is opened. The displays that answer are named by the environment variable
// V15_DISPLAY_ADDRESSES (comma-separated, default "1"); each keeps its state for the life of the process,
// shared by every V15NetworkClass configured for the same endpoint ("COM<n>" or "host:port").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace V15NetLib
{
    internal class Item
    {
        public string Name;
        public DateTime Time;
        public byte[] Data;
        public short Height;
        public short Width;
        public DisplayColor Color;
    }

    internal class Entry
    {
        public int Id;
        public string Name;
    }

    internal class Counter
    {
        public int Start;
        public int Value;
        public bool Running;
    }

    internal class Display
    {
        public const int TotalMemory = 4194304;
        public const int TotalVolatileMemory = 65536;
        public const short Width = 96;
        public const short Height = 32;
        public static readonly string[] ColorNames = { "Monochrome", "Tricolor", "RGB" };
        public static readonly int[] ColorDepths = { 1, 2, 24 };
        public static readonly ClockSource[] Clocks = { ClockSource.CLOCK_AUTO, ClockSource.CLOCK_50HZ, ClockSource.CLOCK_60HZ };

        public Dictionary<string, Item> Files = new Dictionary<string, Item>();
        public Dictionary<string, Item> Messages = new Dictionary<string, Item>();
        public Dictionary<string, Item> Graphics = new Dictionary<string, Item>();
        public Dictionary<string, Item> Schedules = new Dictionary<string, Item>();
        public List<Entry> Playlist = new List<Entry>();
        public List<string> ScheduleEntries = new List<string>();
        public Dictionary<byte, Counter> Counters = new Dictionary<byte, Counter>();
        public List<byte> Broadcast = new List<byte>();
        public StringBuilder Rtd = new StringBuilder();
        public int NextId = 1;
        public string RunningMessage = "";
        public int RunningId;
        public short Frame;
        public string Schedule = "";
        public bool ScheduleRunning;
        public string DefaultMessage = "";
        public TimeSpan M2Clock;
        public TimeSpan MdcClock;
        public DateTime LastReset = DateTime.Now;
        public DimmingType Dimming = DimmingType.DIM_AUTO;
        public short Level = 100;
        public DisplayMode Mode = DisplayMode.MODE_NORMAL;
        public M2DisplayTestPattern M2Pattern;
        public MdcDisplayTestPattern MdcPattern = MdcDisplayTestPattern.MdcDisplayTestPattern_StopPattern;
        public bool Blank;
        public string Password;
        public short AccessTimeout;
        public int BaudRate = 9600;
        public bool OverrideRate;
        public string Name;
        public short Param1;
        public short Param2;
        public short Param3;
        public DisplayColor Color = DisplayColor.COLORTECH_MONOCHROME;
        public Com2Protocol Com2Protocol;
        public short Com2Param;
        public int Serial;
        public short TemperatureOffset;
        public LineFrequencyMode LineFrequency;
        public bool FirmwareErased;
        public byte[] Firmware;

        public Display(byte address)
        {
            this.Name = "Display " + address;
        }

        public int BytesStored
        {
            get { return new[] { Files, Messages, Graphics, Schedules }.SelectMany(s => s.Values).Sum(i => i.Data.Length); }
        }

        public V15NetError Put(Dictionary<string, Item> store, string name, DateTime time, object data, short height, short width, DisplayColor color)
        {
            byte[] bytes = data as byte[];
            if (string.IsNullOrEmpty(name) || bytes == null)
                return V15NetError.cV15NErr_InvalidArgument;
            if (this.BytesStored + bytes.Length > TotalMemory)
                return V15NetError.cV15NErr_OperationFailed;
            store[name] = new Item { Name = name, Time = time, Data = (byte[])bytes.Clone(), Height = height, Width = width, Color = color };
            return V15NetError.NO_ERROR;
        }

        public static V15NetError Get(Dictionary<string, Item> store, string name, out object data)
        {
            Item item;
            data = store.TryGetValue(name ?? "", out item) ? item.Data.Clone() : null;
            return data != null ? V15NetError.NO_ERROR : V15NetError.cV15NErr_NotFound;
        }

        public static V15NetError Remove(Dictionary<string, Item> store, string name)
        {
            return store.Remove(name ?? "") ? V15NetError.NO_ERROR : V15NetError.cV15NErr_NotFound;
        }

        public Entry Find(string name, int id)
        {
            return this.Playlist.Find(e => e.Id == id) ?? this.Playlist.Find(e => e.Name == name);
        }

        public void Run(string name, int id, short frame)
        {
            this.RunningMessage = name;
            this.RunningId = id;
            this.Frame = frame;
            this.Blank = false;
        }

        public void Stop()
        {
            this.Run("", 0, 0);
        }

        public V15NetError WriteRtd(short offset, short length, string data)
        {
            if (offset < 0 || length < 0 || offset + length > TotalVolatileMemory)
                return V15NetError.cV15NErr_InvalidArgument;
            if (this.Rtd.Length < offset + length)
                this.Rtd.Append(' ', offset + length - this.Rtd.Length);
            this.Rtd.Remove(offset, length).Insert(offset, (data ?? "").PadRight(length).Substring(0, length));
            return V15NetError.NO_ERROR;
        }

        public V15NetError SetDimming(DimmingType type, short level)
        {
            if (!Enum.IsDefined(typeof(DimmingType), type) || level < 0 || level > 255)
                return V15NetError.cV15NErr_InvalidArgument;
            this.Dimming = type;
            this.Level = level;
            return V15NetError.NO_ERROR;
        }

        public void Reset(bool clearMemory)
        {
            if (clearMemory)
            {
                this.Files.Clear();
                this.Messages.Clear();
                this.Graphics.Clear();
                this.Schedules.Clear();
                this.Playlist.Clear();
                this.ScheduleEntries.Clear();
                this.Schedule = "";
            }
            this.Stop();
            this.ScheduleRunning = false;
            this.Mode = DisplayMode.MODE_NORMAL;
            this.Password = null;
            this.LastReset = DateTime.Now;
        }
    }

    public class V15NetworkClass
    {
        const V15NetError Ok = V15NetError.NO_ERROR;
        const V15NetError Bad = V15NetError.cV15NErr_InvalidArgument;
        const V15NetError NotFound = V15NetError.cV15NErr_NotFound;

        static readonly object Sync = new object();
        static readonly Dictionary<string, Dictionary<byte, Display>> Endpoints = new Dictionary<string, Dictionary<byte, Display>>();

        string endpoint;
        int baudRate;
        bool valid;
        bool connected;

        public V15NetworkClass()
        {
        }

        public void ConfigureDirect(short comPort, int baudRate)
        {
            this.connected = false;
            this.endpoint = "COM" + comPort;
            this.baudRate = baudRate;
            this.valid = comPort >= 1 && baudRate >= 1;
        }

        public void ConfigureRemote(string host, short port, int timeout)
        {
            IPAddress ip;
            this.connected = false;
            this.valid = IPAddress.TryParse(host, out ip) && port >= 1;
            this.endpoint = (this.valid ? ip.ToString() : host) + ":" + port;
            this.baudRate = 0;
        }

        public V15NetError Connect()
        {
            if (!this.valid)
                return Bad;
            lock (Sync)
            {
                if (!Endpoints.ContainsKey(this.endpoint))
                {
                    Dictionary<byte, Display> displays = new Dictionary<byte, Display>();
                    foreach (string s in (Environment.GetEnvironmentVariable("V15_DISPLAY_ADDRESSES") ?? "1").Split(','))
                    {
                        byte address;
                        if (byte.TryParse(s.Trim(), out address))
                            displays[address] = new Display(address);
                    }
                    Endpoints[this.endpoint] = displays;
                }
            }
            this.connected = true;
            return Ok;
        }

        public void Disconnect()
        {
            this.connected = false;
        }

        V15NetError Call(byte address, Func<Display, V15NetError> action)
        {
            lock (Sync)
            {
                Display display;
                if (!this.connected)
                    return V15NetError.cV15NErr_NotConnected;
                if (!Endpoints[this.endpoint].TryGetValue(address, out display))
                    return V15NetError.cV15NErr_NoResponse;
                return action(display);
            }
        }

        V15NetError Do(byte address, Action<Display> action)
        {
            return this.Call(address, d => { action(d); return Ok; });
        }

        public V15NetError Ping(byte address, ref int responseTime)
        {
            V15NetError error = this.Do(address, d => { });
            if (error == Ok)
                responseTime = this.baudRate > 0 ? Math.Max(1, 160000 / this.baudRate) : 1;
            return error;
        }

        public ServiceDescriptionList Discover(short port, int timeout, string scopes)
        {
            if (!this.connected)
                return null;
            ServiceDescriptionList list = new ServiceDescriptionList();
            lock (Sync)
            {
                foreach (KeyValuePair<byte, Display> pair in Endpoints[this.endpoint])
                    list.Add(new ServiceDescription
                    {
                        nDiscoveryVersion = 1,
                        bstrXAddrs = this.endpoint + "/" + pair.Key,
                        bstrProductFamily = "Display",
                        nHeight = Display.Height,
                        nWidth = Display.Width,
                        bstrColor = Display.ColorNames[(int)pair.Value.Color],
                        bstrDescription = pair.Value.Name
                    });
            }
            return list;
        }

        public V15NetError M2AuthenticateWithPassword(byte address, short accessTimeout, string password, bool sendAsHash)
        {
            return this.Do(address, d => { d.Password = password ?? ""; d.AccessTimeout = accessTimeout; });
        }

        public V15NetError M2CloseAuthentication(byte address)
        {
            return this.Do(address, d => { d.Password = null; d.AccessTimeout = 0; });
        }

        public V15NetError M2BlankDisplay(byte address)
        {
            return this.Do(address, d => { d.Stop(); d.Blank = true; });
        }

        public V15NetError M2DeleteFile(byte address, string fileName)
        {
            return this.Call(address, d => Display.Remove(d.Files, fileName));
        }

        public V15NetError M2GetFile(byte address, string fileName, out object fileData, bool compress)
        {
            object data = null;
            V15NetError error = this.Call(address, d => Display.Get(d.Files, fileName, out data));
            fileData = data;
            return error;
        }

        public V15NetError M2SendFile(byte address, string destinationPath, DateTime time, object data, bool compress)
        {
            return this.Call(address, d => d.Put(d.Files, destinationPath, time, data, 0, 0, d.Color));
        }

        public V15NetError M2RenameFile(byte address, string oldName, string newName)
        {
            return this.Call(address, d =>
            {
                Item item;
                if (!d.Files.TryGetValue(oldName ?? "", out item))
                    return NotFound;
                if (string.IsNullOrEmpty(newName))
                    return Bad;
                d.Files.Remove(oldName);
                item.Name = newName;
                d.Files[newName] = item;
                return Ok;
            });
        }

        public V15NetError M2GetRunningMessageName(byte address, ref string messageName, ref int playlistId, ref short frameNumber)
        {
            string name = messageName;
            int id = playlistId;
            short frame = frameNumber;
            V15NetError error = this.Do(address, d => { name = d.RunningMessage; id = d.RunningId; frame = d.Frame; });
            messageName = name;
            playlistId = id;
            frameNumber = frame;
            return error;
        }

        public V15NetError M2GetStatus(byte address, ref IM2Status status)
        {
            IM2Status result = status;
            V15NetError error = this.Do(address, d => result = new IM2Status
            {
                dateTime = DateTime.UtcNow + d.M2Clock,
                bstrDisplayDescription = d.Name,
                bstrVersion = d.FirmwareErased ? "" : "1.0",
                nWidth = Display.Width,
                nHeight = Display.Height,
                eColor = d.Color,
                lColorDepth = Display.ColorDepths[(int)d.Color],
                eTechnology = "LED",
                nTemperatureOffset = d.TemperatureOffset,
                nTemperature = (short)(25 + d.TemperatureOffset),
                byBrightnessLevel = (byte)d.Level,
                eDimmingType = d.Dimming,
                lFreeMemory = Display.TotalMemory - d.BytesStored,
                lTotalMemory = Display.TotalMemory,
                lFreeVolatileMemory = Display.TotalVolatileMemory - d.Rtd.Length,
                lTotalVolatileMemory = Display.TotalVolatileMemory,
                bstrCurrentMessage = d.RunningMessage,
                lCurrentMessageID = d.RunningId,
                nCurrentFrame = d.Frame,
                bstrCurrentSchedule = d.ScheduleRunning ? d.Schedule : "",
                eClockSource = Display.Clocks[(int)d.LineFrequency]
            });
            status = result;
            return error;
        }

        public V15NetError M2InsertMessageToPlaylist(byte address, InsertMessageMode mode, string messageName, byte runTimes,
            int duration, MessagePriority messagePriority, byte index, ActivationPriority activationPriority, byte owner,
            byte rotationFrequency, out int playlistId)
        {
            int id = 0;
            V15NetError error = this.Call(address, d =>
            {
                if (string.IsNullOrEmpty(messageName))
                    return Bad;
                Entry entry = new Entry { Id = d.NextId++, Name = messageName };
                d.Playlist.Insert(activationPriority == ActivationPriority.ACT_APPEND ? d.Playlist.Count : Math.Min(index, d.Playlist.Count), entry);
                if (activationPriority == ActivationPriority.ACT_IMMEDIATE || d.RunningMessage.Length == 0)
                    d.Run(entry.Name, entry.Id, 0);
                id = entry.Id;
                return Ok;
            });
            playlistId = id;
            return error;
        }

        public V15NetError M2MovePlaylistEntry(byte address, string messageName, byte destinationIndex, int playlistId)
        {
            return this.Call(address, d =>
            {
                Entry entry = d.Find(messageName, playlistId);
                if (entry == null)
                    return NotFound;
                d.Playlist.Remove(entry);
                d.Playlist.Insert(Math.Min(destinationIndex, d.Playlist.Count), entry);
                return Ok;
            });
        }

        public V15NetError M2RemoveMessageFromPlaylist(byte address, string messageName, int playlistId, bool autoDelete)
        {
            return this.Call(address, d =>
            {
                Entry entry = d.Find(messageName, playlistId);
                if (entry == null)
                    return NotFound;
                d.Playlist.Remove(entry);
                if (autoDelete)
                    d.Files.Remove(entry.Name);
                if (d.RunningId == entry.Id)
                    d.Stop();
                return Ok;
            });
        }

        public V15NetError M2SelectFrame(byte address, short frameNumber, bool clearPlaylist, string messageName)
        {
            return this.Call(address, d =>
            {
                if (string.IsNullOrEmpty(messageName) || frameNumber < 0)
                    return Bad;
                if (clearPlaylist)
                    d.Playlist.Clear();
                Entry entry = d.Find(messageName, 0);
                d.Run(messageName, entry != null ? entry.Id : 0, frameNumber);
                return Ok;
            });
        }

        public V15NetError M2ResetDisplay(byte address, bool flag, byte clearMemory)
        {
            return this.Do(address, d => d.Reset(clearMemory != 0));
        }

        public V15NetError M2RunSchedule(byte address, string scheduleName)
        {
            return this.Call(address, d =>
            {
                if (string.IsNullOrEmpty(scheduleName))
                    return Bad;
                d.Schedule = scheduleName;
                d.ScheduleRunning = true;
                return Ok;
            });
        }

        public V15NetError M2StopSchedule(byte address, bool autoDelete)
        {
            return this.Do(address, d =>
            {
                if (autoDelete)
                    d.Files.Remove(d.Schedule);
                d.ScheduleRunning = false;
            });
        }

        public V15NetError M2SendRTD(byte address, short offset, short length, bool updateDisplay, string data)
        {
            return this.Call(address, d => d.WriteRtd(offset, length, data));
        }

        public V15NetError M2SetDimming(byte address, DimmingType dimmingType, short dimmingLevel)
        {
            return this.Call(address, d => d.SetDimming(dimmingType, dimmingLevel));
        }

        public V15NetError M2SetDisplayMode(byte address, DisplayMode mode, M2DisplayTestPattern pattern)
        {
            return this.Do(address, d => { d.Mode = mode; d.M2Pattern = pattern; });
        }

        public V15NetError M2SetTime(byte address, DateTime utcTime)
        {
            return this.Do(address, d => d.M2Clock = utcTime - DateTime.UtcNow);
        }

        public V15NetError M2SetBaudRate(byte address, int baudRate, bool overrideRate)
        {
            return this.Call(address, d =>
            {
                if (baudRate < 1)
                    return Bad;
                d.BaudRate = baudRate;
                d.OverrideRate = overrideRate;
                return Ok;
            });
        }

        public V15NetError M2GetBroadcastAddresses(byte address, ref byte[] broadcastAddresses)
        {
            byte[] result = broadcastAddresses;
            V15NetError error = this.Do(address, d => result = d.Broadcast.ToArray());
            broadcastAddresses = result;
            return error;
        }

        public V15NetError M2EnableBroadcastAddress(byte address, byte broadcastAddress)
        {
            return this.Do(address, d =>
            {
                if (!d.Broadcast.Contains(broadcastAddress))
                    d.Broadcast.Add(broadcastAddress);
            });
        }

        public V15NetError M2DisableBroadcastAddress(byte address, byte broadcastAddress)
        {
            return this.Call(address, d => d.Broadcast.Remove(broadcastAddress) ? Ok : NotFound);
        }

        public V15NetError M2DeviceBootload(byte address, byte option, ushort deviceAddress, object data)
        {
            return this.Call(address, d =>
            {
                byte[] bytes = data as byte[];
                if (bytes == null)
                    return Bad;
                d.Firmware = (byte[])bytes.Clone();
                d.FirmwareErased = false;
                return Ok;
            });
        }

        public V15NetError MdcBlankDisplay(byte address)
        {
            return this.M2BlankDisplay(address);
        }

        public V15NetError MdcEraseFirmware(byte address)
        {
            return this.Do(address, d => { d.Stop(); d.FirmwareErased = true; });
        }

        public V15NetError MdcAddToSchedule(byte address, bool eraseMessageWhenFinished, ScheduleEventType scheduleEvent, DateTime dateOn,
            DateTime dateOff, byte days, string messageName, DimmingType dimmingType, byte dimmingLevel)
        {
            return this.Call(address, d =>
            {
                if (dateOff < dateOn)
                    return Bad;
                d.ScheduleEntries.Add(string.Join(";", scheduleEvent, dateOn.ToString("s"), dateOff.ToString("s"), days, messageName,
                    dimmingType, dimmingLevel, eraseMessageWhenFinished));
                return Ok;
            });
        }

        public V15NetError MdcGetGraphic(byte address, string name, short height, short width, out object bitmap)
        {
            object data = null;
            V15NetError error = this.Call(address, d => Display.Get(d.Graphics, name, out data));
            bitmap = data;
            return error;
        }

        public V15NetError MdcGetGraphicList(byte address, ref MdcGraphicList list)
        {
            MdcGraphicList result = list;
            V15NetError error = this.Do(address, d => result = new MdcGraphicList(d.Graphics.Values.ToList()));
            list = result;
            return error;
        }

        public V15NetError MdcGetMessage(byte address, string name, out object message)
        {
            object data = null;
            V15NetError error = this.Call(address, d => Display.Get(d.Messages, name, out data));
            message = data;
            return error;
        }

        public V15NetError MdcGetMessageList(byte address, ref MdcMessageList list)
        {
            MdcMessageList result = list;
            V15NetError error = this.Do(address, d => result = new MdcMessageList(d.Messages.Values.ToList()));
            list = result;
            return error;
        }

        public V15NetError MdcGetStatus(byte address, ref MdcStatus status)
        {
            MdcStatus result = status;
            V15NetError error = this.Do(address, d => result = new MdcStatus
            {
                bstrDisplayName = d.Name,
                nDisplayVersionMajor = (short)(d.FirmwareErased ? 0 : 1),
                eDisplayTechnology = "LED",
                nParam1 = d.Param1,
                nParam2 = d.Param2,
                nParam3 = d.Param3,
                eColor = d.Color,
                dateCurrentTime = DateTime.Now + d.MdcClock,
                dateLastReset = d.LastReset,
                eClockMode = Display.Clocks[(int)d.LineFrequency],
                lBytesFree = Display.TotalMemory - d.BytesStored,
                byErrorFlags = (byte)(d.FirmwareErased ? 1 : 0),
                lSerialNumber = d.Serial,
                eCom2Protocol = d.Com2Protocol,
                nCom2Parameter = d.Com2Param,
                nTemperature = (short)(77 + d.TemperatureOffset),
                nTemperatureOffset = d.TemperatureOffset,
                eDimmingType = d.Dimming,
                nBrightnessLevel = d.Level,
                bMessagesRunning = d.RunningMessage.Length > 0,
                bScheduleRunning = d.ScheduleRunning,
                bstrSchedule = d.Schedule,
                bstrDefaultMessage = d.DefaultMessage,
                bstrCurrentMessage = d.RunningMessage
            });
            status = result;
            return error;
        }

        public V15NetError MdcRemoveGraphic(byte address, string name)
        {
            return this.Call(address, d => Display.Remove(d.Graphics, name));
        }

        public V15NetError MdcRemoveMessage(byte address, string name)
        {
            return this.Call(address, d =>
            {
                if (name == d.RunningMessage)
                    d.Stop();
                return Display.Remove(d.Messages, name);
            });
        }

        public V15NetError MdcResetDisplay(byte address, bool flag, bool clearMemory)
        {
            return this.Do(address, d => d.Reset(clearMemory));
        }

        public V15NetError MdcRunMessage(byte address, string name, byte runTimes, bool runImmediately)
        {
            return this.Call(address, d =>
            {
                if (!d.Messages.ContainsKey(name ?? ""))
                    return NotFound;
                d.Run(name, 0, 0);
                return Ok;
            });
        }

        public V15NetError MdcStopMessage(byte address, string name)
        {
            return this.Call(address, d =>
            {
                if (!string.IsNullOrEmpty(name) && name != d.RunningMessage)
                    return NotFound;
                d.Stop();
                return Ok;
            });
        }

        public V15NetError MdcSendGraphic(byte address, string name, DateTime time, byte[] data, short height, short width, DisplayColor color)
        {
            return this.Call(address, d => height < 1 || width < 1 ? Bad : d.Put(d.Graphics, name, time, data, height, width, color));
        }

        public V15NetError MdcSendMessage(byte address, string name, DateTime time, byte[] data)
        {
            return this.Call(address, d => d.Put(d.Messages, name, time, data, 0, 0, d.Color));
        }

        public V15NetError MdcSendRTD(byte address, short offset, short length, string data)
        {
            return this.Call(address, d => d.WriteRtd(offset, length, data));
        }

        public V15NetError MdcSendSchedule(byte address, SendScheduleMode mode, string name, byte[] data)
        {
            return this.Call(address, d =>
            {
                V15NetError error = d.Put(d.Schedules, name, DateTime.Now, data, 0, 0, d.Color);
                if (error == Ok)
                {
                    d.Schedule = name;
                    d.ScheduleRunning |= mode == SendScheduleMode.SENDSCHED_AUTO_RUN;
                }
                return error;
            });
        }

        public V15NetError MdcRunSchedule(byte address, RunScheduleMode option)
        {
            return this.Call(address, d =>
            {
                if (!d.Schedules.ContainsKey(d.Schedule))
                    return NotFound;
                d.ScheduleRunning = true;
                return Ok;
            });
        }

        public V15NetError MdcStopSchedule(byte address)
        {
            return this.Do(address, d => d.ScheduleRunning = false);
        }

        public V15NetError MdcSetConfiguration(byte address, string displayName, short param1, short param2, short param3,
            DisplayColor color, Com2Protocol com2Protocol, short com2Param)
        {
            return this.Call(address, d =>
            {
                if (displayName == null || !Enum.IsDefined(typeof(DisplayColor), color) || !Enum.IsDefined(typeof(Com2Protocol), com2Protocol))
                    return Bad;
                d.Name = displayName;
                d.Param1 = param1;
                d.Param2 = param2;
                d.Param3 = param3;
                d.Color = color;
                d.Com2Protocol = com2Protocol;
                d.Com2Param = com2Param;
                return Ok;
            });
        }

        public V15NetError MdcSetCounter(byte address, CounterTimerID timer, byte option, CounterCountType countType,
            CounterEventType eventType, short rtdOffset, RTDJustification justification, string messageName,
            int startValue, int endValue, byte countValue, short countInterval)
        {
            return this.Call(address, d =>
            {
                if (!Enum.IsDefined(typeof(CounterTimerID), timer))
                    return Bad;
                d.Counters[(byte)((int)timer + 1)] = new Counter { Start = startValue, Value = startValue };
                return Ok;
            });
        }

        public V15NetError MdcStartCounter(byte address, byte timerId, bool reset)
        {
            return this.Call(address, d =>
            {
                Counter counter;
                if (!d.Counters.TryGetValue(timerId, out counter))
                    return NotFound;
                if (reset)
                    counter.Value = counter.Start;
                counter.Running = true;
                return Ok;
            });
        }

        public V15NetError MdcStopCounter(byte address, byte timerId)
        {
            return this.Call(address, d =>
            {
                Counter counter;
                if (!d.Counters.TryGetValue(timerId, out counter))
                    return NotFound;
                counter.Running = false;
                return Ok;
            });
        }

        public V15NetError MdcSetDefaultMessage(byte address, DefaultMessageMode mode, string messageName)
        {
            return this.Call(address, d =>
            {
                if (string.IsNullOrEmpty(messageName))
                    return Bad;
                bool append = mode == DefaultMessageMode.DefaultMessageMode_Append && d.DefaultMessage.Length > 0;
                d.DefaultMessage = append ? d.DefaultMessage + "," + messageName : messageName;
                return Ok;
            });
        }

        public V15NetError MdcSetDimming(byte address, DimmingType dimmingType, short dimmingLevel)
        {
            return this.Call(address, d => d.SetDimming(dimmingType, dimmingLevel));
        }

        public V15NetError MdcSetLineFrequencyMode(byte address, LineFrequencyMode mode)
        {
            return this.Call(address, d =>
            {
                if (!Enum.IsDefined(typeof(LineFrequencyMode), mode))
                    return Bad;
                d.LineFrequency = mode;
                return Ok;
            });
        }

        public V15NetError MdcSetSerialNumber(byte address, int serialNumber)
        {
            return this.Do(address, d => d.Serial = serialNumber);
        }

        public V15NetError MdcSetSoftwareAddress(byte address, byte softwareAddress)
        {
            return this.Call(address, d =>
            {
                Dictionary<byte, Display> displays = Endpoints[this.endpoint];
                if (softwareAddress != address && displays.ContainsKey(softwareAddress))
                    return V15NetError.cV15NErr_OperationFailed;
                displays.Remove(address);
                displays[softwareAddress] = d;
                return Ok;
            });
        }

        public V15NetError MdcSetTemperatureOffset(byte address, short offset)
        {
            return this.Do(address, d => d.TemperatureOffset = offset);
        }

        public V15NetError MdcSetTime(byte address, DateTime localTime)
        {
            return this.Do(address, d => d.MdcClock = localTime - DateTime.Now);
        }

        public V15NetError MdcTestPattern(byte address, MdcDisplayTestPattern pattern)
        {
            return this.Do(address, d => d.MdcPattern = pattern);
        }
    }
}
