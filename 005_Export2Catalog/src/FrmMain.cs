/*
 * Lets the user pick an XML workspace file and export chosen analysis nodes from it into a catalog
 * folder. load_workspace reads the file into myXmlDocument and fills the folder combo; choosing a
 * folder walks its XML subtree through folder_selected, which lists each node whose name is in
 * valid_type and records it in dictNodes under the same label text. btnExport_Click turns each
 * checked label back into a folder name and its node, then writes attributes.xml from the author,
 * operation and other fields, and template.xml from a copy of the node. initialize must run before
 * any folder is selected, because validate_node reads the list it fills.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace Export2Catalog
{
	/// <summary>
	/// Descripción breve de Form1.
	/// </summary>
    public class FrmMain : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox cmbAnalysis;
        private System.Windows.Forms.CheckedListBox chkListAnalysis;
        private System.Windows.Forms.TextBox txtAuthor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlOperations;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtOther;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.Windows.Forms.OpenFileDialog ofdOFM;
        private System.Windows.Forms.Button btnMasterOFM;
        private System.Windows.Forms.TextBox txtOFM;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtDictionaryPath;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnDictionaryPath;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkImages;
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Workspace file path, taken from the first command-line argument or the open dialog;
        /// load_workspace loads whatever it holds.
        /// </summary>
        public string PATH;
        /// <summary>
        /// Loaded workspace; the combo handler queries it, so it must be loaded before any combo
        /// item can be chosen.
        /// </summary>
        public XmlDocument myXmlDocument;
        /// <summary>
        /// Element names that count as exportable analyses; filled once in initialize and matched
        /// exactly and case-sensitively by validate_node.
        /// </summary>
        public List<string> valid_type = new List<string>();
        public List<string> operations_type = new List<string>();
        /// <summary>
        /// Maps each label shown in chkListAnalysis to its XML node. Both export handlers look
        /// nodes up by the checked item's exact text, so keys must be built the same way as the
        /// list items; Add throws ArgumentException on a repeated label.
        /// </summary>
        Dictionary<string, XmlNode> dictNodes = new Dictionary<string, XmlNode>();

        public FrmMain()
        {
            //
            // Necesario para admitir el Diseñador de Windows Forms
            //
            InitializeComponent();
        }

        /// <summary>
        /// Writes attributes.xml and template.xml for each checked analysis into the chosen folder,
        /// without the validation, folder replacement and image step that btnExport_Click performs.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            fbd.ShowDialog();
            // An empty SelectedPath means no folder was chosen, so nothing is written.
            if (fbd.SelectedPath != "")
            {
                string analysis;
                foreach (object obj in chkListAnalysis.CheckedItems)
                {
                    analysis = (string)obj;
                    // The folder name is the text after the first '}': "Wells >> {Plot} Rate"
                    // splits into "Wells >> {Plot" and " Rate", and the trim leaves "Rate".
                    analysis = analysis.Split('}')[1];
                    analysis = analysis.TrimStart(' ');
                    try
                    {
                        // analysis_folder throws ArgumentException for names that resolve outside
                        // the chosen folder; the filter below catches it along with the IO errors.
                        string folder_path = analysis_folder(fbd.SelectedPath, analysis);
                        System.IO.Directory.CreateDirectory(folder_path);
                        string file_path = "attributes.xml";
                        string xml_path = System.IO.Path.Combine(folder_path, file_path);

                        export_attributeXML(xml_path, analysis, txtAuthor.Text);

                        file_path = "template.xml";
                        xml_path = System.IO.Path.Combine(folder_path, file_path);

                        // The node is found by the full item label, not by the trimmed folder
                        // name.
                        export_templateXML(xml_path, this.dictNodes[(string)obj]);
                    }
                    catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is UnauthorizedAccessException || ex is NotSupportedException)
                    {
                        MessageBox.Show("1) Check folder permissons.\n2) The folder name will be the graph Name, make sure that all the characters are correct.\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves basePath plus the analysis name and rejects results outside basePath. The root
        /// gets exactly one trailing separator, so with base C:\Cat a name resolving to C:\Catalog2
        /// fails the prefix test, while "Rate" gives C:\Cat\Rate and passes. "..\x" resolves to
        /// C:\x and fails. An absolute name replaces basePath inside Combine and is caught the same
        /// way.
        /// </summary>
        private static string analysis_folder(string basePath, string analysis)
        {
            string root = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(basePath, analysis));
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The folder name is not inside the destination folder.", "analysis");
            return full;
        }

        /// <summary>
        /// Builds Attributes holding Description, Author and Operations, then saves it to path and
        /// replaces any existing file there. Operations gets one Operation per checked box in the
        /// panel, in panel order, plus one more for the Other text when that is non-empty.
        /// </summary>
        private void export_attributeXML(string path, string description, string author)
        {
            XmlDocument xmlDoc = new System.Xml.XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(xmldecl);

            XmlElement attributesNode = xmlDoc.CreateElement("Attributes");
            xmlDoc.AppendChild(attributesNode);

            XmlElement descriptionElement = xmlDoc.CreateElement("Description");
            XmlText descriptionText = xmlDoc.CreateTextNode(description);
            descriptionElement.AppendChild(descriptionText);
            attributesNode.AppendChild(descriptionElement);

            XmlElement authorElement = xmlDoc.CreateElement("Author");
            XmlText authorText = xmlDoc.CreateTextNode(author);
            authorElement.AppendChild(authorText);
            attributesNode.AppendChild(authorElement);

            XmlElement operationsElement = xmlDoc.CreateElement("Operations");
            attributesNode.AppendChild(operationsElement);

            foreach (Control ctrl in this.pnlOperations.Controls)
            {
                // The test compares the exact runtime type name, so controls derived from CheckBox
                // would be skipped.
                if (ctrl.GetType().Name == "CheckBox")
                {
                    CheckBox chk = (CheckBox)ctrl;
                    if (chk.Checked)
                    {
                        XmlElement operationElement = xmlDoc.CreateElement("Operation");
                        XmlText operationText = xmlDoc.CreateTextNode(chk.Text);
                        operationElement.AppendChild(operationText);
                        operationsElement.AppendChild(operationElement);
                    }
                }
            }

            if (this.txtOther.Text != "")
            {
                XmlElement authorElement1 = xmlDoc.CreateElement("Operation");
                XmlText authorText1 = xmlDoc.CreateTextNode(this.txtOther.Text);
                authorElement1.AppendChild(authorText1);
                operationsElement.AppendChild(authorElement1);
            }

            xmlDoc.Save(path);
        }

        /// <summary>
        /// Saves the given node under OfmProjects/EXPORTED_NODE in a new document.
        /// </summary>
        private void export_templateXML(string path, XmlNode xmlNode)
        {
            XmlDocument xmlDoc = new System.Xml.XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(xmldecl);

            XmlElement ofmProjectsNode = xmlDoc.CreateElement("OfmProjects");
            xmlDoc.AppendChild(ofmProjectsNode);

            XmlElement exportedNode = xmlDoc.CreateElement("EXPORTED_NODE");
            ofmProjectsNode.AppendChild(exportedNode);

            // The node belongs to myXmlDocument, and XmlDocument refuses to append a node from
            // another document. ImportNode with deep=true therefore copies the node and its whole
            // subtree into xmlDoc first.
            XmlNode newNode = xmlDoc.ImportNode(xmlNode, true);
            exportedNode.AppendChild(newNode);

            xmlDoc.Save(path);
        }

        /// <summary>
        /// Fills both type lists and creates one checkbox per operation type. The lists are
        /// appended to, so a second call would duplicate entries and checkboxes.
        /// </summary>
        private void initialize()
        {
            //tipos de ofm validos
            valid_type.Add("Plot");
            valid_type.Add("ScatterPlot");
            valid_type.Add("Report");
            valid_type.Add("BubbleMap");
            valid_type.Add("SurfaceMap");
            valid_type.Add("GridMap");

            //tipos de filtros para categorizar los analysis
            operations_type.Add("General");
            operations_type.Add("Waterflood");
            operations_type.Add("SAGD");
            operations_type.Add("WAG");
            operations_type.Add("CBM");
            operations_type.Add("Shale Gas");
            operations_type.Add("Gas");
            operations_type.Add("Oil");
            // Lays the boxes out in two columns of four rows 20 pixels apart: i 0–3 sit at x=4,
            // and i 4–7 move to x=110 with y reduced by 80, so i=5 lands at (110, 20).
            for (int i = 0; i < operations_type.Count; i++)
            {
                CheckBox chk = new CheckBox();
                chk.Name = operations_type[i];
                chk.Text = operations_type[i];
                chk.Location = new Point(4, i * 20);
                if (i > 3) 
                    chk.Location = new Point(110, i * 20-80);
                    
                this.pnlOperations.Controls.Add(chk);
            }
        }

        /// <summary>
        /// Runs once at startup. It builds the operation checkboxes, loads a workspace when one is
        /// passed on the command line, restores the saved catalog path and sets tooltips.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            string[] args;
            // Element 0 is the program itself, so a workspace argument is present only when Length
            // is above 1.
            args = Environment.GetCommandLineArgs();

            initialize();
            if (args.Length <= 1)
            {
                PATH = (@"");
                this.Text = "Export Analysis";
            }
            else
            {
                // Replace changes every "mdb" in the path, not only the extension:
                // "C:\mdbdata\w.mdb" becomes "C:\ofmdata\w.ofm".
                txtOFM.Text = args[1].Replace("mdb","ofm");
                PATH = txtOFM.Text;
                // The title shows the path only when loading succeeds; on failure the lists keep
                // whatever load_workspace had added.
                if (load_workspace())
                {
                    this.Text = "Export Analysis - "+ PATH;
                }
            }

            // Restores the catalog folder that btnDictionaryPath_Click saved to the application
            // settings.
            if (Properties.Settings.Default.Dictionary != "")
                txtDictionaryPath.Text = Properties.Settings.Default.Dictionary;

            this.toolTip1.SetToolTip(this.txtOFM, "Select the OFM workspace that contains the analysis to be exported.");
            this.toolTip1.SetToolTip(this.cmbAnalysis, "Select the folder that contains the analysis.");
            this.toolTip1.SetToolTip(this.chkListAnalysis, "Check the analysis to be exported.");
            this.toolTip1.SetToolTip(this.pnlOperations, "Select the filters to categorize the analysis.");
            this.toolTip1.SetToolTip(this.chkImages, "Check this combo in order select images for the analysis.");
        }

        /// <summary>
        /// Clears the folder and analysis lists, then reloads the folders from PATH. Any failure,
        /// whether a missing file, malformed XML or a missing LocalAnalysis path, returns false and
        /// leaves only what was added before the failure.
        /// </summary>
        private bool load_workspace()
        {
            //cargar el ofm
            this.cmbAnalysis.Items.Clear();
            this.chkListAnalysis.Items.Clear();
            this.dictNodes.Clear();
            try {
                myXmlDocument = new XmlDocument();
                myXmlDocument.Load(PATH);
                XmlNode myRootNode = myXmlDocument.DocumentElement;
                XmlNode myNodeChild;
                myNodeChild = myRootNode.SelectSingleNode("Analysis/AnalysisRoot/Data/ChildNodes/LocalAnalysis/Data/ChildNodes");
                // Index 0 stands for the root of the local analysis tree;
                // cmbAnalysis_SelectedIndexChanged treats index 0 as that root and every other
                // index as a folder name.
                cmbAnalysis.Items.Add("My Analysis");

                foreach (System.Xml.XmlNode xnode in myNodeChild.ChildNodes)
                {
                    if (xnode.Name == "Folder")
                    {
                        // The first attribute is taken as the folder's name, and the combo handler
                        // later matches that text against @id.
                        cmbAnalysis.Items.Add(xnode.Attributes[0].Value);
                    }
                }
                return true;
            }
            catch 
            {
                return false;
            }          
        }

        /// <summary>
        /// Quotes a value as an XPath 1.0 string literal, which has no escape syntax. It uses
        /// single quotes when the value has none and double quotes when it has no double quote. A
        /// value with both is split at each single quote into concat: a'b"c becomes concat('a',
        /// "'", 'b"c').
        /// </summary>
        private static string xpath_literal(string value)
        {
            if (!value.Contains("'"))
                return "'" + value + "'";
            if (!value.Contains("\""))
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        /// <summary>
        /// Rebuilds the analysis list for the chosen folder and clears dictNodes at the same time,
        /// so the list and the map stay in step. Only top-level folders appear in the combo;
        /// folder_selected reaches nested ones by recursion.
        /// </summary>
        private void cmbAnalysis_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.chkListAnalysis.Items.Clear();
            this.dictNodes.Clear();

            string query;
            XmlNode myRootNode=myXmlDocument.DocumentElement;
            XmlNode myNodeChild;

            if (cmbAnalysis.SelectedIndex == 0)
            {
                query = @"Analysis/AnalysisRoot/Data/ChildNodes/LocalAnalysis/Data/ChildNodes";
                myNodeChild = myRootNode.SelectSingleNode(query);
                folder_selected(myNodeChild, "");
            }
            else
            {
                // The folder name is quoted by xpath_literal, so quotes in it cannot break the
                // query.
                query = @"Analysis/AnalysisRoot/Data/ChildNodes/LocalAnalysis/Data/ChildNodes/Folder[@id=" + xpath_literal(Convert.ToString(cmbAnalysis.SelectedItem)) + "]/Data/ChildNodes";
                myNodeChild = myRootNode.SelectSingleNode(query);
                folder_selected(myNodeChild, "");
            }
            // folder_selected adds every item already checked; this resets the select-all box to
            // match. If the box is already checked, its handler does not run again.
            chkAll.Checked = true;
        }

        /// <summary>
        /// Walks the children of node depth-first. It lists each child of an accepted type under a
        /// label of its folder path joined by " &gt;&gt; " and followed by "{type} name", for
        /// example "A &gt;&gt; B &gt;&gt; {Plot} Rate". A null node, such as a folder without
        /// Data/ChildNodes, adds nothing.
        /// </summary>
        private void folder_selected(XmlNode node, string folder_path)
        {
            if (node != null)
            {
                foreach (System.Xml.XmlNode xnode in node.ChildNodes)
                {
                    if (xnode.Name == "Folder")
                    {
                        if (folder_path != "")
                            folder_selected(xnode.SelectSingleNode("Data/ChildNodes"), folder_path + " >> " + xnode.Attributes[0].Value);
                        else
                            folder_selected(xnode.SelectSingleNode("Data/ChildNodes"), xnode.Attributes[0].Value);
                    }
                    // A Folder element also reaches this test, but it is listed only if "Folder"
                    // is in valid_type.
                    if (validate_node(xnode.Name))
                    {
                        if (folder_path != "")
                        {
                            // The same string goes into both the list and the map, because the
                            // export handlers look nodes up by the checked item's text.
                            chkListAnalysis.Items.Add(folder_path + " >> {" + xnode.Name + "} " + xnode.Attributes[0].Value, true);
                            dictNodes.Add(folder_path + " >> {" + xnode.Name + "} " + xnode.Attributes[0].Value, xnode);
                        }
                        else
                        {
                            chkListAnalysis.Items.Add("{" + xnode.Name + "} " + xnode.Attributes[0].Value, true);
                            dictNodes.Add("{" + xnode.Name + "} " + xnode.Attributes[0].Value, xnode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the select-all state onto every item in the list.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, System.EventArgs e)
        {
            for (int i = 0; i < this.chkListAnalysis.Items.Count; i++)
            {
                if (!this.chkAll.Checked)
                {
                    chkListAnalysis.SetItemChecked(i, false);
                }
                else
                {
                    chkListAnalysis.SetItemChecked(i, true);
                }
            }
        }

        private bool validate_node(string type)
        {
            return valid_type.Contains(type);
        }

        private void btnMasterOFM_Click(object sender, System.EventArgs e)
        {
            // The title is set before loading and stays set even if load_workspace returns false.
            DialogResult result = ofdOFM.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtOFM.Text = ofdOFM.FileName;
                PATH = txtOFM.Text;
                this.Text = "Export Analysis - " + PATH;
                load_workspace();
            }
        }

        private void ExportImage_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The chosen catalog folder is saved to the application settings so that FrmMain_Load can
        /// restore it at the next start.
        /// </summary>
        private void btnDictionaryPath_Click(object sender, EventArgs e)
        {
            fbd.ShowDialog();
            if (fbd.SelectedPath != "")
            {
                this.txtDictionaryPath.Text = fbd.SelectedPath;
                Properties.Settings.Default.Dictionary = this.txtDictionaryPath.Text;
                Properties.Settings.Default.Save();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Shows a fixed message for codes 1 to 4; any other code shows an empty message box.
        /// </summary>
        private void error_message(byte error_number)
        {
            string msg = "";
            switch (error_number)
            {
                case 1:
                    msg = "1) Check folder permissons.\n2) The folder name will be the graph Name, make sure that all the characters are correct.\n";
                    break;
                case 2:
                    msg = "Please select a destination folder.";
                    break;
                case 3:
                    msg = "Please select a source OFM project.";
                    break;
                case 4:
                    msg = "Destination folder does not exist.";
                    break;
            }
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Decides, depth-first, whether the node's variables are mapped. Within one node, the
        /// first VariableProperties child that has a Parameters/Parameter ends the scan: a
        /// non-empty id gives true and an empty one gives false. A VariableProperties child without
        /// those elements is skipped. A false from a recursed child is returned at once, while a
        /// true lets the scan go on to the next sibling. A subtree with no such parameter counts as
        /// valid.
        /// </summary>
        private bool valid_analysis(XmlNode xmlNode)
        {
            foreach (XmlNode xmlChildnode in xmlNode.ChildNodes)
            {
                if (xmlChildnode.Name == "VariableProperties")
                {
                    XmlNode parameters = xmlChildnode.SelectSingleNode("Parameters");
                    if (parameters == null)
                        continue;
                    
                    XmlNode xmlNodeParameter = parameters.SelectSingleNode("Parameter");
                    if (xmlNodeParameter == null)
                        continue;
                    
                    if (xmlNodeParameter.Attributes["id"].Value != "")
                        return true;
                    else
                        return false;
                }
                else
                {
                    if (!valid_analysis(xmlChildnode))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks that a workspace and an existing catalog folder are set, then exports each
        /// checked analysis that passes valid_analysis. An analysis's old folder is deleted before
        /// the new one is written. Labels from different folders that end in the same name share
        /// one folder, so the later item replaces the earlier one's files.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string analysis;
            List<string> exported = new List<string>();
            List<string> nonExported = new List<string>();

            if (txtOFM.Text == "")
            {
                error_message(3);
                return;
            }

            if (txtDictionaryPath.Text == "")
            {
                error_message(2);
                return;
            }

            if (!Directory.Exists(txtDictionaryPath.Text))
            {
                error_message(4);
                return;
            }

            foreach (object obj in chkListAnalysis.CheckedItems)
            {
                analysis = (string)obj;
                analysis = analysis.Split('}')[1];
                analysis = analysis.TrimStart(' ');
                try
                {

                    //adding validations
                    if (valid_analysis(dictNodes[(string)obj]))
                    {
                        string folder_path = analysis_folder(txtDictionaryPath.Text, analysis);
                        // Deleting recursively clears files from a previous export of this
                        // analysis; deletion or creation errors fall into the filtered catch.
                        if (System.IO.Directory.Exists(folder_path))
                            System.IO.Directory.Delete(folder_path, true);

                        System.IO.Directory.CreateDirectory(folder_path);
                        string file_path = "attributes.xml";
                        string xml_path = System.IO.Path.Combine(folder_path, file_path);

                        export_attributeXML(xml_path, analysis, txtAuthor.Text);

                        file_path = "template.xml";
                        xml_path = System.IO.Path.Combine(folder_path, file_path);

                        export_templateXML(xml_path, this.dictNodes[(string)obj]);

                        // One modal image dialog opens per exported analysis, given its name and
                        // the image.bmp path inside its folder; the loop waits until it closes.
                        if (chkImages.Checked)
                        {
                            ImageSelection frmImgSel = new ImageSelection();
                            frmImgSel.Analysis = analysis;
                            string img_path = System.IO.Path.Combine(folder_path, "image.bmp");
                            frmImgSel.PATH = img_path;
                            frmImgSel.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                            frmImgSel.ShowDialog();
                        }
                        exported.Add(analysis);
                    }
                    else
                    {
                        nonExported.Add(analysis);
                    }
                }
                catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is UnauthorizedAccessException || ex is NotSupportedException)
                {
                    // Invalid path characters, names outside the catalog and folders that cannot be
                    // removed or written end up here. The item joins neither list, so the summary
                    // after the loop does not count it, and the loop goes on to the next item.
                    error_message(1);
                }
            }
            // The summary counts only items that passed or failed validation. For example, with
            // three checked and one failing valid_analysis, the partial message lists that one.
            // When nothing is checked, or every item hit an exception, neither message appears.
            if (exported.Count > 0 && nonExported.Count == 0)
            {
                MessageBox.Show("Export completed succesfully!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (nonExported.Count > 0)
            {
                string msg = "Export partially Completed.\n\nThe following analysis where not exported: \n";
                foreach (string analysis_ in nonExported)
                {
                    msg += "- " + analysis_ + "\n";
                }
                msg += "\nPlease check if the variables are mapped in the dictionary.";
                MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // from a finalizer; the base class then disposes the form itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.cmbAnalysis = new System.Windows.Forms.ComboBox();
            this.chkListAnalysis = new System.Windows.Forms.CheckedListBox();
            this.txtAuthor = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlOperations = new System.Windows.Forms.Panel();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.ofdOFM = new System.Windows.Forms.OpenFileDialog();
            this.btnMasterOFM = new System.Windows.Forms.Button();
            this.txtOFM = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkImages = new System.Windows.Forms.CheckBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.txtDictionaryPath = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnDictionaryPath = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbAnalysis
            // 
            this.cmbAnalysis.FormattingEnabled = true;
            this.cmbAnalysis.Location = new System.Drawing.Point(12, 93);
            this.cmbAnalysis.Name = "cmbAnalysis";
            this.cmbAnalysis.Size = new System.Drawing.Size(251, 21);
            this.cmbAnalysis.TabIndex = 0;
            this.cmbAnalysis.SelectedIndexChanged += new System.EventHandler(this.cmbAnalysis_SelectedIndexChanged);
            // 
            // chkListAnalysis
            // 
            this.chkListAnalysis.CheckOnClick = true;
            this.chkListAnalysis.FormattingEnabled = true;
            this.chkListAnalysis.HorizontalScrollbar = true;
            this.chkListAnalysis.Location = new System.Drawing.Point(12, 144);
            this.chkListAnalysis.Name = "chkListAnalysis";
            this.chkListAnalysis.Size = new System.Drawing.Size(480, 154);
            this.chkListAnalysis.TabIndex = 4;
            // 
            // txtAuthor
            // 
            this.txtAuthor.Location = new System.Drawing.Point(60, 385);
            this.txtAuthor.Name = "txtAuthor";
            this.txtAuthor.Size = new System.Drawing.Size(264, 20);
            this.txtAuthor.TabIndex = 5;
            this.txtAuthor.Text = "OFM";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 388);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Author";
            // 
            // pnlOperations
            // 
            this.pnlOperations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOperations.Location = new System.Drawing.Point(15, 413);
            this.pnlOperations.Name = "pnlOperations";
            this.pnlOperations.Size = new System.Drawing.Size(309, 84);
            this.pnlOperations.TabIndex = 9;
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(217, 431);
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(100, 20);
            this.txtOther.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(216, 415);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Other";
            // 
            // ofdOFM
            // 
            this.ofdOFM.Filter = "OFM|*.ofm";
            // 
            // btnMasterOFM
            // 
            this.btnMasterOFM.Location = new System.Drawing.Point(461, 20);
            this.btnMasterOFM.Margin = new System.Windows.Forms.Padding(1);
            this.btnMasterOFM.Name = "btnMasterOFM";
            this.btnMasterOFM.Size = new System.Drawing.Size(24, 20);
            this.btnMasterOFM.TabIndex = 18;
            this.btnMasterOFM.Text = "...";
            this.btnMasterOFM.UseVisualStyleBackColor = true;
            this.btnMasterOFM.Click += new System.EventHandler(this.btnMasterOFM_Click);
            // 
            // txtOFM
            // 
            this.txtOFM.Enabled = false;
            this.txtOFM.Location = new System.Drawing.Point(12, 34);
            this.txtOFM.Name = "txtOFM";
            this.txtOFM.Size = new System.Drawing.Size(445, 20);
            this.txtOFM.TabIndex = 17;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnMasterOFM);
            this.groupBox1.Location = new System.Drawing.Point(7, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(494, 49);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "OFM Workspace";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(7, 71);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(494, 236);
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Analysis Selection";
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.BackColor = System.Drawing.Color.White;
            this.chkAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAll.BackgroundImage")));
            this.chkAll.Checked = true;
            this.chkAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAll.Location = new System.Drawing.Point(15, 128);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 10;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 124);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(480, 21);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkImages);
            this.groupBox3.Controls.Add(this.btnExport);
            this.groupBox3.Location = new System.Drawing.Point(7, 368);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(494, 140);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Attributes";
            // 
            // chkImages
            // 
            this.chkImages.AutoSize = true;
            this.chkImages.Checked = true;
            this.chkImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImages.Location = new System.Drawing.Point(361, 35);
            this.chkImages.Name = "chkImages";
            this.chkImages.Size = new System.Drawing.Size(105, 17);
            this.chkImages.TabIndex = 23;
            this.chkImages.Text = "Images selection";
            this.chkImages.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(361, 63);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(103, 41);
            this.btnExport.TabIndex = 22;
            this.btnExport.Text = "Export to Catalog";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // txtDictionaryPath
            // 
            this.txtDictionaryPath.Enabled = false;
            this.txtDictionaryPath.Location = new System.Drawing.Point(12, 332);
            this.txtDictionaryPath.Name = "txtDictionaryPath";
            this.txtDictionaryPath.Size = new System.Drawing.Size(445, 20);
            this.txtDictionaryPath.TabIndex = 20;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnDictionaryPath);
            this.groupBox4.Location = new System.Drawing.Point(7, 312);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(494, 49);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Catalog Path";
            // 
            // btnDictionaryPath
            // 
            this.btnDictionaryPath.Location = new System.Drawing.Point(461, 20);
            this.btnDictionaryPath.Margin = new System.Windows.Forms.Padding(1);
            this.btnDictionaryPath.Name = "btnDictionaryPath";
            this.btnDictionaryPath.Size = new System.Drawing.Size(24, 20);
            this.btnDictionaryPath.TabIndex = 18;
            this.btnDictionaryPath.Text = "...";
            this.btnDictionaryPath.UseVisualStyleBackColor = true;
            this.btnDictionaryPath.Click += new System.EventHandler(this.btnDictionaryPath_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(449, 514);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(52, 23);
            this.btnClose.TabIndex = 22;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 650;
            this.toolTip1.AutoPopDelay = 6500;
            this.toolTip1.InitialDelay = 650;
            this.toolTip1.ReshowDelay = 250;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Help";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 546);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtDictionaryPath);
            this.Controls.Add(this.txtOFM);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.pnlOperations);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAuthor);
            this.Controls.Add(this.chkListAnalysis);
            this.Controls.Add(this.cmbAnalysis);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = "Export Analysis";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
