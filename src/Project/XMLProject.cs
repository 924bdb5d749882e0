/*
 * Loads the project XML into memory and edits it in place; nothing reaches disk until Save writes
 * the whole document back to its path. ProcedureInstall must run first, because it picks the
 * procedure that the table and column methods work on. The caller sets TableKey, and also
 * ColumnKey for columns. The add and remove methods keep the TableNum and ColumnNum attributes
 * equal to the number of child elements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Project
{
    /// <summary>
    /// The logger's XML project file: its tags and its procedures. A procedure holds its settings as
    /// attributes and its tables as elements Table0..TableN-1, each with columns Column0..ColumnM-1.
    /// </summary>
    public class XMLProject
    {
        #region "Property"

        private readonly string _path;
        private readonly XDocument _doc;
        /// <summary>
        /// Null until ProcedureInstall runs. Before that, GetProcedure gives "" and TableNum gives
        /// 0, while the other procedure, table and column methods throw.
        /// </summary>
        private XElement _procedure;

        /// <summary>
        /// These hold element names such as "Table2". No method here updates them, so after a
        /// removal they name the element that moved into that place, or nothing if the removed one
        /// was last.
        /// </summary>
        public string TableKey { get; set; }
        public string ColumnKey { get; set; }

        public int TableNum
        {
            get { return ToInt(GetProcedure("TableNum")); }
        }

        public int ColumnNum
        {
            get { return ToInt(GetTable("ColumnNum")); }
        }

        #endregion

        public XMLProject(string path)
        {
            _path = path;
            _doc = XDocument.Load(path);
        }

        public void Save()
        {
            _doc.Save(_path);
        }

        #region "Procedure"

        /// <summary>
        /// Adds the procedure when the file lacks it and makes it the current one; true when it was added.
        /// </summary>
        public bool ProcedureInstall(string key, string name)
        {
            XElement procedures = Child(_doc.Root, "Procedures");
            _procedure = procedures.Element(key);
            if (_procedure != null) return false;
            // The key becomes the element name, so it must be a valid XML name or XElement throws.
            _procedure = new XElement(key, new XAttribute("Title", name), new XAttribute("TableNum", 0));
            procedures.Add(_procedure);
            return true;
        }

        public string GetProcedure(string name)
        {
            return Get(_procedure, name);
        }

        public void SetProcedure(string name, string value)
        {
            _procedure.SetAttributeValue(name, value);
        }

        #endregion

        #region "Table"

        public string GetTable(string name)
        {
            return Get(_procedure.Element(TableKey), name);
        }

        public void SetTable(string name, string value)
        {
            _procedure.Element(TableKey).SetAttributeValue(name, value);
        }

        public bool TableAdd(string name)
        {
            // Names are unique among all children of the procedure. The new table takes the next
            // index: with TableNum 2 it is Table2, and TableNum becomes 3.
            if (_procedure.Elements().Any(t => Get(t, "Name") == name)) return false;
            _procedure.Add(new XElement("Table" + TableNum, new XAttribute("Name", name), new XAttribute("ColumnNum", 0)));
            SetProcedure("TableNum", (TableNum + 1).ToString());
            return true;
        }

        /// <summary>
        /// Removes the current table; the tables after it move up one key.
        /// </summary>
        public void TableRemove()
        {
            Remove(_procedure, TableKey, "Table", "TableNum");
        }

        #endregion

        #region "Column"

        public string GetColumn(string name)
        {
            return Get(_procedure.Element(TableKey).Element(ColumnKey), name);
        }

        public void SetColumn(string name, string value)
        {
            _procedure.Element(TableKey).Element(ColumnKey).SetAttributeValue(name, value);
        }

        public bool ColumnAdd(string columnName, string tagName, string tagType)
        {
            XElement table = _procedure.Element(TableKey);
            // Refused when the column name is taken, or when the same tag name with the same tag
            // type is already a column. The same tag name under another type is accepted.
            if (table.Elements().Any(c => Get(c, "ColumnName") == columnName || (Get(c, "TagName") == tagName && Get(c, "TagType") == tagType))) return false;
            table.Add(new XElement("Column" + ColumnNum, new XAttribute("ColumnName", columnName),
                new XAttribute("TagName", tagName), new XAttribute("TagType", tagType)));
            SetTable("ColumnNum", (ColumnNum + 1).ToString());
            return true;
        }

        /// <summary>
        /// Removes the current column of the current table; the columns after it move up one key.
        /// </summary>
        public void ColumnRemove()
        {
            Remove(_procedure.Element(TableKey), ColumnKey, "Column", "ColumnNum");
        }

        #endregion

        #region "Tag"

        /// <summary>
        /// The project's tags of one type: HoldingRegister, InputRegister, CoilStatus or InputStatus.
        /// </summary>
        public List<TagPropertyList> GetTagList(string type)
        {
            List<TagPropertyList> list = new List<TagPropertyList>();
            // Only children of Tags whose element name equals the type are read. A missing
            // attribute reads as "", and a missing AddressPointer reads as 0.
            foreach (XElement tag in Child(_doc.Root, "Tags").Elements(type))
            {
                TagPropertyList tl = new TagPropertyList();
                tl.tagKey = Get(tag, "Key");
                tl.Name = Get(tag, "Name");
                tl.AddressPointer = ToInt(Get(tag, "AddressPointer"));
                tl.Description = Get(tag, "Description");
                tl.Unit = Get(tag, "Unit");
                list.Add(tl);
            }
            return list;
        }

        public void SetTag(string tagKey, string name, string value)
        {
            // Searches tags of every type. First throws InvalidOperationException when no tag has
            // the key.
            Child(_doc.Root, "Tags").Elements().First(t => Get(t, "Key") == tagKey).SetAttributeValue(name, value);
        }

        #endregion

        #region "Helper"

        private static string Get(XElement element, string name)
        {
            // A null element and an absent attribute both read as "", so callers can chain Element
            // lookups that may miss.
            XAttribute attribute = element == null ? null : element.Attribute(name);
            return attribute == null ? "" : attribute.Value;
        }

        private static int ToInt(string value)
        {
            // Text that is not an integer throws FormatException.
            return value == "" ? 0 : int.Parse(value);
        }

        private static XElement Child(XElement parent, string name)
        {
            XElement child = parent.Element(name);
            if (child == null)
            {
                child = new XElement(name);
                parent.Add(child);
            }
            return child;
        }

        private static void Remove(XElement parent, string key, string prefix, string countName)
        {
            // The count is read before the removal. Example: with count 4 and key Table1, it
            // removes Table1, renames Table2 to Table1 and Table3 to Table2, then sets the count
            // to 3.
            int count = ToInt(Get(parent, countName));
            parent.Element(key).Remove();
            for (int i = int.Parse(key.Substring(prefix.Length)) + 1; i < count; i++)
            {
                parent.Element(prefix + i).Name = prefix + (i - 1);
            }
            parent.SetAttributeValue(countName, count - 1);
        }

        #endregion
    }
}
