/*
 * Exports a ListView to a legacy .xls workbook with NPOI. If the list is not empty, the user picks
 * a path, the column headers become row 0 and each item becomes the next row, with every cell
 * written as text. Any exception is shown in an error box instead of propagating.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Charge
{
    class Excel
    {
        public static void ExcelExport(ListView lv,string str1)
        {
            try
            {
                if (lv.Items.Count == 0)
                {
                    MessageBox.Show("无保存数据", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Excel 工作簿(*.xls)|*.xls";
                // The default name is the sheet title followed by year, month and day, without
                // zero padding.
                sfd.FileName = string.Format("{0}{1}{2}{3}.xls",str1,DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
                sfd.InitialDirectory = Environment.CurrentDirectory;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // FileMode.Create replaces an existing file, and nothing is written if the
                    // dialog is cancelled.
                    using (Stream stream = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write))
                    {
                        var workbook = new HSSFWorkbook();
                        var sheet = workbook.CreateSheet(str1);
                        var head = sheet.CreateRow(0);

                        for (int i = 0; i < lv.Columns.Count; i++)
                        {
                            head.CreateCell(i, NPOI.SS.UserModel.CellType.String).SetCellValue(lv.Columns[i].Text);
                        }

                        for (int i = 0; i < lv.Items.Count; i++)
                        {
                            // Data rows are shifted down by one because row 0 holds the headers.
                            var row = sheet.CreateRow(i+1);
                            for (int j = 0; j < lv.Columns.Count; j++)
                            {
                                // An item with fewer subitems than there are columns throws here,
                                // and the catch below reports it.
                                row.CreateCell(j, NPOI.SS.UserModel.CellType.String).SetCellValue(lv.Items[i].SubItems[j].Text);
                            }
                        }
                        workbook.Write(stream);
                    }
                    MessageBox.Show("Excel 导出完成", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
