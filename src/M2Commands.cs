/*
 * Each class wraps one M2 request as a Command. The constructor stores the display address and the
 * request's arguments. Execute, unless a cancellation is pending, makes the matching
 * V15NetworkClass call and builds one Log entry from the V15NetError it returns. NO_ERROR gives an
 * "OK" entry on light green, and any other value gives the error's name on light pink, with
 * details that list the arguments. The entry goes out through FireLog, and while a cancellation is
 * pending nothing is sent and nothing is logged.
 */
using System;
using System.IO;

namespace AutomatedScriptUtility
{
    internal class M2Authenticate : Command
    {
        /// <summary>
        /// Forwarded as the last argument of M2AuthenticateWithPassword, and written to the log
        /// details as True or False.
        /// </summary>
        private bool sendAsHash;
        private short accessTimeout;
        /// <summary>
        /// Passed to the network call exactly as given; the log details never include it, only a
        /// fixed row of asterisks.
        /// </summary>
        private string password;

        public string Password
        {
          get
          {
            return this.password;
          }
          set
          {
            this.password = value;
          }
        }

        public short AccessTimeout
        {
          get
          {
            return this.accessTimeout;
          }
          set
          {
            this.accessTimeout = value;
          }
        }

        public bool SendAsHash
        {
          get
          {
            return this.sendAsHash;
          }
          set
          {
            this.sendAsHash = value;
          }
        }

        public M2Authenticate(byte address, short accessTimeout, string password, bool sendAsHash)
        {
          this.DisplayAddress = address;
          this.Password = password;
          this.AccessTimeout = accessTimeout;
          this.SendAsHash = sendAsHash;
        }

