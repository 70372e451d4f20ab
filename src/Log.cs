/*
 * Holds one entry for the log window: a status text, the command kind, a background color, a
 * timestamp, the command's name and a tooltip with details. It is plain data with read-write
 * properties and no validation.
 */
using System;
using System.Drawing;

namespace AutomatedScriptUtility
{
    public class Log
    {
        private string logEntry;
        private string command;
        private Color backColor;
        private DateTime time;
        private string comm;
        private string tooltip;

        public string ToolTip
        {
          get
          {
            return this.tooltip;
          }
          set
          {
            this.tooltip = value;
          }
        }

        public string LogEntry
        {
          get
          {
            return this.logEntry;
          }
          set
          {
            this.logEntry = value;
          }
        }

        public string Command
        {
          get
          {
            return this.command;
          }
          set
          {
            this.command = value;
          }
        }

        public Color BackColor
        {
          get
          {
            return this.backColor;
          }
          set
          {
            this.backColor = value;
          }
        }

        public DateTime Time
        {
          get
          {
            return this.time;
          }
          set
          {
            this.time = value;
          }
        }

        public string Comm
        {
          get
          {
            return this.comm;
          }
          set
          {
            this.comm = value;
          }
        }

        /// <summary>
        /// Leaves Time at DateTime.MinValue and Comm and ToolTip at null, so display code must cope
        /// with those defaults.
        /// </summary>
        public Log(string logEntry, string command, Color color)
        {
          this.logEntry = logEntry;
          this.command = command;
          this.backColor = color;
        }

        public Log(string logEntry, string command, Color color, DateTime time)
        {
          this.LogEntry = logEntry;
          this.Command = command;
          this.backColor = color;
          this.time = time;
        }

        /// <summary>
        /// Discover uses this full form, passing the command's name as comm and its multi-line
        /// report as tooltip.
        /// </summary>
        public Log(string logEntry, string command, Color color, DateTime time, string comm, string tooltip)
        {
          this.LogEntry = logEntry;
          this.Command = command;
          this.backColor = color;
          this.time = time;
          this.Comm = comm;
          this.ToolTip = tooltip;
        }
    }
}
