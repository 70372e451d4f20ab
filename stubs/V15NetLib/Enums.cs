// Stand-in for the unavailable display library V15NetLib: it plays the displays in memory.
// The enums below hold only the members that the program's callers name, one spelling each.
namespace V15NetLib
{
    public enum V15NetError
    {
        NO_ERROR = 0,
        cV15NErr_OperationFailed,
        cV15NErr_NotConnected,
        cV15NErr_NoResponse,
        cV15NErr_NotFound,
        cV15NErr_InvalidArgument
    }

    public enum DimmingType { DIM_AUTO, DIM_MANUAL, DIM_SCHEDULE }

    public enum DisplayColor { COLORTECH_MONOCHROME, COLORTECH_TRICOLOR, COLORTECH_RGB }

    public enum ClockSource { CLOCK_50HZ, CLOCK_60HZ, CLOCK_AUTO, CLOCK_GPS, CLOCK_NTP, CLOCK_RTC }

    public enum Com2Protocol
    {
        Com2Protocol_StandardRTD,
        Com2Protocol_EnhancedRTD,
        Com2Protocol_EncapsulatedStandardRTD,
        Com2Protocol_DataView
    }

    public enum InsertMessageMode { MODE_NORMAL, MODE_AUTO_DELETE, MODE_LOG_MESSAGE }

    public enum MessagePriority { MSG_HIGH, MSG_LOW }

    public enum ActivationPriority { ACT_NORMAL, ACT_APPEND, ACT_HIGH, ACT_IMMEDIATE }

    public enum DisplayMode
    {
        MODE_BOOT,
        MODE_DEBUG,
        MODE_DEFRAG,
        MODE_DSW_TEST_PATTERN,
        MODE_ERROR,
        MODE_EDIT,
        MODE_NORMAL,
        MODE_PIXEL_TEST,
        MODE_REINITIALIZE_FILE_SYSTEM,
        MODE_RESET,
        MODE_STANDBY,
        MODE_TEST_PATTERN
    }

    public enum M2DisplayTestPattern
    {
        TEST_ALL_BLUE_ON,
        TEST_ALL_GREEN_ON,
        TEST_ALL_OFF,
        TEST_ALL_ON,
        TEST_ALL_RED_ON,
        TEST_ALL_WHITE_ON,
        TEST_CYCLE_BOOT_SEQUENCE,
        TEST_CYCLE_PATTERNS,
        TEST_LOGO,
        TEST_EVEN_DIAGONALS,
        TEST_EVEN_HORIZONTAL_BARS,
        TEST_EVEN_VERTICAL_BARS,
        TEST_INFINITE_BOOT_SEQUENCE,
        TEST_MODULE_NUMBERS,
        TEST_ODD_DIAGONALS,
        TEST_ODD_HORIZONTAL_BARS,
        TEST_ODD_VERTICAL_BARS,
        TEST_ROTATE_COLUMNS,
        TEST_ROTATE_ROWS,
        TEST_GRADIENT
    }

    public enum MdcDisplayTestPattern
    {
        MdcDisplayTestPattern_AllOff,
        MdcDisplayTestPattern_AllOn,
        MdcDisplayTestPattern_Cycle,
        MdcDisplayTestPattern_Logo,
        MdcDisplayTestPattern_EvenDiagonals,
        MdcDisplayTestPattern_EvenHorzBars,
        MdcDisplayTestPattern_EvenVertBars,
        MdcDisplayTestPattern_OddDiagonals,
        MdcDisplayTestPattern_OddHorzBars,
        MdcDisplayTestPattern_OddVertBars,
        MdcDisplayTestPattern_RotateColumns,
        MdcDisplayTestPattern_RotateRows,
        MdcDisplayTestPattern_StopPattern
    }

    public enum RunScheduleMode { RunScheduleNormal, RunScheduleImmediate }

    public enum SendScheduleMode { SENDSCHED_NORMAL, SENDSCHED_AUTO_RUN, SENDSCHED_ENABLE_BRIGHTNESS }

    public enum CounterTimerID { CounterTimerID_Timer1, CounterTimerID_Timer2, CounterTimerID_Timer3 }

    public enum CounterCountType { CounterCountType_Counter, CounterCountType_Timer }

    public enum CounterEventType
    {
        CounterEventType_None,
        CounterEventType_BlankDisplay,
        CounterEventType_RunMessage,
        CounterEventType_BlankAndRun
    }

    public enum RTDJustification { RTDJustification_Left, RTDJustification_Center, RTDJustification_Right }

    public enum DefaultMessageMode { DefaultMessageMode_Replace, DefaultMessageMode_Append }

    public enum LineFrequencyMode { LineFrequencyMode_Auto, LineFrequencyMode_50Hz, LineFrequencyMode_60Hz }

    public enum ScheduleEventType { ScheduleEventType_RunMessage, ScheduleEventType_BlankDisplay, ScheduleEventType_SetDimming }
}