        /// <summary>
        /// iError is a by-value parameter, so the code the call returns is kept only inside this
        /// method and reaches the caller only as the text of the logged entry.
        /// </summary>
        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
          // Checked once, before anything is sent, so a cancellation raised after this point does
          // not stop the request or its log entry.
          if (frmMain.cancellationPending)
            return;
          string commName = this.CommName;
          iError = network.M2AuthenticateWithPassword(this.DisplayAddress, this.AccessTimeout, this.Password, this.SendAsHash);
          DateTime now = DateTime.Now;
          Log e;
          // Both branches build the same details, with the password shown as asterisks, so a
          // failed login is logged with its timeout and hash flag but without the password.
          if (iError != V15NetLib.V15NetError.NO_ERROR)
            e = new Log(iError.ToString(), "M2 Authenticate", System.Drawing.Color.LightPink, now, commName, "Address: " + this.DisplayAddress + "\nAccess timeout: " + this.AccessTimeout.ToString() + "\nPassword: ********" + "\nSend as hash: " + this.SendAsHash.ToString());
          else
            e = new Log("OK", "M2 Authenticate", System.Drawing.Color.LightGreen, now, commName, "Address: " + this.DisplayAddress + "\nAccess timeout: " + this.AccessTimeout.ToString() + "\nPassword: ********" + "\nSend as hash: " + this.SendAsHash.ToString());
          this.FireLog(e);
        }
    }

    internal class M2BlankDisplay : Command
    {
        public M2BlankDisplay(byte address)
        {
          this.DisplayAddress = address;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
          if (frmMain.cancellationPending)
            return;
          string commName = this.CommName;
          iError = network.M2BlankDisplay(this.DisplayAddress);
          DateTime now = DateTime.Now;
          Log e;
          if (iError != V15NetLib.V15NetError.NO_ERROR)
            e = new Log(iError.ToString(), "M2 Blank Display", System.Drawing.Color.LightPink, now, commName, "Address: " + this.DisplayAddress.ToString());
          else
            e = new Log("OK", "M2 Blank Display", System.Drawing.Color.LightGreen, now, commName, "Address: " + this.DisplayAddress.ToString());
          this.FireLog(e);
        }
    }

    public class M2CloseAuthentication : Command
    {
        public M2CloseAuthentication(byte address)
        {
          this.DisplayAddress = address;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
          if (frmMain.cancellationPending)
            return;
          string commName = this.CommName;
          iError = network.M2CloseAuthentication(this.DisplayAddress);
          DateTime now = DateTime.Now;
          Log e;
          if (iError != V15NetLib.V15NetError.NO_ERROR)
            e = new Log(iError.ToString(), "M2 Close Authentication", System.Drawing.Color.LightPink, now, commName, "Address: " + this.DisplayAddress.ToString());
          else
            e = new Log("OK", "M2 Close Authentication", System.Drawing.Color.LightGreen, now, commName, "Address: " + this.DisplayAddress.ToString());
          this.FireLog(e);
        }
    }

    internal class M2DeleteFile : Command
    {
        private string fileName;

        public string FileName
        {
          get
          {
            return this.fileName;
          }
          set
          {
            this.fileName = value;
          }
        }

        public M2DeleteFile(byte address, string fileName)
        {
          this.DisplayAddress = address;
          this.FileName = fileName;
        }

        /// <summary>
        /// A missing file is not detected locally; it can only show up as a code other than
        /// NO_ERROR in the pink entry.
        /// </summary>
        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
          if (frmMain.cancellationPending)
            return;
          string commName = this.CommName;
          iError = network.M2DeleteFile(this.DisplayAddress, this.FileName);
          DateTime now = DateTime.Now;
          Log e;
          if (iError != V15NetLib.V15NetError.NO_ERROR)
            e = new Log(iError.ToString(), "M2 Delete File", System.Drawing.Color.LightPink, now, commName, "Address: " + this.DisplayAddress.ToString() + "\nFile name: " + this.FileName);
          else
            e = new Log("OK", "M2 Delete File", System.Drawing.Color.LightGreen, now, commName, "Address: " + this.DisplayAddress.ToString() + "\nFile name: " + this.FileName);
          this.FireLog(e);
        }
    }

    public class M2GetFile : Command
    {
        private string fileName;
        private bool compress;
        /// <summary>
        /// Local path that the received bytes are written to, separate from FileName, which is the
        /// name sent with the request.
        /// </summary>
        private string newFileName;

        public string FileName
        {
          get
          {
            return this.fileName;
          }
          set
          {
            this.fileName = value;
          }
        }

        public bool Compress
        {
          get
          {
            return this.compress;
          }
          set
          {
            this.compress = value;
          }
        }

        public string NewFileName
        {
          get
          {
            return this.newFileName;
          }
          set
          {
            this.newFileName = value;
          }
        }

        public M2GetFile(byte address, string fileName, bool compress, string newFileName)
        {
          this.DisplayAddress = address;
          this.FileName = fileName;
          this.Compress = compress;
          this.NewFileName = newFileName;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
          if (frmMain.cancellationPending)
            return;
          string commName = this.CommName;
          object lpvFileData;
          // lpvFileData comes back as an object and is read only on success, where it is cast to
          // byte[]; Compress is forwarded unchanged.
          iError = network.M2GetFile(this.DisplayAddress, this.FileName, out lpvFileData, this.Compress);
          DateTime now = DateTime.Now;
          Log e;
          if (iError != V15NetLib.V15NetError.NO_ERROR)
          {
            e = new Log(iError.ToString(), "M2 Get File", System.Drawing.Color.LightPink, now, commName, "Address: " + this.DisplayAddress.ToString() + "\nFile name: " + this.FileName + "\nCompressed: " + this.Compress.ToString());
          }
          else
          {
            // The entry is built as a success first and changed below only if the local write
            // fails, so a pink "Unable to open file" entry still means that the network call
            // returned NO_ERROR.
            e = new Log("OK", "M2 Get File", System.Drawing.Color.LightGreen, now, commName, "Address: " + this.DisplayAddress.ToString() + "\nFile name: " + this.FileName + "\nCompressed: " + this.Compress.ToString());
            FileStream fileStream = null;
            try
            {
              // FileMode.Create replaces any file already at NewFileName, and an empty or invalid
              // path throws into the catch below.
              fileStream = new FileStream(this.NewFileName, FileMode.Create, FileAccess.ReadWrite);
              BinaryWriter binaryWriter = new BinaryWriter(fileStream);
              // Any exception from here on, including a failed cast of lpvFileData or a null
              // payload, lands in the same catch and produces the same entry text.
              binaryWriter.Write((byte[]) lpvFileData);
              // Closing the BinaryWriter also closes the FileStream under it, so the next Close
              // has nothing left to do.
              binaryWriter.Close();
              fileStream.Close();
            }
            catch (Exception)
            {
              // fileStream is still null when the FileStream constructor itself threw, so Close
              // runs only on a stream that was actually opened.
              if (fileStream != null)
                fileStream.Close();
              e.LogEntry = "Unable to open file";
              e.BackColor = System.Drawing.Color.LightPink;
            }
          }
          this.FireLog(e);
        }
    }

    public class M2GetRunningMessageName : Command
    {
        /// <summary>
        /// These three fields are passed by ref, so each run starts from whatever the previous run
        /// of the same instance left in them; only messageName is logged.
        /// </summary>
        private string messageName;
        private int plID;
        private short frameNumber;

        public M2GetRunningMessageName(byte address)
        {
          this.DisplayAddress = address;
        }

        public override void Execute(V15NetLib.V15NetworkClass network, V15NetLib.V15NetError iError)
        {
          if (frmMain.cancellationPending)
            return;
          string commName = this.CommName;
          iError = network.M2GetRunningMessageName(this.DisplayAddress, ref this.messageName, ref this.plID, ref this.frameNumber);
          DateTime now = DateTime.Now;
          Log e;
          if (iError != V15NetLib.V15NetError.NO_ERROR)
          {
            // On failure the message is shown as N/A rather than whatever the ref fields hold.
            e = new Log(iError.ToString(), "M2 Get Running Message", System.Drawing.Color.LightPink, now, commName, "Address: " + this.DisplayAddress.ToString() + "\nMessage: N/A");
          }
          else
          {
            // Normalises the name for the log: null becomes an empty string, and an empty string
            // becomes "No messages running". For example, null logs "Message: " with nothing after
            // it, while "" logs "Message: No messages running".
            if (this.messageName != null)
            {
              if (this.messageName == "")
                this.messageName = "No messages running";
            }
            else
              this.messageName = "";
            e = new Log("OK", "M2 Get Running Message", System.Drawing.Color.LightGreen, now, commName, "Address: " + this.DisplayAddress.ToString() + "\nMessage: " + this.messageName);
          }
          this.FireLog(e);
        }
    }
}
