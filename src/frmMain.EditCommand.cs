/*
 * Opens an edit dialog for the script command held in the selected tree node when the user
 * double-clicks it, picking the dialog by the command's runtime type. Every branch follows the
 * same pattern: copy the command's current settings into a new dialog, show it modally, copy the
 * dialog's values back onto the command only if it closed with OK, then dispose the dialog and
 * stop. The type tests run as one else-if chain, so the first type that matches decides which
 * dialog opens. If no node is selected, or the Tag matches none of the tested types, nothing
 * happens. This handler never changes the node's text or the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;


namespace AutomatedScriptUtility
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Double-click handler for the script tree. It keeps no state of its own: all data comes
		/// from the selected node's Tag and is written back to the cast Tag object. M2 commands
		/// come first, then the delay and MDC commands, then the DM100 commands. When a new command
		/// type is added, its branch has to go into this chain, or double-clicking it does nothing.
		/// </summary>
		private void trvScript_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click can happen with no node selected, for example on an empty tree.
			// Without this guard, reading SelectedNode.Tag below would throw a
			// NullReferenceException.
			if (trvScript.SelectedNode == null)
				return;

			// The "is" test is false for a null Tag, so a node that carries no command object
			// falls through every branch and the handler ends without showing anything. Because
			// this is an else-if chain, a type derived from a type tested earlier would be caught
			// by the earlier branch.
			if (trvScript.SelectedNode.Tag is Ping)
			{
				// The cast cannot fail here because the "is" test just passed. The same
				// test-then-cast pair is repeated in every branch below.
				Ping _param = (Ping)trvScript.SelectedNode.Tag;
				// The shared Generic dialog serves each command whose only editable setting is the
				// display address. The caption set next is the only thing that tells the user
				// which command is being edited.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Ping";
				_form.address = _param.DisplayAddress;
				// ShowDialog blocks until the user closes the dialog, so the DialogResult read on
				// the next line is the final one.
				_form.ShowDialog();
				// Only OK commits. Cancel or the window's close box leaves the command exactly as
				// it was, because nothing was written to _param before the dialog was shown.
				if(_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				// A form shown with ShowDialog is hidden when it closes, not disposed, so every
				// branch disposes its dialog by hand after reading the results. If this call is
				// removed, each edit leaks the dialog's window handle and controls.
				_form.Dispose();
				// Every branch returns right after disposing its dialog, so exactly one dialog
				// opens per double-click even though later branches are also else-if tests.
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2BlankDisplay)
			{
				// Blank uses the same address-only Generic dialog as Ping. Only the caption
				// differs.
				M2BlankDisplay _param = (M2BlankDisplay)trvScript.SelectedNode.Tag;
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Blank";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2Authenticate)
			{
				M2Authenticate _param = (M2Authenticate)trvScript.SelectedNode.Tag;
				// The Authenticate dialog edits four settings. The password, access timeout and
				// send-as-hash flag go in together with the address, so the user sees the current
				// values before changing any of them.
				AutomatedScriptUtility.Other_Forms.Authenticate _form = new AutomatedScriptUtility.Other_Forms.Authenticate();
				_form.address = _param.DisplayAddress;
				_form.password = _param.Password;
				_form.timeout = _param.AccessTimeout;
				_form.sendashash = _param.SendAsHash;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					// All four settings are written back together on OK. A partial edit cannot
					// happen because Cancel skips the whole block.
					_param.Password = _form.password;
					_param.AccessTimeout = _form.timeout;
					_param.SendAsHash = _form.sendashash;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2CloseAuthentication)
			{
				M2CloseAuthentication _param = (M2CloseAuthentication)trvScript.SelectedNode.Tag;
				// This branch sets no caption, so the Generic dialog keeps whatever title it is
				// given by default. The other address-only branches set their own caption.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2GetFile)
			{
				M2GetFile _param = (M2GetFile)trvScript.SelectedNode.Tag;
				AutomatedScriptUtility.Other_Forms.GetFile _form = new AutomatedScriptUtility.Other_Forms.GetFile();
				// The dialog's savefilename field maps to the command's NewFileName, and filename
				// maps to FileName. These pairs must stay matched both here and in the write-back
				// below.
				_form.address = _param.DisplayAddress;
				_form.filename = _param.FileName;
				_form.compress = _param.Compress;
				_form.savefilename = _param.NewFileName;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					// Write-back mirrors the four assignments made before the dialog opened,
					// including the compress flag and the save name.
					_param.FileName = _form.filename;
					_param.Compress = _form.compress;
					_param.NewFileName = _form.savefilename;
				}
				_form.Dispose();
				return;
			}
		
			else if (trvScript.SelectedNode.Tag is M2GetStatus)
			{
				M2GetStatus _param = (M2GetStatus)trvScript.SelectedNode.Tag;
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Get Status";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2MovePlaylistEntry)
			{
				M2MovePlaylistEntry _param = (M2MovePlaylistEntry)trvScript.SelectedNode.Tag;
				// The move-playlist dialog edits the message name, the destination index and the
				// source index.
				AutomatedScriptUtility.Other_Forms.MovePlaylistEntry _form = new AutomatedScriptUtility.Other_Forms.MovePlaylistEntry();
				_form.address = _param.DisplayAddress;
				_form.messagename = _param.MessageName;
				_form.destinationindex = _param.DestinationIndex;
				// The dialog's sourceindex is loaded from the command's ID property and written
				// back to ID on OK. No separate source-index property on the command is touched.
				_form.sourceindex = _param.ID;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.MessageName = _form.messagename;
					_param.DestinationIndex = _form.destinationindex;
					_param.ID = _form.sourceindex;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2RenameFile)
			{
				M2RenameFile _param = (M2RenameFile)trvScript.SelectedNode.Tag;
				// The rename dialog carries both the old and new file names in addition to the
				// address.
				AutomatedScriptUtility.Other_Forms.RenameFile _form = new AutomatedScriptUtility.Other_Forms.RenameFile();
				_form.address = _param.DisplayAddress;
				_form.oldfilename = _param.OldFileName;
				_form.newfilename = _param.NewFileName;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					// New and old names are assigned independently, so their order here has no
					// effect.
					_param.NewFileName = _form.newfilename;
					_param.OldFileName = _form.oldfilename;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2RunSchedule)
			{
				M2RunSchedule _param = (M2RunSchedule)trvScript.SelectedNode.Tag;
				// The run-schedule dialog edits only the schedule name besides the address.
				AutomatedScriptUtility.Other_Forms.RunSchedule _form = new AutomatedScriptUtility.Other_Forms.RunSchedule();
				_form.address = _param.DisplayAddress;
				_form.schedulename = _param.ScheduleName;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.ScheduleName = _form.schedulename;
				}
				_form.Dispose();
				return;
			}
			
			else if (trvScript.SelectedNode.Tag is M2SendFile)
			{
				M2SendFile _param = (M2SendFile)trvScript.SelectedNode.Tag;
				// Unlike most M2 dialogs, SendFile exposes PascalCase properties (Address,
				// FilePath). The local file path is stored in the command's ActualFileName, and
				// the target location in DestinationPath.
				AutomatedScriptUtility.Other_Forms.SendFile _form = new AutomatedScriptUtility.Other_Forms.SendFile();
				_form.Address = _param.DisplayAddress;
				_form.Compress = _param.Compress;
				_form.FilePath = _param.ActualFileName;
				_form.DestinationPath = _param.DestinationPath;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.Address;
					_param.Compress = _form.Compress;
					// FilePath from the dialog goes back to ActualFileName, mirroring how it was
					// loaded.
					_param.ActualFileName = _form.FilePath;
					_param.DestinationPath = _form.DestinationPath;
				}
				_form.Dispose();
				return;
			}
			
			else if (trvScript.SelectedNode.Tag is M2SetDimming)
			{
				M2SetDimming _param = (M2SetDimming)trvScript.SelectedNode.Tag;
				// The M2 SetDimming dialog takes the dimming type as an int and the level as is.
				AutomatedScriptUtility.Other_Forms.SetDimming _form = new AutomatedScriptUtility.Other_Forms.SetDimming();
				_form.address = _param.DisplayAddress;
				// The command's DimmingType enum is converted to int for the dialog. For example,
				// an enum member whose underlying value is 1 is handed to the form as 1.
				_form.dimmingtype = (int)_param.DimmingType;
				_form.dimminglevel = _param.DimmingLevel;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					// The int coming back is cast to V15NetLib.DimmingType. A C# enum cast does
					// not check that the number names a defined member, so whatever int the dialog
					// returns is stored as an enum value.
					_param.DimmingType = (V15NetLib.DimmingType)_form.dimmingtype;
					_param.DimmingLevel = _form.dimminglevel;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2SetTime)
			{
				M2SetTime _param = (M2SetTime)trvScript.SelectedNode.Tag;
				// This Other_Forms.SetTime dialog is shared with the MDCSetTime branch further
				// down. It carries a fixed time and a flag for using the current time instead.
				AutomatedScriptUtility.Other_Forms.SetTime _form = new AutomatedScriptUtility.Other_Forms.SetTime();
				_form.Address = _param.DisplayAddress;
				_form.Time = _param.Time;
				_form.UseCurrentTime = _param.UseCurrentTime;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.Address;
					// Time and UseCurrentTime are both written back, so a stored Time survives
					// even when the flag is set.
					_param.Time = _form.Time;
					_param.UseCurrentTime = _form.UseCurrentTime;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2DeleteFile)
			{
				M2DeleteFile _param = (M2DeleteFile)trvScript.SelectedNode.Tag;
				// The delete dialog edits the file name to delete on the display.
				AutomatedScriptUtility.Other_Forms.DeleteFile _form = new AutomatedScriptUtility.Other_Forms.DeleteFile();
				_form.address = _param.DisplayAddress;
				_form.filename = _param.FileName;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.FileName = _form.filename;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2GetRunningMessageName)
			{
				M2GetRunningMessageName _param = (M2GetRunningMessageName)trvScript.SelectedNode.Tag;
				// Address-only command, edited through the Generic dialog with its own caption.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Get Running Message";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}
			
			else if (trvScript.SelectedNode.Tag is M2InsertMsgToPlaylist)
			{
				M2InsertMsgToPlaylist _param = (M2InsertMsgToPlaylist)trvScript.SelectedNode.Tag;
				// The insert-into-playlist dialog edits eight settings. The dialog names differ
				// from the command's: messagemode maps to Mode, and rotation maps to
				// RotationFrequency.
				AutomatedScriptUtility.Other_Forms.InsertMsgToPlaylist _form = new AutomatedScriptUtility.Other_Forms.InsertMsgToPlaylist();
				_form.address = _param.DisplayAddress;
				_form.messagename = _param.MessageName;
				_form.messagemode = _param.Mode;
				_form.messagepriority = _param.MessagePriority;
				_form.activationpriority = _param.ActivationPriority;
				_form.duration = _param.Duration;
				_form.runtimes = _param.RunTimes;
				_form.rotation = _param.RotationFrequency;
				// All seven values besides the address are loaded before this call, so the dialog
				// opens showing the command's current playlist settings.
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.MessageName = _form.messagename;
					_param.Mode = _form.messagemode;
					_param.MessagePriority = _form.messagepriority;
					_param.ActivationPriority = _form.activationpriority;
					_param.Duration = _form.duration;
					_param.RunTimes = _form.runtimes;
					_param.RotationFrequency = _form.rotation;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2RemoveMessageFromPlaylist)
			{
				M2RemoveMessageFromPlaylist _param = (M2RemoveMessageFromPlaylist)trvScript.SelectedNode.Tag;
				// The remove-from-playlist dialog edits the message name, an auto-delete flag and
				// a playlist entry id.
				AutomatedScriptUtility.Other_Forms.RemoveMsgFromPlaylist _form = new AutomatedScriptUtility.Other_Forms.RemoveMsgFromPlaylist();
				_form.address = _param.DisplayAddress;
				_form.autodelete = _param.AutoDelete;
				_form.messagename = _param.MessageName;
				// The dialog's PlaylistID is loaded from the command's ID and written back to ID.
				_form.PlaylistID = _param.ID;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.AutoDelete = _form.autodelete;
					_param.MessageName = _form.messagename;
					_param.ID = _form.PlaylistID;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2SelectFrame)
			{
				M2SelectFrame _param = (M2SelectFrame)trvScript.SelectedNode.Tag;
				// SelectFrame edits the message name, the frame number and whether to clear the
				// playlist.
				AutomatedScriptUtility.Other_Forms.SelectFrame _form = new AutomatedScriptUtility.Other_Forms.SelectFrame();
				_form.address = _param.DisplayAddress;
				_form.clearplaylist = _param.ClearPlaylist;
				_form.messagename = _param.MessageName;
				_form.framenumber = _param.FrameNumber;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.ClearPlaylist = _form.clearplaylist;
					_param.MessageName = _form.messagename;
					_param.FrameNumber = _form.framenumber;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2SendRTD)
			{
				M2SendRTD _param = (M2SendRTD)trvScript.SelectedNode.Tag;
				// The M2 SendRTD dialog carries both inline data and a data file path, along with
				// offset, length, RTD type and an update-display flag. All of them round-trip
				// through the dialog.
				AutomatedScriptUtility.Other_Forms.SendRTD _form = new AutomatedScriptUtility.Other_Forms.SendRTD();
				_form.address = _param.DisplayAddress;
				_form.data = _param.Data;
				_form.updatedisplay = _param.UpdateDisplay;
				_form.length = _param.Length;
				_form.offset = _param.Offset;
				_form.RTDType = _param.RTDType;
				// The command's DataFilePath appears in the dialog as RTDDataFilePath.
				_form.RTDDataFilePath = _param.DataFilePath;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.Data = _form.data;
					_param.UpdateDisplay = _form.updatedisplay;
					_param.Length = _form.length;
					_param.Offset = _form.offset;
					_param.RTDType = _form.RTDType;
					_param.DataFilePath = _form.RTDDataFilePath;
				}
				_form.Dispose();
				return;
			}
			
			else if (trvScript.SelectedNode.Tag is M2SetDisplayMode)
			{
				M2SetDisplayMode _param = (M2SetDisplayMode)trvScript.SelectedNode.Tag;
				// SetDisplayMode edits a display mode, a test pattern and a retry count. The
				// dialog's displaymode and testpattern map to the command's Mode and Pattern.
				AutomatedScriptUtility.Other_Forms.SetDisplayMode _form = new AutomatedScriptUtility.Other_Forms.SetDisplayMode();
				_form.address = _param.DisplayAddress;
				_form.displaymode = _param.Mode;
				_form.testpattern = _param.Pattern;
				_form.Retries = _param.Retries;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.Mode = _form.displaymode;
					_param.Pattern = _form.testpattern;
					_param.Retries = _form.Retries;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2StopSchedule)
			{
				M2StopSchedule _param = (M2StopSchedule)trvScript.SelectedNode.Tag;
				// The M2 StopSchedule dialog edits an auto-delete flag as well as the address. The
				// MDC StopSchedule branch further down uses the address-only Generic dialog
				// instead.
				AutomatedScriptUtility.Other_Forms.StopSchedule _form = new AutomatedScriptUtility.Other_Forms.StopSchedule();
				_form.address = _param.DisplayAddress;
				_form.autodelete = _param.AutoDelete;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.AutoDelete = _form.autodelete;
				}
				_form.Dispose();
				return;
			}			
			
			else if (trvScript.SelectedNode.Tag is M2ResetDisplay)
			{
				M2ResetDisplay _param = (M2ResetDisplay)trvScript.SelectedNode.Tag;
				// Reset edits a clear-memory flag and a retry count along with the address.
				AutomatedScriptUtility.Other_Forms.Reset _form = new AutomatedScriptUtility.Other_Forms.Reset();
				_form.address = _param.DisplayAddress;
				_form.clearmemory = _param.ClearMemory;
				_form.retries = _param.Retries;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.ClearMemory = _form.clearmemory;
					_param.Retries = _form.retries;
				}
				_form.Dispose();
				return;
			}
			
			else if (trvScript.SelectedNode.Tag is M2SetBaudRate)
			{
				M2SetBaudRate _param = (M2SetBaudRate)trvScript.SelectedNode.Tag;
				// This dialog comes from the M2_Forms namespace rather than Other_Forms. Its
				// ApplyBaudRate flag maps to the command's OverrideRate.
				AutomatedScriptUtility.M2_Forms.SetBaudRate _form = new AutomatedScriptUtility.M2_Forms.SetBaudRate();
				_form.Address = _param.DisplayAddress;
				_form.BaudRate = _param.BaudRate;
				_form.ApplyBaudRate = _param.OverrideRate;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.Address;
					_param.BaudRate = _form.BaudRate;
					// OverrideRate is written back from ApplyBaudRate in the same step as the baud
					// rate itself.
					_param.OverrideRate = _form.ApplyBaudRate;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2GetBroadcastAddresses)
			{
				M2GetBroadcastAddresses _param = (M2GetBroadcastAddresses)trvScript.SelectedNode.Tag;
				// Address-only command, edited through the Generic dialog.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Get Enabled Broadcast Addresses";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2EnableBroadcastAddress)
			{
				M2EnableBroadcastAddress _param = (M2EnableBroadcastAddress)trvScript.SelectedNode.Tag;
				// The BroadcastAddress dialog is shared by the enable and disable commands. The
				// caption is the only visible difference, and its Broadcast value maps to
				// EnabledAddress here.
				AutomatedScriptUtility.M2_Forms.BroadcastAddress _form = new AutomatedScriptUtility.M2_Forms.BroadcastAddress();
				_form.Text = "Enable Broadcast Address";
				_form.address = _param.DisplayAddress;
				_form.Broadcast = _param.EnabledAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					// Only EnabledAddress is updated here. The disable branch below writes the
					// same dialog field to DisabledAddress instead.
					_param.EnabledAddress = _form.Broadcast;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is M2DisableBroadcastAddress)
			{
				M2DisableBroadcastAddress _param = (M2DisableBroadcastAddress)trvScript.SelectedNode.Tag;
				// Same dialog as the enable branch, but with a different caption, and Broadcast is
				// bound to DisabledAddress.
				AutomatedScriptUtility.M2_Forms.BroadcastAddress _form = new AutomatedScriptUtility.M2_Forms.BroadcastAddress();
				_form.Text = "Disable Broadcast Address";
				_form.address = _param.DisplayAddress;
				_form.Broadcast = _param.DisabledAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.address;
					_param.DisabledAddress = _form.Broadcast;
				}
				_form.Dispose();
				return;
			}			

			else if (trvScript.SelectedNode.Tag is M2DeviceBootload)
			{
				M2DeviceBootload _param = (M2DeviceBootload)trvScript.SelectedNode.Tag;
				// The bootload dialog has two addresses: its Address is the display address, and
				// its DeviceAddress maps to the command's Address property. Mixing these up would
				// send the firmware to the wrong target.
				AutomatedScriptUtility.M2_Forms.Device_Bootload _form = new AutomatedScriptUtility.M2_Forms.Device_Bootload();
				_form.Text = "Device Bootload";
				_form.Address = _param.DisplayAddress;
				_form.DeviceAddress = _param.Address;
				_form.Option = _param.Option;
				_form.Filename = _param.Filename;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{	
					// generic object for all displays
					_param.DisplayAddress = _form.Address;
					// The command's Address is restored from DeviceAddress, not from the dialog's
					// Address.
					_param.Address = _form.DeviceAddress;
					_param.Option = _form.Option;
					_param.Filename = _form.Filename;
				}
				_form.Dispose();
				return;
			}

			else if (trvScript.SelectedNode.Tag is Discover)
			{
				Discover _param = (Discover)trvScript.SelectedNode.Tag;
				// Discover has no display address. Its dialog edits only the port, the timeout and
				// the scopes.
				AutomatedScriptUtility.M2_Forms.Discovery _form = new AutomatedScriptUtility.M2_Forms.Discovery();
				_form.Port = _param.Port;
				_form.Timeout = _param.Timeout;
				_form.Scopes = _param.Scopes;
		

				// The three discovery settings are copied in above and back below. Nothing else on
				// the command is touched.
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.Port = _form.Port;
					_param.Timeout = _form.Timeout;
					_param.Scopes = _form.Scopes;
				}
				_form.Dispose();
				return;
			}

			/////////
			//  Above this line are the M2 forms, below are the MDC forms and other

			else if (trvScript.SelectedNode.Tag is DelayCommand)
			{
				DelayCommand _param = (DelayCommand)trvScript.SelectedNode.Tag;
				// The delay dialog edits a millisecond count and a reconnect flag. Like Discover,
				// this command has no display address.
				AutomatedScriptUtility.Other_Forms.Delay _form = new AutomatedScriptUtility.Other_Forms.Delay();
				_form.milliseconds = _param.MilliSeconds;
				_form.Reconnect = _param.Reconnect;

				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// Reconnect and MilliSeconds are written back in the opposite order from how
					// they were loaded. The two assignments are independent, so the order does not
					// matter.
					_param.Reconnect = _form.Reconnect;
					_param.MilliSeconds = _form.milliseconds;
				}
				_form.Dispose();
				return;
			}

			// -MDCAddToSchedule
			else if (trvScript.SelectedNode.Tag is MDCAddToSchedule)
			{
				MDCAddToSchedule _param = (MDCAddToSchedule)trvScript.SelectedNode.Tag;
				// The MDC AddToSchedule dialog edits nine settings. Its Event maps to the
				// command's ScheduleEvent, DimLevel to Level, and bEraseMessageWhenFinished to
				// EraseMessageWhenFinished.
				AutomatedScriptUtility.MDC_Forms.AddToSchedule _form = new AutomatedScriptUtility.MDC_Forms.AddToSchedule();

				_form.Address = _param.DisplayAddress;
				_form.bEraseMessageWhenFinished = _param.EraseMessageWhenFinished;
				_form.Event = _param.ScheduleEvent;
				_form.DateOn = _param.DateOn;
				_form.DateOff = _param.DateOff;
				_form.Days = _param.Days;
				_form.MessageName = _param.MessageName;
				_form.DimmingType =_param.DimmingType;
				_form.DimLevel = _param.Level;
			
				// Date range, days, message name and dimming values are all loaded before the
				// dialog opens, so the user edits the existing schedule entry rather than a blank
				// one.
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// All nine values are copied back together, so an OK always stores a complete
					// schedule entry from the dialog.
					_param.DisplayAddress = _form.Address;
					_param.EraseMessageWhenFinished = _form.bEraseMessageWhenFinished;
					_param.ScheduleEvent = _form.Event;
					_param.DateOn = _form.DateOn;
					_param.DateOff = _form.DateOff;
					_param.Days = _form.Days;
					_param.MessageName = _form.MessageName;
					_param.DimmingType = _form.DimmingType;
					_param.Level = _form.DimLevel;
				}
				_form.Dispose();
				return;
			}

			// MDCBlankDisplay
			else if (trvScript.SelectedNode.Tag is MDCBlankDisplay)
			{
				MDCBlankDisplay _param = (MDCBlankDisplay)trvScript.SelectedNode.Tag;
				// MDC address-only commands reuse the same Generic dialog as the M2 ones, with
				// their own caption.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Blank Display";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}

			//MDCEraseFirmware
			else if (trvScript.SelectedNode.Tag is MDCEraseFirmware)
			{
				MDCEraseFirmware _param = (MDCEraseFirmware)trvScript.SelectedNode.Tag;
				// Erase Firmware edits only the target address. The erase itself is not triggered
				// here.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Erase Firmware";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}
			// MDCGetGraphic
			else if (trvScript.SelectedNode.Tag is MDCGetGraphic)
			{
				MDCGetGraphic _param = (MDCGetGraphic)trvScript.SelectedNode.Tag;
				// GetGraphic edits the file name, the graphic name and the graphic size. The
				// dialog's GraphicHeight and GraphicWidth map to the command's Height and Width.
				AutomatedScriptUtility.MDC_Forms.GetGraphic _form = new AutomatedScriptUtility.MDC_Forms.GetGraphic();
				_form.Address = _param.DisplayAddress;

				_form.FileName = _param.FileName;
				_form.GraphicName = _param.GraphicName;
				_form.GraphicHeight = _param.Height;
				_form.GraphicWidth = _param.Width;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.FileName = _form.FileName;
					_param.GraphicName = _form.GraphicName;
					_param.Height = _form.GraphicHeight;
					_param.Width = _form.GraphicWidth;
				}
				_form.Dispose();
				return;
			}

			// MDCGetGraphicList
			else if (trvScript.SelectedNode.Tag is MDCGetGraphicList)
			{
				MDCGetGraphicList _param = (MDCGetGraphicList)trvScript.SelectedNode.Tag;
				// Address-only command, edited through the Generic dialog.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Get Graphic List";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}

			// MDCGetMessage
			else if (trvScript.SelectedNode.Tag is MDCGetMessage)
			{
				MDCGetMessage _param = (MDCGetMessage)trvScript.SelectedNode.Tag;
				// GetMessage edits the message name and the local file name alongside the address.
				AutomatedScriptUtility.MDC_Forms.GetMessage _form = new AutomatedScriptUtility.MDC_Forms.GetMessage();
				_form.Address = _param.DisplayAddress;
				_form.FileName = _param.FileName;
				_form.MessageName = _param.MessageName;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.FileName = _form.FileName;
					_param.MessageName = _form.MessageName;
				}
				_form.Dispose();
				return;
			}

			// MDCGetMessageList
			else if (trvScript.SelectedNode.Tag is MDCGetMessageList)
			{
				MDCGetMessageList _param = (MDCGetMessageList)trvScript.SelectedNode.Tag;
				// Address-only command, edited through the Generic dialog.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Get Message List";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}

			//GetStatus
			else if (trvScript.SelectedNode.Tag is MDCGetStatus)
			{
				MDCGetStatus _param = (MDCGetStatus)trvScript.SelectedNode.Tag;
				// The MDC status request uses the same "Get Status" caption as the M2 one. The
				// branch is chosen by the command's type, not by the caption.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Get Status";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// generic object for all displays
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}

			//MDCRemoveGraphic
			else if (trvScript.SelectedNode.Tag is MDCRemoveGraphic)
			{
				MDCRemoveGraphic _param = (MDCRemoveGraphic)trvScript.SelectedNode.Tag;
				// RemoveGraphic edits only the graphic name besides the address.
				AutomatedScriptUtility.MDC_Forms.RemoveGraphic _form = new AutomatedScriptUtility.MDC_Forms.RemoveGraphic();
				_form.Address = _param.DisplayAddress;
				_form.GraphicName = _param.GraphicName;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.GraphicName = _form.GraphicName;
				}
				_form.Dispose();
				return;
			}

			//MDCRemoveMessage
			else if (trvScript.SelectedNode.Tag is MDCRemoveMessage)
			{
				MDCRemoveMessage _param = (MDCRemoveMessage)trvScript.SelectedNode.Tag;
				// RemoveMessage edits only the message name besides the address.
				AutomatedScriptUtility.MDC_Forms.RemoveMessage _form = new AutomatedScriptUtility.MDC_Forms.RemoveMessage();
				_form.Address = _param.DisplayAddress;
				_form.MessageName = _param.MessageName;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.MessageName = _form.MessageName;
				}
				_form.Dispose();
				return;
			}

			//MDCResetDisplay
			else if (trvScript.SelectedNode.Tag is MDCResetDisplay)
			{
				MDCResetDisplay _param = (MDCResetDisplay)trvScript.SelectedNode.Tag;
				// The MDC Reset dialog uses PascalCase properties, unlike the M2 Reset dialog, but
				// edits the same clear-memory and retries settings.
				AutomatedScriptUtility.MDC_Forms.Reset _form = new AutomatedScriptUtility.MDC_Forms.Reset();
				_form.Address = _param.DisplayAddress;
				_form.ClearMemory = _param.ClearMemory;
				_form.Retries = _param.Retries;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.ClearMemory = _form.ClearMemory;
					_param.Retries = _form.Retries;
				}
				_form.Dispose();
				return;
			}

			//MDCRunMessage
			else if( trvScript.SelectedNode.Tag is MDCRunMessage)
			{
				MDCRunMessage _param = (MDCRunMessage)trvScript.SelectedNode.Tag;
				// The dialog's Message maps to the command's MessageName, and Runtimes to
				// RunTimes. Both are read and written under these names.
				AutomatedScriptUtility.MDC_Forms.RunMessage _form = new AutomatedScriptUtility.MDC_Forms.RunMessage();
				_form.Address = _param.DisplayAddress;
				_form.Message = _param.MessageName;
				_form.RunImmediately = _param.RunImmediately;
				_form.Runtimes = _param.RunTimes;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.MessageName = _form.Message;
					_param.RunImmediately = _form.RunImmediately;
					_param.RunTimes = _form.Runtimes;
				}
				_form.Dispose();
				return;
			}

			//MDCRunSchedule
			else if (trvScript.SelectedNode.Tag is MDCRunSchedule)
			{
				MDCRunSchedule _param = (MDCRunSchedule)trvScript.SelectedNode.Tag;
				// The MDC RunSchedule dialog's ScheduleMode maps to the command's Option property,
				// not to a schedule name as in the M2 branch.
				AutomatedScriptUtility.MDC_Forms.RunSchedule _form = new AutomatedScriptUtility.MDC_Forms.RunSchedule();
				_form.Address = _param.DisplayAddress;
				_form.ScheduleMode = _param.Option;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.Option = _form.ScheduleMode;
				}
				_form.Dispose();
				return;
			}

			//MDCSendGraphic
			else if (trvScript.SelectedNode.Tag is MDCSendGraphic)
			{
				MDCSendGraphic _param = (MDCSendGraphic)trvScript.SelectedNode.Tag;
				// In SendGraphic the dialog's GraphicName is bound to the command's FileName, and
				// ColorTechnology to DisplayColor.
				AutomatedScriptUtility.MDC_Forms.SendGraphic _form = new AutomatedScriptUtility.MDC_Forms.SendGraphic();
				_form.Address = _param.DisplayAddress;
				_form.ColorTechnology = _param.DisplayColor;
				_form.GraphicName = _param.FileName;
				_form.GraphicHeight = _param.Height;
				_form.GraphicWidth = _param.Width;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.DisplayColor = _form.ColorTechnology;
					// FileName is restored from GraphicName, mirroring the load above.
					_param.FileName = _form.GraphicName;
					_param.Height = _form.GraphicHeight;
					_param.Width = _form.GraphicWidth;
				}
				_form.Dispose();
				return;
			}

			//MDCSendMessage
			else if (trvScript.SelectedNode.Tag is MDCSendMessage)
			{
				MDCSendMessage _param = (MDCSendMessage)trvScript.SelectedNode.Tag;
				// SendMessage edits a source file name and a destination name. The dialog's
				// Destination maps to DestFileName.
				AutomatedScriptUtility.MDC_Forms.SendMessage _form = new AutomatedScriptUtility.MDC_Forms.SendMessage();
				_form.Address = _param.DisplayAddress;
				_form.FileName = _param.FileName;
				_form.Destination = _param.DestFileName;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.FileName = _form.FileName;
					_param.DestFileName = _form.Destination;
				}
				_form.Dispose();
				return;
			}

			// MDCSendRTD
			else if (trvScript.SelectedNode.Tag is MDCSendRTD)
			{
				MDCSendRTD _param = (MDCSendRTD)trvScript.SelectedNode.Tag;
				AutomatedScriptUtility.MDC_Forms.SendRTD _form = new AutomatedScriptUtility.MDC_Forms.SendRTD();
				
				// This MDC dialog uses a lower-case address field, while most other MDC dialogs
				// use Address.
				_form.address = _param.DisplayAddress;
				_form.Data = _param.Data;
				_form.Offset = _param.Offset;
				_form.Length = _param.Length;
				_form.RTDType = _param.RTDType;
				// The data file path travels as RTDDataFilePath, as in the M2 SendRTD branch.
				// Unlike that branch, there is no update-display flag here.
				_form.RTDDataFilePath = _param.DataFilePath;
				
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.address;
					_param.Data = _form.Data;
					_param.Length = _form.Length;
					_param.Offset = _form.Offset;
					_param.RTDType = _form.RTDType;
					_param.DataFilePath = _form.RTDDataFilePath;
				}
				_form.Dispose();
				return;
			}

			// MDCSendSchedule
			else if (trvScript.SelectedNode.Tag is MDCSendSchedule)
			{
				MDCSendSchedule _param = (MDCSendSchedule)trvScript.SelectedNode.Tag;
				// The dialog's ScheduleName is bound to the command's FileName, and ScheduleMode
				// to Mode.
				AutomatedScriptUtility.MDC_Forms.SendSchedule _form = new AutomatedScriptUtility.MDC_Forms.SendSchedule();
				_form.Address = _param.DisplayAddress;
				_form.ScheduleName = _param.FileName;
				_form.ScheduleMode = _param.Mode;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.FileName = _form.ScheduleName;
					_param.Mode = _form.ScheduleMode;
				}
				_form.Dispose();
				return;
			}

			//MDCSetConfiguration
			else if (trvScript.SelectedNode.Tag is MDCSetConfiguration)
			{
				MDCSetConfiguration _param = (MDCSetConfiguration)trvScript.SelectedNode.Tag;
				// SetConfiguration round-trips nine settings. The dialog's Protocol maps to the
				// command's Com2Protocol, and the rest keep the same names on both sides.
				AutomatedScriptUtility.MDC_Forms.SetConfiguration _form = new AutomatedScriptUtility.MDC_Forms.SetConfiguration();
				_form.Address = _param.DisplayAddress;
				_form.DisplayName = _param.DisplayName;
				_form.Param1 = _param.Param1;
				_form.Param2 = _param.Param2;
				_form.Param3 = _param.Param3;
				_form.DisplayColor = _param.DisplayColor;
				_form.Protocol = _param.Com2Protocol;
				_form.Com2Param = _param.Com2Param;
				_form.Retries = _param.Retries;
				// The three generic parameters, the color, the COM2 settings and the retry count
				// are all loaded before this call.
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// Every setting loaded above is written back here, so the command ends up
					// holding exactly what the dialog shows when OK is pressed.
					_param.DisplayAddress = _form.Address;
					_param.DisplayName = _form.DisplayName;
					_param.Param1 = _form.Param1;
					_param.Param2 = _form.Param2;
					_param.Param3 = _form.Param3;
					_param.DisplayColor = _form.DisplayColor;
					_param.Com2Protocol = _form.Protocol;
					_param.Com2Param = _form.Com2Param;
					_param.Retries = _form.Retries;
				}
				_form.Dispose();
				return;
			}

			// MDCSetCounter
			else if (trvScript.SelectedNode.Tag is MDCSetCounter)
			{
				MDCSetCounter _param = (MDCSetCounter)trvScript.SelectedNode.Tag;
				// SetCounter edits twelve settings. The dialog's TimerID maps to the command's
				// Timer; the other names match on both sides.
				AutomatedScriptUtility.MDC_Forms.SetCounter _form = new AutomatedScriptUtility.MDC_Forms.SetCounter();
				_form.Address = _param.DisplayAddress;
				_form.TimerID = _param.Timer;
				_form.Option = _param.Option;
				_form.CountType = _param.CountType;
				_form.EventType = _param.EventType;
				_form.RTDOffset = _param.RTDOffset;
				_form.Justification = _param.Justification;
				_form.MessageName = _param.MessageName;
				_form.StartValue = _param.StartValue;
				_form.EndValue = _param.EndValue;
				_form.CountValue = _param.CountValue;
				_form.CountInterval =_param.CountInterval;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// Write-back follows the same order as the loads above, which makes it easy to
					// check that every one of the twelve fields round-trips.
					_param.DisplayAddress = _form.Address;
					_param.Timer = _form.TimerID;
					_param.Option = _form.Option;
					_param.CountType = _form.CountType;
					_param.EventType = _form.EventType;
					_param.RTDOffset = _form.RTDOffset;
					_param.Justification = _form.Justification;
					_param.MessageName = _form.MessageName;
					_param.StartValue = _form.StartValue;
					_param.EndValue = _form.EndValue;
					_param.CountValue = _form.CountValue;
					_param.CountInterval = _form.CountInterval;
				}
				_form.Dispose();
				return;
			}

			// MDCSetDefaultMessage
			else if (trvScript.SelectedNode.Tag is MDCSetDefaultMessage)
			{
				MDCSetDefaultMessage _param = (MDCSetDefaultMessage)trvScript.SelectedNode.Tag;
				// The dialog's DefaultMode maps to the command's Mode.
				AutomatedScriptUtility.MDC_Forms.SetDefaultMessage _form = new AutomatedScriptUtility.MDC_Forms.SetDefaultMessage();
				_form.Address = _param.DisplayAddress;
				_form.MessageName = _param.MessageName;
				_form.DefaultMode = _param.Mode;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.MessageName = _form.MessageName;
					_param.Mode = _form.DefaultMode;
				}
				_form.Dispose();
				return;
			}

			// MDCSetDimming
			else if (trvScript.SelectedNode.Tag is MDCSetDimming)
			{
				MDCSetDimming _param = (MDCSetDimming)trvScript.SelectedNode.Tag;
				// The MDC SetDimming dialog takes the command's Type directly, with no int
				// conversion. This differs from the M2 SetDimming branch, which casts to and from
				// int.
				AutomatedScriptUtility.MDC_Forms.SetDimming _form = new AutomatedScriptUtility.MDC_Forms.SetDimming();
				_form.Address = _param.DisplayAddress;
				_form.DimmingLevel = _param.DimmingLevel;
				_form.Type = _param.Type;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.DimmingLevel = _form.DimmingLevel;
					_param.Type = _form.Type;
				}
				_form.Dispose();
				return;
			}

			//MDCSetLineFrequencyMode
			else if (trvScript.SelectedNode.Tag is MDCSetLineFrequencyMode)
			{
				MDCSetLineFrequencyMode _param = (MDCSetLineFrequencyMode)trvScript.SelectedNode.Tag;
				// The dialog's LineFrequency maps to the command's Mode.
				AutomatedScriptUtility.MDC_Forms.SetLineFrequencyMode _form = new AutomatedScriptUtility.MDC_Forms.SetLineFrequencyMode();
				_form.Address = _param.DisplayAddress;
				_form.LineFrequency = _param.Mode;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.Mode = _form.LineFrequency;
				}
				_form.Dispose();
				return;
			}

			//MDCSetSerialNumber
			else if (trvScript.SelectedNode.Tag is MDCSetSerialNumber)
			{
				MDCSetSerialNumber _param = (MDCSetSerialNumber)trvScript.SelectedNode.Tag;
				// SetSerialNumber uses a lower-case address field together with a PascalCase
				// SerialNumber.
				AutomatedScriptUtility.MDC_Forms.SetSerialNumber _form = new AutomatedScriptUtility.MDC_Forms.SetSerialNumber();
				_form.address = _param.DisplayAddress;
				_form.SerialNumber = _param.SerialNumber;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.address;
					_param.SerialNumber = _form.SerialNumber;
				}
				_form.Dispose();
				return;
			}

			//MDCSetSoftwareAddress
			else if (trvScript.SelectedNode.Tag is MDCSetSoftwareAddress)
			{
				MDCSetSoftwareAddress _param = (MDCSetSoftwareAddress)trvScript.SelectedNode.Tag;
				// SetSoftwareAddress edits two addresses: the display address used to reach the
				// display, and the software address being assigned to it.
				AutomatedScriptUtility.MDC_Forms.SetSoftwareAddress _form = new AutomatedScriptUtility.MDC_Forms.SetSoftwareAddress();
				_form.Address = _param.DisplayAddress;
				_form.SoftwareAddress = _param.SoftwareAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.SoftwareAddress = _form.SoftwareAddress;
				}
				_form.Dispose();
				return;
			}

			//MDCSetTemperatureOffset
			else if (trvScript.SelectedNode.Tag is MDCSetTemperatureOffset)
			{
				MDCSetTemperatureOffset _param = (MDCSetTemperatureOffset)trvScript.SelectedNode.Tag;
				// The dialog's TemperatureOffset maps to the command's Offset.
				AutomatedScriptUtility.MDC_Forms.SetTemperatureOffset _form = new AutomatedScriptUtility.MDC_Forms.SetTemperatureOffset();
				_form.Address = _param.DisplayAddress;
				_form.TemperatureOffset = _param.Offset;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.Offset = _form.TemperatureOffset;
				}
				_form.Dispose();
				return;
			}

			// MDCSetTime
			else if (trvScript.SelectedNode.Tag is MDCSetTime)
			{
				MDCSetTime _param = (MDCSetTime)trvScript.SelectedNode.Tag;
				// The same Other_Forms.SetTime dialog as the M2 SetTime branch. The MDC command
				// exposes the same three properties, so the bindings are identical.
				AutomatedScriptUtility.Other_Forms.SetTime _form = new AutomatedScriptUtility.Other_Forms.SetTime();
				_form.Address = _param.DisplayAddress;
				_form.Time = _param.Time;
				_form.UseCurrentTime = _param.UseCurrentTime;
				
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.Time = _form.Time;
					_param.UseCurrentTime = _form.UseCurrentTime;
				}
				_form.Dispose();
				return;
			}

			// MDCStartCounter
			else if (trvScript.SelectedNode.Tag is MDCStartCounter)
			{
				MDCStartCounter _param = (MDCStartCounter)trvScript.SelectedNode.Tag;
				// StartCounter edits the timer id and a reset flag.
				AutomatedScriptUtility.MDC_Forms.StartCounter _form = new AutomatedScriptUtility.MDC_Forms.StartCounter();
				_form.Address = _param.DisplayAddress;
				_form.TimerID = _param.TimerID;
				_form.Reset = _param.Reset;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.TimerID = _form.TimerID;
					_param.Reset = _form.Reset;
				}
				_form.Dispose();
				return;
			}

			// MDCStopCounter
			else if (trvScript.SelectedNode.Tag is MDCStopCounter)
			{
				MDCStopCounter _param = (MDCStopCounter)trvScript.SelectedNode.Tag;
				// StopCounter edits only the timer id besides the address.
				AutomatedScriptUtility.MDC_Forms.StopCounter _form = new AutomatedScriptUtility.MDC_Forms.StopCounter();
				_form.Address = _param.DisplayAddress;
				_form.TimerID = _param.TimerID;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.TimerID = _form.TimerID;
				}
				_form.Dispose();
				return;
			}

			// MDCStopMessage
			else if (trvScript.SelectedNode.Tag is MDCStopMessage)
			{
				MDCStopMessage _param = (MDCStopMessage)trvScript.SelectedNode.Tag;
				// StopMessage edits only the message name besides the address.
				AutomatedScriptUtility.MDC_Forms.StopMessage _form = new AutomatedScriptUtility.MDC_Forms.StopMessage();
				_form.Address = _param.DisplayAddress;
				_form.MessageName = _param.MessageName;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.MessageName = _form.MessageName;
				}
				_form.Dispose();
				return;
			}

			// MDCStopSchedule
			else if (trvScript.SelectedNode.Tag is MDCStopSchedule)
			{
				MDCStopSchedule _param = (MDCStopSchedule)trvScript.SelectedNode.Tag;
				// Address-only command, edited through the Generic dialog.
				AutomatedScriptUtility.Other_Forms.Generic _form = new AutomatedScriptUtility.Other_Forms.Generic();
				_form.Text = "Stop Schedule";
				_form.address = _param.DisplayAddress;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.address;
				}
				_form.Dispose();
				return;
			}

			// MDCTestPattern
			else if (trvScript.SelectedNode.Tag is MDCTestPattern)
			{
				MDCTestPattern _param = (MDCTestPattern)trvScript.SelectedNode.Tag;
				// TestPattern edits the pattern selection besides the address.
				AutomatedScriptUtility.MDC_Forms.TestPattern _form = new AutomatedScriptUtility.MDC_Forms.TestPattern();
				_form.Address = _param.DisplayAddress;
				_form.Pattern = _param.Pattern;
				_form.ShowDialog();
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.DisplayAddress = _form.Address;
					_param.Pattern = _form.Pattern;
				}
				_form.Dispose();
				return;
			}

			// Do the DM100 stuff...

			// DM100 SetProductPrice
            else if (trvScript.SelectedNode.Tag is AutomatedScriptUtility.DM100_Commands.DM100SetProductPrice)
			{
                // The DM100 branches test fully qualified type names. Their commands carry no
                // display address, so none of these dialogs edits one.
                AutomatedScriptUtility.DM100_Commands.DM100SetProductPrice _param = (AutomatedScriptUtility.DM100_Commands.DM100SetProductPrice)trvScript.SelectedNode.Tag;
                AutomatedScriptUtility.DM100_Forms.DM100SetProductPriceForm _form = new AutomatedScriptUtility.DM100_Forms.DM100SetProductPriceForm();
				_form.Price = _param.Price;
				_form.ProductId = _param.ProductId;
					
				// This overload makes frmMain the owner of the dialog, unlike the earlier
				// branches, which call ShowDialog with no owner.
				_form.ShowDialog (this);
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.ProductId = _form.ProductId;
					_param.Price = _form.Price;
				}
				_form.Dispose();
				return;
			}

			// DM100 GetProductPrice
            else if (trvScript.SelectedNode.Tag is AutomatedScriptUtility.DM100_Commands.DM100GetProductPrice)
			{
                AutomatedScriptUtility.DM100_Commands.DM100GetProductPrice _param = (AutomatedScriptUtility.DM100_Commands.DM100GetProductPrice)trvScript.SelectedNode.Tag;
                // DM100GenericForm shows a single labelled value. The getter commands reuse it,
                // binding Param1 to whichever single property the command has.
                AutomatedScriptUtility.DM100_Forms.DM100GenericForm _form = new AutomatedScriptUtility.DM100_Forms.DM100GenericForm();
				_form.Param1 = _param.ProductId;
				// The label text is the only thing that tells the user which value Param1 holds in
				// this reused dialog.
				_form.Param1Label = "Product Id:";
				
				_form.ShowDialog (this);
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.ProductId = _form.Param1;
				}
				_form.Dispose();
				return;
			}

			// DM100 SetProductDescription
            else if (trvScript.SelectedNode.Tag is AutomatedScriptUtility.DM100_Commands.DM100SetProductDescription)
			{
                AutomatedScriptUtility.DM100_Commands.DM100SetProductDescription _param = (AutomatedScriptUtility.DM100_Commands.DM100SetProductDescription)trvScript.SelectedNode.Tag;
                AutomatedScriptUtility.DM100_Forms.DM100SetProductDescriptionForm _form = new AutomatedScriptUtility.DM100_Forms.DM100SetProductDescriptionForm();
				// SetProductDescription edits the product id, a description and an abbreviation.
				// All three round-trip under matching names.
				_form.ProductId = _param.ProductId;
				_form.Description = _param.Description;
				_form.Abbreviation = _param.Abbreviation;
					
				_form.ShowDialog (this);
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.ProductId = _form.ProductId;
					_param.Description = _form.Description;
					_param.Abbreviation = _form.Abbreviation;
				}
				_form.Dispose();
				return;
			}

			// DM100 GetProductDescription
            else if (trvScript.SelectedNode.Tag is AutomatedScriptUtility.DM100_Commands.DM100GetProductDescription)
			{
                AutomatedScriptUtility.DM100_Commands.DM100GetProductDescription _param = (AutomatedScriptUtility.DM100_Commands.DM100GetProductDescription)trvScript.SelectedNode.Tag;
                // Same single-value dialog as GetProductPrice, again bound to ProductId.
                AutomatedScriptUtility.DM100_Forms.DM100GenericForm _form = new AutomatedScriptUtility.DM100_Forms.DM100GenericForm();
				_form.Param1 = _param.ProductId;
				_form.Param1Label = "Product Id:";
				
				_form.ShowDialog (this);
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.ProductId = _form.Param1;
				}
				_form.Dispose();
				return;
			}

			// DM100 SetProductMapping
            else if (trvScript.SelectedNode.Tag is AutomatedScriptUtility.DM100_Commands.DM100SetProductMapping)
			{
                AutomatedScriptUtility.DM100_Commands.DM100SetProductMapping _param = (AutomatedScriptUtility.DM100_Commands.DM100SetProductMapping)trvScript.SelectedNode.Tag;
                // SetProductMapping edits the product id and a line number.
                AutomatedScriptUtility.DM100_Forms.DM100SetProductMappingForm _form = new AutomatedScriptUtility.DM100_Forms.DM100SetProductMappingForm();
				_form.ProductId = _param.ProductId;
				_form.LineNumber = _param.LineNumber;

				_form.ShowDialog (this);
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.ProductId = _form.ProductId;
					_param.LineNumber = _form.LineNumber;
				}
				_form.Dispose();
				return;
			}

			// DM100 GetProductMapping
            else if (trvScript.SelectedNode.Tag is AutomatedScriptUtility.DM100_Commands.DM100GetProductMapping)
			{
                AutomatedScriptUtility.DM100_Commands.DM100GetProductMapping _param = (AutomatedScriptUtility.DM100_Commands.DM100GetProductMapping)trvScript.SelectedNode.Tag;
                AutomatedScriptUtility.DM100_Forms.DM100GenericForm _form = new AutomatedScriptUtility.DM100_Forms.DM100GenericForm();
				// Here Param1 is bound to LineNumber rather than ProductId. The label is set
				// before the value, the reverse of the other getters, which has no effect because
				// both are set before the dialog opens.
				_form.Param1Label = "Line number:";
				_form.Param1 = _param.LineNumber;
				
				_form.ShowDialog (this);
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.LineNumber = _form.Param1;
				}
				_form.Dispose();
				return;
			}
						
			// DM100 SetIntensity
            else if (trvScript.SelectedNode.Tag is AutomatedScriptUtility.DM100_Commands.DM100SetIntensity)
			{
                AutomatedScriptUtility.DM100_Commands.DM100SetIntensity _param = (AutomatedScriptUtility.DM100_Commands.DM100SetIntensity)trvScript.SelectedNode.Tag;
                // SetIntensity uses the DM100 dimming dialog, binding Level and Mode under
                // matching names.
                AutomatedScriptUtility.DM100_Forms.DM100SetDimmingForm _form = new AutomatedScriptUtility.DM100_Forms.DM100SetDimmingForm();
				_form.Level = _param.Level;
				_form.Mode = _param.Mode;
					
				_form.ShowDialog (this);
				if (_form.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					_param.Level = _form.Level;
					_param.Mode = _form.Mode;
				}
				// This branch has no return because it is the last test in the chain, and the
				// method ends right after it.
				_form.Dispose();
			}
		}
	}
}
