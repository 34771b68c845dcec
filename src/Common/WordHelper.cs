using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Word = Microsoft.Office.Interop.Word;

namespace ZennoRel.Common
{
    /// <summary>
    /// Opens a CRM merge document in Word with the contact's values in its merge fields.
    /// </summary>
    public class WordHelper
    {
        private static readonly Regex mergeFieldPattern = new Regex(@"^\s*MERGEFIELD\s+(?:""([^""]+)""|([^\s\\]+))", RegexOptions.IgnoreCase);

        /// <summary>
        /// Writes the document to a temporary file named after docName, opens it in Word, fills each
        /// merge field from the first row of mergeFields (column names compared without case) and shows Word.
        /// </summary>
        public void MergeDocument(string docName, byte[] docContent, DataTable mergeFields)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string fileName = Path.GetFileName(docName ?? string.Empty);
            if (string.IsNullOrEmpty(fileName))
                fileName = "MergeDocument";
            if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
                fileName += ".doc";
            string path = Path.Combine(folder, fileName);
            File.WriteAllBytes(path, docContent ?? new byte[0]);

            DataRow row = mergeFields != null && mergeFields.Rows.Count > 0 ? mergeFields.Rows[0] : null;
            Word.Application word = new Word.Application();
            Word.Document document = word.Documents.Open(path);
            try
            {
                foreach (Word.Field field in document.Fields)
                {
                    Match match = mergeFieldPattern.Match(field.Code.Text ?? string.Empty);
                    if (!match.Success || row == null)
                        continue;
                    string name = match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value;
                    DataColumn column = FindColumn(row.Table, name);
                    if (column != null)
                        field.Result.Text = row.IsNull(column) ? string.Empty : Convert.ToString(row[column]);
                }
                word.Visible = true;
                document.Activate();
            }
            finally
            {
                Marshal.ReleaseComObject(document);
                Marshal.ReleaseComObject(word);
            }
        }

        private static DataColumn FindColumn(DataTable table, string name)
        {
            foreach (DataColumn column in table.Columns)
            {
                if (string.Equals(column.ColumnName, name, StringComparison.OrdinalIgnoreCase))
                    return column;
            }
            return null;
        }
    }
}
