using System;
using System.IO;
using Microsoft.Win32;
using System.Xml;
using System.Windows.Forms;
using AutomatedScriptUtility.Other_Forms;


namespace AutomatedScriptUtility
{
	public partial class frmMain :  System.Windows.Forms.Form
	{
        /// <summary>
		/// Make Add Node function that enables you to add items from GUI to Tree View.
		/// </summary>
		/// <param name="command">Enter the command that you want to add to Treeview.</param>
		/// <param name="allowReconnection"></param>

        private void AddOtherCommands(string command, bool allowReconnection = true)
        {
            switch (command)
            {
                case "Delay":
                {

                    Delay d;
                    TreeNode n;

                    d = new Delay();
                    d.AllowReconnection = allowReconnection;
                    d.ShowDialog();

                    if (d.DialogResult == DialogResult.OK)
                    {
                        DelayCommand dc = new DelayCommand(d.milliseconds,d.Reconnect);
                        n = trvScript.SelectedNode.Nodes.Add("Delay");
                        n.Tag = dc;
                        trvScript.SelectedNode.Expand();
                    }
                    break;
                }
                case "Ping":
                {
                    Generic g;
                    TreeNode n;

                    g = new Generic();
                    g.Text = "Ping";
                    g.ShowDialog();

                    if (g.DialogResult == DialogResult.OK)
                    {
                        Ping p = new Ping(g.address);
                        n = trvScript.SelectedNode.Nodes.Add("Ping");
                        n.Tag = p;
                        trvScript.SelectedNode.Expand();
                    }
                    break;
                }
            }
        }

        private void btnCreateGroup_Click(object sender, EventArgs e)
        {
            if (trvScript.SelectedNode != null)
            {
                TreeNode n_txt = trvScript.SelectedNode;
                if (n_txt.Name == "CScript")
                {
                    TreeNode n_loop = n_txt.Nodes.Add("Loop (1)");
                    n_loop.Name = "Loop";
                    n_loop.Tag = 1;
                    n_txt.Expand();
                }
            }
        }
        
