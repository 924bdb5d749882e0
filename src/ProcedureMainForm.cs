/*
 * Edits the "RemoteDataLog" procedure of an XMLProject: its SQL Server connection settings, a list
 * of tables, the columns of each table mapped to tags, and a sample preview of the selected table.
 * The Project and Config setters must be assigned before the form loads, because Load and most
 * handlers use _project and _config without a null check. _project keeps a current table and
 * column, chosen through TableKey ("Table" + list index) and ColumnKey ("Column" + list index), so
 * every handler sets those keys before calling GetTable, GetColumn, SetColumn or their remove
 * methods. Most edits write through to _project and call Save at once. The web test button writes
 * two ASP pages and an empty CSV under a web root, then opens the first page in a browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Security.AccessControl;
using Microsoft.Win32;


using Project;

namespace RemoteDataLog
{
    public partial class ProcedureMainForm : Form
    {
        #region "Property"

        /// <summary>
        /// Project model that every handler reads and writes. It is set only through the write-only
        /// Project property, and Load dereferences it at once.
        /// </summary>
        private Project.XMLProject _project = null;
        /// <summary>
        /// Write-only injection point. The form has no getter, so callers keep their own reference
        /// to the project.
        /// </summary>
        public Project.XMLProject Project
        {
            set { _project = value; }
        }

        /// <summary>
        /// Settings source. Load reads "UPLoadIP" from it when no server is stored yet, and
        /// helpEvnt reads "Language" from it to pick the manual file.
        /// </summary>
        private Project.XMLDefaultConfig _config = null;
        public Project.XMLDefaultConfig Config
        {
            set { _config = value; }
        }

        /// <summary>
        /// Procedure key and display name passed to ProcedureInstall when the form loads.
        /// </summary>
        private string _ProcedureKey = "RemoteDataLog";
        private string _ProcedureName = "MS SQL Data Log";

        /// <summary>
        /// Preview Data structure
        /// </summary>
        private struct MyColumn
        {
            /// <summary>
            /// One preview column as RefreshPreview reads it from the project. TagType picks which
            /// sample value fills the column's cells.
            /// </summary>
            public string TagType;
            public string TagName;
            public string ColumnName;
            public string Format;
        }
        /// <summary>
        /// RefreshPreview fills TableName from the table's "Name" value and shows it in the preview
        /// group's caption.
        /// </summary>
        private struct MyTable
        {
            public string TableName;
            public List<MyColumn> Columns;
        }

        /// <summary>
        /// Browser executable found by btDBQuerytoWeb_Click. Load sets it to "", so helpEvnt's
        /// fallback uses IExplore.exe until the web test has run in this session.
        /// </summary>
        private string defaultBrowserPath;

        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ProcedureMainForm()
        {
            // The designer starts all three group boxes disabled. chkSQLEnable_CheckedChanged
            // enables them.
            InitializeComponent();
        }

        /// <summary>
        /// Load order matters because assigning a control's value can fire its change handler, and
        /// many of those handlers save to the project. The tag list, table list, connection
        /// settings and enable flag are filled in that order.
        /// </summary>
        private void ProcedureMainForm_Load(object sender, EventArgs e)
        {
            // ProcedureInstall returns true only when it changed the project, so the project is
            // saved only in that case.
            if (_project.ProcedureInstall(_ProcedureKey, _ProcedureName)) _project.Save();

            // The designer sets StartPosition to Manual, which is what lets this top-left location
            // take effect.
            Location = new System.Drawing.Point(0, 0);

            // Items are added before SelectedIndex is set. Setting it to 0 fires
            // cmbTagType_SelectedIndexChanged, which fills lstTagView with the "AO Tags" list.
            this.cmbTagType.Items.Add("AO Tags");
            this.cmbTagType.Items.Add("AI Tags");
            this.cmbTagType.Items.Add("DO Tags");
            this.cmbTagType.Items.Add("DI Tags");
            this.cmbTagType.SelectedIndex = 0;

            #region "Table List Initial"
            // Lists table names in project order, so an lvTable index i stays paired with project
            // key "Table"+i. The delete, edit and preview handlers all rely on that pairing.
            int tbNum = _project.TableNum;
            for (int i = 0; i < tbNum; i++)
            {
                _project.TableKey = "Table" + i.ToString();
                this.lvTable.Items.Add(new ListViewItem(_project.GetTable("Name")));
            }
            #endregion

            #region "Internet setting initial"
            // An empty stored ServerIP falls back to the config file's "UPLoadIP". Assigning
            // txtServerIP.Text fires txtServerIP_TextChanged, which writes the value into the
            // project and saves, so the fallback is persisted as soon as the form loads.
            string server = _project.GetProcedure("ServerIP");
            if (server == "")
            {
                // SystemFilePath must be set before GetSetting, so the lookup reads the eLogger
                // XML file in the startup folder.
                _config.SystemFilePath = Application.StartupPath + "\\LANNOTRA_eLogger.xml";
                string ip = _config.GetSetting("UPLoadIP");
                // The suffix is added only to a non-empty IP, so a missing setting leaves the box
                // empty instead of holding ",1433" alone.
                if (ip != "") ip = ip + ",1433";
                this.txtServerIP.Text = ip;
            }
            else
            {
                this.txtServerIP.Text = server;
            }
            this.txtUserID.Text = _project.GetProcedure("UserID");
            // The password is stored encrypted and shown decrypted. If this assignment changes the
            // box, txtUserPwd_TextChanged encrypts it again and saves.
            this.txtUserPwd.Text = Security.Decrypt(_project.GetProcedure("UserPwd"));

            // An unset interval defaults to "60" seconds. That lies inside the editor's 1 to 600
            // range from the designer.
            string scanInterval = _project.GetProcedure("ScanInterval");
            if (scanInterval == "")
            {
                scanInterval = "60";
            }
            // Assigning the value can raise txtScanInter_ValueChanged, which stores the interval
            // back into the project.
            this.txtScanInter.Value.AsString = scanInterval;
            #endregion

            //text
            this.txtDBName.Text = _project.GetProcedure("Name");
            //enable
            this.chkSQLEnable.Checked = this.Convert_to_bool(_project.GetProcedure("Enable"));

            // Cleared here and filled only by btDBQuerytoWeb_Click.
            defaultBrowserPath = "";
        }
        /// <summary>
        /// Reloads lstTagView with the tags of the chosen type. It runs once from Load and again on
        /// each later change of the combo.
        /// </summary>
        private void cmbTagType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This empty list is replaced by the GetTagList result in every branch below.
            List<TagPropertyList> taglist = new List<TagPropertyList>();

            #region "Tag List initial"
            // The items are cleared before the three boxes. With no item selected, the text boxes'
            // TextChanged handlers see an empty selection, so clearing them does not overwrite a
            // tag in the project.
            this.lstTagView.Items.Clear();
            this.txtTagName.Text = "";
            this.txtTagDescrip.Text = "";
            this.txtTagUnit.Text = "";
            // Maps combo text to tag list names: "AO Tags" to HoldingRegister, "AI Tags" to
            // InputRegister, "DO Tags" to CoilStatus. Any other text, which covers "DI Tags",
            // falls to InputStatus.
            if (this.cmbTagType.SelectedItem.ToString() == "AO Tags")
            {
                taglist = _project.GetTagList("HoldingRegister");
            }
            else if (this.cmbTagType.SelectedItem.ToString() == "AI Tags")
            {
                taglist = _project.GetTagList("InputRegister");
            }
            else if (this.cmbTagType.SelectedItem.ToString() == "DO Tags")
            {
                taglist = _project.GetTagList("CoilStatus");
            }
            else
            {
                taglist = _project.GetTagList("InputStatus");
            }

            // A null tag list leaves the view empty.
            if (taglist != null)
            {
                foreach (TagPropertyList tl in taglist)
                {
                    String[] str = new String[4];
                    str[0] = tl.Name;
                    str[1] = tl.AddressPointer.ToString();
                    str[2] = tl.Description;
                    str[3] = tl.Unit;
                    ListViewItem lvi = new ListViewItem(str);
                    // The item's Tag keeps the project tag key. The three text-box handlers pass
                    // it to SetTag, so edits reach the right tag whatever its display name.
                    lvi.Tag = tl.tagKey;
                    this.lstTagView.Items.Add(lvi);
                }
            }
            #endregion
        }
        /// <summary>
        /// Copies subitems 0, 2 and 3 (name, description, unit) of the selected row into the hidden
        /// edit boxes. Subitem 1, the address, is display only. When a copied value differs from a
        /// box's current text, that box's TextChanged handler writes the same value back and saves.
        /// </summary>
        private void lstTagView_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView item = (System.Windows.Forms.ListView)sender;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = item.SelectedIndices;
            if (sic.Count > 0)
            {
                this.txtTagName.Text = this.lstTagView.Items[sic[0]].SubItems[0].Text;
                this.txtTagDescrip.Text = this.lstTagView.Items[sic[0]].SubItems[2].Text;
                this.txtTagUnit.Text = this.lstTagView.Items[sic[0]].SubItems[3].Text;
            }
        }

        /// <summary>
        /// Writes the name through to the selected row and to the project on every change, so each
        /// keystroke saves the project. Nothing happens when no row is selected.
        /// </summary>
        private void txtTagName_TextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView lstitem = this.lstTagView;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = lstitem.SelectedIndices;
            if (sic.Count > 0)
            {
                // The project key comes from the item's Tag, set in
                // cmbTagType_SelectedIndexChanged, not from the displayed text that is being
                // edited.
                String tagKey = lstTagView.Items[sic[0]].Tag.ToString();

                lstTagView.Items[sic[0]].SubItems[0].Text = txtTagName.Text;

                _project.SetTag(tagKey, "Name", txtTagName.Text);
                _project.Save();
            }
        }

        /// <summary>
        /// Same write-through as txtTagName_TextChanged, for the description in subitem 2 and the
        /// project attribute "Description".
        /// </summary>
        private void txtTagDescrip_TextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView lstitem = this.lstTagView;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = lstitem.SelectedIndices;
            if (sic.Count > 0)
            {
                String tagKey = lstTagView.Items[sic[0]].Tag.ToString();

                lstTagView.Items[sic[0]].SubItems[2].Text = txtTagDescrip.Text;

                _project.SetTag(tagKey, "Description", txtTagDescrip.Text);
                _project.Save();
            }
        }

        /// <summary>
        /// Same write-through for the unit in subitem 3 and the project attribute "Unit".
        /// </summary>
        private void txtTagUnit_TextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView lstitem = this.lstTagView;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = lstitem.SelectedIndices;
            if (sic.Count > 0)
            {
                String tagKey = lstTagView.Items[sic[0]].Tag.ToString();

                lstTagView.Items[sic[0]].SubItems[3].Text = txtTagUnit.Text;

                _project.SetTag(tagKey, "Unit", txtTagUnit.Text);
                _project.Save();
            }
        }

        /// <summary>
        /// Rebuilds the column list for the selected table. It sets TableKey to "Table"+index, then
        /// reads each column's ColumnName and TagName by setting ColumnKey to "Column0", "Column1"
        /// and so on. When the selection becomes empty nothing runs, so the previous table's
        /// columns stay listed.
        /// </summary>
        private void lvTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView item = (System.Windows.Forms.ListView)sender;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = item.SelectedIndices;

            if (sic.Count == 1)
            {
                this.lvColumn.Items.Clear();
                int i = sic[0];
                _project.TableKey = "Table" + i.ToString();
                int columnNum = _project.ColumnNum;
                for (int j = 0; j < columnNum; j++)
                {
                    _project.ColumnKey = "Column" + j.ToString();
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = _project.GetColumn("ColumnName");
                    lvi.SubItems.Add(_project.GetColumn("TagName"));
                    this.lvColumn.Items.Add(lvi);
                }
                // RefreshPreview sets TableKey to the same table again and redraws the preview
                // grid for it.
                RefreshPreview();
            }
        }

        /// <summary>
        /// Asks for a new table name and checks it in this order: not empty, first character not a
        /// digit, no whitespace. Then the project add runs. For example, "1st" fails the digit
        /// check, "Line A" fails the space check, and "LineA" goes on to TableAdd.
        /// </summary>
        private void btNewTable_Click(object sender, EventArgs e)
        {
            frmInputBox fib = new frmInputBox();
            fib.lbMsg.Text = "Input the table name";

            if (fib.ShowDialog() == DialogResult.OK)
            {
                string tbName = fib.txtName.Text;
                // The digit pattern is tested against the first character only. Only a leading 0-9
                // is rejected, and a leading "_" or other symbol passes.
                Regex reg = new Regex(@"^[0-9]+$");
                Regex reg2 = new Regex(@"\s");
                if (tbName == "")
                {
                    MessageBox.Show("Table name can't not be null.");
                    return;
                }
                else if (reg.IsMatch(tbName.Substring(0, 1)))
                {
                    MessageBox.Show("Table name should be started with letter." + tbName.Substring(0, 1));
                    return;
                }
                else if (reg2.IsMatch(tbName))
                {
                    MessageBox.Show("Table name can't include a space.");
                    return;
                }
                else
                {
                    // TableAdd returns false for a name the project already has. The list is
                    // changed only after a successful add and save.
                    if (_project.TableAdd(tbName))
                    {
                        _project.Save();
                        lvTable.Items.Add(new ListViewItem(tbName));
                    }
                    else
                    {
                        MessageBox.Show("Table name:" + tbName + " already exists.");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected table after a Yes confirmation. The project entry is removed by
        /// list position, the list item is removed, and the column list is cleared, since it showed
        /// the deleted table.
        /// </summary>
        private void btDelTable_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView lstitem = this.lvTable;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = lstitem.SelectedIndices;
            if (sic.Count == 1)
            {
                if (MessageBox.Show(lvTable.Items[sic[0]].Text + " and its columns will all be removed. Click Yes to continue.", "Warning",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Relies on lvTable order matching project table order, as built in Load.
                    _project.TableKey = "Table" + sic[0].ToString();
                    _project.TableRemove();
                    _project.Save();
                    lvTable.Items.RemoveAt(sic[0]);
                    lvColumn.Items.Clear();
                }
            }
            else
            {
                MessageBox.Show("Select a table to delete.");
            }
        }
        /// <summary>
        /// Renames the selected table, using the same checks as btNewTable_Click plus a duplicate
        /// check against the names in lvTable.
        /// </summary>
        private void btEditTable_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView lstitem = this.lvTable;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = lstitem.SelectedIndices;
            if (sic.Count == 1)
            {
                frmInputBox fib = new frmInputBox();
                fib.lbMsg.Text = "Table name:" + lvTable.Items[sic[0]].Text + ".\r\nInput the new table name.";
                if (fib.ShowDialog() == DialogResult.OK)
                {
                    string tbName = fib.txtName.Text;
                    Regex reg = new Regex(@"^[0-9]+$");
                    Regex reg2 = new Regex(@"\s");
                    if (tbName == "")
                    {
                        MessageBox.Show("Table name can't not be null.");
                        return;
                    }
                    else if (reg.IsMatch(tbName.Substring(0, 1)))
                    {
                        MessageBox.Show("Table name should be started with letter.");
                        return;
                    }
                    else if (reg2.IsMatch(tbName))
                    {
                        MessageBox.Show("Table name can't include a space.");
                        return;
                    }
                    else
                    {
                        // The comparison is exact and case-sensitive. The selected item is
                        // included, so entering the current name unchanged reports it as existing.
                        bool error_flag = false;
                        for (int i = 0; i < lvTable.Items.Count; i++)
                        {
                            if (tbName == lvTable.Items[i].Text)
                            {
                                MessageBox.Show("Table name:" + tbName + " already exists in the table.");
                                error_flag = true;
                                break;
                            }
                        }
                        if (!error_flag)
                        {
                            // The key is set again from the selection, because another handler may
                            // have moved TableKey since this table was selected.
                            _project.TableKey = "Table" + sic[0].ToString();
                            _project.SetTable("Name", tbName);
                            _project.Save();
                            lvTable.Items[sic[0]].Text = tbName;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Select a table to edit.");
            }
        }

        private void lvColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView item = (System.Windows.Forms.ListView)sender;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = item.SelectedIndices;
            if (sic.Count == 1)
            {
                int i = sic[0];
            }
        }

        /// <summary>
        /// Adds the selected tag as a column of the selected table. Both lists must have exactly
        /// one selected item. The new column uses the tag name for both its column name and its tag
        /// name, and Edit Column can rename the column later.
        /// </summary>
        private void btNewColumn_Click(object sender, EventArgs e)
        {

            System.Windows.Forms.ListView current_table = this.lvTable;
            System.Windows.Forms.ListView current_lstitem = this.lstTagView;
            System.Windows.Forms.ListView.SelectedIndexCollection current_sic = current_table.SelectedIndices;
            System.Windows.Forms.ListView.SelectedIndexCollection current_tag_sic = current_lstitem.SelectedIndices;
            if (current_tag_sic.Count == 1 && current_sic.Count == 1)
            {
                string tagName = lstTagView.Items[current_tag_sic[0]].SubItems[0].Text;
                string description = lstTagView.Items[current_tag_sic[0]].SubItems[2].Text;
                string tagType = "";
                // Converts the combo text to the stored tag type. This is the same mapping as
                // cmbTagType_SelectedIndexChanged, so the preview can pick sample values by type.
                switch (cmbTagType.Text)
                {
                    case "AO Tags":
                        tagType = "HoldingRegister";
                        break;
                    case "AI Tags":
                        tagType = "InputRegister";
                        break;
                    case "DO Tags":
                        tagType = "CoilStatus";
                        break;
                    case "DI Tags":
                        tagType = "InputStatus";
                        break;
                    case "String Tags":
                        tagType = "String";
                        break;
                }

                // ColumnAdd acts on the table that _project.TableKey currently names, which
                // lvTable_SelectedIndexChanged and RefreshPreview set to the selected table. A
                // false result means the tag is already a column there, and the message shows the
                // tag's description.
                if (_project.ColumnAdd(tagName, tagName, tagType))
                {
                    _project.Save();
                    ListViewItem lvi = new ListViewItem(tagName);
                    lvi.SubItems.Add(tagName);
                    lvColumn.Items.Add(lvi);
                }
                else
                {
                    MessageBox.Show("Tag:" + description + " already exists in the table.");
                }

                // The preview is rebuilt whether or not the add succeeded.
                RefreshPreview();
            }
            else if (current_sic.Count == 0)
            {
                MessageBox.Show("Select a tabel to add columns.");
            }
            else if (current_tag_sic.Count == 0)
            {
                MessageBox.Show("Select a Tag to add columns.");
            }
        }
        /// <summary>
        /// Removes the selected column after a Yes confirmation. It keys the project column by list
        /// position, "Column"+index, within the current table.
        /// </summary>
        private void btDelColumn_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView current_lstitem = this.lvColumn;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = current_lstitem.SelectedIndices;
            if (sic.Count == 1)
            {
                if (MessageBox.Show(lvColumn.Items[sic[0]].Text + " will be removed. Click Yes to continue.", "Warning",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    _project.ColumnKey = "Column" + sic[0].ToString();
                    _project.ColumnRemove();
                    _project.Save();
                    lvColumn.Items.RemoveAt(sic[0]);
                }
                // The preview is rebuilt even when the user answers No.
                RefreshPreview();
            }
            else
            {
                MessageBox.Show("Select a column to delete.");
            }
        }
        /// <summary>
        /// Renames the selected column's header name only, leaving its TagName unchanged. Empty
        /// input is ignored without a message, and no other check is made on the name.
        /// </summary>
        private void btEditColName_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView lstitem = this.lvColumn;
            System.Windows.Forms.ListView.SelectedIndexCollection sic = lstitem.SelectedIndices;
            if (sic.Count == 1)
            {
                frmInputBox fib = new frmInputBox();
                fib.lbMsg.Text = "Column nanme:" + lvColumn.Items[sic[0]].Text + ".\r\nInput the new column name.";

                if (fib.ShowDialog() == DialogResult.OK)
                {
                    string colName = fib.txtName.Text;
                    if (colName != "")
                    {
                        _project.ColumnKey = "Column" + sic[0].ToString();
                        _project.SetColumn("ColumnName", colName);
                        _project.Save();
                        lvColumn.Items[sic[0]].Text = colName;
                    }
                }
            }
            else
            {
                MessageBox.Show("Select a column to edit.");
            }
        }

        /// <summary>
        /// Each connection field writes its value into the procedure settings and saves on every
        /// change, including the assignments made in Load.
        /// </summary>
        private void txtServerIP_TextChanged(object sender, EventArgs e)
        {
            _project.SetProcedure("ServerIP", this.txtServerIP.Text);
            _project.Save();
        }
        private void txtUserID_TextChanged(object sender, EventArgs e)
        {
            _project.SetProcedure("UserID", this.txtUserID.Text);
            _project.Save();
        }
        /// <summary>
        /// Only the encrypted form of the password is stored. Load decrypts it back into the box.
        /// </summary>
        private void txtUserPwd_TextChanged(object sender, EventArgs e)
        {
            _project.SetProcedure("UserPwd", Security.Encrypt(this.txtUserPwd.Text));
            _project.Save();
        }

        /// <summary>
        /// The editor's designer range is 1 to 600 seconds. The value is stored as its string form.
        /// </summary>
        private void txtScanInter_ValueChanged(object sender, Iocomp.Classes.ValueLongEventArgs e)
        {
            _project.SetProcedure("ScanInterval", txtScanInter.Value.AsString);
            _project.Save();
        }

        private void txtDBName_TextChanged(object sender, EventArgs e)
        {
            _project.SetProcedure("Name", this.txtDBName.Text);
            _project.Save();
        }

        /// <summary>
        /// Turns all three editing group boxes on or off and stores "true" or "false" under
        /// "Enable". Load restores the box from that value. When the stored value is false, the box
        /// stays unchecked, no change event fires, and the groups stay disabled as the designer
        /// left them.
        /// </summary>
        private void chkSQLEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSQLEnable.Checked == true)
            {
                gpbTable.Enabled = true;
                gpbColumn.Enabled = true;
                gpbSQLConfig.Enabled = true;

                _project.SetProcedure("Enable", "true");
                _project.Save();
            }
            else
            {
                gpbTable.Enabled = false;
                gpbColumn.Enabled = false;
                gpbSQLConfig.Enabled = false;

                _project.SetProcedure("Enable", "false");
                _project.Save();
            }
        }

        /// <summary>
        /// An empty value means false. Any other value goes to bool.Parse, which accepts "true" or
        /// "false" in any letter case and throws FormatException for anything else, so a malformed
        /// "Enable" value makes Load throw.
        /// </summary>
        private bool Convert_to_bool(string sValue)
        {
            if (sValue == "")
            {
                return false;
            }
            else
            {
                return bool.Parse(sValue);
            }
        }

        /// <summary>
        /// Checks that the server accepts the login and that the named database exists. The four
        /// fields are required in order: server, user, password, database. The first empty one is
        /// reported and stops the check.
        /// </summary>
        private void btSQLCheck_Click(object sender, EventArgs e)
        {
            if (this.txtServerIP.Text == "")
            {
                MessageBox.Show("Server can't be null.");
                return;
            }
            else if (this.txtUserID.Text == "")
            {
                MessageBox.Show("User ID can't be null.");
                return;
            }
            else if (this.txtUserPwd.Text == "")
            {
                MessageBox.Show("Password can't be null.");
                return;
            }
            else if (this.txtDBName.Text == "")
            {
                MessageBox.Show("Database name can't be null.");
                return;
            }

            System.Data.SqlClient.SqlConnection conn = null;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // No initial catalog is set, so the login opens its default database. The database
                // name is checked through the query below instead.
                System.Data.SqlClient.SqlConnectionStringBuilder strCon = new System.Data.SqlClient.SqlConnectionStringBuilder();
                strCon.DataSource = this.txtServerIP.Text;
                // Five seconds. An unreachable server fails quickly instead of after the longer
                // default wait.
                strCon.ConnectTimeout = 5;
                strCon.UserID = this.txtUserID.Text;
                strCon.Password = this.txtUserPwd.Text;
                conn = new System.Data.SqlClient.SqlConnection(strCon.ToString());
                conn.Open();

                // The database name goes in as a parameter. The query returns a row only when
                // master's database list has that exact name.
                string strSQL = "SELECT * FROM master.dbo.sysdatabases WHERE name=@name";
                System.Data.SqlClient.SqlCommand check_dbExist = new System.Data.SqlClient.SqlCommand(strSQL, conn);
                check_dbExist.Parameters.AddWithValue("@name", this.txtDBName.Text);
                System.Data.SqlClient.SqlDataReader dr = check_dbExist.ExecuteReader();
                if (dr.HasRows == true)
                {
                    MessageBox.Show("SQL server connectivity is OK.");
                }
                else
                {
                    MessageBox.Show("SQL server connectivity is OK. Database " + this.txtDBName.Text + " is not exist.", "Error");
                    // This return still runs the finally block, so the cursor and connection are
                    // restored on this path too.
                    return;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SqlException covers login and network failures. Anything else gets a separate
                // prefix.
                MessageBox.Show("Connectivity error:" + ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception error:" + ex.Message);
            }
            finally
            {
                // Restores the normal cursor and closes the connection on every path out of the
                // try.
                this.Cursor = Cursors.Default;
                conn.Close();
            }
        }

        /// <summary>
        /// Redraws dgvPreview with four sample rows for the selected table. Column 0 holds sampling
        /// times, and each project column adds one column of fixed sample text chosen by tag type.
        /// Nothing happens when no table is selected.
        /// </summary>
        private void RefreshPreview()
        {
            int selectedIndex = -1;//-1=空的
            if (lvTable.SelectedItems.Count > 0)
            {
                selectedIndex = lvTable.Items.IndexOf(lvTable.SelectedItems[0]);
            }
            
            if (selectedIndex > -1)
            {
                // It also moves the project's current table to the selected one, which later
                // column handlers rely on.
                _project.TableKey = "Table" + selectedIndex.ToString();

                #region "File preview"
                MyTable mTable;
                System.DateTime st;

                mTable = new MyTable();
                mTable.TableName = _project.GetTable("Name");

                gbFilePreview.Text = "Preview of table " + mTable.TableName;

                String _columns = _project.GetTable("ColumnNum");
                // A table with no "ColumnNum" value is treated as having zero columns.
                if (_columns == "")
                {
                    _columns = "0";
                }
                int ColumnNumber = int.Parse(_columns);

                // The grid must have at least one column before Rows.Add, because DataGridView
                // refuses rows when it has no columns. So SamplingTime is added first, then the
                // four rows.
                dgvPreview.Rows.Clear();
                dgvPreview.Columns.Clear();
                dgvPreview.Columns.Add("SamplingTime", "SamplingTime");
                dgvPreview.Rows.Add(4);
                dgvPreview.Columns[0].Width = 150;
                st = System.DateTime.Now;
                for (int j = 0; j <= 3; j++)
                {
                    // Sample times step by the scan interval from the current time. For example,
                    // with interval 60 at 10:00:00, the rows show 10:01:00, 10:02:00, 10:03:00 and
                    // 10:04:00.
                    dgvPreview.Rows[j].Cells[0].Value = st.AddSeconds(int.Parse(this.txtScanInter.Value.AsString) * (j + 1)).ToString("yyyy/MM/dd HH:mm:ss");
                }

                // Project column i becomes grid column i+1, because grid column 0 is SamplingTime.
                for (int i = 0; i < ColumnNumber; i++)
                {
                    _project.ColumnKey = "Column" + i.ToString();
                    MyColumn mCol = new MyColumn();
                    mCol.ColumnName = _project.GetColumn("ColumnName");

                    mCol.TagName = _project.GetColumn("TagName");
                    mCol.TagType = _project.GetColumn("TagType");
                    mCol.Format = "0.000";
                    dgvPreview.Columns.Add(mCol.ColumnName, mCol.ColumnName);
                    // Register types show "1.234", status types show "1", and "String" shows
                    // "String". Any other TagType leaves the column's cells blank.
                    switch (mCol.TagType)
                    {
                        case "HoldingRegister":
                        case "InputRegister":
                            for (int j = 0; j <= 3; j++)
                            {
                                dgvPreview.Rows[j].Cells[i + 1].Value = "1.234";
                            }
                            break;
                        case "CoilStatus":
                        case "InputStatus":
                            for (int j = 0; j <= 3; j++)
                            {
                                dgvPreview.Rows[j].Cells[i + 1].Value = "1";
                            }
                            break;
                        case "String":
                            for (int j = 0; j <= 3; j++)
                            {
                                dgvPreview.Rows[j].Cells[i + 1].Value = "String";
                            }
                            break;
                    }
                }
                #endregion
            }
        }

        private void btDBQuerytoWeb_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtServerIP.Text == "")
                {
                    MessageBox.Show("Server can't be null.");
                    return;
                }
                else if (this.txtUserID.Text == "")
                {
                    MessageBox.Show("User ID can't be null.");
                    return;
                }
                else if (this.txtUserPwd.Text == "")
                {
                    MessageBox.Show("Password can't be null.");
                    return;
                }
                else if (this.txtDBName.Text == "")
                {
                    MessageBox.Show("Database name can't be null.");
                    return;
                }
                //--WWW roor path--
                Microsoft.Win32.RegistryKey rkIIS = null;
                string wwwRootPath = "";
                // The root comes from the web server's PathWWWRoot registry value. When that key
                // is missing, a wwwroot folder under the startup path is created if needed and
                // used instead.
                rkIIS = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\INetStp");

                if (rkIIS != null)
                {
                    object rootPath = rkIIS.GetValue("PathWWWRoot");
                    rkIIS.Close();
                    wwwRootPath = Convert.ToString(rootPath) + "\\";
                }
                else
                {
                    if (!Directory.Exists(Application.StartupPath + "\\wwwroot"))
                    {
                        Directory.CreateDirectory(Application.StartupPath + "\\wwwroot");
                    }
                    wwwRootPath = Application.StartupPath + "\\wwwroot\\";
                }

                //--Write asp file--
                string sPath = wwwRootPath + this.txtDBName.Text + ".asp";
                // The page is named after the database and overwritten on each click, encoded as
                // UTF-8.
                System.IO.StreamWriter swAsp = new System.IO.StreamWriter(sPath, false, System.Text.Encoding.UTF8);
                swAsp.WriteLine("");
                swAsp.WriteLine("<% @language=VBScript %>");
                swAsp.WriteLine("<% Response.Buffer=True %>");
                swAsp.WriteLine("<%");
                // With On Error Resume Next, the page checks err.Number after each open instead of
                // stopping on errors.
                swAsp.WriteLine("On Error Resume Next");
                swAsp.WriteLine("Dim SQLstr");
                swAsp.WriteLine("DBName = \"" + this.txtDBName.Text + "\"");
                swAsp.WriteLine("Set OBJConn = Server.CreateObject(\"ADODB.Connection\")");
                // The page connects with the current field values to the master catalog. DBName is
                // then put in front of every table reference.
                swAsp.WriteLine("OBJConn.open \"PROVIDER=SQLOLEDB;DATA SOURCE=" + this.txtServerIP.Text + ";UID=" +
                                this.txtUserID.Text + ";PWD=" + this.txtUserPwd.Text + ";Initial Catalog='master'\"");
                // This If/Else written as ASP text is closed by the "End if 'SQL connect error"
                // written at the end of the file. The two must stay paired when lines are added or
                // removed.
                swAsp.WriteLine("if err.Number <> 0 Then 'SQL connect error");
                swAsp.WriteLine("  Response.Write \"<b><font color='red'>Error description: The connection to the SQL server can't be established.<br/>Server IP = " + this.txtServerIP.Text + "</font></b>\"");
                swAsp.WriteLine("Else");
                swAsp.WriteLine("%>");
                //-- Generate html link
                swAsp.WriteLine("<!DOCTYPE HTML><HEAD><meta charset=\"UTF-8\"/><TITLE>DataBase: <%Response.write(DBName)%></TITLE>");
                swAsp.WriteLine("<style type=\"text/css\">");
                swAsp.WriteLine("<!--");
                swAsp.WriteLine(" table,label,input,p,select,b {");
                swAsp.WriteLine("   font-family: Verdana,Arial,sans-serif,Helvetica;");
                swAsp.WriteLine("   font-size:100%;");
                swAsp.WriteLine("   margin: 0;");
                swAsp.WriteLine("   padding: 0;");
                swAsp.WriteLine(" }");
                swAsp.WriteLine("-->");
                swAsp.WriteLine("</style>");
                swAsp.WriteLine("</HEAD><body>");
                // The form posts back to the same page, and the server-side block further down
                // handles the posted values.
                swAsp.WriteLine("<form action=\"" + this.txtDBName.Text + ".asp\" method=\"Post\">");
                swAsp.WriteLine("<table>");
                swAsp.WriteLine("<tr  ALIGN='left'>");
                swAsp.WriteLine("<td>IP address</td><td>" + this.txtServerIP.Text + "</td></tr>");
                swAsp.WriteLine("<tr  ALIGN='left'>");
                swAsp.WriteLine("<td>Username</td><td>" + this.txtUserID.Text + "</td></tr>");
                swAsp.WriteLine("<td>Database</td><td>" + this.txtDBName.Text + "</td></tr>");
                swAsp.WriteLine("</table>");
                swAsp.WriteLine("<%");
                // Lists the database's tables except 'Indextable' for the table picker. The
                // database-error If opened here is closed by "End if 'database error" after the
                // search button.
                swAsp.WriteLine("SQLstr = \"SELECT TABLE_NAME FROM \" +DBName+\".INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME != 'Indextable'\"");
                swAsp.WriteLine("Set Rs=Server.CreateObject(\"ADODB.recordset\")");
                swAsp.WriteLine("RS.open SQLstr,OBJConn");
                swAsp.WriteLine("if err.Number <> 0 Then 'database error");
                swAsp.WriteLine("  Response.Write \"<b><font color='red'>Error description: The database is not exist Or, the user is not allow to access the database.</font></b>\"");
                swAsp.WriteLine("Else");
                swAsp.WriteLine("%>");

                swAsp.WriteLine("<br><table>");
                swAsp.WriteLine("<tr  ALIGN='left'>");
                swAsp.WriteLine("<td><label for=\"startDate\">Start Date </label></td><td>");
                // Both dates are required in the browser. The times default to 00:00:00 and
                // 23:59:59, so a one-day search covers the whole day.
                swAsp.WriteLine("<input type=\"date\" name=\"startDate\" id =\"startDate\" placeholder=\"2015-01-01\" required>");
                swAsp.WriteLine("<input type=\"time\" name=\"startTime\" placeholder=\"00:00:00\" value=\"00:00:00\" step=1>");
                swAsp.WriteLine("</td></tr>");
                swAsp.WriteLine("<tr  ALIGN='left'>");
                swAsp.WriteLine("<td><label for=\"endDate\">End Date </label></td><td>");
                swAsp.WriteLine("<input type=\"date\" name=\"endDate\" id =\"endDate\" placeholder=\"2015-01-01\" required>");
                swAsp.WriteLine("<input type=\"time\" name=\"endTime\" placeholder=\"23:59:59\" value=\"23:59:59\" step=1>");
                swAsp.WriteLine("</td></tr>");
                swAsp.WriteLine("<tr  ALIGN='left'>");
                swAsp.WriteLine("<td><label for=\"tableName\">Choose a Table</label></td><td>");
                swAsp.WriteLine("<select name=\"tableName\">");
                swAsp.WriteLine("<%");
                swAsp.WriteLine("Dim BufCnt");
                swAsp.WriteLine("BufCnt=0");
                swAsp.WriteLine("do until Rs.EOF");
                // Response.Flush is called whenever BufCnt Mod 10000 is 0, sending buffered output
                // to the browser.
                swAsp.WriteLine(" if (BufCnt Mod 10000)=0 Then");
                swAsp.WriteLine("   Response.Flush");
                swAsp.WriteLine(" End if ");
                swAsp.WriteLine("   Response.write(\" <option> \")");
                swAsp.WriteLine("   Response.write(Rs.fields(\"TABLE_NAME\"))");
                swAsp.WriteLine("   Rs.MoveNext");
                swAsp.WriteLine("loop");
                swAsp.WriteLine("Rs.close");
                swAsp.WriteLine("Set Rs=Nothing");
                swAsp.WriteLine("%>");
                swAsp.WriteLine("</select>");
                swAsp.WriteLine("</td></tr>");
                swAsp.WriteLine("<tr  ALIGN='left'>");
                swAsp.WriteLine("<td><input type=\"submit\" value=\"Search\"/></td></tr></table>");
                swAsp.WriteLine("<%");
                swAsp.WriteLine("End if 'database error");
                swAsp.WriteLine("%>");
                swAsp.WriteLine("</form>");

                // Client script: when the end date is changed to a day before the start date, it
                // is reset to the start date.
                swAsp.WriteLine("<script type=\"text/javascript\">");

                swAsp.WriteLine("var enddt = document.getElementById('endDate');");
                swAsp.WriteLine("var startdt = document.getElementById('startDate');");

                swAsp.WriteLine("function EndDay(e){");
                swAsp.WriteLine("  var stDt =  new Date(startdt.value);");
                swAsp.WriteLine("  var targetDt = new Date(e.target.value);");
                swAsp.WriteLine("  if ( targetDt < stDt ){");
                swAsp.WriteLine("    var new_day = dtToYMD(stDt);");
                swAsp.WriteLine("    e.target.value = new_day;");
                swAsp.WriteLine("  }");
                swAsp.WriteLine("}");

                swAsp.WriteLine("function dtToYMD(date) {");
                swAsp.WriteLine("    var d = date.getDate();");
                swAsp.WriteLine("    var m = date.getMonth() + 1;");
                swAsp.WriteLine("    var y = date.getFullYear();");
                // Pads month and day to two digits. For example, month 3 and day 7 give "y-03-07",
                // the form a date input accepts.
                swAsp.WriteLine("    return '' + y + '-' + (m <= 9 ? '0' + m : m) + '-' + (d <= 9 ? '0' + d : d);");
                swAsp.WriteLine("}");

                // addEvent can be called before its declaration because JavaScript hoists function
                // declarations.
                swAsp.WriteLine("addEvent('input',enddt,EndDay);");
                swAsp.WriteLine("function addEvent(evnt, elem, func) {");
                swAsp.WriteLine("   if (elem.addEventListener)  // W3C DOM");
                swAsp.WriteLine("      elem.addEventListener(evnt,func,false);");
                swAsp.WriteLine("   else if (elem.attachEvent) { // IE DOM");
                swAsp.WriteLine("      elem.attachEvent(\"onChange\", func);");
                swAsp.WriteLine("   }");
                swAsp.WriteLine("   else { // No much to do");
                swAsp.WriteLine("      elem[evnt] = func;");
                swAsp.WriteLine("   }");
                swAsp.WriteLine("}");
                swAsp.WriteLine("</script>");

                //--Write result to web--
                swAsp.WriteLine("");
                // Server-side search. It runs on each request but does nothing until all four date
                // and time fields were posted.
                swAsp.WriteLine("<%");
                swAsp.WriteLine("Dim startDt,startTm,endDt,endTm,tbName");
                swAsp.WriteLine("startDt = Request.Form(\"startDate\")");
                swAsp.WriteLine("startTm = Request.Form(\"startTime\")");
                swAsp.WriteLine("endDt = Request.Form(\"endDate\")");
                swAsp.WriteLine("endTm = Request.Form(\"endTime\")");
                swAsp.WriteLine("tbName = Request.Form(\"tableName\")");
                // Single quotes are doubled for use inside SQL string literals. The table name
                // gets two forms: tbValue with doubled quotes for comparison, and tbIdent in
                // brackets with "]" doubled. For example, a]b becomes [a]]b].
                swAsp.WriteLine("startDt = Replace(startDt, \"'\", \"''\")");
                swAsp.WriteLine("startTm = Replace(startTm, \"'\", \"''\")");
                swAsp.WriteLine("endDt = Replace(endDt, \"'\", \"''\")");
                swAsp.WriteLine("endTm = Replace(endTm, \"'\", \"''\")");
                swAsp.WriteLine("Dim tbValue, tbIdent");
                swAsp.WriteLine("tbValue = Replace(tbName, \"'\", \"''\")");
                swAsp.WriteLine("tbIdent = \"[\" & Replace(tbName, \"]\", \"]]\") & \"]\"");
                swAsp.WriteLine("");
                // Any empty field ends the If chain with nothing written, which is what happens on
                // the first GET of the page.
                swAsp.WriteLine("if startDt = Empty  Then");
                swAsp.WriteLine("  'Response.Write(\"<br> startDt = Nothing\")");
                swAsp.WriteLine("ElseIf startTm = Empty  Then");
                swAsp.WriteLine("  'Response.Write(\"<br> startTm = Nothing\")");
                swAsp.WriteLine("ElseIf endDt = Empty Then");
                swAsp.WriteLine("  'Response.Write(\"<br> endDt = Nothing\")");
                swAsp.WriteLine("ElseIf endTm = Empty  Then");
                swAsp.WriteLine("  'Response.Write(\"<br> endTm = Nothing\")");
                swAsp.WriteLine("Else");
                swAsp.WriteLine("  Dim recordCnt");
                // Counts the IndexTable rows for the chosen table. The count sizes TitleArr below.
                swAsp.WriteLine("  SQLstr = \"Select CntNum= Count(*) FROM \" + DBName + \".dbo.IndexTable where TableName = '\" + tbValue +\"'\"");
                swAsp.WriteLine("  Set Rs=Server.CreateObject(\"ADODB.recordset\")");
                swAsp.WriteLine("  RS.open SQLstr,OBJConn");
                swAsp.WriteLine("  recordCnt = Rs(\"CntNum\")");
                swAsp.WriteLine("  Rs.close");
                swAsp.WriteLine("  Set Rs=Nothing");
                swAsp.WriteLine("");
                swAsp.WriteLine("'----Write to file---'");
                swAsp.WriteLine("Dim fileName, fso, fw");
                swAsp.WriteLine("fileName= DBName & \".csv\"");
                swAsp.WriteLine("Set fso=Server.CreateObject(\"Scripting.FileSystemObject\")");
                // The CSV is created, or overwritten, beside the page as DBName.csv. This is the
                // file that the C# code creates empty with an added write rule.
                swAsp.WriteLine("Set fw=fso.CreateTextFile(Server.MapPath(fileName),true)");
                swAsp.WriteLine("");
                swAsp.WriteLine("  SQLstr = \"Select * FROM \" + DBName + \".dbo.IndexTable where TableName = '\" + tbValue +\"'\"");
                swAsp.WriteLine("  Set Rs=Server.CreateObject(\"ADODB.recordset\")");
                swAsp.WriteLine("  RS.open SQLstr,OBJConn");
                swAsp.WriteLine("  BufCnt=0");
                swAsp.WriteLine("  Dim TitleArr()");
                // ReDim with recordCnt - 1 gives recordCnt slots. For example, 3 index rows give
                // TitleArr(0..2).
                swAsp.WriteLine("  ReDim TitleArr(recordCnt - 1)");
                // The header row is Index, Time, then each column's Description. TitleArr keeps
                // each ColumnName in the same order, so data cells line up under their headers.
                swAsp.WriteLine("  if recordCnt > 0 Then");
                swAsp.WriteLine("    Response.Write(\"<table>\")");
                swAsp.WriteLine("    Response.Write(\"<tr>\")");
                swAsp.WriteLine("    Response.Write(\"<th>Index</th>\")");
                swAsp.WriteLine("    Response.Write(\"<th>Time</th>\")");
                swAsp.WriteLine("    fw.Write(\"Index,Time\")");
                swAsp.WriteLine("    do until Rs.EOF");
                swAsp.WriteLine("     if (BufCnt Mod 10000)=0 Then");
                swAsp.WriteLine("       Response.Flush");
                swAsp.WriteLine("     End if");
                swAsp.WriteLine("     TitleArr(BufCnt) = Rs.Fields(\"ColumnName\")");
                swAsp.WriteLine("     Response.Write(\"<th>\" & CStr(Rs.Fields(\"Description\")) & \"</th>\")");
                swAsp.WriteLine("     fw.Write(\", \" & CStr(Rs.Fields(\"Description\")))");
                swAsp.WriteLine("     Rs.MoveNext");
                swAsp.WriteLine("     BufCnt= BufCnt+1");
                swAsp.WriteLine("    loop");
                swAsp.WriteLine("    Response.Write(\"</tr>\")");
                swAsp.WriteLine("    fw.WriteLine(\"\")");
                swAsp.WriteLine("  End if");
                swAsp.WriteLine("  Rs.close");
                swAsp.WriteLine("  Set Rs=Nothing");

                swAsp.WriteLine("");
                // Selects the rows whose Time lies between the combined start and end values. For
                // example, a start of D and 00:00:00 gives the literal 'D 00:00:00'.
                swAsp.WriteLine("  SQLstr = \"Select * FROM \" + DBName + \".dbo.\" + tbIdent + \" where Time BETWEEN '\" + startDt +\" \"+startTm+ \"' AND '\" + endDt +\" \"+endTm+\"'\"");
                swAsp.WriteLine("  Set Rs=Server.CreateObject(\"ADODB.recordset\")");
                swAsp.WriteLine("  RS.open SQLstr,OBJConn");
                swAsp.WriteLine("  BufCnt=0");
                swAsp.WriteLine("  do until Rs.EOF");
                swAsp.WriteLine("   if (BufCnt Mod 10000)=0 Then");
                swAsp.WriteLine("     Response.Flush");
                swAsp.WriteLine("   End if");
                swAsp.WriteLine("   Response.Write(\"<tr  ALIGN='center'>\")");
                swAsp.WriteLine("   Response.Write(\"<td>\" & Cstr(Rs.fields(\"IndexID\")) & \"</td>\")");
                swAsp.WriteLine("   Response.Write(\"<td>\" & CStr(Rs.fields(\"Time\")) & \"</td>\")");
                swAsp.WriteLine("   fw.Write(Cstr(Rs.fields(\"IndexID\")) & \", \" & CStr(Rs.fields(\"Time\")))");
                // Reads each data row's values by the ColumnName kept in TitleArr, in header
                // order, and writes them to the page and to the CSV.
                swAsp.WriteLine("   For Each title In TitleArr");
                swAsp.WriteLine("    Response.Write(\"<td>\" & CStr(Rs.fields(title)) & \"</td>\")");
                swAsp.WriteLine("    fw.Write(\", \" & CStr(Rs.fields(title)))");
                swAsp.WriteLine("   Next");
                swAsp.WriteLine("   Response.Write(\"</tr>\")");
                swAsp.WriteLine("   fw.WriteLine(\"\")");
                swAsp.WriteLine("   Rs.MoveNext");
                swAsp.WriteLine("   BufCnt= BufCnt + 1");
                swAsp.WriteLine("  loop");
                swAsp.WriteLine("  Rs.close");
                // The CSV ends with a "Total Record = n" line, where n is the number of data rows
                // written.
                swAsp.WriteLine("  fw.WriteLine(\"Total Record = \" + CStr(BufCnt))");
                swAsp.WriteLine("  '---Close FileSystemObject");
                swAsp.WriteLine("  fw.close");
                swAsp.WriteLine("  Set fw=nothing");
                swAsp.WriteLine("  Set fso=nothing");
                swAsp.WriteLine("");
                // The "Save file" button posts the CSV's mapped path to SaveFile.asp in the hidden
                // txtPath field.
                swAsp.WriteLine("  Response.Write(\"<form action='SaveFile.asp'  method='Post'>\")");
                swAsp.WriteLine("  Response.Write(\"<input type='hidden' name='txtPath' value='\" & Server.MapPath(fileName) & \"'>\")");
                swAsp.WriteLine("  Response.Write(\"<p><input type='submit' value='Save file'>&nbsp;&nbsp;&nbsp;&nbsp;\")");
                swAsp.WriteLine("");
                swAsp.WriteLine("  Response.Write(\"<p>Total Record = \"+ CStr(BufCnt)+  \"</p>\")");
                swAsp.WriteLine("  Response.Write(\"</form>\")");
                swAsp.WriteLine("  Response.Write(\"</table>\")");
                swAsp.WriteLine("End if");
                swAsp.WriteLine("OBJConn.close");
                swAsp.WriteLine("Set Rs=Nothing");
                swAsp.WriteLine("Set OBJConn=Nothing");
                swAsp.WriteLine("%>");
                swAsp.WriteLine("</body>");
                swAsp.WriteLine("</html>");
                swAsp.WriteLine("<%");
                swAsp.WriteLine("End if 'SQL connect error");
                swAsp.WriteLine("%>");
                swAsp.Close();

                // SaveFile.asp sends the posted CSV as a download. It normalizes the path and
                // accepts it only if its folder equals SaveFile.asp's own folder (StrComp mode 1
                // compares as text) and its extension is csv. Any other path is blanked and
                // reported as missing.
                sPath = wwwRootPath + "SaveFile.asp";
                swAsp = new System.IO.StreamWriter(sPath, false, System.Text.Encoding.UTF8);
                swAsp.WriteLine("<% @language=VBScript %>");
                swAsp.WriteLine("<%Response.Buffer=True %>");
                swAsp.WriteLine("<%");
                swAsp.WriteLine("Dim filename");
                swAsp.WriteLine("filename = Request.Form(\"txtPath\")");
                swAsp.WriteLine("Set fso = Server.CreateObject(\"Scripting.FileSystemObject\")");
                swAsp.WriteLine("filename = fso.GetAbsolutePathName(filename)");
                swAsp.WriteLine("If StrComp(fso.GetParentFolderName(filename), fso.GetParentFolderName(Server.MapPath(\"SaveFile.asp\")), 1) <> 0 Or LCase(fso.GetExtensionName(filename)) <> \"csv\" Then");
                swAsp.WriteLine("    filename = \"\"");
                swAsp.WriteLine("End If");
                swAsp.WriteLine("");
                swAsp.WriteLine("If filename <> \"\" And fso.FileExists(filename) Then");
                swAsp.WriteLine("    Set objFile = fso.GetFile(filename)");
                swAsp.WriteLine("    Response.Clear");
                swAsp.WriteLine("");
                swAsp.WriteLine("    Response.AddHeader \"Content-Disposition\", \"attachment; filename=\" & objFile.Name");
                swAsp.WriteLine("    Response.AddHeader \"Content-Length\", objFile.Size");
                swAsp.WriteLine("    Response.ContentType = \"application/octet-stream\"");
                swAsp.WriteLine("");
                swAsp.WriteLine("    Set objStream = Server.CreateObject(\"ADODB.Stream\")");
                swAsp.WriteLine("    objStream.Open");
                // Type 1 puts the ADODB.Stream in binary mode, so Read returns bytes for
                // BinaryWrite.
                swAsp.WriteLine("    objStream.Type = 1");
                swAsp.WriteLine("    Response.CharSet = \"UTF-8\"");
                swAsp.WriteLine("    objStream.LoadFromFile(filename)");
                swAsp.WriteLine("");
                swAsp.WriteLine("    Dim offset,BufferSize,TotalSize");
                swAsp.WriteLine("    Dim strBuff");
                swAsp.WriteLine("    offset = 0");
                // Sends the file in 4096-byte chunks, and the last chunk is cut to the remainder.
                // For example, a 10000-byte file goes out as 4096, 4096 and 1808 bytes.
                swAsp.WriteLine("    BufferSize = 4096");
                swAsp.WriteLine("    TotalSize = objStream.Size");
                swAsp.WriteLine("    do Until  objStream.EOS");
                swAsp.WriteLine("      if TotalSize - offset < BufferSize Then");
                swAsp.WriteLine("        BufferSize = TotalSize-offset");
                swAsp.WriteLine("      End if");
                swAsp.WriteLine("      strBuff = objStream.Read(BufferSize)");
                swAsp.WriteLine("      Response.BinaryWrite strBuff");
                swAsp.WriteLine("      Response.Flush");
                swAsp.WriteLine("      offset = offset + BufferSize");
                swAsp.WriteLine("    Loop");
                swAsp.WriteLine("");
                swAsp.WriteLine("    objStream.Close");
                swAsp.WriteLine("    Set objStream = Nothing");
                swAsp.WriteLine("    Set objFile = Nothing");
                swAsp.WriteLine(" Else");
                swAsp.WriteLine("  Response.Clear");
                swAsp.WriteLine("  Response.Write(\"File Doesn't Exist.\" & filename)");
                swAsp.WriteLine("End If");
                swAsp.WriteLine("Set fso = Nothing");
                swAsp.WriteLine("Response.Clear");
                swAsp.WriteLine("Response.End");
                swAsp.WriteLine("Response.Redirect \"" + this.txtDBName.Text + ".asp\"");
                swAsp.WriteLine("%>");
                swAsp.Close();

                //--Write csv file--
                sPath = wwwRootPath + this.txtDBName.Text + ".csv";
                // Create the file.
                FileStream fs = File.Create(sPath);
                // The CSV is created empty, and a Write allow rule is added to its ACL. The rule
                // goes to the "Users" group unless the current user name contains "Users", in
                // which case it goes to that user.
                FileSecurity fsecm = File.GetAccessControl(sPath);
                if (Environment.UserName.IndexOf("Users") == -1)
                {
                    fsecm.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.Write, AccessControlType.Allow));
                }
                else
                {
                    fsecm.AddAccessRule(new FileSystemAccessRule(Environment.UserName, FileSystemRights.Write, AccessControlType.Allow));
                }

                File.SetAccessControl(sPath, fsecm);
                fs.Close();

                //--Start web bowser and access the result--

                //IE.HTTP	            IE
                //ChromeHTML	        Chrome
                //FirefoxURL	        Firefox
                //safariHTML	        Safari
                //Opera.Protocol.1	    Opera
                RegistryKey RegKey = null;
                // Picks a browser executable. On NT version 6 and later it maps the user's http
                // ProgId to an executable name, and an unlisted ProgId falls back to iexplore.exe.
                // When no user choice exists, the IE.HTTP open command is read instead.
                OperatingSystem os = Environment.OSVersion;
                if (os.Platform == PlatformID.Win32NT && os.Version.Major >= 6)
                {
                    RegKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http\\UserChoice", false);
                    if (RegKey != null)
                    {
                        string progId = RegKey.GetValue("Progid").ToString();
                        switch (progId)
                        {
                            case "IE.HTTP":
                                defaultBrowserPath = "IExplore.exe";
                                break;
                            case "FirefoxURL":
                                defaultBrowserPath = "firefox.exe";
                                break;
                            case "ChromeHTML":
                                defaultBrowserPath = "chrome.exe";
                                break;
                            case "OperaStable":
                                defaultBrowserPath = "opera.exe";
                                break;
                            default:
                                defaultBrowserPath = "iexplore.exe";
                                break;
                        }
                    }
                    else
                    {
                        RegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\IE.HTTP\\shell\\open\\command", false);
                        // The open command is lowercased, quotes are stripped, and the text is cut
                        // just after the last ".exe". For example, "c:\b\x.exe" -- "%1" becomes
                        // c:\b\x.exe -- %1, and then c:\b\x.exe.
                        defaultBrowserPath = RegKey != null ? (RegKey.GetValue("") as string).ToLower().Replace("\"", "") : "IExplore.exe";
                        if (!defaultBrowserPath.EndsWith("exe"))
                            defaultBrowserPath = defaultBrowserPath.Substring(0, defaultBrowserPath.LastIndexOf(".exe") + 4);
                    }
                    if (RegKey != null) RegKey.Close();
                }
                else
                {
                    // Older systems use the HTTP open command under HKCR, trimmed the same way, or
                    // IExplore.exe when that key is missing.
                    RegKey = Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);
                    if (RegKey != null)
                    {
                        defaultBrowserPath = (RegKey.GetValue(null) as string).ToLower().Replace("\"", "");
                        if (!defaultBrowserPath.EndsWith("exe"))
                            defaultBrowserPath = defaultBrowserPath.Substring(0, defaultBrowserPath.LastIndexOf(".exe") + 4);
                        RegKey.Close();
                    }
                    else
                    {
                        defaultBrowserPath = "IExplore.exe";
                    }
                }

                // Opens the generated page over HTTP on the local machine, so the web server runs
                // the ASP code and the browser does not just open the file.
                System.Diagnostics.Process.Start(defaultBrowserPath, "http://127.0.0.1/" + this.txtDBName.Text + ".asp");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        private void btCopy_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// F1 help opens the same HelpForm as the Help button.
        /// </summary>
        private void ProcedureMainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            btHelp_Click(sender, hlpevent);
        }

        /// <summary>
        /// Shows a new modeless HelpForm each time, so repeated clicks open several windows.
        /// </summary>
        private void btHelp_Click(object sender, EventArgs e)
        {
            HelpForm helpForm = new HelpForm();
            helpForm.Show();
        }

        /// <summary>
        /// The caption bar's help button opens the PDF manual through helpEvnt. The CancelEventArgs
        /// is left uncancelled.
        /// </summary>
        private void ProcedureMainForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            helpEvnt();
        }

        /// <summary>
        /// Opens the user manual at a fixed page. The manual is in a "Manual" folder next to the
        /// startup folder, and the file is chosen by whether the Language setting names
        /// "Traditional Chinese.ini". The PDF reader executable is tried first with an open-action
        /// argument. If Start throws, the path with a "#page=" fragment is passed to the browser
        /// found by the web test, or to IExplore.exe.
        /// </summary>
        private void helpEvnt()
        {
            string manualPath = Directory.GetParent(Application.StartupPath).FullName + "\\Manual";
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            try
            {
                if (_config.GetSetting("Language").IndexOf("Traditional Chinese.ini") > -1)
                {
                    manualPath = manualPath + "\\eLogger_UserManual_cht.pdf";
                    proc.StartInfo.Arguments = "/A \"page=43=OpenActions\" \"" + manualPath + "\"";
                }
                else
                {
                    manualPath = manualPath + "\\eLogger_UserManual_En.pdf";
                    proc.StartInfo.Arguments = "/A \"page=45=OpenActions\" \"" + manualPath + "\"";
                }
                proc.StartInfo.FileName = "AcroRd32.exe";
                proc.Start();
            }
            catch (Exception)
            {
                // manualPath already ends in the PDF file name here, so the fragment is appended
                // to the full file path.
                if (_config.GetSetting("Language").IndexOf("Traditional Chinese.ini") > -1)
                {
                    manualPath = manualPath + "#page=43";
                    proc.StartInfo.Arguments = manualPath;
                }
                else
                {
                    manualPath = manualPath + "#page=45";
                    proc.StartInfo.Arguments = manualPath;
                }
                if (defaultBrowserPath != "")
                {
                    proc.StartInfo.FileName = defaultBrowserPath;
                }
                else
                {
                    proc.StartInfo.FileName = "IExplore.exe";
                }
                proc.Start();
            }
        }

        /// <summary>
        /// Writes all five connection settings at once and saves. These are the same keys the
        /// per-field change handlers write, and "Enable" is not touched.
        /// </summary>
        private void btSetSetting_Click(object sender, EventArgs e)
        {
            _project.SetProcedure("ServerIP", this.txtServerIP.Text);
            _project.SetProcedure("ScanInterval", txtScanInter.Value.AsString);
            _project.SetProcedure("Name", this.txtDBName.Text);
            _project.SetProcedure("UserID", this.txtUserID.Text);
            _project.SetProcedure("UserPwd", Security.Encrypt(this.txtUserPwd.Text));
            _project.Save();
        }
    }
}
