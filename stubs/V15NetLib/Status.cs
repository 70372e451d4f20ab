// Stand-in for the unavailable display library V15NetLib: it plays the displays in memory.
// The status and list objects the display calls fill in.
using System;
using System.Collections.Generic;

namespace V15NetLib
{
    public class IM2Status
    {
        public short nTimeZoneOffset;
        public DateTime dateTime;
        public bool bDSTEnabled;
        public bool bDSTActive;
        public string bstrDisplayDescription = "";
        public string bstrVersion = "";
        public short nWidth;
        public short nHeight;
        public DisplayColor eColor;
        public int lColorDepth;
        public string eTechnology = "";
        public short nTemperatureOffset;
        public short nTemperature;
        public byte byBrightnessLevel;
        public DimmingType eDimmingType;
        public int lFreeMemory;
        public int lFragmentedMemory;
        public int lTotalMemory;
        public int lFreeVolatileMemory;
        public int lTotalVolatileMemory;
        public byte byLogFilePercent;
        public string bstrCurrentMessage = "";
        public int lCurrentMessageID;
        public short nCurrentFrame;
        public string bstrCurrentSchedule = "";
        public ClockSource eClockSource;
    }

    public class MdcStatus
    {
        public string bstrDisplayName = "";
        public short nDisplayVersionMajor;
        public short nDisplayVersionMinor;
        public string eDisplayTechnology = "";
        public short nParam1;
        public short nParam2;
        public short nParam3;
        public DisplayColor eColor;
        public DateTime dateCurrentTime;
        public DateTime dateLastReset;
        public ClockSource eClockMode;
        public int lBytesFree;
        public byte byErrorFlags;
        public int lSerialNumber;
        public Com2Protocol eCom2Protocol;
        public short nCom2Parameter;
        public short nTemperature;
        public short nTemperatureOffset;
        public DimmingType eDimmingType;
        public short nBrightnessLevel;
        public bool bMessagesRunning;
        public bool bScheduleRunning;
        public string bstrSchedule = "";
        public string bstrDefaultMessage = "";
        public string bstrCurrentMessage = "";
    }

    public class MdcMessageList
    {
        readonly List<Item> items;

        internal MdcMessageList(List<Item> items)
        {
            this.items = items;
        }

        public short nEntries
        {
            get { return (short)this.items.Count; }
        }

        public V15NetError GetEntry(short index, ref string name, ref DateTime modified, ref int size, ref bool authorized)
        {
            if (index < 0 || index >= this.items.Count)
                return V15NetError.cV15NErr_NotFound;
            name = this.items[index].Name;
            modified = this.items[index].Time;
            size = this.items[index].Data.Length;
            authorized = true;
            return V15NetError.NO_ERROR;
        }
    }

    public class MdcGraphicList
    {
        readonly List<Item> items;

        internal MdcGraphicList(List<Item> items)
        {
            this.items = items;
        }

        public short nEntries
        {
            get { return (short)this.items.Count; }
        }

        public V15NetError GetEntry(short index, ref string name, ref DateTime created, ref int size)
        {
            if (index < 0 || index >= this.items.Count)
                return V15NetError.cV15NErr_NotFound;
            name = this.items[index].Name;
            created = this.items[index].Time;
            size = this.items[index].Data.Length;
            return V15NetError.NO_ERROR;
        }
    }

    public class ServiceDescriptionList : List<ServiceDescription>
    {
    }

    public class ServiceDescription
    {
        public int nDiscoveryVersion;
        public string bstrXAddrs;
        public string bstrProductFamily;
        public short nHeight;
        public short nWidth;
        public string bstrColor;
        public string bstrDescription;
    }
}
