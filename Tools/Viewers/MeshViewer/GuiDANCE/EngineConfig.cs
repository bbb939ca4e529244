/*
 * Holds resource locations as a typed DataSet with one table, FilePath, whose src and type columns
 * map to XML attributes, so ReadXml and WriteXml treat each location as a single FilePath element
 * carrying src and type attributes. The table overrides GetRowType and NewRowFromBuilder so that
 * every row it creates is a FilePathRow, whose properties cast the cells to string. Enumerating
 * the table walks its Rows collection.
 */
using System.Collections;
using System.Data;

namespace Engine.GuiDANCE.Configuration
{
    /// <summary>
    /// The engine's settings as ViewerConfig.xml holds them: one FilePath row for each resource location,
    /// with its path (src) and its type (Folder or ZipFile).
    /// </summary>
    public class EngineConfig : DataSet
    {
        public EngineConfig()
        {
            DataSetName = "EngineConfig";
            FilePath = new FilePathDataTable();
            Tables.Add(FilePath);
        }

        public FilePathDataTable FilePath { get; private set; }

        public class FilePathDataTable : DataTable, IEnumerable
        {
            public FilePathDataTable()
                : base("FilePath")
            {
                Columns.Add("src", typeof(string)).ColumnMapping = MappingType.Attribute;
                Columns.Add("type", typeof(string)).ColumnMapping = MappingType.Attribute;
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override System.Type GetRowType()
            {
                return typeof(FilePathRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FilePathRow(builder);
            }
        }

        public class FilePathRow : DataRow
        {
            internal FilePathRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// A DBNull cell, such as one read from an element without this attribute, makes the
            /// string cast throw InvalidCastException.
            /// </summary>
            public string src { get { return (string)this["src"]; } }

            public string type { get { return (string)this["type"]; } }
        }
    }
}
