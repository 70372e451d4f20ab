/*
 * Turns the command selected in one of three list views into a script step. Where the command has
 * parameters, it shows a modal dialog for them, builds the matching command object from the
 * dialog's properties, and adds a child node under the node selected in trvScript, with that
 * object in the node's Tag. The lists are tried in a fixed order: lstvCommands for group "M2
 * Commands", then lstvMDC for "MDC Commands", then listViewDM100Commands for "DM100 Commands".
 * Only the first list with a selected item in its command group is handled. Any dialog result
 * other than OK adds nothing. Items in a list's "Other" group go to AddOtherCommands in a second,
 * separate check.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using V15NetLib;


#endregion

namespace AutomatedScriptUtility
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public partial class frmMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Every branch adds under trvScript.SelectedNode, so a node must be selected before this
        /// is called. Node is shared by all cases and holds the child just created.
        /// </summary>
        private void AddCommandToTreeView()
        {
            System.Windows.Forms.TreeNode Node;
            // Group.ToString() gives the group's header text, so this compares headers. Only the
            // first selected item is looked at; if its Text matches no case label below, the
            // switch does nothing and no node is added.
            if (this.lstvCommands.SelectedItems.Count > 0 && this.lstvCommands.SelectedItems[0].Group.ToString() == "M2 Commands")
            {
                // Contains all the display commands
                switch (this.lstvCommands.SelectedItems[0].Text)
                {
                    // Commands that need only an address share Other_Forms.Generic. Setting Text
                    // only changes the window title, and the dialog's address is the single
                    // constructor argument.
                    case "Blank Display":
                        Other_Forms.Generic Dlg0 = new Other_Forms.Generic();
                        Dlg0.Text = "Blank";
                        // ShowDialog blocks until the dialog closes. The DialogResult it leaves
                        // behind is the only gate, so any close other than OK breaks out before a
                        // command or node is created.
                        Dlg0.ShowDialog();
                        if (Dlg0.DialogResult != DialogResult.OK)
                            break;
                        M2BlankDisplay Com00 = new M2BlankDisplay(Dlg0.address);
                        // Nodes.Add creates a child labelled with the given text and returns it.
                        // The parameters live only in the command object stored in Tag, not in the
                        // label.
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2BlankDisplay");
                        Node.Tag = Com00;
                        // Expanding the parent shows the new child at once, even if the parent was
                        // collapsed.
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Reset Display":
                        // This is Other_Forms.Reset, not the MDC_Forms.Reset used for the MDC
                        // command of the same name. Its properties are lowercase (address,
                        // clearmemory, retries).
                        Other_Forms.Reset Dlg1 = new Other_Forms.Reset();
                        Dlg1.ShowDialog();
                        if (Dlg1.DialogResult != DialogResult.OK)
                            break;
                        M2ResetDisplay Com01 = new M2ResetDisplay(Dlg1.address, Dlg1.clearmemory, Dlg1.retries);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2ResetDisplay");
                        Node.Tag = Com01;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Time":
                        Other_Forms.SetTime Dlg2 = new Other_Forms.SetTime();
                        // The picker is seeded with the moment the dialog opens. If the user
                        // leaves it untouched, Time is that moment, not the moment the script
                        // later runs.
                        Dlg2.Time = DateTime.Now;
                        Dlg2.ShowDialog();
                        if (Dlg2.DialogResult != DialogResult.OK)
                            break;
                        // Time is passed even when UseCurrentTime is checked. The checkbox only
                        // disables the picker in the dialog, so the command receives both the
                        // picked time and the flag.
                        M2SetTime Com02 = new M2SetTime(Dlg2.Address, Dlg2.Time, Dlg2.UseCurrentTime);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2SetTime");
                        Node.Tag = Com02;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Authentication":
                        Other_Forms.Authenticate Dlg3 = new Other_Forms.Authenticate();
                        Dlg3.ShowDialog();
                        if (Dlg3.DialogResult != DialogResult.OK)
                            break;
                        // Four values go to the command in this order: address, timeout, password,
                        // then the sendashash flag.
                        M2Authenticate Com03 = new M2Authenticate(Dlg3.address, Dlg3.timeout, Dlg3.password, Dlg3.sendashash);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2Authenticate");
                        Node.Tag = Com03;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Close Authentication":
                        // Same Generic dialog as Blank Display; only the title differs. The
                        // address becomes the sole argument of M2CloseAuthentication.
                        Other_Forms.Generic Dlg4 = new Other_Forms.Generic();
                        Dlg4.Text = "Close Authentication";
                        Dlg4.ShowDialog();
                        if (Dlg4.DialogResult != DialogResult.OK)
                            break;
                        M2CloseAuthentication Com04 = new M2CloseAuthentication(Dlg4.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2CloseAuthentication");
                        Node.Tag = Com04;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Delete File":
                        Other_Forms.DeleteFile Dlg5 = new Other_Forms.DeleteFile();
                        Dlg5.ShowDialog();
                        if (Dlg5.DialogResult != DialogResult.OK)
                            break;
                        // Address plus the file name typed in the dialog.
                        M2DeleteFile Com05 = new M2DeleteFile(Dlg5.address, Dlg5.filename);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2DeleteFile");
                        Node.Tag = Com05;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Get File":
                        Other_Forms.GetFile Dlg6 = new Other_Forms.GetFile();
                        Dlg6.ShowDialog();
                        if (Dlg6.DialogResult != DialogResult.OK)
                            break;
                        // The name of the file to fetch comes before the compress flag. The local
                        // name to save under, savefilename, is last.
                        M2GetFile Com06 = new M2GetFile(Dlg6.address, Dlg6.filename, Dlg6.compress, Dlg6.savefilename);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2GetFile");
                        Node.Tag = Com06;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Rename File":
                        Other_Forms.RenameFile Dlg7 = new Other_Forms.RenameFile();
                        Dlg7.ShowDialog();
                        if (Dlg7.DialogResult != DialogResult.OK)
                            break;
                        // The old name is passed before the new name.
                        M2RenameFile Com07 = new M2RenameFile(Dlg7.address, Dlg7.oldfilename, Dlg7.newfilename);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2RenameFile");
                        Node.Tag = Com07;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Send RTD":
                        Other_Forms.SendRTD Dlg8 = new Other_Forms.SendRTD();
                        Dlg8.ShowDialog();
                        if (Dlg8.DialogResult != DialogResult.OK)
                            break;
                        // Unlike most constructors here, RTDType comes before the address. Both
                        // the inline data and RTDDataFilePath are passed, whichever one the dialog
                        // filled.
                        M2SendRTD Com08 = new M2SendRTD(Dlg8.RTDType, Dlg8.address, Dlg8.offset, Dlg8.length, Dlg8.updatedisplay, Dlg8.data, Dlg8.RTDDataFilePath);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2SendRTD");
                        Node.Tag = Com08;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Send File":
                        Other_Forms.SendFile Dlg9 = new Other_Forms.SendFile();
                        Dlg9.ShowDialog();
                        if (Dlg9.DialogResult != DialogResult.OK)
                            break;
                        // This dialog exposes PascalCase properties: Address, FilePath,
                        // DestinationPath and Compress.
                        M2SendFile Com09 = new M2SendFile(Dlg9.Address, Dlg9.FilePath, Dlg9.DestinationPath, Dlg9.Compress);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2SendFile");
                        Node.Tag = Com09;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Dimming":
                        Other_Forms.SetDimming diag10 = new Other_Forms.SetDimming();
                        diag10.ShowDialog();
                        if (diag10.DialogResult != DialogResult.OK)
                            break;
                        // The dialog's dimmingtype is cast to V15NetLib.DimmingType before it is
                        // passed; the dimming level goes through unchanged.
                        M2SetDimming com10 = new M2SetDimming(diag10.address, (V15NetLib.DimmingType)diag10.dimmingtype, diag10.dimminglevel);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2SetDimming");
                        Node.Tag = com10;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Run Schedule":
                        Other_Forms.RunSchedule diag11 = new Other_Forms.RunSchedule();
                        diag11.ShowDialog();
                        if (diag11.DialogResult != DialogResult.OK)
                            break;
                        // Address plus the schedule name entered in the dialog.
                        M2RunSchedule com11 = new M2RunSchedule(diag11.address, diag11.schedulename);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2RunSchedule");
                        Node.Tag = com11;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Stop Schedule":
                        // Other_Forms.StopSchedule refuses OK until its address text parses as a
                        // byte, so reading diag13.address here does not throw. autodelete comes
                        // from its checkbox.
                        Other_Forms.StopSchedule diag13 = new Other_Forms.StopSchedule();
                        diag13.ShowDialog();
                        if (diag13.DialogResult != DialogResult.OK)
                            break;
                        M2StopSchedule com13 = new M2StopSchedule(diag13.address, diag13.autodelete);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2StopSchedule");
                        Node.Tag = com13;
                        this.trvScript.SelectedNode.Expand();
                        break;


                    case "Select Frame":
                        Other_Forms.SelectFrame diag14 = new Other_Forms.SelectFrame();
                        diag14.ShowDialog();
                        if (diag14.DialogResult != DialogResult.OK)
                            break;
                        // Four arguments in this order: address, frame number, the clear-playlist
                        // flag, then the message name.
                        M2SelectFrame com14 = new M2SelectFrame(diag14.address, diag14.framenumber, diag14.clearplaylist, diag14.messagename);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2SelectFrame");
                        Node.Tag = com14;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Insert Message to Playlist":
                        Other_Forms.InsertMsgToPlaylist diag15 = new Other_Forms.InsertMsgToPlaylist();
                        diag15.ShowDialog();
                        if (diag15.DialogResult != DialogResult.OK)
                            break;
                        // Eight values come from the dialog. Two arguments, the seventh and the
                        // ninth, are passed as literal 0 rather than taken from the dialog.
                        M2InsertMsgToPlaylist com15 = new M2InsertMsgToPlaylist(diag15.address, diag15.messagemode, diag15.messagename, diag15.runtimes, diag15.duration,
                            diag15.messagepriority, 0, diag15.activationpriority, 0, diag15.rotation);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2InsertMsgToPlaylist");
                        Node.Tag = com15;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Remove Message from Playlist":
                        Other_Forms.RemoveMsgFromPlaylist diag16 = new Other_Forms.RemoveMsgFromPlaylist();
                        diag16.ShowDialog();
                        if (diag16.DialogResult != DialogResult.OK)
                            break;
                        // The node label below is "M2RemoveMsgFromPlaylist", which is shorter than
                        // the class name M2RemoveMessageFromPlaylist.
                        M2RemoveMessageFromPlaylist com16 = new M2RemoveMessageFromPlaylist(diag16.address, diag16.messagename, diag16.PlaylistID, diag16.autodelete);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2RemoveMsgFromPlaylist");
                        Node.Tag = com16;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Move Playlist Entry":
                        Other_Forms.MovePlaylistEntry diag17 = new Other_Forms.MovePlaylistEntry();
                        diag17.ShowDialog();
                        if (diag17.DialogResult != DialogResult.OK)
                            break;
                        // Argument order: destinationindex is passed before sourceindex.
                        M2MovePlaylistEntry com17 = new M2MovePlaylistEntry(diag17.address, diag17.messagename, diag17.destinationindex, diag17.sourceindex);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2MovePlaylistEntry");
                        Node.Tag = com17;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Display Mode":
                        Other_Forms.SetDisplayMode diag18 = new Other_Forms.SetDisplayMode();
                        diag18.ShowDialog();
                        if (diag18.DialogResult != DialogResult.OK)
                            break;
                        // Address, display mode, test pattern and a retry count; this dialog
                        // spells the last one Retries while its other properties are lowercase.
                        M2SetDisplayMode com18 = new M2SetDisplayMode(diag18.address, diag18.displaymode, diag18.testpattern, diag18.Retries);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2SetDisplayMode");
                        Node.Tag = com18;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Get Running Message":
                        Other_Forms.Generic dlgGetRunningMsg = new Other_Forms.Generic();
                        dlgGetRunningMsg.Text = "Get Running Msg";
                        dlgGetRunningMsg.ShowDialog();
                        if(dlgGetRunningMsg.DialogResult != DialogResult.OK)
                            break;
                        // The node label "M2GetRunningMessage" drops the "Name" suffix of the
                        // class M2GetRunningMessageName.
                        M2GetRunningMessageName comGetRunningMessage = new M2GetRunningMessageName(dlgGetRunningMsg.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2GetRunningMessage");
                        Node.Tag = comGetRunningMessage;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    // The same label, "Get Status", also appears in the MDC list. Each list has
                    // its own switch, so this case builds M2GetStatus and the MDC case builds
                    // MDCGetStatus.
                    case "Get Status":
                        Other_Forms.Generic dlgGetStatus = new Other_Forms.Generic();
                        dlgGetStatus.Text = "Get Status";
                        dlgGetStatus.ShowDialog();
                        if (dlgGetStatus.DialogResult != DialogResult.OK)
                            break;
                        M2GetStatus comGetStatus = new M2GetStatus(dlgGetStatus.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2GetStatus");
                        Node.Tag = comGetStatus;
                        this.trvScript.SelectedNode.Expand();
                        break;
                    #region M2 Networking control commands
                    case "Set Baud Rate":
                        // This dialog comes from M2_Forms, not Other_Forms. Besides the baud rate
                        // it returns ApplyBaudRate, which is passed as the third argument.
                        M2_Forms.SetBaudRate dlgSetBaudRate = new M2_Forms.SetBaudRate();
                        dlgSetBaudRate.ShowDialog();
                        if (dlgSetBaudRate.DialogResult != DialogResult.OK)
                            break;
                        M2SetBaudRate comSetBaudRate = new M2SetBaudRate(dlgSetBaudRate.Address, dlgSetBaudRate.BaudRate, dlgSetBaudRate.ApplyBaudRate);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2SetBaudRate");
                        Node.Tag = comSetBaudRate;
                        this.trvScript.SelectedNode.Expand();
                        break;
                    // The case label ends in three dots and must match the list item text
                    // character for character. The node label "M2GetEnabledBroadcastAddresses"
                    // differs from the class M2GetBroadcastAddresses.
                    case "Get Enabled Broadcast...":
                        Other_Forms.Generic dlgGetEnabledBroadcast = new Other_Forms.Generic();
                        dlgGetEnabledBroadcast.Text = "Get Enabled Broadcast Addresses";
                        dlgGetEnabledBroadcast.ShowDialog();
                        if (dlgGetEnabledBroadcast.DialogResult != DialogResult.OK)
                            break;
                        M2GetBroadcastAddresses comGetBroadcast = new M2GetBroadcastAddresses(dlgGetEnabledBroadcast.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2GetEnabledBroadcastAddresses");
                        Node.Tag = comGetBroadcast;
                        this.trvScript.SelectedNode.Expand();
                        break;
                    case "Enable Broadcast Address":
                        // M2_Forms.BroadcastAddress serves both enable and disable; the title set
                        // here is the only difference between the two uses. Broadcast is passed
                        // alongside the address.
                        M2_Forms.BroadcastAddress dlgEnableBroadcast = new M2_Forms.BroadcastAddress();
                        dlgEnableBroadcast.Text = "Enable Broadcast Address";
                        dlgEnableBroadcast.ShowDialog();
                        if (dlgEnableBroadcast.DialogResult != DialogResult.OK)
                            break;
                        M2EnableBroadcastAddress comEnableBroadcast = new M2EnableBroadcastAddress(dlgEnableBroadcast.address,dlgEnableBroadcast.Broadcast);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2EnableBroadcastAddress");
                        Node.Tag = comEnableBroadcast;
                        this.trvScript.SelectedNode.Expand();
                        break;
                    case "Disable Broadcast Address":
                        // Same dialog as the enable case, with a different title; the Broadcast
                        // value goes to M2DisableBroadcastAddress instead.
                        M2_Forms.BroadcastAddress dlgDisableBroadcast = new M2_Forms.BroadcastAddress();
                        dlgDisableBroadcast.Text = "Disable Broadcast Address";
                        dlgDisableBroadcast.ShowDialog();
                        if (dlgDisableBroadcast.DialogResult != DialogResult.OK)
                            break;
                        M2DisableBroadcastAddress comDisableBroadcast = new M2DisableBroadcastAddress(dlgDisableBroadcast.address, dlgDisableBroadcast.Broadcast);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2DisableBroadcastAddress");
                        Node.Tag = comDisableBroadcast;
                        this.trvScript.SelectedNode.Expand();
                        break;
                    case "Device Bootload":
                        M2_Forms.Device_Bootload dlgDeviceBootload = new M2_Forms.Device_Bootload();
                        dlgDeviceBootload.Text = "Device Bootload";
                        dlgDeviceBootload.ShowDialog();
                        if (dlgDeviceBootload.DialogResult != DialogResult.OK)
                            break;
                        // Address and DeviceAddress are separate properties of the dialog, and
                        // both are passed, along with Option and Filename.
                        M2DeviceBootload comDeviceBootload = new M2DeviceBootload(dlgDeviceBootload.Address, dlgDeviceBootload.Option, dlgDeviceBootload.DeviceAddress, dlgDeviceBootload.Filename);
                        Node = this.trvScript.SelectedNode.Nodes.Add("M2DeviceBootload");
                        Node.Tag = comDeviceBootload;
                        this.trvScript.SelectedNode.Expand();
                        break;
                    case "Discovery":
                        M2_Forms.Discovery dlgDiscovery = new M2_Forms.Discovery();
                        dlgDiscovery.Text = "Discovery";
                        dlgDiscovery.ShowDialog();
                        if (dlgDiscovery.DialogResult != DialogResult.OK)
                            break;
                        // Discover takes no display address, only Port, Timeout and Scopes from
                        // the dialog. Its node label "Discovery" has no "M2" prefix.
                        Discover comDiscovery = new Discover(dlgDiscovery.Port, dlgDiscovery.Timeout, dlgDiscovery.Scopes);
                        Node = this.trvScript.SelectedNode.Nodes.Add("Discovery");
                        Node.Tag = comDiscovery;
                        this.trvScript.SelectedNode.Expand();
                        break;
                    #endregion

                }
            }

            else if (this.lstvMDC.SelectedItems.Count > 0 && this.lstvMDC.SelectedItems[0].Group.ToString() == "MDC Commands")
            {
                // Contains all the display commands
                switch (this.lstvMDC.SelectedItems[0].Text)
                {
                    #region MDC commands
                    case "Add To Schedule":
                        MDC_Forms.AddToSchedule dlgAddToSchedule = new MDC_Forms.AddToSchedule();
                        dlgAddToSchedule.ShowDialog();
                        if (dlgAddToSchedule.DialogResult != DialogResult.OK)
                            break;
                        // Nine values are passed in the order the constructor expects: address,
                        // the erase-when-finished flag, event, on and off dates, days, message
                        // name, dimming type and dimming level.
                        MDCAddToSchedule comAddToSchedule = new MDCAddToSchedule(dlgAddToSchedule.Address, dlgAddToSchedule.bEraseMessageWhenFinished,
                            dlgAddToSchedule.Event, dlgAddToSchedule.DateOn, dlgAddToSchedule.DateOff, dlgAddToSchedule.Days, dlgAddToSchedule.MessageName,
                            dlgAddToSchedule.DimmingType, dlgAddToSchedule.DimLevel);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCAddToSchedule");
                        Node.Tag = comAddToSchedule;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Blank Display":
                        // Same item text as the M2 "Blank Display", but this list produces
                        // MDCBlankDisplay.
                        Other_Forms.Generic dlgBlank = new Other_Forms.Generic();
                        dlgBlank.Text = "Blank Display";
                        dlgBlank.ShowDialog();
                        if (dlgBlank.DialogResult != DialogResult.OK)
                            break;
                        MDCBlankDisplay comBlank = new MDCBlankDisplay(dlgBlank.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCBlankDisplay");
                        Node.Tag = comBlank;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Erase Firmware":
                        // Address-only command built through the shared Generic dialog.
                        Other_Forms.Generic dlgEraseFirmware = new Other_Forms.Generic();
                        dlgEraseFirmware.Text = "Erase Firmware";
                        dlgEraseFirmware.ShowDialog();
                        if (dlgEraseFirmware.DialogResult != DialogResult.OK)
                            break;
                        MDCEraseFirmware comEraseFirmware = new MDCEraseFirmware(dlgEraseFirmware.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCEraseFirmware");
                        Node.Tag = comEraseFirmware;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Get Graphic":
                        MDC_Forms.GetGraphic dlgGetGraphic = new MDC_Forms.GetGraphic();
                        dlgGetGraphic.ShowDialog();
                        if (dlgGetGraphic.DialogResult != DialogResult.OK)
                            break;
                        // The graphic's name, width and height are passed, then the local file
                        // name, last.
                        MDCGetGraphic comGetGraphic = new MDCGetGraphic(dlgGetGraphic.Address, dlgGetGraphic.GraphicName, dlgGetGraphic.GraphicWidth, dlgGetGraphic.GraphicHeight, dlgGetGraphic.FileName);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCGetGraphic");
                        Node.Tag = comGetGraphic;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Get Graphic List":
                        // Address-only; the Generic dialog's title names the request.
                        Other_Forms.Generic dlgGetGraphicList = new Other_Forms.Generic();
                        dlgGetGraphicList.Text = "Get Graphic List";
                        dlgGetGraphicList.ShowDialog();
                        if (dlgGetGraphicList.DialogResult != DialogResult.OK)
                            break;
                        MDCGetGraphicList comGetGraphicList = new MDCGetGraphicList(dlgGetGraphicList.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCGetGraphicList");
                        Node.Tag = comGetGraphicList;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Get Message":
                        MDC_Forms.GetMessage dlgGetMessage = new MDC_Forms.GetMessage();
                        dlgGetMessage.ShowDialog();
                        if (dlgGetMessage.DialogResult != DialogResult.OK)
                            break;
                        // Message name first, then the file name, both from MDC_Forms.GetMessage.
                        MDCGetMessage comGetMessage = new MDCGetMessage(dlgGetMessage.Address, dlgGetMessage.MessageName, dlgGetMessage.FileName);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCGetMessage");
                        Node.Tag = comGetMessage;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Get Message List":
                        // Address-only; no message name is asked for.
                        Other_Forms.Generic dlgMessageList = new Other_Forms.Generic();
                        dlgMessageList.Text = "Get Message List";
                        dlgMessageList.ShowDialog();
                        if (dlgMessageList.DialogResult != DialogResult.OK)
                            break;
                        MDCGetMessageList comGetMessageList = new MDCGetMessageList(dlgMessageList.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCGetMessageList");
                        Node.Tag = comGetMessageList;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Get Status":
                        Other_Forms.Generic dlgStatus = new Other_Forms.Generic();
                        dlgStatus.Text = "Get Status";
                        dlgStatus.ShowDialog();
                        if (dlgStatus.DialogResult != DialogResult.OK)
                            break;
                        // Builds MDCGetStatus, unlike the M2 case with the same label.
                        MDCGetStatus comGetStatus = new MDCGetStatus(dlgStatus.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCGetStatus");
                        Node.Tag = comGetStatus;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Remove Graphic":
                        MDC_Forms.RemoveGraphic dlgRemoveGraphic = new MDC_Forms.RemoveGraphic();
                        dlgRemoveGraphic.ShowDialog();
                        if (dlgRemoveGraphic.DialogResult != DialogResult.OK)
                            break;
                        // Address plus the name of the graphic to remove.
                        MDCRemoveGraphic comRemoveGraphic = new MDCRemoveGraphic(dlgRemoveGraphic.Address, dlgRemoveGraphic.GraphicName);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCRemoveGraphic");
                        Node.Tag = comRemoveGraphic;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Remove Message":
                        MDC_Forms.RemoveMessage dlgRemoveMessage = new MDC_Forms.RemoveMessage();
                        dlgRemoveMessage.ShowDialog();
                        if (dlgRemoveMessage.DialogResult != DialogResult.OK)
                            break;
                        // Address plus the name of the message to remove.
                        MDCRemoveMessage comRemoveMessage = new MDCRemoveMessage(dlgRemoveMessage.Address, dlgRemoveMessage.MessageName);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCRemoveMessage");
                        Node.Tag = comRemoveMessage;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Reset Display":
                        // This is MDC_Forms.Reset, with PascalCase properties (Address,
                        // ClearMemory, Retries), unlike the Other_Forms.Reset used for M2.
                        MDC_Forms.Reset dlgReset = new MDC_Forms.Reset();
                        dlgReset.ShowDialog();
                        if (dlgReset.DialogResult != DialogResult.OK)
                            break;
                        MDCResetDisplay comResetDisplay = new MDCResetDisplay(dlgReset.Address, dlgReset.ClearMemory, dlgReset.Retries);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCResetDisplay");
                        Node.Tag = comResetDisplay;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Run Message":
                        MDC_Forms.RunMessage dlgRunMessage = new MDC_Forms.RunMessage();
                        dlgRunMessage.ShowDialog();
                        if (dlgRunMessage.DialogResult != DialogResult.OK)
                            break;
                        // Four values: address, message, run count, and the RunImmediately flag.
                        MDCRunMessage comRunMessage = new MDCRunMessage(dlgRunMessage.Address, dlgRunMessage.Message, dlgRunMessage.Runtimes, dlgRunMessage.RunImmediately);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCRunMessage");
                        Node.Tag = comRunMessage;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Run Schedule":
                        MDC_Forms.RunSchedule dlgRunSchedule = new MDC_Forms.RunSchedule();
                        dlgRunSchedule.ShowDialog();
                        if (dlgRunSchedule.DialogResult != DialogResult.OK)
                            break;
                        // Any mode other than RunScheduleNormal becomes RunScheduleImmediate. So
                        // RunScheduleNormal stays normal, and every other value,
                        // RunScheduleImmediate included, is sent as immediate.
                        RunScheduleMode rsm = dlgRunSchedule.ScheduleMode == RunScheduleMode.RunScheduleNormal ? RunScheduleMode.RunScheduleNormal : RunScheduleMode.RunScheduleImmediate;
                        MDCRunSchedule comRunSchedule = new MDCRunSchedule(dlgRunSchedule.Address, rsm);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCRunSchedule");
                        Node.Tag = comRunSchedule;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Send Graphic":
                        MDC_Forms.SendGraphic dlgSendGraphic = new MDC_Forms.SendGraphic();
                        dlgSendGraphic.ShowDialog();
                        if (dlgSendGraphic.DialogResult != DialogResult.OK)
                            break;
                        // Graphic width and height are passed before ColorTechnology; GraphicName
                        // comes last.
                        MDCSendGraphic comSendGraphic = new MDCSendGraphic(dlgSendGraphic.Address, dlgSendGraphic.GraphicWidth, dlgSendGraphic.GraphicHeight, dlgSendGraphic.ColorTechnology, dlgSendGraphic.GraphicName);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSendGraphic");
                        Node.Tag = comSendGraphic;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Send Message":
                        MDC_Forms.SendMessage dlgSendMessage = new MDC_Forms.SendMessage();
                        dlgSendMessage.ShowDialog();
                        if (dlgSendMessage.DialogResult != DialogResult.OK)
                            break;
                        // Address, the source FileName, and the Destination from the dialog.
                        MDCSendMessage comSendMessage = new MDCSendMessage(dlgSendMessage.Address, dlgSendMessage.FileName, dlgSendMessage.Destination);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSendMessage");
                        Node.Tag = comSendMessage;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Send RTD":
                        MDC_Forms.SendRTD dlgSendRTD = new MDC_Forms.SendRTD();
                        dlgSendRTD.ShowDialog();
                        if (dlgSendRTD.DialogResult != DialogResult.OK)
                            break;
                        // RTDType comes first, as in the M2 version. This dialog exposes the
                        // address in lowercase (address), while Offset, Length and Data are
                        // PascalCase.
                        MDCSendRTD comSendRTD = new MDCSendRTD(dlgSendRTD.RTDType, dlgSendRTD.address, dlgSendRTD.Offset, dlgSendRTD.Length, dlgSendRTD.Data, dlgSendRTD.RTDDataFilePath);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSendRTD");
                        Node.Tag = comSendRTD;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Send Schedule":
                        MDC_Forms.SendSchedule dlgSendSchedule = new MDC_Forms.SendSchedule();
                        dlgSendSchedule.ShowDialog();
                        if (dlgSendSchedule.DialogResult != DialogResult.OK)
                            break;
                        // Schedule mode is passed before the schedule name.
                        MDCSendSchedule comSendSchedule = new MDCSendSchedule(dlgSendSchedule.Address, dlgSendSchedule.ScheduleMode, dlgSendSchedule.ScheduleName);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSendSchedule");
                        Node.Tag = comSendSchedule;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Configuration":
                        MDC_Forms.SetConfiguration dlgSetConfiguration = new MDC_Forms.SetConfiguration();
                        dlgSetConfiguration.ShowDialog();
                        if (dlgSetConfiguration.DialogResult != DialogResult.OK)
                            break;
                        // Nine arguments: address, display name, three numbered parameters,
                        // display colour, protocol, Com2Param, and retries, in that order.
                        MDCSetConfiguration comSetConfiguration = new MDCSetConfiguration(dlgSetConfiguration.Address, dlgSetConfiguration.DisplayName, dlgSetConfiguration.Param1,
                            dlgSetConfiguration.Param2, dlgSetConfiguration.Param3, dlgSetConfiguration.DisplayColor, dlgSetConfiguration.Protocol, dlgSetConfiguration.Com2Param,
                            dlgSetConfiguration.Retries);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSetConfiguration");
                        Node.Tag = comSetConfiguration;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Counter":
                        MDC_Forms.SetCounter dlgSetCounter = new MDC_Forms.SetCounter();
                        dlgSetCounter.ShowDialog();
                        if (dlgSetCounter.DialogResult != DialogResult.OK)
                            break;
                        // Twelve arguments, taken one for one from MDC_Forms.SetCounter. Their
                        // order, from TimerID through CountInterval, must follow the constructor's
                        // parameter list.
                        MDCSetCounter comSetCounter = new MDCSetCounter(dlgSetCounter.Address, dlgSetCounter.TimerID, dlgSetCounter.Option, dlgSetCounter.CountType,
                            dlgSetCounter.EventType, dlgSetCounter.RTDOffset, dlgSetCounter.Justification, dlgSetCounter.MessageName, dlgSetCounter.StartValue,
                            dlgSetCounter.EndValue, dlgSetCounter.CountValue, dlgSetCounter.CountInterval);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSetCounter");
                        Node.Tag = comSetCounter;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Default Message":
                        MDC_Forms.SetDefaultMessage dlgSetDefaultMessage = new MDC_Forms.SetDefaultMessage();
                        dlgSetDefaultMessage.ShowDialog();
                        if (dlgSetDefaultMessage.DialogResult != DialogResult.OK)
                            break;
                        MDCSetDefaultMessage comSetDefaultMessage = new MDCSetDefaultMessage(dlgSetDefaultMessage.Address, dlgSetDefaultMessage.DefaultMode, dlgSetDefaultMessage.MessageName);
                        // The node label "MDCSetDefaultMsg" is shortened from the class name
                        // MDCSetDefaultMessage.
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSetDefaultMsg");
                        Node.Tag = comSetDefaultMessage;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Dimming":
                        MDC_Forms.SetDimming dlgSetDimming = new MDC_Forms.SetDimming();
                        dlgSetDimming.ShowDialog();
                        if (dlgSetDimming.DialogResult != DialogResult.OK)
                            break;
                        // Dimming type and level go through without the cast used in the M2
                        // dimming case.
                        MDCSetDimming comSetDimming = new MDCSetDimming(dlgSetDimming.Address, dlgSetDimming.Type, dlgSetDimming.DimmingLevel);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSetDimming");
                        Node.Tag = comSetDimming;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Line Frequency Mode":
                        MDC_Forms.SetLineFrequencyMode dlgSetLineFrequencyMode = new MDC_Forms.SetLineFrequencyMode();
                        dlgSetLineFrequencyMode.ShowDialog();
                        if (dlgSetLineFrequencyMode.DialogResult != DialogResult.OK)
                            break;
                        MDCSetLineFrequencyMode comSetLineFrequencyMode = new MDCSetLineFrequencyMode(dlgSetLineFrequencyMode.Address, dlgSetLineFrequencyMode.LineFrequency);
                        // The node label is abbreviated to "MDCSetLineFreqMode".
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSetLineFreqMode");
                        Node.Tag = comSetLineFrequencyMode;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Serial Number":
                        MDC_Forms.SetSerialNumber dlgSetSerialNumber = new MDC_Forms.SetSerialNumber();
                        dlgSetSerialNumber.ShowDialog();
                        if (dlgSetSerialNumber.DialogResult != DialogResult.OK)
                            break;
                        // This dialog exposes the address in lowercase (address) next to a
                        // PascalCase SerialNumber.
                        MDCSetSerialNumber comSetSerialNumber = new MDCSetSerialNumber(dlgSetSerialNumber.address, dlgSetSerialNumber.SerialNumber);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSetSerialNumber");
                        Node.Tag = comSetSerialNumber;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Software Address":
                        MDC_Forms.SetSoftwareAddress dlgSetSoftwareAddress = new MDC_Forms.SetSoftwareAddress();
                        dlgSetSoftwareAddress.ShowDialog();
                        if (dlgSetSoftwareAddress.DialogResult != DialogResult.OK)
                            break;
                        // Address is the display to send to; SoftwareAddress is the separate value
                        // being set.
                        MDCSetSoftwareAddress comSetSoftwareAddress = new MDCSetSoftwareAddress(dlgSetSoftwareAddress.Address, dlgSetSoftwareAddress.SoftwareAddress);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSetSoftwareAddress");
                        Node.Tag = comSetSoftwareAddress;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Temperature Offset":
                        MDC_Forms.SetTemperatureOffset dlgSetTemperatureOffset = new MDC_Forms.SetTemperatureOffset();
                        dlgSetTemperatureOffset.ShowDialog();
                        if (dlgSetTemperatureOffset.DialogResult != DialogResult.OK)
                            break;
                        MDCSetTemperatureOffset comSetTemperatureOffset = new MDCSetTemperatureOffset(dlgSetTemperatureOffset.Address, dlgSetTemperatureOffset.TemperatureOffset);
                        // The node label is abbreviated to "MDCSetTempOffset".
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSetTempOffset");
                        Node.Tag = comSetTemperatureOffset;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Set Time":
                        // Reuses Other_Forms.SetTime from the M2 case, seeded with the current
                        // time the same way. Only the command class differs.
                        Other_Forms.SetTime Dlg10 = new Other_Forms.SetTime();
                        Dlg10.Time = DateTime.Now;
                        Dlg10.ShowDialog();
                        if (Dlg10.DialogResult != DialogResult.OK)
                            break;
                        MDCSetTime Com10 = new MDCSetTime(Dlg10.Address, Dlg10.Time, Dlg10.UseCurrentTime);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCSetTime");
                        Node.Tag = Com10;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Start Counter":
                        MDC_Forms.StartCounter dlgStartCounter = new MDC_Forms.StartCounter();
                        dlgStartCounter.ShowDialog();
                        if (dlgStartCounter.DialogResult != DialogResult.OK)
                            break;
                        // Address, timer ID, and the Reset flag from the dialog.
                        MDCStartCounter comStartCounter = new MDCStartCounter(dlgStartCounter.Address, dlgStartCounter.TimerID, dlgStartCounter.Reset);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCStartCounter");
                        Node.Tag = comStartCounter;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Stop Counter":
                        MDC_Forms.StopCounter dlgStopCounter = new MDC_Forms.StopCounter();
                        dlgStopCounter.ShowDialog();
                        if (dlgStopCounter.DialogResult != DialogResult.OK)
                            break;
                        // Address plus the timer ID to stop.
                        MDCStopCounter comStopCounter = new MDCStopCounter(dlgStopCounter.Address, dlgStopCounter.TimerID);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCStopCounter");
                        Node.Tag = comStopCounter;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Stop Message":
                        MDC_Forms.StopMessage dlgStopMessage = new MDC_Forms.StopMessage();
                        // The dialog's title is set explicitly before it is shown.
                        dlgStopMessage.Text = "Stop Message";
                        dlgStopMessage.ShowDialog();
                        if (dlgStopMessage.DialogResult != DialogResult.OK)
                            break;
                        MDCStopMessage comStopMessage = new MDCStopMessage(dlgStopMessage.Address, dlgStopMessage.MessageName);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCStopMessage");
                        Node.Tag = comStopMessage;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Stop Schedule":
                        // Unlike the M2 "Stop Schedule", which uses Other_Forms.StopSchedule with
                        // an auto-delete option, this uses the Generic dialog and passes only the
                        // address.
                        Other_Forms.Generic dlgStopSchedule = new Other_Forms.Generic();
                        dlgStopSchedule.Text = "Stop Schedule";
                        dlgStopSchedule.ShowDialog();
                        if (dlgStopSchedule.DialogResult != DialogResult.OK)
                            break;
                        MDCStopSchedule comStopSchedule = new MDCStopSchedule(dlgStopSchedule.address);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCStopSchedule");
                        Node.Tag = comStopSchedule;
                        this.trvScript.SelectedNode.Expand();
                        break;

                    case "Test Pattern":
                        MDC_Forms.TestPattern dlgTestPattern = new MDC_Forms.TestPattern();
                        dlgTestPattern.ShowDialog();
                        if (dlgTestPattern.DialogResult != DialogResult.OK)
                            break;
                        // Address plus the chosen pattern.
                        MDCTestPattern comTestPattern = new MDCTestPattern(dlgTestPattern.Address, dlgTestPattern.Pattern);
                        Node = this.trvScript.SelectedNode.Nodes.Add("MDCTestPattern");
                        Node.Tag = comTestPattern;
                        this.trvScript.SelectedNode.Expand();
                        break;
                    #endregion
                }
            }

            else if (this.listViewDM100Commands.SelectedItems.Count > 0 && this.listViewDM100Commands.SelectedItems[0].Group.ToString() == "DM100 Commands")
            {
                // Contains all the display commands
                switch (this.listViewDM100Commands.SelectedItems[0].Text)
                {
                    #region DM100 commands
                    // Each DM100 case body is wrapped in braces so that locals with the same name,
                    // such as dlgProductPrice in the set and get price cases, live in separate
                    // scopes. A break inside the braces still leaves the switch.
                    case "Get Status":
                        {
                            // Needs no parameters and no address, so no dialog is shown and the
                            // node is added straight away.
                            DM100_Commands.DM100GetStatus dm100GetStatus = new DM100_Commands.DM100GetStatus();
                            Node = this.trvScript.SelectedNode.Nodes.Add("DM100GetStatus");
                            Node.Tag = dm100GetStatus;
                            this.trvScript.SelectedNode.Expand();
                        }
                        break;

                    case "Blank Sign":
                        {
                            // Also parameterless; the node is added without a dialog.
                            DM100_Commands.DM100Blank dm100Blank = new DM100_Commands.DM100Blank();
                            Node = this.trvScript.SelectedNode.Nodes.Add("DM100Blank");
                            Node.Tag = dm100Blank;
                            this.trvScript.SelectedNode.Expand();
                        }
                        break;

                    case "Set Intensity":
                        {
                            DM100_Forms.DM100SetDimmingForm dlgIntensity = new DM100_Forms.DM100SetDimmingForm();
                            // The DM100 dialogs are shown with this form as owner, unlike the M2
                            // and MDC dialogs above.
                            dlgIntensity.ShowDialog(this);
                            if (dlgIntensity.DialogResult != DialogResult.OK)
                                break;
                            // DM100 commands are created empty and filled through properties, not
                            // constructor arguments. Here that is Mode and Level.
                            DM100_Commands.DM100SetIntensity dm100SetIntensity = new DM100_Commands.DM100SetIntensity();
                            dm100SetIntensity.Mode = dlgIntensity.Mode;
                            dm100SetIntensity.Level = dlgIntensity.Level;
                            Node = this.trvScript.SelectedNode.Nodes.Add("DM100SetIntensity");
                            Node.Tag = dm100SetIntensity;
                            this.trvScript.SelectedNode.Expand();
                        }
                        break;

                    case "Set Product Price":
                        {
                            DM100_Forms.DM100SetProductPriceForm dlgProductPrice = new DM100_Forms.DM100SetProductPriceForm();
                            dlgProductPrice.ShowDialog(this);
                            if (dlgProductPrice.DialogResult != DialogResult.OK)
                                break;
                            DM100_Commands.DM100SetProductPrice dm100SetProductPrice = new DM100_Commands.DM100SetProductPrice();
                            // ProductId and Price are copied from the dialog; the node label is
                            // shortened to "DM100SetPrice".
                            dm100SetProductPrice.ProductId = dlgProductPrice.ProductId;
                            dm100SetProductPrice.Price = dlgProductPrice.Price;
                            Node = this.trvScript.SelectedNode.Nodes.Add("DM100SetPrice");
                            Node.Tag = dm100SetProductPrice;
                            this.trvScript.SelectedNode.Expand();
                        }
                        break;

                    case "Get Product Price":
                        {
                            DM100_Forms.DM100GenericForm dlgProductPrice = new DM100_Forms.DM100GenericForm();
                            // DM100GenericForm asks for one value; Param1Label sets its caption,
                            // and Param1 carries the typed text.
                            dlgProductPrice.Param1Label = "Product Id:";
                            dlgProductPrice.ShowDialog(this);
                            if (dlgProductPrice.DialogResult != DialogResult.OK)
                                break;
                            DM100_Commands.DM100GetProductPrice dm100GetProductPrice = new DM100_Commands.DM100GetProductPrice();
                            // The text typed in the dialog becomes the ProductId; the node label
                            // is "DM100GetPrice".
                            dm100GetProductPrice.ProductId = dlgProductPrice.Param1;
                            Node = this.trvScript.SelectedNode.Nodes.Add("DM100GetPrice");
                            Node.Tag = dm100GetProductPrice;
                            this.trvScript.SelectedNode.Expand();
                        }
                        break;

                    case "Set Product Description":
                        {
                            DM100_Forms.DM100SetProductDescriptionForm dlgProductDescription = new DM100_Forms.DM100SetProductDescriptionForm();
                            dlgProductDescription.ShowDialog(this);
                            if (dlgProductDescription.DialogResult != DialogResult.OK)
                                break;
                            DM100_Commands.DM100SetProductDescription dm100SetProductDescription = new DM100_Commands.DM100SetProductDescription();
                            dm100SetProductDescription.ProductId = dlgProductDescription.ProductId;
                            dm100SetProductDescription.Description = dlgProductDescription.Description;
                            // Description and Abbreviation are both set alongside ProductId.
                            dm100SetProductDescription.Abbreviation = dlgProductDescription.Abbreviation;
                            Node = this.trvScript.SelectedNode.Nodes.Add("DM100SetProductDescription");
                            Node.Tag = dm100SetProductDescription;
                            this.trvScript.SelectedNode.Expand();
                        }
                        break;

                    case "Get Product Description":
                        {
                            DM100_Forms.DM100GenericForm dlgProductDescription = new DM100_Forms.DM100GenericForm();
                            // Same generic one-value form as Get Product Price, captioned for a
                            // product id.
                            dlgProductDescription.Param1Label = "Product Id:";
                            dlgProductDescription.ShowDialog(this);
                            if (dlgProductDescription.DialogResult != DialogResult.OK)
                                break;
                            DM100_Commands.DM100GetProductDescription dm100GetProductDescription = new DM100_Commands.DM100GetProductDescription();
                            dm100GetProductDescription.ProductId = dlgProductDescription.Param1;
                            Node = this.trvScript.SelectedNode.Nodes.Add("DM100GetProductDescription");
                            Node.Tag = dm100GetProductDescription;
                            this.trvScript.SelectedNode.Expand();
                        }
                        break;

                    case "Set Product Mapping":
                        {
                            DM100_Forms.DM100SetProductMappingForm dlgProductMapping = new DM100_Forms.DM100SetProductMappingForm();
                            dlgProductMapping.ShowDialog(this);
                            if (dlgProductMapping.DialogResult != DialogResult.OK)
                                break;
                            DM100_Commands.DM100SetProductMapping dm100SetProductMapping = new DM100_Commands.DM100SetProductMapping();
                            // Maps a product to a display line through ProductId and LineNumber.
                            dm100SetProductMapping.ProductId = dlgProductMapping.ProductId;
                            dm100SetProductMapping.LineNumber = dlgProductMapping.LineNumber;
                            Node = this.trvScript.SelectedNode.Nodes.Add("DM100SetProductMapping");
                            Node.Tag = dm100SetProductMapping;
                            this.trvScript.SelectedNode.Expand();
                        }
                        break;

                    case "Get Product Mapping":
                        {
                            DM100_Forms.DM100GenericForm dlgProductMapping = new DM100_Forms.DM100GenericForm();
                            dlgProductMapping.Param1Label = "Line number:";
                            // Param1 is prefilled with "01", so pressing OK at once requests line
                            // "01".
                            dlgProductMapping.Param1 = "01";
                            dlgProductMapping.ShowDialog(this);
                            if (dlgProductMapping.DialogResult != DialogResult.OK)
                                break;
                            DM100_Commands.DM100GetProductMapping dm100GetProductMapping = new DM100_Commands.DM100GetProductMapping();
                            dm100GetProductMapping.LineNumber = dlgProductMapping.Param1;
                            Node = this.trvScript.SelectedNode.Nodes.Add("DM100GetProductMapping");
                            Node.Tag = dm100GetProductMapping;
                            this.trvScript.SelectedNode.Expand();
                        }
                        break;
                    #endregion
                }
            }

            // This check runs whether or not a command was added above. It covers items in a
            // list's "Other" group, tried in the same list order. An item in neither its command
            // group nor "Other" adds nothing.
            if (this.lstvCommands.SelectedItems.Count > 0 && this.lstvCommands.SelectedItems[0].Group.ToString() == "Other")
            {
                // The M2 and MDC lists pass true as the second argument; the DM100 list below
                // passes false.
                AddOtherCommands(this.lstvCommands.SelectedItems[0].Text, true);
            }
            else if (this.lstvMDC.SelectedItems.Count > 0 && this.lstvMDC.SelectedItems[0].Group.ToString() == "Other")
            {
                AddOtherCommands(this.lstvMDC.SelectedItems[0].Text, true);
            }
            else if (this.listViewDM100Commands.SelectedItems.Count > 0 && this.listViewDM100Commands.SelectedItems[0].Group.ToString() == "Other")
            {
                // Same call as for the other lists, but with false as the second argument.
                AddOtherCommands(this.listViewDM100Commands.SelectedItems[0].Text, false);
            }

        }
	}
}
