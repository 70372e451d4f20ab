/*
 * Saves, loads and clears the rows of the lvLog list view as XML. btnSaveLog_Click writes each row
 * as an ENT element under a LOG root. OpenLog reads that same layout back and passes each entry to
 * AddLog. The attribute names must match in both methods, or saved logs will not reopen.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace AutomatedScriptUtility
{
	public partial class frmMain : Form
	{
		#region Logging

		private void btnSaveLog_Click(object sender, EventArgs e)
		{
			// Save Log
			XmlDocument existentfile = new XmlDocument();
			XmlElement elt = existentfile.CreateElement("LOG");
			XmlAttribute attribute;
			string more_info;

			// The root is appended first, so existentfile.LastChild is the LOG element each ENT is
			// appended to below.
			existentfile.AppendChild(elt);
			foreach (ListViewItem row in lvLog.Items)
			{
				elt = existentfile.CreateElement("ENT");

				attribute = existentfile.CreateAttribute("time");
				// Each row needs at least four subitems (time, communication, command, error), or
				// indexing throws.
				attribute.Value = row.SubItems[0].Text;
				elt.Attributes.Append(attribute);

				attribute = existentfile.CreateAttribute("communication");
				attribute.Value = row.SubItems[1].Text;
				elt.Attributes.Append(attribute);

				attribute = existentfile.CreateAttribute("command");
				attribute.Value = row.SubItems[2].Text;
				elt.Attributes.Append(attribute);

				attribute = existentfile.CreateAttribute("error");
				attribute.Value = row.SubItems[3].Text;
				elt.Attributes.Append(attribute);

				more_info = row.ToolTipText;
				attribute = existentfile.CreateAttribute("info");
				attribute.Value = more_info;
				elt.Attributes.Append(attribute);

				attribute = existentfile.CreateAttribute("color");
				// The color is stored by name so OpenLog can rebuild it with Color.FromName.
				attribute.Value = row.BackColor.Name;
				elt.Attributes.Append(attribute);

				existentfile.LastChild.AppendChild(elt);
			}

			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "XML Files (*.xml)|*.xml";
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// If the dialog is cancelled, the built document is discarded unsaved.
				existentfile.Save(dialog.FileName);
			}
			dialog.Dispose();
		}

		private void OpenLog(string fileName)
		{
			XmlDocument document = new XmlDocument();
			// With no resolver, external resources referenced by the file are not fetched while
			// loading.
			document.XmlResolver = null;
			XmlNodeList children_rows = null;

			try
			{
				document.Load(fileName);
				// Select all rows under the LOG XML document element.
				children_rows = document.SelectNodes("/LOG//ENT");
			}
			catch (Exception)
			{
				// On a load failure, nothing is added to the list.
				MessageBox.Show("Unable to open log file!");
				return;
			}

			if (children_rows != null)
			{
				// Iterate through the rows.
				foreach (XmlNode node in children_rows)
				{
					Color color;
					try
					{
						// A missing color attribute makes GetNamedItem return null, and the
						// resulting exception falls back to white.
						color = Color.FromName(node.Attributes.GetNamedItem("color").Value);
					}
					catch (Exception)
					{
						color = Color.White;
					}

					// These reads are unguarded, so a missing attribute or an unparsable time
					// throws after earlier entries were already added.
					DateTime time = Convert.ToDateTime(node.Attributes.GetNamedItem("time").Value);
					string communication = node.Attributes.GetNamedItem("communication").Value;
					string command = node.Attributes.GetNamedItem("command").Value;
					string error = node.Attributes.GetNamedItem("error").Value;
					string info = node.Attributes.GetNamedItem("info").Value;
					// Entries are appended to the existing rows; use btnClearLog to start empty.
					AddLog(new Log(error, command, color, time, communication, info));
				}
			}
		}

		private void btnClearLog_Click(object sender, EventArgs e)
		{
			lvLog.Items.Clear();
		}

		#endregion
	}
}