        /// <summary>
        /// Change the Tab that you are viewing and determine which function this tab can do
        /// </summary>
		private void tabScriptControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tabScriptControl.SelectedIndex == 0)
			{
			    if (!worker.IsBusy)
			    {
			        mnuOpen.Enabled = true;
			        mnuSaveAs.Enabled = true;
			        mnuStartScript.Enabled = false;
			        mnuStopScript.Enabled = false;

			        btnAddComm.Enabled = true;
			        
					if (lstCommunications.Items.Count>0)
					{
						btnClearComms.Enabled = true;
					}
			    }
			 
				AcceptButton = btnAddComm;
			}
			if (tabScriptControl.SelectedIndex == 1)
			{
			    if (!worker.IsBusy)
			    {
			        mnuOpen.Enabled = true;
			        mnuSaveAs.Enabled = true;
			        mnuStartScript.Enabled = false;
			        mnuStopScript.Enabled = false;
			        trvScript.Select();
			    }
			 
				AcceptButton = btnAddCommand;
			}
			if (tabScriptControl.SelectedIndex == 2)
			{
			    if (!worker.IsBusy)
			    {
			        mnuSaveAs.Enabled = false;
			        mnuOpen.Enabled = false;
			         
			        mnuStartScript.Enabled = true;
			        mnuStopScript.Enabled = false;
			        btnStopScript.Enabled = false;

			        lvLog.Columns[3].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
			    }
			}
		}
		
		/// <summary>
		/// Remove the parent node or child node, all child nodes will be removed as well.
		/// </summary>
		private void btnRemoveCommand_Click(object sender, System.EventArgs e)
		{	
            if (trvScript.SelectedNode != null)
            {
                if (trvScript.SelectedNode.Name != "CScript")
                {
                    if (trvScript.SelectedNode.Name == "Loop")
                    {
                        if (trvScript.SelectedNode.Nodes.Count == 0)
                        {
                            trvScript.SelectedNode.Remove();
                        }
                        else
                        {
                            DialogResult r = MessageBox.Show("Are you sure you want to delete this group and all commands inside of it?", "REMOVE", MessageBoxButtons.OKCancel);
                            if (r == DialogResult.OK)
                            {
                                trvScript.SelectedNode.Remove();
                            }
                        }
                    }

                    else
                    {
                        trvScript.SelectedNode.Remove();
                    }
                }
                else
                {
                    if (trvScript.TopNode.Nodes.Count > 0)
                    {
                        DialogResult r = MessageBox.Show("Are you sure you want to delete this group and all commands inside of this group?", "REMOVE", MessageBoxButtons.OKCancel);
                        if (r == DialogResult.OK)
                        {
                            trvScript.SelectedNode.Remove();
                            trvScript.Nodes.Add("CScript", "CScript");
                            trvScript.TopNode.Text = "CScript (1)";
                            trvScript.TopNode.Tag = 1;
                            trvScript.SelectedNode = trvScript.TopNode;
                        }

                    }
                }
   
            }
		    
		}
		
		
		//loading 
		/// <summary>
		/// Opening the XML File from source location and go through each node to build Treeview. 
		/// </summary>
		/// <param name="fileName">The name of file that has XML elements you want to load .</param>
		private void OpenScript(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			
			try
			{
				doc.Load(fileName); //load the XML Document
			}
			catch (Exception)
			{
				MessageBox.Show("Unable to load script file!");
				return;
			}
			
			XmlNode root = doc.DocumentElement;
			
			//Check if root node is CScript. 
			if (root.Name != "CSCRIPT")
			{
				MessageBox.Show("Unable to load script configuration file. Please make sure this file is formatted correctly.");
				return;
			}
			trvScript.Nodes.Clear();
			
			//Add the Main CScript node after clearning the Treeview when opening a new file
            TreeNode c = trvScript.Nodes.Add("CScript");
            c.Name = "CScript";
            c.Tag = 1;
            c.Text = "CScript (" + c.Tag + ")";  
            nudTimes.Value = 1;
            

		    XMLToTreeView(root);
		
			trvScript.ExpandAll();
			trvScript.SelectedNode = trvScript.Nodes[0];
		}
	    
	    private void XMLToTreeView(XmlNode cscriptNode)
	    {
	       try
	       {
               //Apply the "repeat" value of CScript when it differs from the current one.
               if (decimal.Parse(cscriptNode.Attributes.GetNamedItem("repeat").Value) != nudTimes.Value)
               {
                   TreeNode n = trvScript.Nodes[0];
                   n.Tag = decimal.Parse(cscriptNode.Attributes.GetNamedItem("repeat").Value);
                   nudTimes.Value = decimal.Parse(cscriptNode.Attributes.GetNamedItem("repeat").Value);
                   n.Text = "CScript (" + n.Tag + ")";
               }
               
               //Go through each childnode that is underneath CScript, it will either be a Loop node or Command node
               foreach (XmlNode cscriptChildNode in cscriptNode.ChildNodes)
               {
                   // if it is a Loop node, create a loop node by getting "repeat" value from attribute.
                   if (cscriptChildNode.Name == "LOOP")
                   {
                       TreeNode n = trvScript.TopNode.Nodes.Add("Loop", "Loop");
                       n.Name = "Loop";
                       n.Tag = cscriptChildNode.Attributes.GetNamedItem("repeat").Value;
                       n.Text = "Loop (" + n.Tag + ")";

                       //Go through the child node in Loop and create each command toe Loop node 
                       foreach (XmlNode c in cscriptChildNode.ChildNodes)
                       {
                           CommandToTreeView(c, true);
                       }
                   }
                   //this will be for Other Commands under the CScript node
                   else
                   {
                       CommandToTreeView(cscriptChildNode, false);

                   }
               }
           }
	       //handle exception if XML fle is not formatted correctly.
           catch (Exception)
           {
               MessageBox.Show("Unable to parse XML file. Make sure that the file is in correct format.");
               trvScript.Nodes.Clear();
               trvScript.Nodes.Add("CScript", "CScript");
               trvScript.TopNode.Text = "CScript (1)";
               trvScript.TopNode.Tag = 1;
               trvScript.SelectedNode = trvScript.TopNode;
           }
        }

    }
}
