/*
 * Turns one script command, held as a tree node, into an XML element and adds that element to a
 * script document. The node's Text picks the case and the element name, and its Tag holds the
 * command object whose properties become attributes. Every case first builds a detached element
 * through the document, then adds its attributes one at a time by reusing a single attribute
 * variable. After the switch, the element is placed either inside the last child of the document's
 * first node (bLoop) or inside the document's last top-level node. A node text that no case knows
 * throws an ArgumentException before anything is added.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Timers;
using System.Threading;
using System.Xml;
using AutomatedScriptUtility.DM100_Commands;

namespace AutomatedScriptUtility
{
	public partial class frmMain : Form
	{
		#region Miscellaneous Functions and Procedures

		/// <summary>
		///		Method to convert commands to XML Nodes.
		/// </summary>
		/// <param name="n_doc">The XML document</param>
		/// <param name="n_emt">The node to add</param>
		/// <param name="n_att">The node attribute</param>
		/// <param name="n_node">The node to convert from</param>
		/// <param name="bLoop">Whether to append the node to the last child of the document's first node</param>
		private void CommandToXML(ref XmlDocument n_doc, ref XmlElement n_emt, 
			ref XmlAttribute n_att, TreeNode n_node, bool bLoop)
		{
			// The match on the node's Text is exact and case-sensitive, so the tree must label
			// nodes with these exact strings. Each case casts Tag to its own command type. A Tag
			// of any other type makes the cast throw, and that happens before the document is
			// changed.
			switch (n_node.Text)
			{
					#region Serial Commands

				// Serial commands: most of these begin with an addr attribute taken from
				// DisplayAddress, which puts it first in the element's attribute order.
				case "Ping":
				{
					// If this cast or any later property call throws, the new element is never
					// appended, because appending happens only after the switch.
					Ping ping = (Ping)(n_node.Tag);

					// CreateElement gives an element that belongs to n_doc but is not yet in its
					// tree. Because n_emt is passed by ref, the caller also sees this element once
					// the method returns.
					n_emt = n_doc.CreateElement("PING");
					// The same n_att variable is reused for every attribute in a case. Each one is
					// appended before the variable is pointed at a new attribute, so no earlier
					// attribute is lost. The caller ends up with the last attribute that was
					// created.
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = ping.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);

					break;
				}
				case "M2BlankDisplay":
				{
					// M2BLANK carries only the display address, in the same way as PING.
					M2BlankDisplay m2blank = (M2BlankDisplay)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2BLANK");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = m2blank.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2ResetDisplay":
				{
					// M2RESET writes three attributes in the order addr, clearmem, retries. This
					// is the first case that reassigns n_att after an append.
					M2ResetDisplay m2reset = (M2ResetDisplay)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2RESET");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = m2reset.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("clearmem");
					// Unlike most true/false fields in this method, ClearMemory is written with
					// plain ToString() and is not lowercased. MDCRESETDISPLAY lowercases its
					// clearmemory attribute instead.
					n_att.Value = m2reset.ClearMemory.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("retries");
					n_att.Value = m2reset.Retries.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "Delay":
				{
					// For example, a delay of 500 whose Reconnect is true produces <DELAY
					// milliseconds="500" reconnect="true" />. DELAY has no addr attribute.
					DelayCommand delay = (DelayCommand)(n_node.Tag);
					n_emt = n_doc.CreateElement("DELAY");
					n_att = n_doc.CreateAttribute("milliseconds");
					n_att.Value = delay.MilliSeconds.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("reconnect");
					// ToString().ToLower() turns a flag such as "True" into "true". The same
					// lowercasing is used for most flag attributes below.
					n_att.Value = delay.Reconnect.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2SetTime":
				{
					// M2SETTIME writes the Time value exactly as its ToString() gives it, and
					// writes a lowercased usecurrenttime flag next to it.
					M2SetTime m2SetTime = (M2SetTime)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2SETTIME");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = m2SetTime.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("time");
					n_att.Value = m2SetTime.Time.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("usecurrenttime");
					n_att.Value = m2SetTime.UseCurrentTime.ToString().ToLower();
					n_emt.Attributes.Append(n_att);

					break;
				}
				case "M2Authenticate":
				{
					// M2AUTHENTICATE writes four attributes in this order: addr, timeout (from
					// AccessTimeout), password, and a lowercased sendashash flag.
					M2Authenticate Authenticate = (M2Authenticate)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2AUTHENTICATE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = Authenticate.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("timeout");
					n_att.Value = Authenticate.AccessTimeout.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("password");
					n_att.Value = Authenticate.Password.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("sendashash");
					n_att.Value = Authenticate.SendAsHash.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2CloseAuthentication":
				{
					// M2CLOSEAUTHENTICATION needs only the display address.
					M2CloseAuthentication closeAuthentication = (M2CloseAuthentication)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2CLOSEAUTHENTICATION");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = closeAuthentication.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}

				case "M2DeleteFile":
				{
					// FileName is assigned straight to Value, so it is stored as a string on the
					// command and not converted.
					M2DeleteFile deleteFile = (M2DeleteFile)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2DELETEFILE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = deleteFile.DisplayAddress.ToString();

					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("filename");
					n_att.Value = deleteFile.FileName;
					n_emt.Attributes.Append(n_att);

					break;
				}
				case "M2GetFile":
				{
					// M2GETFILE writes the device-side file name, a lowercased compress flag, and
					// savefilename, which is taken from NewFileName.
					M2GetFile getFile = (M2GetFile)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2GETFILE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = getFile.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("filename");
					n_att.Value = getFile.FileName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("compress");
					n_att.Value = getFile.Compress.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("savefilename");
					n_att.Value = getFile.NewFileName;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2RenameFile":
				{
					// The old name and the new name both come straight from string properties and
					// are written as oldfilename then newfilename.
					M2RenameFile renameFile = (M2RenameFile)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2RENAMEFILE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = renameFile.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("oldfilename");
					n_att.Value = renameFile.OldFileName;
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("newfilename");
					n_att.Value = renameFile.NewFileName;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2SendRTD":
				{
					// M2SENDRTD writes seven attributes. Data is passed through ToString() here,
					// while MDCSENDRTD further down assigns Data directly.
					M2SendRTD sendRTD = (M2SendRTD)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2SENDRTD");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = sendRTD.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("offset");
					n_att.Value = sendRTD.Offset.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("length");
					n_att.Value = sendRTD.Length.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("updatedisplay");
					n_att.Value = sendRTD.UpdateDisplay.ToString().ToLower();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("data");
					n_att.Value = sendRTD.Data.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("path");
					n_att.Value = sendRTD.DataFilePath;
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("type");
					// The type attribute comes from ConvertRTDDataType and not from a plain
					// ToString(). M2SendRTD and MDCSendRTD both use this helper, so their type
					// values follow the same form.
					n_att.Value = ConvertRTDDataType(sendRTD.RTDType);
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2SendFile":
				{
					// The getfilename attribute is filled from ActualFileName, and destination
					// from DestinationPath. The attribute names do not match the property names.
					M2SendFile sendFile = (M2SendFile)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2SENDFILE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = sendFile.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("getfilename");
					n_att.Value = sendFile.ActualFileName.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("destination");
					n_att.Value = sendFile.DestinationPath;
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("compress");
					n_att.Value = sendFile.Compress.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2SetDimming":
				{
					// M2SETDIMMING writes addr, then dimmingtype, then dimminglevel.
					M2SetDimming m2DimmingLevel = (M2SetDimming)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2SETDIMMING");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = m2DimmingLevel.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("dimmingtype");
					// Casting to int writes the numeric value of DimmingType instead of its name.
					// For example, a member whose underlying value is 2 is stored as "2". Other
					// enum-valued fields below use the same cast.
					n_att.Value = Convert.ToString((int)m2DimmingLevel.DimmingType);
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("dimminglevel");
					n_att.Value = m2DimmingLevel.DimmingLevel.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2RunSchedule":
				{
					// M2RUNSCHEDULE names the schedule by a string property, written as
					// schedulename.
					M2RunSchedule runSchedule = (M2RunSchedule)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2RUNSCHEDULE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = runSchedule.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("schedulename");
					n_att.Value = runSchedule.ScheduleName;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2StopSchedule":
				{
					// M2STOPSCHEDULE writes only addr and a lowercased autodelete flag.
					M2StopSchedule stopSchedule = (M2StopSchedule)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2STOPSCHEDULE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = stopSchedule.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("autodelete");
					n_att.Value = stopSchedule.AutoDelete.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2SelectFrame":
				{
					// M2SELECTFRAME writes framenumber, a lowercased clearplaylist flag, and
					// messagename, which is passed through ToString().
					M2SelectFrame selectFrame = (M2SelectFrame)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2SELECTFRAME");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = selectFrame.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("framenumber");
					n_att.Value = selectFrame.FrameNumber.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("clearplaylist");
					n_att.Value = selectFrame.ClearPlaylist.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = selectFrame.MessageName.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				// This label and the "M2InsertMsgToPlaylist" label below produce the same
				// M2INSERTMSGTOPLAYLIST element with the same attributes. Node texts with either
				// spelling therefore save alike, and a change to one copy must be repeated in the
				// other.
				case "M2InsertMessageToPlaylist":
				{
					M2InsertMsgToPlaylist insertMsg = (M2InsertMsgToPlaylist)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2INSERTMSGTOPLAYLIST");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = insertMsg.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagemode");
					// Mode, MessagePriority and ActivationPriority are written as integers through
					// the int cast. RunTimes, Duration and RotationFrequency use ToString().
					n_att.Value = Convert.ToString((int)insertMsg.Mode);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = insertMsg.MessageName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("runtimes");
					n_att.Value = insertMsg.RunTimes.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("duration");
					n_att.Value = insertMsg.Duration.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagepriority");
					n_att.Value = Convert.ToString((int)insertMsg.MessagePriority);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("activationpriority");
					n_att.Value = Convert.ToString((int)insertMsg.ActivationPriority);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("rotation");
					n_att.Value = insertMsg.RotationFrequency.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				// This is the second spelling of the insert-message command. Its body matches the
				// case above line for line.
				case "M2InsertMsgToPlaylist":
				{
					M2InsertMsgToPlaylist insertMsg = (M2InsertMsgToPlaylist)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2INSERTMSGTOPLAYLIST");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = insertMsg.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagemode");
					n_att.Value = Convert.ToString((int)insertMsg.Mode);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = insertMsg.MessageName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("runtimes");
					n_att.Value = insertMsg.RunTimes.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("duration");
					n_att.Value = insertMsg.Duration.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagepriority");
					n_att.Value = Convert.ToString((int)insertMsg.MessagePriority);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("activationpriority");
					n_att.Value = Convert.ToString((int)insertMsg.ActivationPriority);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("rotation");
					n_att.Value = insertMsg.RotationFrequency.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2RemoveMsgFromPlaylist":
				{
					// The case label is "M2RemoveMsgFromPlaylist", but the Tag is cast to
					// M2RemoveMessageFromPlaylist. The id attribute written below comes from the
					// command's ID.
					M2RemoveMessageFromPlaylist removeMsg = (M2RemoveMessageFromPlaylist)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2REMOVEMSGFROMPLAYLIST");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = removeMsg.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = removeMsg.MessageName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("autodelete");
					n_att.Value = removeMsg.AutoDelete.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("id");
					n_att.Value = removeMsg.ID.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2MovePlaylistEntry":
				{
					// M2MOVEPLAYLISTENTRY writes its attributes in the order messagename,
					// destinationindex, sourceindex.
					M2MovePlaylistEntry movePlaylist = (M2MovePlaylistEntry)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2MOVEPLAYLISTENTRY");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = movePlaylist.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = movePlaylist.MessageName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("destinationindex");
					n_att.Value = movePlaylist.DestinationIndex.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("sourceindex");
					// The sourceindex attribute is filled from the command's ID property.
					n_att.Value = movePlaylist.ID.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2SetDisplayMode":
				{
					// M2SETDISPLAYMODE writes Mode and Pattern as integers through the int cast,
					// and Retries as written by ToString().
					M2SetDisplayMode dispMode = (M2SetDisplayMode)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2SETDISPLAYMODE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = dispMode.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("displaymode");
					n_att.Value = Convert.ToString((int)dispMode.Mode);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("pattern");
					n_att.Value = Convert.ToString((int)dispMode.Pattern);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("retries");
					n_att.Value = dispMode.Retries.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2GetRunningMessage":
				{
					// The Tag type M2GetRunningMessageName differs from both the label and the
					// element name, M2GETRUNNINGMESSAGE.
					M2GetRunningMessageName getMessage = (M2GetRunningMessageName)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2GETRUNNINGMESSAGE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = getMessage.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2GetStatus":
				{
					M2GetStatus getStatus = (M2GetStatus)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2GETSTATUS");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = getStatus.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2SetBaudRate":
				{
					// M2SETBAUDRATE writes the baud rate and an applyrate attribute taken from
					// OverrideRate, which is not lowercased.
					M2SetBaudRate m2BaudRate = (M2SetBaudRate)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2SETBAUDRATE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = m2BaudRate.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("baudrate");
					n_att.Value = m2BaudRate.BaudRate.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("applyrate");
					n_att.Value = m2BaudRate.OverrideRate.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2GetEnabledBroadcastAddresses":
				{
					// The label says "Enabled", but the Tag is cast to M2GetBroadcastAddresses.
					// Only addr is written.
					M2GetBroadcastAddresses getBroadcast = (M2GetBroadcastAddresses)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2GETENABLEDBROADCASTADDRESSES");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = getBroadcast.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2EnableBroadcastAddress":
				{
					// The broadcast attribute holds EnabledAddress here. The disable case below
					// fills the same attribute name from DisabledAddress.
					M2EnableBroadcastAddress enableBroadcast = (M2EnableBroadcastAddress)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2ENABLEBROADCASTADDRESS");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = enableBroadcast.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("broadcast");
					n_att.Value = enableBroadcast.EnabledAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2DisableBroadcastAddress":
				{
					M2DisableBroadcastAddress disableBroadcast = (M2DisableBroadcastAddress)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2DISABLEBROADCASTADDRESS");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = disableBroadcast.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("broadcast");
					n_att.Value = disableBroadcast.DisabledAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "M2DeviceBootload":
				{
					// M2DEVICEBOOTLOAD writes two addresses. addr comes from DisplayAddress and
					// deviceaddr from Address. It also writes option, filename and retries.
					M2DeviceBootload m2Bootload = (M2DeviceBootload)(n_node.Tag);
					n_emt = n_doc.CreateElement("M2DEVICEBOOTLOAD");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = m2Bootload.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("option");
					n_att.Value = m2Bootload.Option.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("deviceaddr");
					n_att.Value = m2Bootload.Address.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("filename");
					n_att.Value = m2Bootload.Filename;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("retries");
					n_att.Value = m2Bootload.Retries.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}

					#endregion

					#region Ethernet Commands

				// Ethernet commands: DISCOVERY is the only one here with no addr attribute. It
				// writes port, timeout and scopes instead, and Scopes is taken as a string.
				case "Discovery":
				{
					Discover send = (Discover)(n_node.Tag);
					n_emt = n_doc.CreateElement("DISCOVERY");

					n_att = n_doc.CreateAttribute("port");
					n_att.Value = send.Port.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("timeout");
					n_att.Value = send.Timeout.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("scopes");
					n_att.Value = send.Scopes;
					n_emt.Attributes.Append(n_att);

					break;
				}
				case "MDCSendMessage":
				{
					// MDCSENDMESSAGE writes filename from FileName and destination from
					// DestFileName.
					MDCSendMessage sendMessage = (MDCSendMessage)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSENDMESSAGE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = sendMessage.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("filename");
					n_att.Value = sendMessage.FileName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("destination");
					n_att.Value = sendMessage.DestFileName;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCRunMessage":
				{
					// MDCRUNMESSAGE stores the message name under the attribute name message, not
					// messagename, and adds runtimes and a lowercased runimmediately flag.
					MDCRunMessage runMessage = (MDCRunMessage)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCRUNMESSAGE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = runMessage.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("message");
					n_att.Value = runMessage.MessageName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("runtimes");
					n_att.Value = runMessage.RunTimes.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("runimmediately");
					n_att.Value = runMessage.RunImmediately.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCAddToSchedule":
				{
					// The local variable is named sendMessage, but it holds an MDCAddToSchedule.
					// Its nine attributes mix an int-cast ScheduleEvent and DimmingType with plain
					// ToString() values for DateOn, DateOff, Days and Level.
					MDCAddToSchedule sendMessage = (MDCAddToSchedule)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCADDTOSCHEDULE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = sendMessage.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("erasemessage");
					n_att.Value = sendMessage.EraseMessageWhenFinished.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("event");
					n_att.Value = Convert.ToString((int)sendMessage.ScheduleEvent);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("dateon");
					n_att.Value = sendMessage.DateOn.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("dateoff");
					n_att.Value = sendMessage.DateOff.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("days");
					n_att.Value = sendMessage.Days.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = sendMessage.MessageName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("dimtype");
					n_att.Value = Convert.ToString((int)sendMessage.DimmingType);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("dimlevel");
					n_att.Value = sendMessage.Level.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCBlankDisplay":
				{
					// MDCBLANKDISPLAY needs only the display address.
					MDCBlankDisplay blankDisplay = (MDCBlankDisplay)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCBLANKDISPLAY");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = blankDisplay.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCEraseFirmware":
				{
					MDCEraseFirmware eraseFirmware = (MDCEraseFirmware)(n_node.Tag);
					// MDCERASEFIRMWARE needs only the display address.
					n_emt = n_doc.CreateElement("MDCERASEFIRMWARE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = eraseFirmware.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCGetGraphic":
				{
					// MDCGETGRAPHIC writes graphicname, height, width, and filename for the local
					// file.
					MDCGetGraphic getGraphic = (MDCGetGraphic)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCGETGRAPHIC");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = getGraphic.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("graphicname");
					n_att.Value = getGraphic.GraphicName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("height");
					n_att.Value = getGraphic.Height.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("width");
					n_att.Value = getGraphic.Width.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("filename");
					n_att.Value = getGraphic.FileName;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCGetGraphicList":
				{
					// MDCGETGRAPHICLIST takes only the display address.
					MDCGetGraphicList getGraphics = (MDCGetGraphicList)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCGETGRAPHICLIST");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = getGraphics.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCGetMessage":
				{
					// MDCGETMESSAGE writes the name of the message on the display and a local
					// filename.
					MDCGetMessage getMessage = (MDCGetMessage)(n_node.Tag); ;
					n_emt = n_doc.CreateElement("MDCGETMESSAGE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = getMessage.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = getMessage.MessageName;
					n_emt.Attributes.Append(n_att);

					n_att = n_doc.CreateAttribute("filename");
					n_att.Value = getMessage.FileName;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCGetMessageList":
				{
					// MDCGETMESSAGELIST takes only the display address.
					MDCGetMessageList getMessages = (MDCGetMessageList)(n_node.Tag); ;
					n_emt = n_doc.CreateElement("MDCGETMESSAGELIST");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = getMessages.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCGetStatus":
				{
					// The element name MDCGETSTATUS is separate from M2GETSTATUS above, so a
					// reader can tell the two protocols apart.
					MDCGetStatus getStatus = (MDCGetStatus)(n_node.Tag); ;
					n_emt = n_doc.CreateElement("MDCGETSTATUS");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = getStatus.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCRemoveGraphic":
				{
					// MDCREMOVEGRAPHIC passes GraphicName through ToString() before storing it.
					MDCRemoveGraphic removeGraphic = (MDCRemoveGraphic)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCREMOVEGRAPHIC");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = removeGraphic.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("graphicname");
					n_att.Value = removeGraphic.GraphicName.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCRemoveMessage":
				{
					// MDCREMOVEMESSAGE passes MessageName through ToString() before storing it.
					MDCRemoveMessage removeMessage = (MDCRemoveMessage)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCREMOVEMESSAGE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = removeMessage.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = removeMessage.MessageName.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCResetDisplay":
				{
					// In this reset element the memory flag is named clearmemory and is
					// lowercased. The serial M2RESET element uses clearmem and keeps ToString() as
					// it is.
					MDCResetDisplay resetDisplay = (MDCResetDisplay)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCRESETDISPLAY");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = resetDisplay.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("clearmemory");
					n_att.Value = resetDisplay.ClearMemory.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("retries");
					n_att.Value = resetDisplay.Retries.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCRunSchedule":
				{
					// The schedule option is written as an integer through the int cast.
					MDCRunSchedule runSchedule = (MDCRunSchedule)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCRUNSCHEDULE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = runSchedule.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("option");
					n_att.Value = Convert.ToString((int)runSchedule.Option);
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSendGraphic":
				{
					// MDCSENDGRAPHIC writes DisplayColor as an integer, then the file name and the
					// dimensions in the order height, width.
					MDCSendGraphic sendGraphic = (MDCSendGraphic)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSENDGRAPHIC");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = sendGraphic.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("displaycolor");
					n_att.Value = Convert.ToString((int)sendGraphic.DisplayColor);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("filename");
					n_att.Value = sendGraphic.FileName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("height");
					n_att.Value = sendGraphic.Height.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("width");
					n_att.Value = sendGraphic.Width.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSendRTD":
				{
					// Data is assigned directly here, so it is a string on MDCSendRTD. The type
					// attribute goes through ConvertRTDDataType, as in M2SENDRTD. This element has
					// no updatedisplay attribute.
					MDCSendRTD sendRTD = (MDCSendRTD)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSENDRTD");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = sendRTD.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("offset");
					n_att.Value = sendRTD.Offset.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("length");
					n_att.Value = sendRTD.Length.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("data");
					n_att.Value = sendRTD.Data;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("path");
					n_att.Value = sendRTD.DataFilePath;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("type");
					n_att.Value = ConvertRTDDataType(sendRTD.RTDType);
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSendSchedule":
				{
					// MDCSENDSCHEDULE writes the schedule file name and a Mode converted to an
					// integer.
					MDCSendSchedule sendSchedule = (MDCSendSchedule)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSENDSCHEDULE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = sendSchedule.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("filename");
					n_att.Value = sendSchedule.FileName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("mode");
					n_att.Value = Convert.ToString((int)sendSchedule.Mode);
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSetConfiguration":
				{
					// MDCSETCONFIGURATION has the most mixed attributes of any case here. It
					// writes the display name, three params as given by ToString(), DisplayColor
					// and Com2Protocol as integers, com2param, and retries.
					MDCSetConfiguration config = (MDCSetConfiguration)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSETCONFIGURATION");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = config.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("displayname");
					n_att.Value = config.DisplayName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("param1");
					n_att.Value = config.Param1.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("param2");
					n_att.Value = config.Param2.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("param3");
					n_att.Value = config.Param3.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("displaycolor");
					n_att.Value = Convert.ToString((int)config.DisplayColor);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("com2protocol");
					n_att.Value = Convert.ToString((int)config.Com2Protocol);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("com2param");
					n_att.Value = config.Com2Param.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("retries");
					n_att.Value = config.Retries.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSetCounter":
				{
					// MDCSETCOUNTER writes its timer through an int cast of Timer. The start and
					// stop counter cases write TimerID with ToString() instead.
					MDCSetCounter setCounter = (MDCSetCounter)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSETCOUNTER");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = setCounter.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("timerid");
					n_att.Value = Convert.ToString((int)setCounter.Timer);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("option");
					// Option is written with ToString(), while CountType, EventType and
					// Justification are cast to int. How a value is written depends on each
					// property's own conversion.
					n_att.Value = setCounter.Option.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("counttype");
					n_att.Value = Convert.ToString((int)setCounter.CountType);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("eventtype");
					n_att.Value = Convert.ToString((int)setCounter.EventType);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("rtdoffset");
					n_att.Value = setCounter.RTDOffset.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("justification");
					n_att.Value = Convert.ToString((int)setCounter.Justification);
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = setCounter.MessageName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("startvalue");
					n_att.Value = setCounter.StartValue.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("endvalue");
					n_att.Value = setCounter.EndValue.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("countvalue");
					n_att.Value = setCounter.CountValue.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("countinterval");
					n_att.Value = setCounter.CountInterval.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSetDefaultMsg":
				{
					// The label ends in "Msg", but the element is named MDCSETDEFAULTMESSAGE. Mode
					// is written as an integer.
					MDCSetDefaultMessage setMessage = (MDCSetDefaultMessage)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSETDEFAULTMESSAGE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = setMessage.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = setMessage.MessageName;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("mode");
					n_att.Value = Convert.ToString((int)setMessage.Mode);
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSetDimming":
				{
					// MDCSETDIMMING writes dimminglevel before dimmingtype, the reverse of
					// M2SETDIMMING. Only the position in the output changes, not the attribute
					// names.
					MDCSetDimming setDimming = (MDCSetDimming)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSETDIMMING");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = setDimming.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("dimminglevel");
					n_att.Value = setDimming.DimmingLevel.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("dimmingtype");
					n_att.Value = Convert.ToString((int)setDimming.Type);
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSetLineFreqMode":
				{
					// MDCSETLINEFREQMODE converts the line frequency mode to an integer through
					// the int cast.
					MDCSetLineFrequencyMode setFreqMode = (MDCSetLineFrequencyMode)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSETLINEFREQMODE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = setFreqMode.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("mode");
					n_att.Value = Convert.ToString((int)setFreqMode.Mode);
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSetSerialNumber":
				{
					// MDCSETSERIALNUMBER writes the serial number through ToString().
					MDCSetSerialNumber serialNumber = (MDCSetSerialNumber)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSETSERIALNUMBER");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = serialNumber.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("serialnumber");
					n_att.Value = serialNumber.SerialNumber.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSetSoftwareAddress":
				{
					// MDCSETSOFTWAREADDRESS writes the software address separately from the addr
					// attribute that identifies the display.
					MDCSetSoftwareAddress softwareAddress = (MDCSetSoftwareAddress)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSETSOFTWAREADDRESS");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = softwareAddress.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("softwareaddress");
					n_att.Value = softwareAddress.SoftwareAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSetTempOffset":
				{
					// MDCSETTEMPOFFSET writes the temperature offset through ToString(), so a
					// negative value keeps its minus sign.
					MDCSetTemperatureOffset setOffset = (MDCSetTemperatureOffset)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSETTEMPOFFSET");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = setOffset.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("offset");
					n_att.Value = setOffset.Offset.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCSetTime":
				{
					// MDCSETTIME mirrors M2SETTIME, with the same time and usecurrenttime
					// attributes and the same lowercasing.
					MDCSetTime displayTime = (MDCSetTime)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSETTIME");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = displayTime.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("time");
					n_att.Value = displayTime.Time.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("usecurrenttime");
					n_att.Value = displayTime.UseCurrentTime.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCStartCounter":
				{
					// MDCSTARTCOUNTER writes timerid and a lowercased reset flag.
					MDCStartCounter startCounter = (MDCStartCounter)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSTARTCOUNTER");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = startCounter.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("timerid");
					n_att.Value = startCounter.TimerID.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("reset");
					n_att.Value = startCounter.Reset.ToString().ToLower();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCStopCounter":
				{
					// MDCSTOPCOUNTER takes only the display address and timerid.
					MDCStopCounter stopCounter = (MDCStopCounter)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSTOPCOUNTER");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = stopCounter.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("timerid");
					n_att.Value = stopCounter.TimerID.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCStopMessage":
				{
					// MDCSTOPMESSAGE names the message to stop by its string name.
					MDCStopMessage stopMessage = (MDCStopMessage)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSTOPMESSAGE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = stopMessage.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("messagename");
					n_att.Value = stopMessage.MessageName;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCStopSchedule":
				{
					// MDCSTOPSCHEDULE takes only the display address.
					MDCStopSchedule stopSchedule = (MDCStopSchedule)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCSTOPSCHEDULE");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = stopSchedule.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "MDCTestPattern":
				{
					// MDCTESTPATTERN writes the pattern as an integer through the int cast.
					MDCTestPattern testPattern = (MDCTestPattern)(n_node.Tag);
					n_emt = n_doc.CreateElement("MDCTESTPATTERN");
					n_att = n_doc.CreateAttribute("addr");
					n_att.Value = testPattern.DisplayAddress.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("pattern");
					n_att.Value = Convert.ToString((int)testPattern.Pattern);
					n_emt.Attributes.Append(n_att);
					break;
				}
					
					#endregion

				#region M500 Commands

				// The DM100 cases write no addr attribute and use element names with no prefix.
				// Their attribute names are camel-cased, such as productId and lineNumber, and XML
				// names are case-sensitive, so a reader must match them exactly.
				case "DM100SetPrice":
				{
					DM100SetProductPrice setPrice = (DM100SetProductPrice)(n_node.Tag);
					n_emt = n_doc.CreateElement("SETPRODUCTPRICE");
					n_att = n_doc.CreateAttribute("productId");
					// ProductId and Price are assigned to Value with no conversion, so both are
					// string properties on the command.
					n_att.Value = setPrice.ProductId;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("price");
					n_att.Value = setPrice.Price;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "DM100GetPrice":
				{
					// The get-price element carries only the product id.
					DM100GetProductPrice getPrice = (DM100GetProductPrice)(n_node.Tag);
					n_emt = n_doc.CreateElement("GETPRODUCTPRICE");
					n_att = n_doc.CreateAttribute("productId");
					n_att.Value = getPrice.ProductId;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "DM100SetProductDescription":
				{
					// SETPRODUCTDESCRIPTION writes productId, description and abbreviation, all
					// taken directly as strings.
					DM100SetProductDescription setDescription = (DM100SetProductDescription)(n_node.Tag);
					n_emt = n_doc.CreateElement("SETPRODUCTDESCRIPTION");
					n_att = n_doc.CreateAttribute("productId");
					n_att.Value = setDescription.ProductId;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("description");
					n_att.Value = setDescription.Description;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("abbreviation");
					n_att.Value = setDescription.Abbreviation;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "DM100GetProductDescription":
				{
					// The get-description element carries only the product id.
					DM100GetProductDescription getDescription = (DM100GetProductDescription)(n_node.Tag);
					n_emt = n_doc.CreateElement("GETPRODUCTDESCRIPTION");
					n_att = n_doc.CreateAttribute("productId");
					n_att.Value = getDescription.ProductId;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "DM100SetProductMapping":
				{
					// SETPRODUCTMAPPING links a product id to a line number. Both are taken
					// directly as strings.
					DM100SetProductMapping setMapping = (DM100SetProductMapping)(n_node.Tag);
					n_emt = n_doc.CreateElement("SETPRODUCTMAPPING");
					n_att = n_doc.CreateAttribute("productId");
					n_att.Value = setMapping.ProductId;
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("lineNumber");
					n_att.Value = setMapping.LineNumber;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "DM100GetProductMapping":
				{
					// GETPRODUCTMAPPING is keyed by lineNumber alone, with no product id.
					DM100GetProductMapping getMapping = (DM100GetProductMapping)(n_node.Tag);
					n_emt = n_doc.CreateElement("GETPRODUCTMAPPING");
					n_att = n_doc.CreateAttribute("lineNumber");
					n_att.Value = getMapping.LineNumber;
					n_emt.Attributes.Append(n_att);
					break;
				}
				case "DM100SetIntensity":
				{
					// Level and Mode are written through ToString(), not cast to int, so Mode's
					// text is whatever its own ToString() returns.
					DM100SetIntensity setIntensity = (DM100SetIntensity)(n_node.Tag);
					n_emt = n_doc.CreateElement("SETINTENSITY");
					n_att = n_doc.CreateAttribute("level");
					n_att.Value = setIntensity.Level.ToString();
					n_emt.Attributes.Append(n_att);
					n_att = n_doc.CreateAttribute("mode");
					n_att.Value = setIntensity.Mode.ToString();
					n_emt.Attributes.Append(n_att);
					
					break;
				}
				case "DM100Blank":
				{
					// BLANKSIGN never reads the node's Tag, so this node may carry any Tag or
					// none.
					n_emt = n_doc.CreateElement("BLANKSIGN");

					break;
				}
				case "DM100GetStatus":
				{
					// GETSTATUS also ignores Tag and writes an element with no attributes.
					n_emt = n_doc.CreateElement("GETSTATUS");

					break;
				}
					#endregion
				// On an unknown node text, the exception leaves the document unchanged. n_emt and
				// n_att keep whatever values the caller passed in.
				default:
					throw new ArgumentException("Invalid Command: " + n_node.Text);
			}

			// With bLoop set, the element goes inside the last child of the document's first node.
			// Without it, the element goes into the document's last top-level node. Either way the
			// node being reached must exist, or AppendChild is called on null and a
			// NullReferenceException follows.
			if (bLoop)
				n_doc.FirstChild.LastChild.AppendChild(n_emt);
			else
				n_doc.LastChild.AppendChild(n_emt);

		}
		#endregion
	}
}
