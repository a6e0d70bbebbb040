/*
 * Copies dictionary mappings, the Parameter child nodes of calculated variables and of table
 * fields, from one source OFM XML workspace into several destination workspaces. Choosing the
 * source fills two checked lists and two dictionaries keyed by the same text. Adding destinations
 * fills a files list kept in step, index for index, with the chkFiles list. The clone button runs
 * backgroundWorker1, whose DoWork needs both selections made, writes a log next to the source, and
 * for each unskipped destination imports the checked Parameter nodes by case-insensitive id match
 * and saves the file, logging each outcome and reporting progress to the bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace MapDictionaries
{
    public partial class FmDictionary : Form
    {
        #region Atributes
        /// <summary>
        /// Source Parameter nodes keyed by the exact text shown in chkList, so a checked item can
        /// be looked up directly; dictTF does the same for table fields, keyed by the chkListTF
        /// text.
        /// </summary>
        Dictionary<string, XmlNode> dictCV = null;
        Dictionary<string, XmlNode> dictTF = null;
        /// <summary>
        /// step1 is set once a source is chosen and step2 once destinations are added; DoWork
        /// refuses to run until both are true.
        /// </summary>
        bool step1 = false;
        bool step2 = false;
        /// <summary>
        /// Path of the chosen source; DoWork puts the log in its folder, and validateChecks skips a
        /// destination with this same path.
        /// </summary>
        public string sourceOFM = "";
        /// <summary>
        /// Destination entries in the order they were added, parallel to the chkFiles items;
        /// replaced by a new empty list on reset.
        /// </summary>
        List<files_status> files = new List<files_status>();       
        #endregion

        #region Methods
        public FmDictionary()
        {
            InitializeComponent();
        }
 
        private void txtOFM_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true only when a file exists at path.
        /// </summary>
        public bool InitializeOFM(string path)
        {

            if (!File.Exists(path))
                return false;
            else
                return true;
        }

        public bool CheckFolder(string path)
        {

            if (!Directory.Exists(path))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Marks as skipped each entry whose file no longer exists or whose name equals the source
        /// text box; it returns true in every case.
        /// </summary>
        public bool CheckFiles()
        {


            foreach (files_status f in files)
            {
                if (!File.Exists(f.file_name))
                {
                    f.skip = true;
                }
                if (f.file_name == txtOFM.Text)
                {
                    f.skip = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the file named in txtOFM.Text, not path, so the caller sets the text box first;
        /// items are only appended to the lists, never cleared here.
        /// </summary>
        private void populateVariables(String path)
        {

            // Any failure, such as a missing CalcVariables or Tables element, falls into the empty
            // catch, leaving the lists and dictionaries holding whatever was read before it.
            try
            {
                XmlDocument objXMLdocPrincipal = new XmlDocument();
                // With no resolver the loader does not fetch external DTDs or entities referenced
                // by the file.
                objXMLdocPrincipal.XmlResolver = null;
                objXMLdocPrincipal.Load(txtOFM.Text);
                this.dictCV = new Dictionary<string, XmlNode>();
                this.dictTF = new Dictionary<string, XmlNode>();

                XmlNode objXMLnodoRaiz = objXMLdocPrincipal.DocumentElement;
                XmlNode objXMLnodoBase = objXMLnodoRaiz.SelectSingleNode("CalcVariables");
                XmlNode childNode;


                foreach (XmlNode v in objXMLnodoBase.ChildNodes)
                {

                    // An entry is kept only when it has a Parameter child with a non-empty id; a
                    // Parameter lacking the id attribute makes .Value throw and ends loading.
                    if ((childNode = v.SelectSingleNode("Parameter")) != null && v.SelectSingleNode("Parameter").Attributes["id"].Value != "")
                    {
                        // Items are added checked, so every loaded entry is selected by default;
                        // as the item goes in before dictCV.Add, a repeated key leaves it in the
                        // list while Add throws and stops the rest.
                        this.chkList.Items.Add(v.Attributes[0].Value, true);

                        DictionaryNode d = new DictionaryNode();

                        d.node = v.Attributes[0].Value;
                        d.parameter = childNode;

                        this.dictCV.Add(d.node, d.parameter);

                    }
                }

                // Each table field key joins the first-attribute values with a dot: table "Wells"
                // and field "Depth" give "Wells.Depth".
                objXMLnodoBase = objXMLnodoRaiz.SelectSingleNode("Tables");


                foreach (XmlNode t in objXMLnodoBase.ChildNodes)
                {
                    XmlNode objXMLnodeFields = t.SelectSingleNode("Fields");
                    // The foreach casts every child of Fields to XmlElement, so a comment node
                    // there throws, as does a table without a Fields element.
                    foreach (XmlElement f in objXMLnodeFields)
                    {


                        if ((childNode = f.SelectSingleNode("Parameter")) != null && f.SelectSingleNode("Parameter").Attributes["id"].Value != "")
                        {
                            this.chkListTF.Items.Add(t.Attributes[0].Value + "." + f.Attributes[0].Value, true);

                            DictionaryNode d = new DictionaryNode();

                            d.node = t.Attributes[0].Value + "." + f.Attributes[0].Value;
                            d.parameter = childNode;
                            this.dictTF.Add(d.node, d.parameter);

                        }

                    }

                }
            }
            catch 
            {
                
                
            }
        }

        /// <summary>
        /// Check state is read at clone time, so unchecking a destination after adding it still
        /// takes effect; the source path is skipped even if checked.
        /// </summary>
        private void validateChecks()
        {

            // Position i in chkFiles is taken to be files[i].
            for (int i = 0; i < chkFiles.Items.Count; i++)
            {
                files[i].skip = !chkFiles.GetItemChecked(i);
                if(files[i].file_name == sourceOFM)
                    files[i].skip = true;
            }

        }

        /// <summary>
        /// Written once per run, before any destination section.
        /// </summary>
        private void log_header(StreamWriter file)
        {

            file.WriteLine("=================================");
            file.WriteLine("=================================");
            file.WriteLine("   Clone Dictionary Log Report   ");
            file.WriteLine("=================================");
            file.WriteLine("=================================");
            file.WriteLine();

            file.WriteLine("=================================================================================");
            file.WriteLine("Date: " + DateTime.Now.ToString("dd/MM/yyyy"));
            file.WriteLine("Source OFM workspace: " + txtOFM.Text);
            file.WriteLine("=====================================================================================================");
            file.WriteLine();

        }

        /// <summary>
        /// Written for every destination, skipped or not, so the log lists each entry with its skip
        /// state.
        /// </summary>
        private void file_header(StreamWriter file, files_status fs)
        {
            file.WriteLine();
            file.WriteLine("==================================================================================================");
            file.WriteLine("Destination OFM workspace: " + fs.file_name);
            file.WriteLine("Skip: " + fs.skip.ToString());
            file.WriteLine("==================================================================================================");
            file.WriteLine();

        }

        /// <summary>
        /// opc 1 writes the calculated-variables banner, 2 the input-variables banner; any other
        /// value writes nothing.
        /// </summary>
        private void file_tag(StreamWriter file, int opc)
        {
            if (opc == 1)
            {
                file.WriteLine();
                file.WriteLine("=================================");
                file.WriteLine("      CALCULATED VARIABLES       ");
                file.WriteLine("=================================");
                file.WriteLine();
            }
            if (opc == 2)
            {
                file.WriteLine();
                file.WriteLine("=================================");
                file.WriteLine("         INPUT VARIABLES         ");
                file.WriteLine("=================================");
                file.WriteLine();
            }

        }
            #endregion

        #region Events

        /// <summary>
        /// RunWorkerAsync throws while a run is in progress, hence the IsBusy check.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {

            if (!backgroundWorker1.IsBusy)
            {
                backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Error wait until finish.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
        }

        /// <summary>
        /// Clearing the lists first matters because populateVariables only appends. step1 and
        /// sourceOFM are set even when loading failed, since errors are swallowed, so an unreadable
        /// source leaves empty lists rather than an error.
        /// </summary>
        private void btnMasterOFM_Click(object sender, EventArgs e)
        {
            DialogResult r = ofdOFM.ShowDialog();
            if (r == DialogResult.OK)
            {
                txtOFM.Text = ofdOFM.FileName;
                this.dictCV = new Dictionary<string, XmlNode>();
                this.dictTF = new Dictionary<string, XmlNode>();
                chkList.Items.Clear();
                chkListTF.Items.Clear();
                populateVariables(ofdOFM.FileName);
                step1 = true;
                sourceOFM = txtOFM.Text;
            }

        }

        /// <summary>
        /// Same behaviour as pbAdd_Click.
        /// </summary>
        private void btnSlaveOFM_Click(object sender, EventArgs e)
        {
            files_status f;
            DialogResult r = ofdSlave.ShowDialog();

            if (r == DialogResult.OK)
            {
                // When the list is empty it is rebuilt; otherwise new picks are appended, so a
                // file picked twice appears twice and is processed twice.
                if (files.Count == 0)
                {
                    files = new List<files_status>();
                    chkFiles.Items.Clear();
                }
                for (int i = 0; i < ofdSlave.FileNames.Length; i++)
                {
                    f = new files_status();
                    f.file_name = ofdSlave.FileNames[i];
                    f.skip = false;
                    files.Add(f);
                    // The list shows the full path while files keeps the dialog name, which is
                    // what validateChecks compares against sourceOFM.
                    chkFiles.Items.Add(System.IO.Path.GetFullPath(ofdSlave.FileNames[i]), true);
                }
                step2 = true;
            }
        }

        /// <summary>
        /// Ends the whole application, not only this form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void FmDictionary_Load(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(this.chkOverwrtie, "Check this option in order to overwrite the dictionary entries with the source entries.");
            toolTip1.SetToolTip(this.chkFiles, "Check the destination workspaces of the selected folder.");
            toolTip1.SetToolTip(this.chkList, "Check the calculated variables to be cloned.");
            toolTip1.SetToolTip(this.chkListTF, "Check the input variables to be cloned.");
            toolTip1.SetToolTip(this.pbAdd, "Select the destination OFM workspaces [Multiple files selection allowed].");
            toolTip1.SetToolTip(this.pbTrash, "Clear the destination workspaces.");
            
        }

        /// <summary>
        /// Same behaviour as pbTrash_Click.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            DialogResult r = MessageBox.Show("Are you sure that you want to reset the destination area?", "File Selection", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (r == DialogResult.Yes)
            {
                files = new List<files_status>();
                chkFiles.Items.Clear();
                step2 = false;
            }
        }

        private void pbAdd_Click(object sender, EventArgs e)
        {
            files_status f;
            DialogResult r = ofdSlave.ShowDialog();

            if (r == DialogResult.OK)
            {
                if (files.Count == 0)
                {
                    files = new List<files_status>();
                    chkFiles.Items.Clear();
                }
                for (int i = 0; i < ofdSlave.FileNames.Length; i++)
                {
                    f = new files_status();
                    f.file_name = ofdSlave.FileNames[i];
                    f.skip = false;
                    files.Add(f);
                    chkFiles.Items.Add(System.IO.Path.GetFullPath(ofdSlave.FileNames[i]), true);
                }
                step2 = true;
            }
        }

        /// <summary>
        /// After confirmation both parallel lists are emptied and step2 cleared, so cloning needs
        /// destinations added again.
        /// </summary>
        private void pbTrash_Click(object sender, EventArgs e)
        {
            DialogResult r = MessageBox.Show("Are you sure that you want to reset the destination area?", "File Selection", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (r == DialogResult.Yes)
            {
                files = new List<files_status>();
                chkFiles.Items.Clear();
                step2 = false;
            }
        }

        /// <summary>
        /// The worker raises this on the thread that started it, here the UI thread, so the bar can
        /// be set directly; values run from 0 to 100.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.prgbar.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            int tot = 0;
            int remaining = 0;
            int op = 0;
            // A missing selection shows a message and ends the run before any log file is created.
            if (!step1)
            {
                MessageBox.Show("Please select the source OFM workspace.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }
            if (!step2)
            {
                MessageBox.Show("Please select the destination OFM workspaces.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            if (files.Count > 0)
            {
                string path;
                string name;
                StreamWriter file;

                // For a source named field.ofm the log is CloneDictionary_ plus a 14-digit
                // day-month-year-hour-minute-second stamp plus _field.log, in the source folder.
                name = "CloneDictionary_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + "_" + System.IO.Path.GetFileNameWithoutExtension(this.sourceOFM) + ".log";
                path = Path.Combine(Path.GetDirectoryName(sourceOFM), name);

                try
                {
                    // Failing to create the log stops the run before any destination is touched.
                    file = new StreamWriter(path);
                }
                catch 
                {
                    MessageBox.Show("Error creating LOG file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                log_header(file);

                // Skip flags are refreshed from the checkboxes just before the loop.
                this.validateChecks();

                foreach (files_status fs in files)
                {
                    file_header(file, fs);
                    // The bar restarts at 0 for each destination, so it shows progress within the
                    // current file.
                    backgroundWorker1.ReportProgress(0);
                    if (!fs.skip)
                    {

                        try
                        {
                            XmlDocument objXMLdocPrincipal = new XmlDocument();
                            objXMLdocPrincipal.XmlResolver = null;
                            objXMLdocPrincipal.Load(fs.file_name);

                            file_tag(file, 1);

                            XmlNode objXMLnodoRaiz = objXMLdocPrincipal.DocumentElement;
                            XmlNode objXMLnodoBase = objXMLnodoRaiz.SelectSingleNode("CalcVariables");


                            // Progress is the share of checked entries done: with tot 4, after the
                            // first entry remaining is 3 and (4-3)*100/4 gives 25, after the last
                            // 100. With nothing checked tot is 0, the division throws and the
                            // catch logs an error for that file.
                            tot = this.chkList.CheckedItems.Count + this.chkListTF.CheckedItems.Count;
                            remaining = tot;
                            backgroundWorker1.ReportProgress((tot - remaining) * 100 / tot);
                            foreach (object v in chkList.CheckedItems)
                            {
                                string name_var = (string)v;
                                // XPath matching runs ids through translate, which maps lowercase
                                // a-z to uppercase, so the name is uppercased too: checked
                                // "oil_rate" becomes "OIL_RATE" and matches an id of "Oil_Rate".
                                name_var = name_var.ToUpper(); 
                                
                                file.Write(name_var);
                                XmlNode childNode = objXMLnodoBase.SelectSingleNode("Variable[translate(@id,\'abcdefghijklmnopqrstuvwxyz.\',\'ABCDEFGHIJKLMNOPQRSTUVWXYZ.\')=\'" + name_var + "\']");

                                if (childNode != null)
                                {

                                    // No Parameter means unmapped: the source node is appended and
                                    // counted as cloned.
                                    if (childNode.SelectSingleNode("Parameter") == null)
                                    {

                                        // ImportNode deep-copies the source node into this
                                        // document, as a node owned by another document cannot be
                                        // appended; the dictionary lookup uses the original-case
                                        // item text.
                                        XmlNode newNode = objXMLdocPrincipal.ImportNode(this.dictCV[(string)v], true);
                                        childNode.AppendChild(newNode);

                                        file.WriteLine(" - CLONED");
                                        op ++;
                                    }
                                    else if (childNode.SelectSingleNode("Parameter").Attributes["id"].Value != "")
                                    {
                                        // An existing Parameter with a non-empty id is replaced
                                        // only when the overwrite box is checked; otherwise it is
                                        // left and logged.
                                        if (chkOverwrtie.Checked)
                                        {
                                            XmlNode newNode = objXMLdocPrincipal.ImportNode(this.dictCV[(string)v], true);
                                            childNode.ReplaceChild(newNode, childNode.SelectSingleNode("Parameter"));

                                            file.WriteLine(" - RE MAPPED");
                                        }
                                        else
                                        {
                                            file.WriteLine(" - ALREADY IN DICTIONARY");
                                        }
                                    }
                                    else
                                    {
                                        // A Parameter whose id is empty counts as unmapped and is
                                        // replaced whatever the overwrite box says.
                                        XmlNode newNode = objXMLdocPrincipal.ImportNode(this.dictCV[(string)v], true);
                                        childNode.ReplaceChild(newNode, childNode.SelectSingleNode("Parameter"));

                                        file.WriteLine(" - CLONED");
                                    }
                                }
                                else
                                {
                                    file.WriteLine(" - NOT PRESENT IN DESTINATION WORKSPACE");
                                }

                                remaining--;
                                backgroundWorker1.ReportProgress((tot - remaining) * 100 / tot);

                            }

                            file_tag(file, 2);
                            objXMLnodoBase = objXMLnodoRaiz.SelectSingleNode("Tables");

                            foreach (object v in chkListTF.CheckedItems)
                            {
                                string name_var = (string)v;
                                // The log line starts with the item text in its original case,
                                // then the status from WriteLine completes it.
                                file.Write(name_var);

                                // "Wells.Depth" splits into table "WELLS" and field "DEPTH"; only
                                // the first two dot-separated parts are used.
                                string field = name_var.Split('.')[1].ToUpper();
                                name_var = name_var.Split('.')[0].ToUpper(); 

                                // Matches Table, then Fields, then Field, comparing both ids
                                // case-insensitively the same way as for variables.
                                XmlNode childNode = objXMLnodoBase.SelectSingleNode("Table[translate(@id,\'abcdefghijklmnopqrstuvwxyz.\',\'ABCDEFGHIJKLMNOPQRSTUVWXYZ.\')=\'" + name_var + "\']/Fields/Field[translate(@id,\'abcdefghijklmnopqrstuvwxyz.\',\'ABCDEFGHIJKLMNOPQRSTUVWXYZ.\')=\'" + field + "\']");

                                if (childNode != null)
                                {

                                    if (childNode.SelectSingleNode("Parameter") == null)
                                    {
    
                                        XmlNode newNode = objXMLdocPrincipal.ImportNode(this.dictTF[(string)v], true);
                                        childNode.AppendChild(newNode);
                                        file.WriteLine(" - CLONED");
                                        op++;
                                    }
                                    else if (childNode.SelectSingleNode("Parameter").Attributes["id"].Value != "")
                                    {
                                        if (chkOverwrtie.Checked)
                                        {
                                            XmlNode newNode = objXMLdocPrincipal.ImportNode(this.dictTF[(string)v], true);
                                            childNode.ReplaceChild(newNode, childNode.SelectSingleNode("Parameter"));

                                            file.WriteLine(" - RE MAPPED");
                                        }
                                        else
                                        {
                                            file.WriteLine(" - ALREADY IN DICTIONARY");
                                        }
                                    }
                                    else
                                    {
                                        XmlNode newNode = objXMLdocPrincipal.ImportNode(this.dictTF[(string)v], true);
                                        childNode.ReplaceChild(newNode, childNode.SelectSingleNode("Parameter"));

                                        file.WriteLine(" - CLONED");
                                    }
                                }
                                else
                                {
                                    file.WriteLine(" - NOT PRESENT IN DESTINATION WORKSPACE");
                                }

                                remaining--;
                                backgroundWorker1.ReportProgress((tot - remaining) * 100 / tot);
                            }
                            // Save is reached only after both loops finish, so any exception above
                            // leaves the destination file unchanged on disk and logs the error
                            // line instead.
                            objXMLdocPrincipal.Save(fs.file_name);
                        }
                        catch
                        {
                            file.WriteLine("   **ERROR WHILE PROCESSING FILE**   ");
                        }                        
                    }                    
                }
                // The log is closed only after the message box is dismissed.
                MessageBox.Show("Cloning successfully completed. Please check log file... \n" + path, "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                file.Close();
            }

        }
        #endregion

        #region Internal Structs

        /// <summary>
        /// One destination: the path as returned by the dialog and a skip flag set by
        /// validateChecks or CheckFiles.
        /// </summary>
        public class files_status
        {
            public string file_name;
            public bool skip;
        }
        /// <summary>
        /// Holds a key and its source Parameter node while populateVariables builds the
        /// dictionaries; only its two fields are copied into them.
        /// </summary>
        public class DictionaryNode
        {
        
            public string node;
            public XmlNode parameter;

        }
        #endregion
    }
}
