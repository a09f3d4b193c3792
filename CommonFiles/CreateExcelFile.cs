/*
 * Builds the workbook in one pass inside a using block. The workbook part and its Sheets list are
 * created first. Then each table gets a worksheet part, which is registered in Sheets under a
 * rising id and filled row by row through textCell. Every value is written as an inline string, so
 * numbers and dates land in the sheet as text. Disposing the document at the end of the using
 * block writes the package to excelFilename.
 */
using System.Data;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace CommonFiles
{
    /// <summary>
    /// Writes a DataSet to an .xlsx workbook: one sheet per table, named after the table, with a
    /// header row of the column names followed by the rows as text cells.
    /// </summary>
    public static class CreateExcelFile
    {
        /// <summary>
        /// Returns true whenever it finishes; a failure while creating or writing the file comes
        /// out as an exception instead.
        /// </summary>
        public static bool CreateExcelDocument(DataSet ds, string excelFilename)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(excelFilename, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                // Sheet ids start at 1 and go up by one per table, so a set of three tables gets
                // ids 1, 2 and 3.
                uint sheetId = 1;
                foreach (DataTable table in ds.Tables)
                {
                    WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    SheetData sheetData = new SheetData();
                    worksheetPart.Worksheet = new Worksheet(sheetData);
                    sheets.Append(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = sheetId++, Name = table.TableName });

                    Row header = sheetData.AppendChild(new Row());
                    foreach (DataColumn column in table.Columns)
                    {
                        header.Append(textCell(column.ColumnName));
                    }
                    foreach (DataRow dataRow in table.Rows)
                    {
                        Row row = sheetData.AppendChild(new Row());
                        foreach (object value in dataRow.ItemArray)
                        {
                            // A missing value in a DataRow is DBNull, whose ToString gives an
                            // empty cell.
                            row.Append(textCell(value.ToString()));
                        }
                    }
                }
                workbookPart.Workbook.Save();
            }
            return true;
        }

        private static Cell textCell(string text)
        {
            // InlineString keeps the text inside the cell itself, so no shared-string table part
            // has to be built.
            return new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) };
        }
    }
}
