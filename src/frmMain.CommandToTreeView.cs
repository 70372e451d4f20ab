/*
 * Turns one XML script element into a TreeNode and attaches it to the script tree trvScript.
 * CommandToTreeView picks a command class from the element's name and reads that class's arguments
 * or properties from the element's attributes. It stores the built object in the node's Tag and a
 * fixed label in its Text. Numbers are read with the standard Parse methods, and enum values are
 * read as integers and cast. As a result, most missing or malformed attributes throw out of the
 * method, and only a few attributes have defaults. The bLoop flag decides whether the node goes
 * directly under trvScript.TopNode or under that node's last child.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Resources;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using V15NetLib;

namespace AutomatedScriptUtility
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each case reads only the attributes its command needs, so any extra attributes on the
		/// element are ignored. Exceptions from parsing are not caught here, except in the few
		/// optional-attribute cases, so they reach the caller. When that happens, no node is added
		/// for the element.
		/// </summary>
		private void CommandToTreeView(XmlNode node, bool bLoop)
		{
			// The node is created before the switch so each matching case only has to fill Text
			// and Tag, and the single insert at the end relies on both being set. When the default
			// case returns, this node is simply discarded.
			TreeNode commandNode = new TreeNode();

			// A C# string switch compares ordinally and case-sensitively, so an element named
			// delay or Delay does not match "DELAY" and falls through to the default case.
			switch (node.Name)
			{
				case ("M2BLANK"):
					// GetNamedItem returns null when the attribute is absent, so reading Value
					// then throws NullReferenceException. byte.Parse throws FormatException for
					// non-digits and OverflowException outside 0 to 255; for example, addr="300"
					// throws. This pattern holds for every required attribute below.
					M2BlankDisplay m2Blank = new M2BlankDisplay(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
					// The label carries no parameters; the parsed values exist only in the object
					// stored in Tag.
					commandNode.Text = "M2BlankDisplay";
					commandNode.Tag = m2Blank;
					break;
				case ("M2RESET"):
					// clearmem is parsed as a byte, not a bool, so it takes a number such as 0 or
					// 1. retries is a ushort, so 0 to 65535 is accepted and a negative count
					// throws OverflowException.
					M2ResetDisplay m2Reset = new M2ResetDisplay(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
																byte.Parse(node.Attributes.GetNamedItem("clearmem").Value),
                                                                ushort.Parse(node.Attributes.GetNamedItem("retries").Value));
					commandNode.Text = "M2ResetDisplay";
					commandNode.Tag = m2Reset;
					break;
				case ("DELAY"):
                    DelayCommand delayCmd;

                    // The two-argument form is tried first. A missing reconnect attribute throws
                    // when Value is read on null. Text that Convert.ToBoolean rejects, such as
                    // "yes", throws FormatException. In both cases the catch falls back to the
                    // one-argument constructor, so an element without a usable reconnect still
                    // loads.
                    try
                    {
					    delayCmd = new DelayCommand(	int.Parse(node.Attributes.GetNamedItem("milliseconds").Value),
													    Convert.ToBoolean(node.Attributes.GetNamedItem("reconnect").Value));

                    }
                    catch (System.Exception)
                    {
                        // milliseconds is parsed again here. If it was the value that failed
                        // inside the try, it fails the same way now, and this second exception is
                        // not caught, so a bad milliseconds still aborts the load. Trace:
                        // milliseconds="500" with no reconnect ends as DelayCommand(500).
                        delayCmd = new DelayCommand(int.Parse(node.Attributes.GetNamedItem("milliseconds").Value));
                    }

					commandNode.Text = "Delay";
					commandNode.Tag = delayCmd;
					break;
				case ("PING"):
					// Only the display address is read, so the element needs just addr.
					Ping ping = new Ping(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
					commandNode.Text = "Ping";
					commandNode.Tag = ping;
					break;

                case ("M2SETTIME"):
                    // DateTime.Parse uses the current thread culture, so a day and month written
                    // in one order can be read swapped, or rejected, on a machine set to another
                    // culture. usecurrenttime uses bool.Parse, which accepts only true or false in
                    // any letter case, so "1" throws FormatException.
                    M2SetTime m2st = new M2SetTime(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                        DateTime.Parse(node.Attributes.GetNamedItem("time").Value),
                        bool.Parse(node.Attributes.GetNamedItem("usecurrenttime").Value));
                    commandNode.Text = "M2SetTime";
                    commandNode.Tag = m2st;
                    break;
                case ("M2AUTHENTICATE"):
                    // timeout is a short, so values above 32767 throw OverflowException. password
                    // is passed as the raw attribute text. sendashash is a strict bool.Parse, so
                    // "True" and "false" work while "yes" throws.
                    M2Authenticate auth = new M2Authenticate(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                            short.Parse(node.Attributes.GetNamedItem("timeout").Value),
                                                            node.Attributes.GetNamedItem("password").Value,
                                                            bool.Parse(node.Attributes.GetNamedItem("sendashash").Value));
                    commandNode.Text = "M2Authenticate";
                    commandNode.Tag = auth;
                    break;
                case ("M2CLOSEAUTHENTICATION"):
                    M2CloseAuthentication m2CloseAuthentication;
                    // Like the other single-address commands, only addr is read from the element.
                    m2CloseAuthentication = new M2CloseAuthentication(byte.Parse(node.Attributes.GetNamedItem("addr").Value));

                    commandNode.Text = "M2CloseAuthentication";
                    commandNode.Tag = m2CloseAuthentication;
                    break;
                case ("M2DELETEFILE"):
                    M2DeleteFile m2DeleteFile;
                    // filename is passed as raw text; an empty attribute gives an empty string,
                    // not null.
                    m2DeleteFile = new M2DeleteFile(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                    node.Attributes.GetNamedItem("filename").Value);
                    commandNode.Text = "M2DeleteFile";
                    commandNode.Tag = m2DeleteFile;
                    break;
                case ("M2GETFILE"):
                    M2GetFile m2GetFile;
                    // compress is required and parsed strictly. filename and savefilename are
                    // passed unchanged, so an element lacking savefilename throws even if the
                    // other values are valid.
                    m2GetFile = new M2GetFile(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                node.Attributes.GetNamedItem("filename").Value,
                                                bool.Parse(node.Attributes.GetNamedItem("compress").Value),
                                                node.Attributes.GetNamedItem("savefilename").Value);
                    commandNode.Text = "M2GetFile";
                    commandNode.Tag = m2GetFile;
                    break;
                case ("M2RENAMEFILE"):
                    M2RenameFile m2RenameFile;
                    // Both names are raw text and both are required; the code does not compare
                    // them or check that they differ.
                    m2RenameFile = new M2RenameFile(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                    node.Attributes.GetNamedItem("oldfilename").Value,
                                                    node.Attributes.GetNamedItem("newfilename").Value);
                    commandNode.Text = "M2RenameFile";
                    commandNode.Tag = m2RenameFile;
                    break;
                case ("M2SENDRTD"):
                    // type is optional. The Attributes indexer returns null for a missing
                    // attribute, so the check leaves the TEXT default in place. When the attribute
                    // is present, its text is handed to ConvertRTDDataType.
                    RTDDataType rtdType = RTDDataType.TEXT;
                    if (node.Attributes["type"] != null) {
                        rtdType = ConvertRTDDataType(node.Attributes.GetNamedItem("type").Value);
                    }
                    // path is optional and stays null when absent. An attribute written as path=""
                    // yields an empty string instead, which reaches the constructor as a different
                    // value from null.
                    string rtdPath = null;
                    if (node.Attributes["path"] != null) {
                        rtdPath = node.Attributes.GetNamedItem("path").Value;
                    }

                    // offset and length are shorts, so each must fit in -32768 to 32767. data and
                    // updatedisplay are required even though type and path are optional, so an
                    // element without data throws.
                    M2SendRTD m2SendRTD = new M2SendRTD(rtdType,
                                                        byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                        short.Parse(node.Attributes.GetNamedItem("offset").Value),
                                                        short.Parse(node.Attributes.GetNamedItem("length").Value),
                                                        bool.Parse(node.Attributes.GetNamedItem("updatedisplay").Value),
                                                        node.Attributes.GetNamedItem("data").Value, rtdPath);
                    commandNode.Text = "M2SendRTD";
                    commandNode.Tag = m2SendRTD;
                    break;
                case ("M2SENDFILE"):
                    M2SendFile m2SendFile;
                    // The source path comes from getfilename, not filename as in the neighbouring
                    // file commands, so an element using filename here fails on the null lookup.
                    m2SendFile = new M2SendFile(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                node.Attributes.GetNamedItem("getfilename").Value,
                                                node.Attributes.GetNamedItem("destination").Value,
                                                bool.Parse(node.Attributes.GetNamedItem("compress").Value));
                    commandNode.Text = "M2SendFile";
                    commandNode.Tag = m2SendFile;
                    break;
                case ("M2SETDIMMING"):
                    // Casting an int to an enum does not check that the value is defined. For
                    // example, dimmingtype="99" yields a DimmingType holding 99 with no error
                    // here. Only non-numeric text or a value outside the int range throws. The
                    // same applies to every integer-to-enum cast below.
                    DimmingType m2SetDimmingType = (DimmingType)(int.Parse(node.Attributes.GetNamedItem("dimmingtype").Value));
                    M2SetDimming m2SetDimming = new M2SetDimming(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                 m2SetDimmingType,
                                                                 short.Parse(node.Attributes.GetNamedItem("dimminglevel").Value));
                    commandNode.Text = "M2SetDimming";
                    commandNode.Tag = m2SetDimming;
                    break;
                case ("M2RUNSCHEDULE"):
                    // schedulename is passed as raw text and is required along with addr.
                    M2RunSchedule m2RunSchedule = new M2RunSchedule(byte.Parse(node.Attributes.GetNamedItem("addr").Value), 
                                                                    node.Attributes.GetNamedItem("schedulename").Value);
                    commandNode.Text = "M2RunSchedule";
                    commandNode.Tag = m2RunSchedule;
                    break;
                case ("M2STOPSCHEDULE"):
                    // autodelete is a strict bool.Parse, so only true or false in any letter case
                    // is accepted.
                    M2StopSchedule m2StopSchedule = new M2StopSchedule(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                        bool.Parse(node.Attributes.GetNamedItem("autodelete").Value));
                    commandNode.Text = "M2StopSchedule";
                    commandNode.Tag = m2StopSchedule;
                    break;
                case ("M2SELECTFRAME"):
                    // framenumber is a short and clearplaylist a strict bool. messagename is
                    // always read, so the element needs it even when a frame number is given.
                    M2SelectFrame m2SelectFrame = new M2SelectFrame(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                    short.Parse(node.Attributes.GetNamedItem("framenumber").Value),
                                                                    bool.Parse(node.Attributes.GetNamedItem("clearplaylist").Value),
                                                                    node.Attributes.GetNamedItem("messagename").Value);
                    commandNode.Text = "M2SelectFrame";
                    commandNode.Tag = m2SelectFrame;
                    break;
                case ("M2INSERTMSGTOPLAYLIST"):
                    // Three integer attributes become enums through unchecked casts.
                    // messagepriority fills the MessagePriority argument, while the numeric
                    // priority and the gap after it are fixed to 0 and never read from the
                    // element.
                    InsertMessageMode insertMode = (InsertMessageMode)(int.Parse(node.Attributes.GetNamedItem("messagemode").Value));
                    MessagePriority priorityMode = (MessagePriority)(int.Parse(node.Attributes.GetNamedItem("messagepriority").Value));
                    ActivationPriority activationPriority = (ActivationPriority)(int.Parse(node.Attributes.GetNamedItem("activationpriority").Value));
                    // runtimes and rotation are bytes (0 to 255) while duration is an int. So
                    // runtimes="256" throws OverflowException even though 256 is a valid duration.
                    M2InsertMsgToPlaylist m2InsertMsgToPlaylist = new M2InsertMsgToPlaylist(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                                            insertMode,
                                                                                            node.Attributes.GetNamedItem("messagename").Value,
                                                                                            byte.Parse(node.Attributes.GetNamedItem("runtimes").Value),
                                                                                            int.Parse(node.Attributes.GetNamedItem("duration").Value),
                                                                                            priorityMode, //MessagePriority
                                                                                            0, //Priority
                                                                                            activationPriority,
                                                                                            0, //Gap
                                                                                            byte.Parse(node.Attributes.GetNamedItem("rotation").Value)); //Rotation
                    commandNode.Text = "M2InsertMessageToPlaylist";
                    commandNode.Tag = m2InsertMsgToPlaylist;
                    break;
                case ("M2REMOVEMSGFROMPLAYLIST"):
                    // The "0" default covers a missing id: the lookup below throws on the null
                    // item and the empty catch leaves "0" in place.
                    String m2RemoveMessageId = "0";

                    #region Add the ability to remove based on message id (playlist index)
                    try
                    {
                        // The swallowed exception comes only from reading Value on a null item.
                        // The text itself is not checked until int.Parse below, so a bad id still
                        // throws there.
                        m2RemoveMessageId = node.Attributes.GetNamedItem("id").Value;
                    }
                    catch (System.Exception)
                    { }
                    #endregion

                    // An id="" attribute arrives as an empty string, which int.Parse would reject,
                    // so it is reset to "0". Trace: id absent gives 0, id="" gives 0, and id="4"
                    // gives 4. id="x" passes this check and then throws FormatException at
                    // int.Parse.
                    if (String.IsNullOrEmpty(m2RemoveMessageId))
                    {
                        m2RemoveMessageId = "0";
                    }

                    M2RemoveMessageFromPlaylist m2RemoveMsgFromPlaylist = new M2RemoveMessageFromPlaylist(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                                                          node.Attributes.GetNamedItem("messagename").Value,
                                                                                                          int.Parse(m2RemoveMessageId),
                                                                                                          bool.Parse(node.Attributes.GetNamedItem("autodelete").Value));
                    commandNode.Text = "M2RemoveMsgFromPlaylist";
                    commandNode.Tag = m2RemoveMsgFromPlaylist;
                    break;
                case ("M2MOVEPLAYLISTENTRY"):
                    // The two indexes have different widths. destinationindex is a byte (0 to 255)
                    // and sourceindex an int, so a destination of 300 throws while a source of 300
                    // is accepted.
                    M2MovePlaylistEntry m2MovePlaylistEntry = new M2MovePlaylistEntry(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                                      node.Attributes.GetNamedItem("messagename").Value,
                                                                                      byte.Parse(node.Attributes.GetNamedItem("destinationindex").Value),
                                                                                      int.Parse(node.Attributes.GetNamedItem("sourceindex").Value));
                    commandNode.Text = "M2MovePlaylistEntry";
                    commandNode.Tag = m2MovePlaylistEntry;
                    break;
                case ("M2SETDISPLAYMODE"):
                    // displaymode and pattern are unchecked enum casts. retries is a ushort, so a
                    // negative retry count throws OverflowException.
                    DisplayMode displayMode = (DisplayMode)(int.Parse(node.Attributes.GetNamedItem("displaymode").Value));
                    M2DisplayTestPattern pattern = (M2DisplayTestPattern)(int.Parse(node.Attributes.GetNamedItem("pattern").Value));
                    M2SetDisplayMode m2SetDisplayMode = new M2SetDisplayMode(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                             displayMode,
                                                                             pattern,
                                                                             ushort.Parse(node.Attributes.GetNamedItem("retries").Value));
                    commandNode.Text = "M2SetDisplayMode";
                    commandNode.Tag = m2SetDisplayMode;
                    break;
                case ("M2GETRUNNINGMESSAGE"):
                    // The label drops Name from the class name; labels are fixed strings and do
                    // not have to match the class.
                    M2GetRunningMessageName m2GetRunningMessage = new M2GetRunningMessageName(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
                    commandNode.Text = "M2GetRunningMessage";
                    commandNode.Tag = m2GetRunningMessage;
                    break;
                case ("M2GETSTATUS"):
                    M2GetStatus m2Status = new M2GetStatus(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
                    commandNode.Text = "M2GetStatus";
                    commandNode.Tag = m2Status;
                    break;
                case ("M2SETBAUDRATE"):
                    // applyrate is optional. A missing attribute (the null item) and text that
                    // bool.Parse rejects, such as "1", both leave it false. Failures in addr and
                    // baudrate are outside this try and still throw.
                    bool m2ChangeBaudrate = false;
                    try
                    {
                        m2ChangeBaudrate = bool.Parse(node.Attributes.GetNamedItem("applyrate").Value);
                    }
                    catch (Exception)
                    {
                        m2ChangeBaudrate = false;
                    }

                    M2SetBaudRate m2SetBaudRate = new M2SetBaudRate(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                    int.Parse(node.Attributes.GetNamedItem("baudrate").Value),
                                                                    m2ChangeBaudrate);
                    commandNode.Text = "M2SetBaudRate";
                    commandNode.Tag = m2SetBaudRate;
                    break;
                case ("M2GETENABLEDBROADCASTADDRESSES"):
                    // Only addr is read; the label is the longer fixed text below.
                    M2GetBroadcastAddresses m2GetBroadcastAddresses = new M2GetBroadcastAddresses(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
                    
                    commandNode.Text = "M2GetEnabledBroadcastAddresses";
                    commandNode.Tag = m2GetBroadcastAddresses;
                    break;
                case ("M2ENABLEBROADCASTADDRESS"):
                    // broadcast is parsed as its own byte, separate from addr, so both must be
                    // within 0 to 255.
                    M2EnableBroadcastAddress m2EnableBroadcastAddress = new M2EnableBroadcastAddress(byte.Parse(node.Attributes.GetNamedItem("addr").Value), byte.Parse(node.Attributes.GetNamedItem("broadcast").Value));

                    commandNode.Text = "M2EnableBroadcastAddress";
                    commandNode.Tag = m2EnableBroadcastAddress;
                    break;
                case ("M2DISABLEBROADCASTADDRESS"):
                    // This reads the same attribute pair, with the same ranges, as the enable case
                    // above.
                    M2DisableBroadcastAddress m2DisableBroadcastAddress = new M2DisableBroadcastAddress(byte.Parse(node.Attributes.GetNamedItem("addr").Value), byte.Parse(node.Attributes.GetNamedItem("broadcast").Value));

                    commandNode.Text = "M2DisableBroadcastAddress";
                    commandNode.Tag = m2DisableBroadcastAddress;
                    break;
                case ("M2DEVICEBOOTLOAD"):
                    // option is a byte but deviceaddr is a ushort, so the device address may go up
                    // to 65535 while the display address stays within a byte.
                    M2DeviceBootload m2DeviceBootload = new M2DeviceBootload(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                             byte.Parse(node.Attributes.GetNamedItem("option").Value),
                                                                             ushort.Parse(node.Attributes.GetNamedItem("deviceaddr").Value),
                                                                             node.Attributes.GetNamedItem("filename").Value);
                    commandNode.Text = "M2DeviceBootload";
                    commandNode.Tag = m2DeviceBootload;
                    break;
                case ("DISCOVERY"):
                    // port is parsed as a short, so only values up to 32767 fit; a port such as
                    // 50000 throws OverflowException. timeout is an int, and scopes is required
                    // raw text.
                    Discover dsc = new Discover(short.Parse(node.Attributes.GetNamedItem("port").Value),
                                                  int.Parse(node.Attributes.GetNamedItem("timeout").Value), node.Attributes.GetNamedItem("scopes").Value);
                    commandNode.Text = "Discovery";
                    commandNode.Tag = dsc;
                    break;
                case ("MDCSENDMESSAGE"):
                    // destination is optional. The null start value is replaced on both paths: by
                    // the attribute text when present, or by an empty string when absent. So this
                    // case never passes null to the constructor.
                    string m_sendMessageDest = null;

                    try
                    {
                        m_sendMessageDest = node.Attributes.GetNamedItem("destination").Value;
                    }
                    catch (System.Exception)
                    {
                        m_sendMessageDest = "";
                    }

                    MDCSendMessage sendMesg = new MDCSendMessage(byte.Parse(node.Attributes.GetNamedItem("addr").Value), node.Attributes.GetNamedItem("filename").Value, m_sendMessageDest);
                    commandNode.Text = "MDCSendMessage";
                    commandNode.Tag = sendMesg;
                    break;
                case ("MDCRUNMESSAGE"):
                    // runtimes is a byte and runimmediately a strict bool; message is passed as
                    // raw text.
                    MDCRunMessage runMesg = new MDCRunMessage(byte.Parse(node.Attributes.GetNamedItem("addr").Value), node.Attributes.GetNamedItem("message").Value,
                                                              byte.Parse(node.Attributes.GetNamedItem("runtimes").Value), bool.Parse(node.Attributes.GetNamedItem("runimmediately").Value));
                    commandNode.Text = "MDCRunMessage";
                    commandNode.Tag = runMesg;
                    break;
                case ("MDCADDTOSCHEDULE"):
                    byte dimlvl;
                    // The @ prefix is needed because event is a C# keyword and cannot otherwise be
                    // used as a variable name.
                    ScheduleEventType @event = (V15NetLib.ScheduleEventType)int.Parse(node.Attributes.GetNamedItem("event").Value);
                    // An empty dimlevel means 0: dimlevel="" gives 0 and dimlevel="40" gives 40.
                    // The attribute itself must exist, because Value is read before the comparison
                    // and a missing one throws.
                    if (node.Attributes.GetNamedItem("dimlevel").Value == "")
                    {
                        dimlvl = 0;
                    }
                    else
                    {
                        dimlvl = byte.Parse(node.Attributes.GetNamedItem("dimlevel").Value);
                    }
                    V15NetLib.DimmingType dimtyp = (V15NetLib.DimmingType)int.Parse(node.Attributes.GetNamedItem("dimtype").Value);

                    // dateon and dateoff go through culture-dependent DateTime.Parse, days is a
                    // byte, and erasemessage is a strict bool. The event, dimming type and dimming
                    // level computed above are passed in their own positions.
                    MDCAddToSchedule addScheduleItem = new MDCAddToSchedule(byte.Parse(node.Attributes.GetNamedItem("addr").Value), 
                                                                            bool.Parse(node.Attributes.GetNamedItem("erasemessage").Value),
                                                                           @event,
                                                                           DateTime.Parse(node.Attributes.GetNamedItem("dateon").Value),
                                                                            DateTime.Parse(node.Attributes.GetNamedItem("dateoff").Value),
                                                                            byte.Parse(node.Attributes.GetNamedItem("days").Value),
                                                                            node.Attributes.GetNamedItem("messagename").Value, dimtyp, dimlvl);
                    commandNode.Text = "MDCAddToSchedule";
                    commandNode.Tag = addScheduleItem;
                    break;
                case ("MDCBLANKDISPLAY"):
                    MDCBlankDisplay blank = new MDCBlankDisplay(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
                    commandNode.Text = "MDCBlankDisplay";
                    commandNode.Tag = blank;
                    break;
                case ("MDCERASEFIRMWARE"):
                    MDCEraseFirmware erase = new MDCEraseFirmware(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
                    commandNode.Text = "MDCEraseFirmware";
                    commandNode.Tag = erase;
                    break;
                case ("MDCGETGRAPHIC"):
                    // width and height are shorts. graphicname and filename are both required raw
                    // text.
                    MDCGetGraphic getGraphic = new MDCGetGraphic(byte.Parse(node.Attributes.GetNamedItem("addr").Value), node.Attributes.GetNamedItem("graphicname").Value,
                                                                 short.Parse(node.Attributes.GetNamedItem("width").Value), short.Parse(node.Attributes.GetNamedItem("height").Value),
                                                                 node.Attributes.GetNamedItem("filename").Value);
                    commandNode.Text = "MDCGetGraphic";
                    commandNode.Tag = getGraphic;
                    break;
                case ("MDCGETGRAPHICLIST"):
                    MDCGetGraphicList getGraphicList = new MDCGetGraphicList(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
                    commandNode.Text = "MDCGetGraphicList";
                    commandNode.Tag = getGraphicList;
                    break;
                case ("MDCGETMESSAGE"):
                    // messagename and filename are both required, in that order after addr.
                    MDCGetMessage getMessage = new MDCGetMessage(byte.Parse(node.Attributes.GetNamedItem("addr").Value), node.Attributes.GetNamedItem("messagename").Value, node.Attributes.GetNamedItem("filename").Value);
                    commandNode.Text = "MDCGetMessage";
                    commandNode.Tag = getMessage;
                    break;
                case ("MDCGETMESSAGELIST"):
                    MDCGetMessageList getMessageList = new MDCGetMessageList(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
                    commandNode.Text = "MDCGetMessageList";
                    commandNode.Tag = getMessageList;
                    break;
                case ("MDCGETSTATUS"):
                    MDCGetStatus getStatus = new MDCGetStatus(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
                    commandNode.Text = "MDCGetStatus";
                    commandNode.Tag = getStatus;
                    break;
                case ("MDCREMOVEGRAPHIC"):
                    MDCRemoveGraphic removeGraphic = new MDCRemoveGraphic(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                          node.Attributes.GetNamedItem("graphicname").Value);
                    commandNode.Text = "MDCRemoveGraphic";
                    commandNode.Tag = removeGraphic;
                    break;
                case ("MDCREMOVEMESSAGE"):
                    MDCRemoveMessage removeMessage = new MDCRemoveMessage(byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                                          node.Attributes.GetNamedItem("messagename").Value);
                    commandNode.Text = "MDCRemoveMessage";
                    commandNode.Tag = removeMessage;
                    break;
                case ("MDCRESETDISPLAY"):
                    // The M2 reset reads clearmem as a byte, while clearmemory here is a strict
                    // bool. So the two elements need differently written values, for example 1
                    // there and true here.
                    MDCResetDisplay reset = new MDCResetDisplay(byte.Parse(node.Attributes.GetNamedItem("addr").Value), bool.Parse(node.Attributes.GetNamedItem("clearmemory").Value),
                                                                ushort.Parse(node.Attributes.GetNamedItem("retries").Value));
                    commandNode.Text = "MDCResetDisplay";
                    commandNode.Tag = reset;
                    break;
                case ("MDCRUNSCHEDULE"):
                    // The option attribute becomes a RunScheduleMode through an unchecked cast.
                    RunScheduleMode mode = (V15NetLib.RunScheduleMode)int.Parse(node.Attributes.GetNamedItem("option").Value);
                    MDCRunSchedule runSchedule = new MDCRunSchedule(byte.Parse(node.Attributes.GetNamedItem("addr").Value), mode);
                    commandNode.Text = "MDCRunSchedule";
                    commandNode.Tag = runSchedule;
                    break;
                case ("MDCSENDGRAPHIC"):
                    // displaycolor is an unchecked enum cast. width and height are shorts, and
                    // filename is raw text.
                    DisplayColor sendColor = (V15NetLib.DisplayColor)int.Parse(node.Attributes.GetNamedItem("displaycolor").Value);
                    MDCSendGraphic sendGraphic = new MDCSendGraphic(byte.Parse(node.Attributes.GetNamedItem("addr").Value), short.Parse(node.Attributes.GetNamedItem("width").Value),
                                                                    short.Parse(node.Attributes.GetNamedItem("height").Value), sendColor, node.Attributes.GetNamedItem("filename").Value);
                    commandNode.Text = "MDCSendGraphic";
                    commandNode.Tag = sendGraphic;
                    break;
                case ("MDCSENDRTD"):
                    // Optional type and path are handled as in M2SENDRTD, but this constructor
                    // takes no updatedisplay flag, so that attribute is not read here.
                    RTDDataType rtdType2 = RTDDataType.TEXT;
                    if (node.Attributes["type"] != null)
                    {
                        rtdType2 = ConvertRTDDataType(node.Attributes.GetNamedItem("type").Value);
                    }
                    string rtdPath2 = null;
                    if (node.Attributes["path"] != null)
                    {
                        rtdPath2 = node.Attributes.GetNamedItem("path").Value;
                    }

                    MDCSendRTD sendRTD = new MDCSendRTD(rtdType2, byte.Parse(node.Attributes.GetNamedItem("addr").Value),
                                                        short.Parse(node.Attributes.GetNamedItem("offset").Value),
                                                        short.Parse(node.Attributes.GetNamedItem("length").Value),
                                                        node.Attributes.GetNamedItem("data").Value, rtdPath2);
                    commandNode.Text = "MDCSendRTD";
                    commandNode.Tag = sendRTD;
                    break;
                case ("MDCSENDSCHEDULE"):
                    // mode becomes a SendScheduleMode through an unchecked cast; filename is
                    // required.
                    SendScheduleMode sendSchdlMode = (V15NetLib.SendScheduleMode)int.Parse(node.Attributes.GetNamedItem("mode").Value);
                    MDCSendSchedule sendSchedule = new MDCSendSchedule(byte.Parse(node.Attributes.GetNamedItem("addr").Value), sendSchdlMode, node.Attributes.GetNamedItem("filename").Value);
                    commandNode.Text = "MDCSendSchedule";
                    commandNode.Tag = sendSchedule;
                    break;
                case ("MDCSETCONFIGURATION"):
                    // com2protocol and displaycolor are unchecked enum casts. param1 to param3 and
                    // com2param are shorts, and retries is a ushort. All nine attributes read in
                    // this case must be present for the element to load.
                    Com2Protocol compProtocol = (V15NetLib.Com2Protocol)int.Parse(node.Attributes.GetNamedItem("com2protocol").Value);
                    DisplayColor configColor = (V15NetLib.DisplayColor)int.Parse(node.Attributes.GetNamedItem("displaycolor").Value);
                    MDCSetConfiguration config = new MDCSetConfiguration(byte.Parse(node.Attributes.GetNamedItem("addr").Value), node.Attributes.GetNamedItem("displayname").Value,
                                                                         short.Parse(node.Attributes.GetNamedItem("param1").Value), short.Parse(node.Attributes.GetNamedItem("param2").Value),
                                                                         short.Parse(node.Attributes.GetNamedItem("param3").Value), configColor, compProtocol,
                                                                         short.Parse(node.Attributes.GetNamedItem("com2param").Value),
                                                                         ushort.Parse(node.Attributes.GetNamedItem("retries").Value));
                    commandNode.Text = "MDCSetConfiguration";
                    commandNode.Tag = config;
                    break;
                case ("MDCSETCOUNTER"):
                    // Four enum values come from unchecked casts. startvalue and endvalue are
                    // ints, while countvalue is a byte and countinterval a short. So
                    // countvalue="300" throws even though 300 is a valid start or end value.
                    CounterTimerID timerID = (V15NetLib.CounterTimerID)int.Parse(node.Attributes.GetNamedItem("timerid").Value);
                    CounterCountType countType = (V15NetLib.CounterCountType)int.Parse(node.Attributes.GetNamedItem("counttype").Value);
                    CounterEventType eventType = (V15NetLib.CounterEventType)int.Parse(node.Attributes.GetNamedItem("eventtype").Value);
                    RTDJustification just = (V15NetLib.RTDJustification)int.Parse(node.Attributes.GetNamedItem("justification").Value);
                    MDCSetCounter counter = new MDCSetCounter(byte.Parse(node.Attributes.GetNamedItem("addr").Value), timerID, byte.Parse(node.Attributes.GetNamedItem("option").Value),
                                                              countType, eventType, short.Parse(node.Attributes.GetNamedItem("rtdoffset").Value), just,
                                                              node.Attributes.GetNamedItem("messagename").Value, int.Parse(node.Attributes.GetNamedItem("startvalue").Value),
                                                              int.Parse(node.Attributes.GetNamedItem("endvalue").Value), byte.Parse(node.Attributes.GetNamedItem("countvalue").Value),
                                                              short.Parse(node.Attributes.GetNamedItem("countinterval").Value));
                    commandNode.Text = "MDCSetCounter";
                    commandNode.Tag = counter;
                    break;
                case ("MDCSETDEFAULTMESSAGE"):
                    // mode becomes a DefaultMessageMode through an unchecked cast; messagename is
                    // required raw text.
                    DefaultMessageMode dfltMessageMode = (V15NetLib.DefaultMessageMode)int.Parse(node.Attributes.GetNamedItem("mode").Value);
                    MDCSetDefaultMessage setDfltMessage = new MDCSetDefaultMessage(byte.Parse(node.Attributes.GetNamedItem("addr").Value), dfltMessageMode,
                                                                                   node.Attributes.GetNamedItem("messagename").Value);
                    commandNode.Text = "MDCSetDefaultMsg";
                    commandNode.Tag = setDfltMessage;
                    break;
                case ("MDCSETDIMMING"):
                    DimmingType mdcSetDimmingType = (V15NetLib.DimmingType)int.Parse(node.Attributes.GetNamedItem("dimmingtype").Value);
                    MDCSetDimming setDimming = new MDCSetDimming(byte.Parse(node.Attributes.GetNamedItem("addr").Value), mdcSetDimmingType,
                                                                 short.Parse(node.Attributes.GetNamedItem("dimminglevel").Value));
                    commandNode.Text = "MDCSetDimming";
                    commandNode.Tag = setDimming;
                    break;
                case ("MDCSETLINEFREQMODE"):
                    // This is the same unchecked cast pattern, from the mode attribute to
                    // LineFrequencyMode.
                    LineFrequencyMode mode2 = (V15NetLib.LineFrequencyMode)int.Parse(node.Attributes.GetNamedItem("mode").Value);
                    MDCSetLineFrequencyMode lineFreqMode = new MDCSetLineFrequencyMode(byte.Parse(node.Attributes.GetNamedItem("addr").Value), mode2);
                    commandNode.Text = "MDCSetLineFreqMode";
                    commandNode.Tag = lineFreqMode;
                    break;
                case ("MDCSETSERIALNUMBER"):
                    // serialnumber is an int, so values beyond the int range throw
                    // OverflowException.
                    MDCSetSerialNumber serialNumber = new MDCSetSerialNumber(byte.Parse(node.Attributes.GetNamedItem("addr").Value), int.Parse(node.Attributes.GetNamedItem("serialnumber").Value));
                    commandNode.Text = "MDCSetSerialNumber";
                    commandNode.Tag = serialNumber;
                    break;
                case ("MDCSETSOFTWAREADDRESS"):
                    MDCSetSoftwareAddress softwareAddress = new MDCSetSoftwareAddress(byte.Parse(node.Attributes.GetNamedItem("addr").Value), byte.Parse(node.Attributes.GetNamedItem("softwareaddress").Value));
                    commandNode.Text = "MDCSetSoftwareAddress";
                    commandNode.Tag = softwareAddress;
                    break;
                case ("MDCSETTEMPOFFSET"):
                    // offset is a short and may be negative, within -32768 to 32767.
                    MDCSetTemperatureOffset tempOffset = new MDCSetTemperatureOffset(byte.Parse(node.Attributes.GetNamedItem("addr").Value), short.Parse(node.Attributes.GetNamedItem("offset").Value));
                    commandNode.Text = "MDCSetTempOffset";
                    commandNode.Tag = tempOffset;
                    break;
                case ("MDCSETTIME"):
                    // The same culture-dependent time parsing and strict usecurrenttime rule apply
                    // as in M2SETTIME.
                    MDCSetTime time = new MDCSetTime(byte.Parse(node.Attributes.GetNamedItem("addr").Value), DateTime.Parse(node.Attributes.GetNamedItem("time").Value),
                                                     bool.Parse(node.Attributes.GetNamedItem("usecurrenttime").Value));
                    commandNode.Text = "MDCSetTime";
                    commandNode.Tag = time;
                    break;
                case ("MDCSTARTCOUNTER"):
                    // timerid is parsed straight to a byte here, whereas MDCSETCOUNTER casts the
                    // same attribute name to CounterTimerID. reset is a strict bool.
                    MDCStartCounter startCount = new MDCStartCounter(byte.Parse(node.Attributes.GetNamedItem("addr").Value), byte.Parse(node.Attributes.GetNamedItem("timerid").Value),
                                                                     bool.Parse(node.Attributes.GetNamedItem("reset").Value));
                    commandNode.Text = "MDCStartCounter";
                    commandNode.Tag = startCount;
                    break;
                case ("MDCSTOPCOUNTER"):
                    MDCStopCounter stopCount = new MDCStopCounter(byte.Parse(node.Attributes.GetNamedItem("addr").Value), byte.Parse(node.Attributes.GetNamedItem("timerid").Value));
                    commandNode.Text = "MDCStopCounter";
                    commandNode.Tag = stopCount;
                    break;
                case ("MDCSTOPSCHEDULE"):
                    MDCStopSchedule stop = new MDCStopSchedule(byte.Parse(node.Attributes.GetNamedItem("addr").Value));
                    commandNode.Text = "MDCStopSchedule";
                    commandNode.Tag = stop;
                    break;
                case ("MDCTESTPATTERN"):
                    // pattern becomes an MdcDisplayTestPattern through an unchecked cast.
                    MdcDisplayTestPattern mdcPattern = (V15NetLib.MdcDisplayTestPattern)int.Parse(node.Attributes.GetNamedItem("pattern").Value);
                    MDCTestPattern mdcTest = new MDCTestPattern(byte.Parse(node.Attributes.GetNamedItem("addr").Value), mdcPattern);
                    commandNode.Text = "MDCTestPattern";
                    commandNode.Tag = mdcTest;
                    break;
                case ("MDCSTOPMESSAGE"):
                    MDCStopMessage stopMsg = new MDCStopMessage(byte.Parse(node.Attributes.GetNamedItem("addr").Value), node.Attributes.GetNamedItem("messagename").Value);
                    commandNode.Text = "MDCStopMessage";
                    commandNode.Tag = stopMsg;
                    break;
                    //////////////////////////////////////////////////////////
                    ///* DM100 Sign Generic Configuration Commands Here: *///
                    //////////////////////////////////////////////////////////
                case ("SETPRODUCTPRICE"):
                    // The DM100 commands use parameterless constructors and property setters.
                    // Their values are assigned as raw attribute text with no parsing, so a price
                    // such as "abc" loads here without error. Their attribute names are camelCase,
                    // and XML attribute names are case-sensitive, so productid would not be found
                    // and reading Value would throw.
                    AutomatedScriptUtility.DM100_Commands.DM100SetProductPrice dm100SetProductPrice = new AutomatedScriptUtility.DM100_Commands.DM100SetProductPrice();
                    dm100SetProductPrice.Price = node.Attributes.GetNamedItem("price").Value;
                    dm100SetProductPrice.ProductId = node.Attributes.GetNamedItem("productId").Value;
                    commandNode.Text = "DM100SetPrice";
                    commandNode.Tag = dm100SetProductPrice;
                    break;

                case ("GETPRODUCTPRICE"):
                    AutomatedScriptUtility.DM100_Commands.DM100GetProductPrice dm100GetProductPrice = new AutomatedScriptUtility.DM100_Commands.DM100GetProductPrice();
                    // Only productId is read; it is kept as text.
                    dm100GetProductPrice.ProductId = node.Attributes.GetNamedItem("productId").Value;
                    commandNode.Text = "DM100GetPrice";
                    commandNode.Tag = dm100GetProductPrice;
                    break;
                case ("SETPRODUCTDESCRIPTION"):
                    // productId, abbreviation and description are all required. An empty attribute
                    // yields an empty string rather than null.
                    AutomatedScriptUtility.DM100_Commands.DM100SetProductDescription dm100SetProductDescription = new AutomatedScriptUtility.DM100_Commands.DM100SetProductDescription();
                    dm100SetProductDescription.ProductId = node.Attributes.GetNamedItem("productId").Value;
                    dm100SetProductDescription.Abbreviation = node.Attributes.GetNamedItem("abbreviation").Value;
                    dm100SetProductDescription.Description = node.Attributes.GetNamedItem("description").Value;
                    commandNode.Text = "DM100SetProductDescription";
                    commandNode.Tag = dm100SetProductDescription;
                    break;

                case ("GETPRODUCTDESCRIPTION"):
                    AutomatedScriptUtility.DM100_Commands.DM100GetProductDescription dm100GetProductDescription = new AutomatedScriptUtility.DM100_Commands.DM100GetProductDescription();
                    dm100GetProductDescription.ProductId = node.Attributes.GetNamedItem("productId").Value;
                    commandNode.Text = "DM100GetProductDescription";
                    commandNode.Tag = dm100GetProductDescription;
                    break;

                case ("SETPRODUCTMAPPING"):
                    AutomatedScriptUtility.DM100_Commands.DM100SetProductMapping dm100SetProductMapping = new AutomatedScriptUtility.DM100_Commands.DM100SetProductMapping();
                    // productId and lineNumber are both stored as text, with no check that
                    // lineNumber is numeric.
                    dm100SetProductMapping.ProductId = node.Attributes.GetNamedItem("productId").Value;
                    dm100SetProductMapping.LineNumber = node.Attributes.GetNamedItem("lineNumber").Value;
                    commandNode.Text = "DM100SetProductMapping";
                    commandNode.Tag = dm100SetProductMapping;
                    break;

                case ("GETPRODUCTMAPPING"):
                    AutomatedScriptUtility.DM100_Commands.DM100GetProductMapping dm100GetProductMapping = new AutomatedScriptUtility.DM100_Commands.DM100GetProductMapping();
                    // Only lineNumber is read for the get, while the matching set also needs
                    // productId.
                    dm100GetProductMapping.LineNumber = node.Attributes.GetNamedItem("lineNumber").Value;
                    commandNode.Text = "DM100GetProductMapping";
                    commandNode.Tag = dm100GetProductMapping;
                    break;

                case ("SETINTENSITY"):
                    AutomatedScriptUtility.DM100_Commands.DM100SetIntensity dm100SetIntensity = new AutomatedScriptUtility.DM100_Commands.DM100SetIntensity();
                    // Only the exact lowercase text "manual" selects manual mode. Anything else,
                    // including "Manual", "auto" or an empty string, falls to auto. A missing mode
                    // attribute still throws, because Value is read before the switch.
                    switch (node.Attributes.GetNamedItem("mode").Value)
                    {
                        case "manual":
                            dm100SetIntensity.Mode = AutomatedScriptUtility.DM100_Commands.Dimming.manual;
                            break;
                        default:
                            dm100SetIntensity.Mode = AutomatedScriptUtility.DM100_Commands.Dimming.auto;
                            break;
                    }
                    // level is read and parsed as an int in both modes, so the attribute is
                    // required even when mode ends up auto.
                    dm100SetIntensity.Level = int.Parse(node.Attributes.GetNamedItem("level").Value);
                    commandNode.Text = "DM100SetIntensity";
                    commandNode.Tag = dm100SetIntensity;
                    break;
                case "BLANKSIGN":
                    // No attributes are read, so any BLANKSIGN element loads whatever it carries.
                    AutomatedScriptUtility.DM100_Commands.DM100Blank dm100Blank = new AutomatedScriptUtility.DM100_Commands.DM100Blank();
                    commandNode.Text = "DM100Blank";
                    commandNode.Tag = dm100Blank;
                    break;
                case "GETSTATUS":
                    // Like BLANKSIGN, this reads no attributes. Its element name is GETSTATUS,
                    // distinct from M2GETSTATUS and MDCGETSTATUS.
                    AutomatedScriptUtility.DM100_Commands.DM100GetStatus dm100Status = new AutomatedScriptUtility.DM100_Commands.DM100GetStatus();
                    commandNode.Text = "DM100GetStatus";
                    commandNode.Tag = dm100Status;
                    break;
                default:
                    // Returning here skips the tree insert below. An unrecognised element,
                    // including a known name in different letter case, is therefore dropped
                    // without any error.
                    return;
            }

            // Only matched elements reach this point, each with Text and Tag already set.
            if (bLoop)
            {
                // The command is nested under the last child of TopNode, so that child must exist
                // before a call with bLoop true. If TopNode has no children, LastNode is null and
                // the Add call throws NullReferenceException.
                trvScript.TopNode.LastNode.Nodes.Add(commandNode);
            }
            else
            {
                // Appending here makes this command the newest child of TopNode, and therefore the
                // LastNode that a following call with bLoop true will nest under.
                trvScript.TopNode.Nodes.Add(commandNode);
            }
        }
    }
}
