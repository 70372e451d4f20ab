/*
 * Keeps the editing controls in step with the script tree and turns that tree into an XML document
 * that can be saved to a file. Selecting a node sets which buttons are enabled and loads the
 * node's repeat count into nudTimes. Changing nudTimes writes the new count back into the selected
 * node's Tag and its label. TreeViewToXML later reads those Tags as the repeat attributes of the
 * CSCRIPT and LOOP elements, so both handlers must run on the same node for the saved counts to
 * match what the tree shows.
 */
namespace AutomatedScriptUtility
{
    using System;
    using System.Windows.Forms;
    using System.Xml;

    public partial class frmMain : System.Windows.Forms.Form
    {
        private void trvScript_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Only the script root and Loop nodes carry a repeat count. Commands can be added only
            // under these two kinds of node.
            if (trvScript.SelectedNode.Name == "Loop" || trvScript.SelectedNode.Name == "CScript")
            {
                this.nudTimes.Enabled = true;
                // Every CScript and Loop node needs a Tag whose text parses as a decimal, or this
                // line throws. The value must also lie within nudTimes' Minimum and Maximum, or
                // the setter throws. Setting it raises ValueChanged, which writes the same count
                // back to this node.
                this.nudTimes.Value = decimal.Parse(trvScript.SelectedNode.Tag.ToString());
                this.btnAddCommand.Enabled = true;

                // Groups can be created only at the script root.
                if (trvScript.SelectedNode.Name == "CScript")
                    this.btnCreateGroup.Enabled = true;
                else
                    this.btnCreateGroup.Enabled = false;
            }
            else
            {
                this.nudTimes.Enabled = false;
                this.btnAddCommand.Enabled = false;
                this.btnCreateGroup.Enabled = false;
            }
            // The root can never be moved. Any other node can move only when it has at least one
            // sibling, since both branches below test the same count. This reads Parent, so it
            // assumes every node not named CScript sits under another node.
            if (trvScript.SelectedNode.Name != "CScript")
            {
                if (trvScript.SelectedNode.Name == "Loop")
                {
                    if (trvScript.SelectedNode.Parent.Nodes.Count > 1)
                    {
                        btnMoveDown.Enabled = true;
                        btnMoveUp.Enabled = true;
                    }
                    else
                    {
                        btnMoveDown.Enabled = false;
                        btnMoveUp.Enabled = false;
                    }
                }
                else
                {
                    if (trvScript.SelectedNode.Parent.Nodes.Count > 1)
                    {
                        btnMoveDown.Enabled = true;
                        btnMoveUp.Enabled = true;
                    }
                    else
                    {
                        btnMoveDown.Enabled = false;
                        btnMoveUp.Enabled = false;
                    }
                }
            }
            else
            {
                btnMoveDown.Enabled = false;
                btnMoveUp.Enabled = false;
            }
        }

        private void nudTimes_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Any exception here is discarded, for example one thrown when no node is
                // selected.
                if (trvScript.SelectedNode.Name == "CScript" || trvScript.SelectedNode.Name == "Loop")
                {
                    trvScript.SelectedNode.Tag = nudTimes.Value;
                    if (trvScript.SelectedNode.Name == "CScript")
                    {
                        // For example, a value of 3 labels the node "CScript (3)", or "Loop (3)"
                        // below.
                        trvScript.SelectedNode.Text = "CScript (" + nudTimes.Value.ToString() + ")";
                    }
                    else
                    {
                        trvScript.SelectedNode.Text = "Loop (" + nudTimes.Value.ToString() + ")";
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void mnuSaveScript_Click(object sender, System.EventArgs e)
        {
            SaveScript();
        }

        private void SaveScript()
        {
            SaveFileDialog objSaveFileDialog = new SaveFileDialog();
            objSaveFileDialog.Filter = "XML files (*.xml)|*.xml";
            // The file is written only when the user confirms the dialog. Cancelling saves
            // nothing.
            if (objSaveFileDialog.ShowDialog() == DialogResult.OK)
                TreeViewToXML().Save(objSaveFileDialog.FileName);
            objSaveFileDialog.Dispose();
        }

        /// <summary>
        /// The repeat attribute of the root element comes from the CScript node's Tag. A CScript
        /// node with Tag 2 whose child is a Loop with Tag 3 gives CSCRIPT repeat="2" holding LOOP
        /// repeat="3". Commands are handed to CommandToXML with true when they sit inside a loop
        /// and false when they sit directly under the root. The element and attribute are passed by
        /// ref, so CommandToXML may replace them, and later steps work with whatever it leaves.
        /// </summary>
        public XmlDocument TreeViewToXML()
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlElement xmlElement = xmlDocument.CreateElement("CSCRIPT");
            XmlAttribute xmlAttribute = xmlDocument.CreateAttribute("repeat");
            foreach (TreeNode objTreeNode in trvScript.Nodes)
            {
                if (objTreeNode.Name == "CScript")
                {
                    xmlAttribute.Value = objTreeNode.Tag.ToString();
                    xmlElement.Attributes.Append(xmlAttribute);
                    // The LOOP branch appends to DocumentElement. A CScript node must therefore be
                    // met before any Loop node is reached.
                    xmlDocument.AppendChild(xmlElement);
                }
                foreach (TreeNode objNode in objTreeNode.Nodes)
                {
                    if (objNode.Name == "Loop")
                    {
                        xmlElement = xmlDocument.CreateElement("LOOP");
                        xmlAttribute = xmlDocument.CreateAttribute("repeat");
                        xmlAttribute.Value = objNode.Tag.ToString();
                        xmlElement.Attributes.Append(xmlAttribute);
                        xmlDocument.DocumentElement.AppendChild(xmlElement);
                        foreach (TreeNode objNode2 in objNode.Nodes)
                        {
                            CommandToXML(ref xmlDocument, ref xmlElement, ref xmlAttribute, objNode2, true);
                        }
                    }
                    else
                    {
                        CommandToXML(ref xmlDocument, ref xmlElement, ref xmlAttribute, objNode, false);
                    }
                }
            }
            return xmlDocument;
        }
    }
}
