/*
 * Loads one worksheet of an .xls or .xlsx file into a DataTable of string columns. Column names
 * come from the sheet's first row, and every later row becomes a row of formatted cell text.
 */
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace QuaveDex.Utilities
{
    public class ExcelUtils
    {
        /// <summary>
        /// 读取 .xls 或 .xlsx 的一个工作表：第一行为列名，以下每行为一条数据，单元格为文字
        /// </summary>
        /// <param name="filename">Excel文件</param>
        /// <param name="sheetIndex">工作表序号</param>
        public static DataTable Read(string filename, int sheetIndex)
        {
            IWorkbook workbook;
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                // WorkbookFactory chooses the format from the stream content and loads the whole
                // workbook, so the file can be closed before the sheet is read.
                workbook = WorkbookFactory.Create(fs);
            }
            ISheet sheet = workbook.GetSheetAt(sheetIndex);
            DataFormatter formatter = new DataFormatter();
            DataTable table = new DataTable(sheet.SheetName);
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            if (header == null)
            {
                return table;
            }
            // LastCellNum is one past the last cell index, so a header with cells 0 to 4 gives 5
            // columns. Blank or repeated names become Column plus the index: a second Name at
            // index 2 becomes Column2.
            for (int i = 0; i < header.LastCellNum; i++)
            {
                string name = formatter.FormatCellValue(header.GetCell(i)).Trim();
                if (name == "" || table.Columns.Contains(name))
                {
                    name = "Column" + i;
                }
                table.Columns.Add(name, typeof(string));
            }
            // Missing rows become rows of empty strings, so the table keeps one row per sheet row;
            // cells to the right of the header width are ignored.
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                DataRow dataRow = table.NewRow();
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    dataRow[i] = row == null ? "" : formatter.FormatCellValue(row.GetCell(i));
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }
    }
}
