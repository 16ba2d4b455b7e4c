/*
 * Checks that loading an Excel workbook into the import window binds dataGridView1 to a table. The
 * table's columns must come from the sheet's title row, with three data rows as strings.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ChouJiang.Tests
{
    /// <summary>
    /// xUnit runs tests that share a collection one at a time, so tests marked "window" never open
    /// forms in parallel.
    /// </summary>
    [Collection("window")]
    public class ExcelTests
    {
        [Fact]
        public void OpenExcel_FirstSheetFillsGridUnderItsTitles()
        {
            using (daoRuPeopleInfoForm form = Ui.Open())
            {
                // The loader is non-public, so it is reached by reflection. Renaming it makes
                // GetMethod return null and the test fail at run time.
                form.GetType().GetMethod("GetDataFromExcelWithAppointSheetName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(form, new object[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "students.xls") });

                DataTable dt = (DataTable)Ui.Get<DataGridView>(form, "dataGridView1").DataSource;
                Assert.Equal(new[] { "学生报名号", "学生姓名", "身份证号码", "性别", "学段编号", "区县编号", "学校编号", "学校名称" }, dt.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
                Assert.Equal(3, dt.Rows.Count);
                // Rows[1] is the second data row. Every cell is compared as a string, so
                // numeric-looking values must load as text.
                Assert.Equal(new object[] { "13800000002", "李四", "650313120100000002", "女", "187", "1099", "2390", "中顶商通民办学校" }, dt.Rows[1].ItemArray);
            }
        }
    }
}
