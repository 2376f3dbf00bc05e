/*
 * Shows the records of one batch of XML application files in a grid and keeps each row's status in
 * step with a local XML update log and the web service. The constructor stores the file name,
 * type, status and batch. Load then picks a folder from the status, fills the grid through a
 * LoadMainGrid overload that reads rows via LoadNewXMLData, and lets UpdateFileGrid overlay
 * statuses from the log. A right-click stores the clicked row in the single_ fields, which Refresh
 * and Print read, so it must come first. Refreshing queries the service, writes the answers to the
 * log and redraws the status column from it.
 */
using System;
using System.Xml;
using System.Data;
using System.IO;
using System.Net;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using TorteVik.Classes;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace TorteVik.Forms
{
	/// <summary>
	/// Summary description for frmViewXML.
	/// </summary>
	public class frmViewXML : System.Windows.Forms.Form
	{
		private CommonModules cm = new CommonModules();
		private Trademarks tm = new Trademarks();
		private Patents pt = new Patents();
		private Designs ds = new Designs();
		private Copyright cp = new Copyright();
		private FileSystem fs = new FileSystem();

		/// <summary>
		/// Set on each right-click to the clicked row's column 0 value (the unique number). The
		/// View menu item passes it as the first argument to the view forms, and the error logs
		/// quote it.
		/// </summary>
		public string xmlFileName = String.Empty;
		/// <summary>
		/// The file name given to the constructor. The Not Submitted branch of Load reads this file
		/// directly, and it also goes into the window title and into every view form.
		/// </summary>
		public string xmlOriginalFileName = String.Empty;

		/// <summary>
		/// Chooses the reader in LoadNewXMLData, the view form, the PDF generator and the label
		/// text. It is also written as FileType into log entries.
		/// </summary>
		public string xmlFileType = String.Empty;
		/// <summary>
		/// Drives the folder chosen in Load, the load branch, which context menu items are enabled,
		/// and whether Refresh or Print act at all. It is compared as exact text everywhere except
		/// in Print, which lowercases it first.
		/// </summary>
		public string xmlFileStatus = String.Empty;
		public string xmlUploadedBy = String.Empty;
		public string xmlBatchNo = String.Empty;

		public string xmlSourcePath = String.Empty;
		/// <summary>
		/// Built by the constructor as type followed by batch with no separator, so type "TM1" and
		/// batch "42" give "TM142". This is appended straight to the status folder path.
		/// </summary>
		public string xmlGroupFolderName = String.Empty;

		/// <summary>
		/// Filled from the last right-clicked row: the file name from column 6, the unique number
		/// from column 0 and the batch number from column 4. Print and the Refresh menu item read
		/// them, so before any right-click they are empty strings.
		/// </summary>
		public string single_FileName = String.Empty;
		public string single_UniqueRef = String.Empty;
		public string single_xmlBatchNo = String.Empty;

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
		private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBoxBottom;
		private System.Windows.Forms.Label lblSelectStatus;
		/// <summary>
		/// Column indexes used throughout are 0 unique number, 1 title, 2 classification, 3 status,
		/// 4 batch number, 5 XML type and 6 file name; the last three are hidden. Every handler
		/// reads cells by these numbers, so the order in Columns.AddRange in InitializeComponent
		/// must not change.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridViewXML;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Label lblFileType;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmUnique;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmTitle;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmClass;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmStatus;
		private System.Windows.Forms.DataGridViewTextBoxColumn BatchNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn XMLType;
		private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
		private System.ComponentModel.IContainer components=null;


		/// <summary>
		/// InitializeComponent runs first so the controls exist before Load. The stored values are
		/// only read once Load fires.
		/// </summary>
		public frmViewXML(string p_xmlFileName,string p_xmlFileType,string p_xmlFileStatus,string p_xmlBatchNo)
		{
			InitializeComponent();

			this.xmlOriginalFileName = p_xmlFileName;
			this.xmlFileType = p_xmlFileType;
			this.xmlFileStatus = p_xmlFileStatus;
			this.xmlBatchNo = p_xmlBatchNo;
			
			this.xmlGroupFolderName = p_xmlFileType + p_xmlBatchNo;
		}

		private void frmViewXML_Load(object sender, EventArgs e)
		{
			// Any exception from the steps below is swallowed by the empty catch. The form still
			// opens, possibly with an empty or partly filled grid and the default title.
			try
			{
				// Unknown type codes get an empty string, which leaves the label blank.
				this.lblFileType.Text = this.GetFileTypeDescription(this.xmlFileType);

				string l_fileLocation = "";
				string l_rootElement = "";
				DataView l_View = null;

				// In ejournal mode the folder comes from GetFolderPathFromStatusEJO and the bottom
				// bar turns OrangeRed. Otherwise the folder comes from GetFolderPathFromStatus and
				// the bar keeps its Teal color.
				if (GlobalVariables.systemMode == "ejournal")
				{
					l_fileLocation = cm.GetFolderPathFromStatusEJO(this.xmlFileStatus);
					this.groupBoxBottom.BackColor = Color.OrangeRed;
				}
				else
					l_fileLocation = cm.GetFolderPathFromStatus(this.xmlFileStatus);
				
				// Statuses with no case here, such as "Error", leave the grid empty, but
				// UpdateFileGrid and the title update below still run.
				switch(this.xmlFileStatus)
				{
					case "Validated":
						// Lists the group folder with one row per XML file, taken from that file's
						// first record. Column 3 is forced to "Waiting for user" until
						// UpdateFileGrid replaces it.
						l_View = this.GetFilesObject(l_fileLocation + this.xmlGroupFolderName);
						this.LoadMainGrid(l_View, "Waiting for user");
						break;
					
					case "Not Submitted":
						// The root element name of the original file, not xmlFileType, picks the
						// reader. A batch root such as "TM1NEWMARKS_BATCH" therefore reaches the
						// same reader as "TM1", and every record in that single file becomes a
						// row.
						l_rootElement = cm.GetRootXMLElement(l_fileLocation + this.xmlOriginalFileName).stringValue;
						this.LoadMainGrid(l_fileLocation + this.xmlOriginalFileName, l_rootElement);
						break;
					
					case "Submitted":
						// In ejournal mode the location plus the group folder name is read as one
						// XML file, and all its records become rows, each with the group folder
						// name in column 6. Otherwise the folder is listed file by file.
						if (GlobalVariables.systemMode == "ejournal")
							l_View = this.GetFilesObjectEJO(l_fileLocation + this.xmlGroupFolderName, this.xmlGroupFolderName);
						else
							l_View = this.GetFilesObject(l_fileLocation + this.xmlGroupFolderName);

						this.LoadMainGrid(l_View, "Waiting for server");
						// This handler catches its own errors. If a server call or the user-id
						// parse throws, it shows a message and loading carries on.
						this.btnRefresh_Click(sender, e);
						break;
					
					// Uses the same listing as Submitted outside ejournal mode, followed by a
					// server status query for every row.
					case "In Progress":
						l_View = this.GetFilesObject(l_fileLocation + this.xmlGroupFolderName);
						this.LoadMainGrid(l_View, "Waiting for server");
						this.btnRefresh_Click(sender, e);
						break;
					
					case "Processed":
						// Processed rows are listed but not queried. Their status comes only from
						// the log, through UpdateFileGrid.
						l_View = this.GetFilesObject(l_fileLocation + this.xmlGroupFolderName);
						this.LoadMainGrid(l_View, "Waiting for server");
						break;
					
					case "Submission Error":
						l_View = this.GetFilesObject(l_fileLocation + this.xmlGroupFolderName);
						this.LoadMainGrid(l_View, "Waiting for user");
						break;
					
					case "XML Error":
						l_View = this.GetFilesObject(l_fileLocation + this.xmlGroupFolderName);
						this.LoadMainGrid(l_View, "Waiting for user");
						break;
				}
		
				// Runs after every branch. Rows matched in the update log get column 3 replaced,
				// so the "Waiting for ..." placeholders set above survive only for rows without a
				// log entry.
				this.UpdateFileGrid();
				// For example, file "batch.xml" and batch "42" give the title "File Name:
				// batch.xml [42]".
				this.Text = "File Name: " + this.xmlOriginalFileName + " [" + this.xmlBatchNo + "]";
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Copies columns 0 to 5 of each source row verbatim into a cleared grid, leaves column 6
		/// empty and returns the source row count. It reads dv.Table, so any RowFilter or Sort set
		/// on the view is ignored.
		/// </summary>
		private int LoadMainGrid(DataView dv)
		{
			this.dataGridViewXML.Rows.Clear();
			int l_iCount = 0;
			try
			{
				if (dv!=null)
				{
					for (int count = 0; count < dv.Table.Rows.Count; count++)
					{
						// The grid was cleared and users cannot add rows, so the row just added
						// has index count, and the cell indexer below addresses it.
						this.dataGridViewXML.Rows.Add();
						
						this.dataGridViewXML[0, count].Value = dv.Table.Rows[count].ItemArray.GetValue(0).ToString();
						this.dataGridViewXML[1, count].Value = dv.Table.Rows[count].ItemArray.GetValue(1).ToString();
						this.dataGridViewXML[2, count].Value = dv.Table.Rows[count].ItemArray.GetValue(2).ToString();
						this.dataGridViewXML[3, count].Value = dv.Table.Rows[count].ItemArray.GetValue(3).ToString();
						this.dataGridViewXML[4, count].Value = dv.Table.Rows[count].ItemArray.GetValue(4).ToString();
						this.dataGridViewXML[5, count].Value = dv.Table.Rows[count].ItemArray.GetValue(5).ToString();
					}
				}
			}
			catch (Exception ex)
			{
				// The message is kept in a local and then dropped. Rows copied before the failure
				// stay in the grid.
				string error = ex.Message;
			}
			
			// The count comes from the source table, not the grid. If a 5-row table throws while
			// filling index 2, the grid holds 3 rows and the method still returns 5.
			if (dv!=null)
				l_iCount = dv.Table.Rows.Count;

			return l_iCount;
		}

		/// <summary>
		/// Does the same copy as above, except that column 3 gets statusValue instead of the
		/// source's status. Column 6 comes from the source's seventh column, the file name that
		/// GetFilesObject and GetFilesObjectEJO add.
		/// </summary>
		private int LoadMainGrid(DataView dv, string statusValue)
		{
			this.dataGridViewXML.Rows.Clear();
			int l_iCount = 0;
			try
			{
				if (dv!=null)
				{
					for (int count = 0; count < dv.Table.Rows.Count; count++)
					{
						this.dataGridViewXML.Rows.Add();
						
						this.dataGridViewXML[0, count].Value = dv.Table.Rows[count].ItemArray.GetValue(0).ToString();
						this.dataGridViewXML[1, count].Value = dv.Table.Rows[count].ItemArray.GetValue(1).ToString();
						this.dataGridViewXML[2, count].Value = dv.Table.Rows[count].ItemArray.GetValue(2).ToString();
						this.dataGridViewXML[3, count].Value = statusValue;
						this.dataGridViewXML[4, count].Value = dv.Table.Rows[count].ItemArray.GetValue(4).ToString();
						this.dataGridViewXML[5, count].Value = dv.Table.Rows[count].ItemArray.GetValue(5).ToString();
						this.dataGridViewXML[6, count].Value = dv.Table.Rows[count].ItemArray.GetValue(6).ToString();

					}

					// Runs only when dv is not null, so no row looks selected after a fresh load.
					this.dataGridViewXML.ClearSelection();
				}
			}
			catch (Exception ex)
			{
				string error = ex.Message;
			}
			
			if (dv!=null)
				l_iCount = dv.Table.Rows.Count;

			return l_iCount;
		}

		/// <summary>
		/// Reads the file itself through LoadNewXMLData, with rootElement picking the reader. It
		/// copies columns 0 to 5 and puts the full path it was given in column 6 of every row.
		/// </summary>
		private int LoadMainGrid(string fileName, string rootElement)
		{
			this.dataGridViewXML.Rows.Clear();
			int l_iCount = 0;
			DataView l_View = null;

			try
			{
				// LoadNewXMLData returns null for an unknown rootElement or when the reader
				// throws. The grid then stays empty and the method returns 0.
				l_View = this.LoadNewXMLData(fileName, rootElement);

				if (l_View != null)
				{
					for (int count = 0; count < l_View.Table.Rows.Count; count++)
					{
						this.dataGridViewXML.Rows.Add();
						
						this.dataGridViewXML[0, count].Value = l_View.Table.Rows[count].ItemArray.GetValue(0).ToString();
						this.dataGridViewXML[1, count].Value = l_View.Table.Rows[count].ItemArray.GetValue(1).ToString();
						this.dataGridViewXML[2, count].Value = l_View.Table.Rows[count].ItemArray.GetValue(2).ToString();
						this.dataGridViewXML[3, count].Value = l_View.Table.Rows[count].ItemArray.GetValue(3).ToString();
						this.dataGridViewXML[4, count].Value = l_View.Table.Rows[count].ItemArray.GetValue(4).ToString();
						this.dataGridViewXML[5, count].Value = l_View.Table.Rows[count].ItemArray.GetValue(5).ToString();
						this.dataGridViewXML[6, count].Value = fileName;
					}

					this.dataGridViewXML.ClearSelection();
				}
			}
			catch (Exception ex)
			{
				string error = ex.Message;
			}
			
			if (l_View!=null)
				l_iCount = l_View.Table.Rows.Count;

			return l_iCount;
		}

		/// <summary>
		/// Overlays column 3 from the update log. For each grid row it scans every entry under the
		/// XMLUpdateFiles root and writes the ApplicationNumber of each entry that matches the row.
		/// A missing log file leaves the grid unchanged.
		/// </summary>
		private void UpdateFileGrid()
		{
			XmlDocument xmlDoc = new XmlDocument();
			
			try
			{
				// The path is a plain concatenation of two config values, so the folder value must
				// end with a path separator for the file name to land inside it.
				string UpdateLogPathAndFile = cm.GetConfig(LocalFolders.xmlUpdateLogFolder.ToString()) + cm.GetConfig(XMLFileNames.xmlUpdateLogFile.ToString());
				
				if(File.Exists(UpdateLogPathAndFile))
				{
					XmlNodeList xmlNode;

					xmlDoc.Load(UpdateLogPathAndFile);
					// The path is absolute, so the list holds the document element when it is
					// named XMLUpdateFiles and is empty otherwise, in which case no row changes.
					xmlNode = xmlDoc.DocumentElement.SelectNodes("/XMLUpdateFiles");
					
					// The whole log is rescanned for each row, so the cost is the number of grid
					// rows times the number of log entries.
					for (int count = 0; count < this.dataGridViewXML.Rows.Count; count++)
					{
						if (xmlNode!=null)
						{
							foreach (XmlNode node in xmlNode)
							{
								if (node.ChildNodes.Count > 0)
								{
									for (int i=0;i<node.ChildNodes.Count;i++)
									{
										// A row matches on unique number (column 0), batch name
										// (column 4) and file type (column 5). Later matching
										// entries overwrite earlier ones, so the last match in the
										// file wins. If an entry lacks one of these attributes,
										// the indexer returns null and the resulting exception
										// ends the whole update at the outer catch.
										if (node.ChildNodes[i].Attributes["UniqueNo"].InnerText == this.dataGridViewXML[0, count].Value.ToString() 
											&& node.ChildNodes[i].Attributes["BatchName"].InnerText == this.dataGridViewXML[4, count].Value.ToString()
											&& node.ChildNodes[i].Attributes["FileType"].InnerText == this.dataGridViewXML[5, count].Value.ToString())
										{
											try
											{
												// An empty ApplicationNumber shows "Waiting for
												// server". A missing attribute throws inside this
												// inner try and shows the same text.
												if (node.ChildNodes[i].Attributes["ApplicationNumber"].InnerText != "")
													this.dataGridViewXML[3, count].Value = node.ChildNodes[i].Attributes["ApplicationNumber"].InnerText;
												else
													this.dataGridViewXML[3, count].Value = "Waiting for server";
											}
											catch (Exception)
											{
												this.dataGridViewXML[3, count].Value = "Waiting for server";
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors from loading or scanning are dropped. Rows already updated keep their new
				// values.
				string error = ex.Message;
			}
			finally
			{
				if (xmlDoc != null)
					xmlDoc = null;
			}
		
		}

		/// <summary>
		/// Builds a seven-column table and fills it from one XML file. fullPathName is read with
		/// the reader chosen by xmlFileType, and every record becomes a row with fileName in column
		/// 6. A read failure shows a message box, and the table is returned even when it is empty,
		/// never null.
		/// </summary>
		private DataView GetFilesObjectEJO(string fullPathName, string fileName)
		{
			ArrayList l_files = new ArrayList();
			DataView dv = new DataView(new DataTable("XmlData"));
			
			dv.Table.Columns.Add("UniqueNo");
			dv.Table.Columns.Add("Title");
			dv.Table.Columns.Add("Class");
			dv.Table.Columns.Add("Status");
			dv.Table.Columns.Add("BatchNo");
			dv.Table.Columns.Add("XMLType");
			dv.Table.Columns.Add("FileName");

			try
			{
				DataView l_newView = this.LoadNewXMLData(fullPathName, this.xmlFileType);

				if (l_newView != null)
				{
					// All records of the file are copied, unlike GetFilesObject, which takes only
					// the first record of each file.
					for (int count = 0; count < l_newView.Table.Rows.Count; count++)
					{
						dv.Table.Rows.Add(new string[] { l_newView.Table.Rows[count].ItemArray.GetValue(0).ToString(), 
														 l_newView.Table.Rows[count].ItemArray.GetValue(1).ToString(),
														 l_newView.Table.Rows[count].ItemArray.GetValue(2).ToString(),
														 l_newView.Table.Rows[count].ItemArray.GetValue(3).ToString(),
														 l_newView.Table.Rows[count].ItemArray.GetValue(4).ToString(),
														 l_newView.Table.Rows[count].ItemArray.GetValue(5).ToString(),
														 fileName });
					}

				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			return dv;
		}

		/// <summary>
		/// Lists the files in groupFolderName whose extension matches the configured value and adds
		/// one row per file from that file's first record, with the listed file name in column 6.
		/// Files whose reader returns null are skipped. An exception shows its message, stops the
		/// loop and returns the rows gathered so far.
		/// </summary>
		private DataView GetFilesObject(string groupFolderName)
		{
			ArrayList l_files = new ArrayList();
			DataView dv = new DataView(new DataTable("XmlData"));
			
			dv.Table.Columns.Add("UniqueNo");
			dv.Table.Columns.Add("Title");
			dv.Table.Columns.Add("Class");
			dv.Table.Columns.Add("Status");
			dv.Table.Columns.Add("BatchNo");
			dv.Table.Columns.Add("XMLType");
			dv.Table.Columns.Add("FileName");

			try
			{
				// The folder and file name are joined below by plain concatenation, so the name
				// returned for each file has to supply the separator.
				l_files = this.fs.GetFiles(groupFolderName, this.cm.GetConfig(FileExtensions.xmlFiles.ToString()));

				foreach (object file in l_files)
				{
					DataView l_newView = this.LoadNewXMLData(groupFolderName + ((FileObject)file).FileName, this.xmlFileType);

					if (l_newView != null)
					{
						// Only row 0 is used. A file that yields an empty table makes Rows[0]
						// throw, which ends the listing at the catch.
						dv.Table.Rows.Add(new string[] { l_newView.Table.Rows[0].ItemArray.GetValue(0).ToString(), 
														 l_newView.Table.Rows[0].ItemArray.GetValue(1).ToString(),
														 l_newView.Table.Rows[0].ItemArray.GetValue(2).ToString(),
														 l_newView.Table.Rows[0].ItemArray.GetValue(3).ToString(),
														 l_newView.Table.Rows[0].ItemArray.GetValue(4).ToString(),
														 l_newView.Table.Rows[0].ItemArray.GetValue(5).ToString(),
														 ((FileObject)file).FileName });

					}
				}
				

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			return dv;
		}

		

		/// <summary>
		/// Maps a type code or batch root name to the reader for that form; for example, both "P10"
		/// and "P10RENEW_RESTORE_BATCH" go to P10Read. Any other value leaves dv null, and any
		/// exception from a reader is swallowed and also gives null, so callers must check for
		/// null.
		/// </summary>
		private DataView LoadNewXMLData(string p_xmlFile,string p_xmlFileType)
		{
			DataView dv = null;

			try
			{
			switch(p_xmlFileType)
			{
				/*-------------------Trademarks----------------------*/
			case "TM1":
				dv = tm.TM1Read(p_xmlFile);
				break;

			case "TM1NEWMARKS_BATCH":
				dv = tm.TM1Read(p_xmlFile);
				break;

			case "TM5":
				dv = tm.TM5Read(p_xmlFile);
				break;

			case "TM5RENEW_RESTORE_BATCH":
				dv = tm.TM5Read(p_xmlFile);
				break;

				/*-------------------Patents----------------------*/
			case "P1C":
				dv = pt.P1CRead(p_xmlFile);
				break;

			case "P1COMPLETE_BATCH":
				dv = pt.P1CRead(p_xmlFile);
				break;

				/*-------------------Designs----------------------*/
			case "D1NEWDESIGN_BATCH":
				dv = ds.D1Read(p_xmlFile);
				break;

			case "DS1":
				dv = ds.D1Read(p_xmlFile);
				break;

				/*-------------------Patents----------------------*/
			case "PCT":
				dv = pt.PCTRead(p_xmlFile);
				break;

			case "P25PCT_BATCH":
				dv = pt.PCTRead(p_xmlFile);
				break;

			case "P1P":
				dv = pt.P1PRead(p_xmlFile);
				break;

			case "P1PROVISIONAL_BATCH":
				dv = pt.P1PRead(p_xmlFile);
				break;

				/*-------------------Copyright----------------------*/
			case "RF1":
				dv = cp.RF1Read(p_xmlFile);
				break;

			case "RF1APPLICATIONS_BATCH":
				dv = cp.RF1Read(p_xmlFile);
				break;

			case "P10":
				dv = pt.P10Read(p_xmlFile);
				break;

			case "P10RENEW_RESTORE_BATCH":
				dv = pt.P10Read(p_xmlFile);
				break;

			case "D10":
				dv = ds.D10Read(p_xmlFile);
				break;

			case "D10RENEW_RESTORE_BATCH":
				dv = ds.D10Read(p_xmlFile);
				break;

			case "P05":
				dv = pt.P5Read(p_xmlFile);
				break;

			case "P5LATELODGEMENT_BATCH":
				dv = pt.P5Read(p_xmlFile);
				break;

			case "D05":
				dv = ds.D5Read(p_xmlFile);
				break;

			case "D5LATELODGEMENT_BATCH":
				dv = ds.D5Read(p_xmlFile);
				break;

			case "P4R":
				dv = pt.P4Read(p_xmlFile);
				break;

			case "P4REQUEST_BATCH":
				dv = pt.P4Read(p_xmlFile);
				break;

			case "TMA":
				dv = tm.TMARead(p_xmlFile);
				break;

			case "TMADVERTISEMENT_BATCH":
				dv = tm.TMARead(p_xmlFile);
				break;

			case "PTA":
				dv = pt.P8PTARead(p_xmlFile);
				break;

			case "PAT_APPLICATIONS":
				dv = pt.P8PTARead(p_xmlFile);
				break;

		}
			}
			catch (Exception)
			{
			}

			return dv;

		}
		
		/// <summary>
		/// Handles right-clicks on data cells only; header clicks arrive with an index of -1 and
		/// are ignored. It records the row, selects it, shows the context menu and then sets which
		/// items are enabled.
		/// </summary>
		private void dataGridViewXML_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			try
			{
				if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					this.xmlFileName = this.dataGridViewXML[0, e.RowIndex].Value.ToString();

					// If column 6 was never filled, its Value is null and ToString throws. The
					// catch then shows the error before the menu opens.
					this.single_FileName = this.dataGridViewXML[6, e.RowIndex].Value.ToString();
					this.single_UniqueRef = this.dataGridViewXML[0, e.RowIndex].Value.ToString();
					this.single_xmlBatchNo = this.dataGridViewXML[4, e.RowIndex].Value.ToString();
					
					// A right-click does not select a row by itself, so the row is selected here
					// to show which record the menu acts on.
					dataGridViewXML.Rows[e.RowIndex].Selected = true;

					// e.X and e.Y are relative to the clicked cell, so adding the origin of the
					// cell's display rectangle turns them into grid coordinates. A cell at (120,
					// 44) clicked at (10, 5) puts the menu at (130, 49).
					Rectangle cellRect = this.dataGridViewXML.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
					this.contextMenuStrip1.Show(this.dataGridViewXML,new Point(cellRect.Left + e.X, cellRect.Top + e.Y));

					// Enabling depends on the form's status and type, not on the row. It happens
					// after Show, so the open menu is updated in place.
					this.EnableContextMenu(this.xmlFileStatus, this.xmlFileType);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error - " + ex.Message, "CUBA Desktop Client Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		/// <summary>
		/// Opens the view form for the form-level xmlFileType. It passes the unique number stored
		/// by the last right-click, plus the form's status, batch and original file name. Types
		/// with no case do nothing.
		/// </summary>
		private void toolStripMenuItemView_Click(object sender, EventArgs e)
		{
			try
			{
				switch(this.xmlFileType)
				{
					case "TM1":
						Form tmForm = new TrademarkForms.frmTM1View(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						tmForm.ShowDialog();
						break;
					case "TM5":
						Form t5Form = new TrademarkForms.frmTM5View(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						t5Form.ShowDialog();
						break;
					case "TMA":
						Form approvalTMAForm = new TrademarkForms.frmTMAView(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						approvalTMAForm.ShowDialog();
						break;
					
					case "P1C":
						Form ptForm = new PatentForms.frmP1ApplicationView(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						ptForm.ShowDialog();
						break;

					case "PCT":
						Form pctForm = new PatentForms.frmP25ApplicationView(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						pctForm.ShowDialog();
						break;

					case "P1P":
						Form p1pForm = new PatentForms.frmP1PApplicationView(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						p1pForm.ShowDialog();
						break;

					case "P10":
						Form ptForm3 = new PatentForms.frmP10View(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						ptForm3.ShowDialog();
						break;

					case "P05":
						Form p5Form = new PatentForms.frmP5View(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						p5Form.ShowDialog();
						break;

					case "P4R":
						Form ptForm2 = new PatentForms.frmP4View(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						ptForm2.ShowDialog();
						break;

					case "DS1":
						Form dsForm = new DesignForms.frmD1ApplicationView(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						dsForm.ShowDialog();
						break;

					case "D10":
						Form dsForm5 = new DesignForms.frmD10View(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						dsForm5.ShowDialog();
						break;

					case "D05":
						Form d5Form = new DesignForms.frmD5View(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						d5Form.ShowDialog();
						break;

					case "RF1":
						Form rfForm = new CopyrightForms.frmRF1ApplicationView(this.xmlFileName, this.xmlFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
						rfForm.ShowDialog();
						break;
				}
			}
			catch (Exception ex)
			{
				// Writes to the local error log file named by two config values. ex.InnerException
				// is null for most exceptions and then adds nothing to the message.
				cm.AddErrorLog(this.cm.GetConfig(LocalFolders.errorLogPath.ToString()) + this.cm.GetConfig(XMLFileNames.errorLogFile.ToString()), this.xmlFileName, this.xmlFileType, "Error validation XML file : " + this.xmlFileName + ".  " + ex.InnerException);
				
				// Also reports the error to the web service. Any failure of that call is ignored,
				// and the user sees no message from this handler.
				try
				{
					CUBAApplicationWS.ApplicationServicesSoapClient lnpTCNotifReq = new CUBAApplicationWS.ApplicationServicesSoapClient();
					// SecurityProtocol is a process-wide static, so this setting also applies to
					// every later ServicePointManager connection in the process.
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
					lnpTCNotifReq.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + this.xmlFileName + ".  " + ex.InnerException, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(),GlobalVariables.servKey);
				}
				catch (Exception)
				{ }

			}

		}

		/// <summary>
		/// Frame 0 is this method, so frame 1 is its caller. Called as an argument inside a catch
		/// block, it yields that handler's signature, e.g. "Void
		/// toolStripMenuItemView_Click(System.Object, System.EventArgs)".
		/// </summary>
		public string GetCurrentMethod()
		{
			StackTrace st = new StackTrace();
			StackFrame sf = st.GetFrame(1);

			return sf.GetMethod().ToString();
		}

		/// <summary>
		/// Opens the view for the double-clicked row using that row's unique number and XML type
		/// from columns 0 and 5, so it needs no prior right-click. The form is chosen by the
		/// form-level type; there is no "TMA" case here, so double-clicking a TMA row does nothing.
		/// </summary>
		private void dataGridViewXML_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				string selectedFileName = "";
				string selectedFileType = "";

				// RowIndex is -1 for a header double-click, which is ignored.
				if (dataGridViewXML.RowCount>0 && e.RowIndex >= 0)
				{
					selectedFileName = dataGridViewXML[0, e.RowIndex].Value.ToString();
					selectedFileType = dataGridViewXML[5, e.RowIndex].Value.ToString();

					switch(this.xmlFileType)
					{
						case "TM1":
							Form tmForm = new TrademarkForms.frmTM1View(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							tmForm.ShowDialog();
							break;
				
						case "TM5":
							Form t5Form = new TrademarkForms.frmTM5View(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							t5Form.ShowDialog();
							break;

						case "P1C":
							Form ptForm1 = new PatentForms.frmP1ApplicationView(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							ptForm1.ShowDialog();
							break;

						case "DS1":
							Form dsForm = new DesignForms.frmD1ApplicationView(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							dsForm.ShowDialog();
							break;

						case "RF1":
							Form rfForm = new CopyrightForms.frmRF1ApplicationView(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							rfForm.ShowDialog();
							break;

						case "PCT":
							Form pctForm = new PatentForms.frmP25ApplicationView(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							pctForm.ShowDialog();
							break;

						case "P1P":
							Form p1pForm = new PatentForms.frmP1PApplicationView(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							p1pForm.ShowDialog();
							break;

						case "P10":
							Form ptForm3 = new PatentForms.frmP10View(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							ptForm3.ShowDialog();
							break;

						case "P05":
							Form p5Form = new PatentForms.frmP5View(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							p5Form.ShowDialog();
							break;

						case "P4R":
							Form ptForm2 = new PatentForms.frmP4View(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							ptForm2.ShowDialog();
							break;

						case "D10":
							Form dsForm2 = new DesignForms.frmD10View(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							dsForm2.ShowDialog();
							break;

						case "D05":
							Form d5Form = new DesignForms.frmD5View(selectedFileName, selectedFileType, this.xmlFileStatus, this.xmlBatchNo,this.xmlOriginalFileName);
							d5Form.ShowDialog();
							break;
					}
			
				}
				
			}
			catch (Exception ex)
			{
				// Logs the error the same way as the View menu item, then shows a message box.
				cm.AddErrorLog(this.cm.GetConfig(LocalFolders.errorLogPath.ToString()) + this.cm.GetConfig(XMLFileNames.errorLogFile.ToString()), this.xmlFileName, this.xmlFileType, "Error validation XML file : " + this.xmlFileName + ".  " + ex.InnerException);

				try
				{
					CUBAApplicationWS.ApplicationServicesSoapClient lnpTCNotifReq = new CUBAApplicationWS.ApplicationServicesSoapClient();
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
					lnpTCNotifReq.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + this.xmlFileName + ".  " + ex.InnerException, "CUBA Desktop Client - " + string.Format("Version {0}", cm.AssemblyVersion), GetCurrentMethod(),GlobalVariables.servKey);
				}
				catch (Exception)
				{ }

				MessageBox.Show("Error - " + ex.Message, "CUBA Desktop Client Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Sets the View, Delete and Print items from the batch status. Submitted and In Progress
		/// allow View and Print, Not Submitted and Submission Error allow View and Delete,
		/// Validated allows all three and Error allows none. Other statuses, such as Processed,
		/// leave the items as they were, starting from Delete disabled and the rest enabled. The
		/// Refresh item is never changed.
		/// </summary>
		private void EnableContextMenu(string currentStatus,string XMLfileType)
		{
			try
			{
				switch (currentStatus)
				{
					case "Submitted":
						this.toolStripMenuItemView.Enabled = true;
						this.toolStripMenuItemDelete.Enabled = false;
						this.printToolStripMenuItem.Enabled = true;
						break;
					
					case "Not Submitted":
						this.toolStripMenuItemView.Enabled = true;
						this.toolStripMenuItemDelete.Enabled = true;
						this.printToolStripMenuItem.Enabled = false;

						// Not Submitted TMA files also get View disabled; this is the only place
						// the type is consulted.
						if (XMLfileType == "TMA")
							this.toolStripMenuItemView.Enabled = false;

						break;
					
					case "Validated":
						this.toolStripMenuItemView.Enabled = true;
						this.toolStripMenuItemDelete.Enabled = true;
						this.printToolStripMenuItem.Enabled = true;
						break;

					case "Submission Error":
						this.toolStripMenuItemView.Enabled = true;
						this.toolStripMenuItemDelete.Enabled = true;
						this.printToolStripMenuItem.Enabled = false;
						break;

					case "Error":
						this.toolStripMenuItemView.Enabled = false;
						this.toolStripMenuItemDelete.Enabled = false;
						this.printToolStripMenuItem.Enabled = false;
						break;

					case "In Progress":
						this.toolStripMenuItemView.Enabled = true;
						this.toolStripMenuItemDelete.Enabled = false;
						this.printToolStripMenuItem.Enabled = true;
						break;

				}
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Queries the server for the last right-clicked record only, and only when the batch is
		/// Submitted or In Progress. A non-numeric user id makes Int32.Parse throw, and any
		/// exception shows a message box.
		/// </summary>
		private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string l_submittedStatus= "";

			try
			{
				Cursor.Current = Cursors.WaitCursor;				
				
				if (this.xmlFileStatus == "Submitted" || this.xmlFileStatus == "In Progress")
				{
					CUBAApplicationWS.ApplicationServicesSoapClient getsubmmitedStatus = new CUBAApplicationWS.ApplicationServicesSoapClient();
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
					// The batch number for the query comes from the row's column 4 via
					// single_xmlBatchNo, while the log entry below is keyed on the form's
					// xmlBatchNo.
					CUBAApplicationWS.operationResponse response = getsubmmitedStatus.GetSingleApplicationStatus(this.single_xmlBatchNo ,Int32.Parse(GlobalVariables.userPKID),this.single_UniqueRef,GlobalVariables.servKey);
					
					if (response.noError)
					{
						l_submittedStatus = response.stringValue;
						string l_currStatus = "";

						// The code "12" is shown as "Waiting for server"; any other value is
						// stored exactly as returned.
						switch(l_submittedStatus)
						{
							case "12":
								l_currStatus = "Waiting for server";
								break;
								
							default:
								l_currStatus = l_submittedStatus;
								break;
						}
						// The status text goes into the entry's ApplicationNumber attribute, which
						// UpdateFileGrid then copies into column 3 of the matching row.
						this.UpdateSingleXMLStatus(this.xmlFileType, this.xmlBatchNo, this.single_UniqueRef, l_currStatus,"");

						// The grid is redrawn only when the server reported no error; otherwise it
						// keeps its old status.
						this.UpdateFileGrid();
					}
				
				}    
                
				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error - " + ex.Message, "Error Refresh.", 
					MessageBoxButtons.OK, MessageBoxIcon.Hand);	
			}
		}

		/// <summary>
		/// Appends one XMLApp entry to the log file at p_fileName. If the file does not exist, it
		/// is first created with a declaration and an empty XMLUpdateFiles root. The entry holds
		/// the batch, unique number, time, application number, type, response message and a Deleted
		/// flag of "false". Every error is swallowed.
		/// </summary>
		private void AddXMLUpdateLog(string p_fileName,string p_fileType, string p_batchName, string p_uniqueNo, string p_applicationNo,string p_responseMessage)
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlNode root = null;
			XmlElement xElem;

			try
			{
				if(!File.Exists(p_fileName))
				{
					XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
					xmlDoc.AppendChild(xmldecl);
		
					XmlElement xmlElement = xmlDoc.CreateElement("XMLUpdateFiles");
					xmlDoc.AppendChild(xmlElement);

					xmlDoc.Save(p_fileName);
				}
				
				xmlDoc.Load(p_fileName);
				// If the existing file's root is not XMLUpdateFiles, nothing is added and the file
				// is left unchanged.
				root = xmlDoc.SelectSingleNode("/XMLUpdateFiles");

				if(root != null)
				{
					xElem = xmlDoc.CreateElement("XMLApp");
					xElem.SetAttribute("BatchName",p_batchName);
					xElem.SetAttribute("UniqueNo", p_uniqueNo);
					xElem.SetAttribute("LastUpdateDate", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
					xElem.SetAttribute("ApplicationNumber", p_applicationNo);
					xElem.SetAttribute("FileType", p_fileType);
					xElem.SetAttribute("ResponseMessage", p_responseMessage);
					xElem.SetAttribute("Deleted", "false");

					root.AppendChild(xElem);
					root.AppendChild(xElem);

					xmlDoc.Save(p_fileName);
				}
			}
			catch (XmlException)
			{
			}
			catch (Exception)
			{
			}
			finally
			{
				if(xmlDoc!= null)
					xmlDoc = null;
			}

		}

		/// <summary>
		/// Finds every log entry with this batch, unique number and type, sets its
		/// ApplicationNumber and ResponseMessage, and saves. When none matches, a new entry is
		/// added through AddXMLUpdateLog. For example, ("TM1", "42", "A7", "Waiting for server",
		/// "") rewrites the entry with BatchName="42", UniqueNo="A7" and FileType="TM1". All errors
		/// inside the try are swallowed.
		/// </summary>
		private void UpdateSingleXMLStatus(string p_fileType, string p_batchName, string p_uniqueNo, string p_applicationNo,string p_responseMessage)
		{
			bool l_isItemFound = false;
			XmlDocument xmlDoc = new XmlDocument();
			// This path is built outside the try, so an exception from reading the config reaches
			// the caller.
			string UpdateLogPathAndFile = cm.GetConfig(LocalFolders.xmlUpdateLogFolder.ToString()) + cm.GetConfig(XMLFileNames.xmlUpdateLogFile.ToString());
			
			try
			{
				XmlNodeList xmlNode;
		
				// A missing log is first created with a declaration and an empty XMLUpdateFiles
				// root, so the load below always finds a file.
				if(!File.Exists(UpdateLogPathAndFile))
				{
					XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
					xmlDoc.AppendChild(xmldecl);
		
					XmlElement xmlElement = xmlDoc.CreateElement("XMLUpdateFiles");
					xmlDoc.AppendChild(xmlElement);

					xmlDoc.Save(UpdateLogPathAndFile);
				}

				xmlDoc.Load(UpdateLogPathAndFile);
				// The list holds only the document element, and only when it is named
				// XMLUpdateFiles; otherwise nothing is updated or added.
				xmlNode = xmlDoc.DocumentElement.SelectNodes("/XMLUpdateFiles");

				if (xmlNode!=null)
				{
					foreach (XmlNode node in xmlNode)
					{
						if (node.ChildNodes.Count > 0)
						{
							for (int i=0;i<node.ChildNodes.Count;i++)
							{
								// An entry missing BatchName, UniqueNo or FileType makes this
								// comparison throw. The outer catch then ends the method without
								// saving any further matches.
								if (node.ChildNodes[i].Attributes["BatchName"].InnerText == p_batchName && node.ChildNodes[i].Attributes["UniqueNo"].InnerText == p_uniqueNo && node.ChildNodes[i].Attributes["FileType"].InnerText == p_fileType)
								{
									try
									{
										l_isItemFound = true;
										
										node.ChildNodes[i].Attributes["ApplicationNumber"].InnerText = p_applicationNo;
										node.ChildNodes[i].Attributes["ResponseMessage"].InnerText = p_responseMessage;
										
										
									}
									catch(Exception)
									{
										// Reached when a matched entry lacks ApplicationNumber or
										// ResponseMessage. Append puts an empty ApplicationNumber
										// in place, replacing any attribute of the same name, and
										// the save below writes it.
										XmlAttribute newAttr = xmlDoc.CreateAttribute("ApplicationNumber");
										newAttr.Value = "";

										node.ChildNodes[i].Attributes.Append(newAttr);

										if (newAttr!=null)
											newAttr = null;
									}

									// The file is saved after each match, so several matching
									// entries cause several writes of the whole file.
									xmlDoc.Save(UpdateLogPathAndFile);
								}
							}

							// Checked once per root node after its entries are scanned; with a
							// single root, this adds at most one new entry.
							if (!l_isItemFound)
							{
								this.AddXMLUpdateLog(UpdateLogPathAndFile, p_fileType, p_batchName,p_uniqueNo,p_applicationNo,p_responseMessage);	
							}
						}
						else
						{
							// A root with no entries yet gets its first one here.
							this.AddXMLUpdateLog(UpdateLogPathAndFile, p_fileType, p_batchName,p_uniqueNo,p_applicationNo,p_responseMessage);
						}
					}
				}
				else
				{
					this.AddXMLUpdateLog(UpdateLogPathAndFile, p_fileType, p_batchName,p_uniqueNo,p_applicationNo,p_responseMessage);
				}
			}
			catch (XmlException)
			{
			}
			catch (Exception)
			{
			}
			finally
			{
				if (xmlDoc != null)
					xmlDoc = null;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Queries the server for every grid row, using each row's batch number (column 4) and
		/// unique number (column 0), and records each answer in the log. Only Submitted and In
		/// Progress batches are queried; for other statuses the loop does nothing. The first
		/// exception stops the loop and shows a message, but UpdateFileGrid below runs either way.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			string l_submittedStatus= "";

			try
			{
			for (int count=0;count<this.dataGridViewXML.Rows.Count;count++)
			{
				if (this.xmlFileStatus == "Submitted" || this.xmlFileStatus == "In Progress")
				{
					CUBAApplicationWS.ApplicationServicesSoapClient getsubmmitedStatus = new CUBAApplicationWS.ApplicationServicesSoapClient();
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
					// Each row gets one new client and one call, so a batch of 20 rows makes 20
					// sequential calls on the UI thread.
					CUBAApplicationWS.operationResponse response = getsubmmitedStatus.GetSingleApplicationStatus(this.dataGridViewXML[4, count].Value.ToString() ,Int32.Parse(GlobalVariables.userPKID),this.dataGridViewXML[0, count].Value.ToString(),GlobalVariables.servKey);
					
					if (response.noError)
					{
						l_submittedStatus = response.stringValue;
						string l_currStatus = "";

						switch(l_submittedStatus)
						{
							case "12":
								l_currStatus = "Waiting for server";
								break;
								
							default:
								l_currStatus = l_submittedStatus;
								break;
						}
						this.UpdateSingleXMLStatus(this.xmlFileType, this.xmlBatchNo, this.dataGridViewXML[0, count].Value.ToString(), l_currStatus,"");
					}
				
				}    
                
			}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error - " + ex.Message, "Error Refresh.", 
					MessageBoxButtons.OK, MessageBoxIcon.Hand);	
			}
			// Placed outside the try so the status column is redrawn from the log even after a
			// failed query.
			this.UpdateFileGrid();
		}

		/// <summary>
		/// Builds a PDF for the last right-clicked record and opens it. For each supported type,
		/// the status must be validated, submitted or in progress, compared case-insensitively;
		/// otherwise nothing happens. There is no try block, so an exception from a reader, a
		/// generator or Process.Start propagates out of this handler.
		/// </summary>
		private void printToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PDFGenerationResponse pdfResponse = new PDFGenerationResponse();

			switch(this.xmlFileType)
			{
				case "TM1":
					CreateTM1PDF tm1PDFDoc = new CreateTM1PDF();
					TM1NewMarksObject newMark = new TM1NewMarksObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						// Strips every ".xml" and every backslash from the stored name, then
						// rebuilds the path with its own separator. A stored name like \A7.xml
						// becomes A7 and is read from the status folder plus TM142\A7.xml. The
						// field is changed in place, and a second Print gives the same path
						// because both replacements are idempotent.
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						newMark = tm.TM1ReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml", this.single_FileName);
						pdfResponse = tm1PDFDoc.GenerateTM1PDF(newMark, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating TM1 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "TM5":
					CreateTM5PDF tm5PDFDoc = new CreateTM5PDF();
					TM5RestoreRenewObject renewTM = new TM5RestoreRenewObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						renewTM = tm.TM5ReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml", this.single_FileName);
						pdfResponse = tm5PDFDoc.GenerateTM5PDF(renewTM, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating TM5 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "TMA":
					CreateTMAPDF tmaPDFDoc = new CreateTMAPDF();
					TMAObject tmaObj = new TMAObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						// TMA builds its path with GetFolderPathFromStatusEJO. The other types use
						// GetFolderPathFromStatus whatever the system mode.
						tmaObj = tm.TMAReadObject(cm.GetFolderPathFromStatusEJO(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml", this.single_FileName);
						pdfResponse = tmaPDFDoc.GenerateTMAPDF(tmaObj, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating TM5 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;


				case "RF1": //copyrights
					CreateRF1PDF rf1PDFDoc = new CreateRF1PDF();
					RF1NewCopyrightObject newApp = new RF1NewCopyrightObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						// RF1ReadObject takes only the path; the other readers also receive the
						// stripped name.
						newApp = cp.RF1ReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml");
						pdfResponse = rf1PDFDoc.GenerateRF1PDF(newApp, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating RF1 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "PCT":
					CreatePT1PDF ptPDFDoc = new CreatePT1PDF();
					P25PCTObject pctPatent = new P25PCTObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						pctPatent = pt.PCTReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = ptPDFDoc.GenerateP25PDF(pctPatent, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating RF1 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "P1C":
					CreatePT1PDF ptPDFDoc2 = new CreatePT1PDF();
					P1CompleteObject c1Patent = new P1CompleteObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						c1Patent = pt.P1CReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = ptPDFDoc2.GenerateP1CPDF(c1Patent, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating RF1 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "P1P":
					CreatePT1PDF ptPDFDoc3 = new CreatePT1PDF();
					P1ProvisionalObject p1ProPatent = new P1ProvisionalObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						p1ProPatent = pt.P1PReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = ptPDFDoc3.GenerateP1PPDF(p1ProPatent, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating RF1 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "P10":
					CreateP10PDF p10PDFDoc = new CreateP10PDF();
					P10RestoreRenewObject p10RR = new P10RestoreRenewObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						p10RR = pt.P10ReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = p10PDFDoc.GenerateP10PDF(p10RR, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating P10 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "P8P":
					CreateP8PPDF p8pPDFDoc = new CreateP8PPDF();
					P8PObject p8p = new P8PObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						p8p = pt.P8PReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = p8pPDFDoc.GenerateP8PPDF(p8p, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating RF1 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "P05":
					CreateP5PDF p5PDFDoc = new CreateP5PDF();
					P5LateLodgementObject p5 = new P5LateLodgementObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						p5 = pt.P5ReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = p5PDFDoc.GenerateP5PDF(p5, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating P10 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "P4R":
					CreateP4PDF p4PDFDoc = new CreateP4PDF();
					P4RequestObject p4 = new P4RequestObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						p4 = pt.P4ReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = p4PDFDoc.GenerateP4PDF(p4, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating P10 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "DS1":
					CreateDS1PDF ds1PDFDoc = new CreateDS1PDF();
					D1NewDesignObject newD1 = new D1NewDesignObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						newD1 = ds.D1ReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = ds1PDFDoc.GenerateDS1PDF(newD1, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating D1 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "D10":
					CreateD10PDF d10PDFDoc = new CreateD10PDF();
					D10RestoreRenewObject d10RR = new D10RestoreRenewObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						d10RR = ds.D10ReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = d10PDFDoc.GenerateD10PDF(d10RR, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating D10 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;

				case "D05":
					CreateD5PDF d5PDFDoc = new CreateD5PDF();
					D5LateLodgementObject d5 = new D5LateLodgementObject();
					
					if (this.xmlFileStatus.ToLower() == "validated" || this.xmlFileStatus.ToLower() == "submitted" || this.xmlFileStatus.ToLower() == "in progress")
					{
						this.single_FileName = this.single_FileName.Replace(".xml", "");
						this.single_FileName = this.single_FileName.Replace("\\","");
						d5 = ds.D5ReadObject(cm.GetFolderPathFromStatus(this.xmlFileStatus) + this.xmlFileType + this.xmlBatchNo + "\\" + this.single_FileName + ".xml",this.single_FileName);
						pdfResponse = d5PDFDoc.GenerateD5PDF(d5, this.single_FileName);

						if (pdfResponse.noError)
						{
							Process.Start(pdfResponse.documentURL);				
						}
						else
						{
							MessageBox.Show("Error - " + pdfResponse.errorMessage, "Error Generating D5 form.", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);	
						}
							
					}
						
					break;
			}
			
		}

		/// <summary>
		/// Maps a type code to the label text shown in the bottom bar. Batch root names and unknown
		/// codes return an empty string.
		/// </summary>
		private string GetFileTypeDescription(string l_FileType)
		{
			string ret = "";
			
			switch (l_FileType)
			{
				/*-------Copyright-------*/
				case "RF1":
					ret = "New Copyright";
					break;
					
				/*-------Patents-------*/
				case "P1C":
					ret = "New Complete Patent(s)";
					break;

				case "PCT":
					ret = "New PCT National Phase Patent(s)";
					break;

				case "P1P":
					ret = "New Provisional Patent(s)";
					break;

				/*-------Trademarks-------*/
				case "TM1":
					ret = "New Trade Mark(s)";
					break;

				case "TM5":
					ret = "Trade Mark Renewal(s)";
					break;

				/*-------Designs-------*/
				case "DS1":
					ret = "New Design(s)";
					break;

				case "D10":
					ret = "Design Renewal(s)";
					break;

				case "P10":
					ret = "Patent Renewal(s)";
					break;

				case "P05":
					ret = "Patent Late Lodgement(s)";
					break;

				case "D05":
					ret = "Design Late Lodgement(s)";
					break;

				case "P4R":
					ret = "Patent P4 Request(s)";
					break;

				case "P8P":
					ret = "Patent advertisement(s)";
					break;

				case "TMA":
					ret = "Trade Mark advertisement(s)";
					break;
				case "D8P":
					ret = "Design advertisement(s)";
					break;
				case "RF3":
					ret = "Copyright advertisement(s)";
					break;
				
			}

			return ret;
		}

		private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Disposing the container also disposes the image list and context menu, which
		/// InitializeComponent created with it. The grid, buttons and labels are disposed as child
		/// controls by the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, the seven grid columns and the handler wiring. The context menu is
		/// not attached to the grid's ContextMenuStrip property, so it appears only through the
		/// right-click handler, and Delete starts disabled. Images and the icon are loaded by name
		/// from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewXML));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBoxBottom = new System.Windows.Forms.GroupBox();
			this.lblFileType = new System.Windows.Forms.Label();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblSelectStatus = new System.Windows.Forms.Label();
			this.dataGridViewXML = new System.Windows.Forms.DataGridView();
			this.clmUnique = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmClass = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BatchNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.XMLType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip1.SuspendLayout();
			this.groupBoxBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewXML)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Symbol - Add.ico");
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItemView,
				this.printToolStripMenuItem,
				this.refreshToolStripMenuItem,
				this.toolStripMenuItemDelete});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(132, 108);
			// 
			// toolStripMenuItemView
			// 
			this.toolStripMenuItemView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemView.Image")));
			this.toolStripMenuItemView.Name = "toolStripMenuItemView";
			this.toolStripMenuItemView.Size = new System.Drawing.Size(131, 26);
			this.toolStripMenuItemView.Text = "View";
			this.toolStripMenuItemView.Click += new System.EventHandler(this.toolStripMenuItemView_Click);
			// 
			// printToolStripMenuItem
			// 
			this.printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.Size = new System.Drawing.Size(131, 26);
			this.printToolStripMenuItem.Text = "Print";
			this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
			// 
			// refreshToolStripMenuItem
			// 
			this.refreshToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("refreshToolStripMenuItem.Image")));
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.Size = new System.Drawing.Size(131, 26);
			this.refreshToolStripMenuItem.Text = "Refresh";
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
			// 
			// toolStripMenuItemDelete
			// 
			this.toolStripMenuItemDelete.Enabled = false;
			this.toolStripMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemDelete.Image")));
			this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
			this.toolStripMenuItemDelete.Size = new System.Drawing.Size(131, 26);
			this.toolStripMenuItemDelete.Text = "Delete";
			this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
			// 
			// groupBoxBottom
			// 
			this.groupBoxBottom.BackColor = System.Drawing.Color.Teal;
			this.groupBoxBottom.Controls.Add(this.lblFileType);
			this.groupBoxBottom.Controls.Add(this.btnRefresh);
			this.groupBoxBottom.Controls.Add(this.btnClose);
			this.groupBoxBottom.Controls.Add(this.lblSelectStatus);
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxBottom.Location = new System.Drawing.Point(0, 484);
			this.groupBoxBottom.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.groupBoxBottom.Name = "groupBoxBottom";
			this.groupBoxBottom.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.groupBoxBottom.Size = new System.Drawing.Size(1180, 75);
			this.groupBoxBottom.TabIndex = 4;
			this.groupBoxBottom.TabStop = false;
			// 
			// lblFileType
			// 
			this.lblFileType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFileType.ForeColor = System.Drawing.Color.PaleTurquoise;
			this.lblFileType.Location = new System.Drawing.Point(27, 20);
			this.lblFileType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblFileType.Name = "lblFileType";
			this.lblFileType.Size = new System.Drawing.Size(620, 41);
			this.lblFileType.TabIndex = 6;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRefresh.Location = new System.Drawing.Point(903, 19);
			this.btnRefresh.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(145, 52);
			this.btnRefresh.TabIndex = 5;
			this.btnRefresh.Text = "&Refresh All";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.Location = new System.Drawing.Point(1048, 19);
			this.btnClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(128, 52);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblSelectStatus
			// 
			this.lblSelectStatus.AutoSize = true;
			this.lblSelectStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSelectStatus.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblSelectStatus.Location = new System.Drawing.Point(19, 26);
			this.lblSelectStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSelectStatus.Name = "lblSelectStatus";
			this.lblSelectStatus.Size = new System.Drawing.Size(0, 26);
			this.lblSelectStatus.TabIndex = 4;
			// 
			// dataGridViewXML
			// 
			this.dataGridViewXML.AllowUserToAddRows = false;
			this.dataGridViewXML.AllowUserToDeleteRows = false;
			this.dataGridViewXML.AllowUserToResizeRows = false;
			this.dataGridViewXML.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewXML.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewXML.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewXML.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.clmUnique,
				this.clmTitle,
				this.clmClass,
				this.clmStatus,
				this.BatchNo,
				this.XMLType,
				this.FileName});
			this.dataGridViewXML.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewXML.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dataGridViewXML.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewXML.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.dataGridViewXML.Name = "dataGridViewXML";
			this.dataGridViewXML.RowHeadersVisible = false;
			this.dataGridViewXML.RowHeadersWidth = 51;
			this.dataGridViewXML.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewXML.Size = new System.Drawing.Size(1180, 484);
			this.dataGridViewXML.TabIndex = 5;
			this.dataGridViewXML.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewXML_CellDoubleClick);
			this.dataGridViewXML.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewXML_CellMouseClick);
			// 
			// clmUnique
			// 
			this.clmUnique.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.clmUnique.HeaderText = "Unique No";
			this.clmUnique.MinimumWidth = 6;
			this.clmUnique.Name = "clmUnique";
			this.clmUnique.Width = 116;
			// 
			// clmTitle
			// 
			this.clmTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.clmTitle.HeaderText = " Mark / Title";
			this.clmTitle.MinimumWidth = 6;
			this.clmTitle.Name = "clmTitle";
			// 
			// clmClass
			// 
			this.clmClass.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmClass.HeaderText = "Classification";
			this.clmClass.MinimumWidth = 6;
			this.clmClass.Name = "clmClass";
			this.clmClass.Width = 139;
			// 
			// clmStatus
			// 
			this.clmStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.clmStatus.HeaderText = "Status";
			this.clmStatus.MinimumWidth = 6;
			this.clmStatus.Name = "clmStatus";
			this.clmStatus.Width = 86;
			// 
			// BatchNo
			// 
			this.BatchNo.HeaderText = "BatchNo";
			this.BatchNo.MinimumWidth = 6;
			this.BatchNo.Name = "BatchNo";
			this.BatchNo.Visible = false;
			this.BatchNo.Width = 125;
			// 
			// XMLType
			// 
			this.XMLType.HeaderText = "XMLType";
			this.XMLType.MinimumWidth = 6;
			this.XMLType.Name = "XMLType";
			this.XMLType.Visible = false;
			this.XMLType.Width = 125;
			// 
			// FileName
			// 
			this.FileName.HeaderText = "FileName";
			this.FileName.MinimumWidth = 6;
			this.FileName.Name = "FileName";
			this.FileName.Visible = false;
			this.FileName.Width = 125;
			// 
			// frmViewXML
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1180, 559);
			this.Controls.Add(this.dataGridViewXML);
			this.Controls.Add(this.groupBoxBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MinimumSize = new System.Drawing.Size(1195, 590);
			this.Name = "frmViewXML";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "View XML";
			this.Load += new System.EventHandler(this.frmViewXML_Load);
			this.contextMenuStrip1.ResumeLayout(false);
			this.groupBoxBottom.ResumeLayout(false);
			this.groupBoxBottom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewXML)).EndInit();
			this.ResumeLayout(false);

		}
      
	}
}
