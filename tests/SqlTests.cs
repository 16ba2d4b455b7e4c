/*
 * Checks the import and delete buttons against the database the ProgramFolder fixture serves,
 * reading results straight from its SQLite file through folder.Sql. xUnit builds a new instance
 * for each test, so the constructor empties both tables before every test and no test sees
 * another's rows. Each test opens a form, generates the 1314 test students where it needs them,
 * then clicks the form's buttons inside Ui.Answer and compares the message box texts and table
 * contents.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ChouJiang.Tests
{
    /// <summary>Import and delete, through the SQL Server stand-in.</summary>
    [Collection("window")]
    public class SqlTests
    {
        const string People = "choujiang_people100888";
        readonly ProgramFolder folder;

        public SqlTests(ProgramFolder folder)
        {
            this.folder = folder;
            folder.Sql("delete from " + People + "; delete from choujiang_values100888;");
        }

        long Count()
        {
            // SQLite returns count(*) as a 64-bit integer, hence the long cast and the L literals
            // in the asserts.
            return (long)folder.Sql("select count(*) from " + People);
        }

        static DataTable GenerateTestData(daoRuPeopleInfoForm form)
        {
            // Answers Yes to the generation prompt, then takes the form's private dt field, the
            // table the import reads.
            Ui.Answer(DialogResult.Yes, Ui.Get<Button>(form, "button_produceData").PerformClick);
            return Ui.Get<DataTable>(form, "dt");
        }

        [Fact]
        public void Import_InsertsRowsInTheirColumns_RepeatsFail_BlankTitleRefused()
        {
            using (daoRuPeopleInfoForm form = Ui.Open())
            {
                DataTable dt = GenerateTestData(form);
                Button import = Ui.Get<Button>(form, "button_save");
                TextBox title = Ui.Get<TextBox>(form, "textBox_xueShengBaoMingHao");

                // A title of only a space counts as blank: the import stops with one message and
                // writes nothing.
                title.Text = " ";
                Assert.Equal(new[] { "关键信息不能为空！" }, Ui.Answer(DialogResult.OK, import.PerformClick));
                Assert.Equal(0, Count());
                // A title that names no column of the table makes every row fail; FindLast picks
                // the summary from whatever other boxes the failure shows.
                title.Text = "报名号";
                Assert.Equal("总共【1314】条数据，已经成功导入【0】条数据。有【1314】条数据未导入，可能是身份证号码重复或其它原因！", Ui.Answer(DialogResult.OK, import.PerformClick).FindLast(text => text.StartsWith("总共")));
                Assert.Equal(0, Count());
                title.Text = "学生报名号";

                // With the right title all 1314 rows go in and the summary is the first box shown.
                Assert.Equal("总共【1314】条数据，已经成功导入【1314】条数据。", Ui.Answer(DialogResult.OK, import.PerformClick)[0]);
                Assert.Equal(1314L, Count());
                DataRow student = dt.Rows[7];
                // The ID number is stored in choujiang_people_contact1, so it locates student 7's
                // row to check each mapped column; school name and markPlanState are checked
                // against set values.
                string id = (string)student["身份证号码"];
                Assert.Equal(student["学生报名号"], folder.Sql("select choujiang_people_signUpNumber from " + People + " where choujiang_people_contact1 = @p0", id));
                Assert.Equal(student["学生姓名"], folder.Sql("select choujiang_people_name from " + People + " where choujiang_people_contact1 = @p0", id));
                Assert.Equal(student["性别"], folder.Sql("select choujiang_people_sex from " + People + " where choujiang_people_contact1 = @p0", id));
                Assert.Equal("中顶商通民办学校", folder.Sql("select choujiang_people_schoolName from " + People + " where choujiang_people_contact1 = @p0", id));
                Assert.Equal("谢谢参与", folder.Sql("select choujiang_people_markPlanState from " + People + " where choujiang_people_contact1 = @p0", id));

                // A batch with one failing insert imports none of its rows, as the message counts.
                folder.Sql("delete from " + People + " where choujiang_people_contact1 = @p0", id);
                string closing = Ui.Answer(DialogResult.OK, import.PerformClick).FindLast(text => text.StartsWith("总共"));
                Assert.Equal("总共【1314】条数据，已经成功导入【0】条数据。有【1314】条数据未导入，可能是身份证号码重复或其它原因！", closing);
                // The row deleted before the repeat is not put back, so 1313 remain.
                Assert.Equal(1313L, Count());
            }
        }

        [Fact]
        public void Import_GivesPlanCodeOfValidValuesRowToItsPerson()
        {
            using (daoRuPeopleInfoForm form = Ui.Open())
            {
                DataTable dt = GenerateTestData(form);
                // The fixture planted this key file; its text is the key the form's private
                // Encrypt takes.
                string keyFile = System.IO.Path.Combine(Application.StartupPath, "logs", "bin");
                string key = System.IO.File.ReadAllText(keyFile);
                MethodInfo encrypt = form.GetType().GetMethod("Encrypt", BindingFlags.NonPublic | BindingFlags.Instance);
                // sm4 runs the form's own Encrypt, so the values row is written as the import
                // reads it, as the PLAN-0001 result shows.
                Func<object, string> sm4 = text => (string)encrypt.Invoke(form, new object[] { text, key });
                DataRow first = dt.Rows[0];
                // One values row, with invalid set to 1, holds the first student's encrypted name,
                // ID number and plan code.
                folder.Sql("insert into choujiang_values100888 (choujiang_values_userName, choujiang_values_userPwd, choujiang_values_other, choujiang_values_invalid) values (@p0, @p1, @p2, 1)",
                    sm4(first["学生姓名"]), sm4(first["身份证号码"]), sm4("PLAN-0001"));

                Button import = Ui.Get<Button>(form, "button_save");
                Ui.Answer(DialogResult.OK, import.PerformClick);

                // Only the matched student takes the stored plan code; the others get a 25-digit
                // code.
                Assert.Equal("PLAN-0001", folder.Sql("select choujiang_people_planCode from " + People + " where choujiang_people_contact1 = @p0", first["身份证号码"]));
                Assert.Matches("^[0-9]{25}$", (string)folder.Sql("select choujiang_people_planCode from " + People + " where choujiang_people_contact1 = @p0", dt.Rows[1]["身份证号码"]));

                // Without the key file the import still ends with its summary, and gives no plan code.
                folder.Sql("delete from " + People);
                // The key file is rewritten in finally, so later tests and the fixture's cleanup
                // find it again.
                System.IO.File.Delete(keyFile);
                try
                {
                    Assert.Equal(new[] { "总共【1314】条数据，已经成功导入【1314】条数据。" }, Ui.Answer(DialogResult.OK, import.PerformClick));
                    // Without the key the values row no longer matches, and the first student too
                    // gets a 25-digit code.
                    Assert.Matches("^[0-9]{25}$", (string)folder.Sql("select choujiang_people_planCode from " + People + " where choujiang_people_contact1 = @p0", first["身份证号码"]));
                }
                finally
                {
                    System.IO.File.WriteAllText(keyFile, key);
                }
            }
        }

        [Fact]
        public void Delete_NeedsTheDaysCode_EmptiesPool_P2testKeepsFirst50()
        {
            // Sixty rows with IDs ID00 to ID59; the two-digit format makes text order match insert
            // order, so max shows which rows survived.
            for (int i = 0; i < 60; i++) { folder.Sql("insert into " + People + " (choujiang_people_contact1) values (@p0)", "ID" + i.ToString("D2")); }
            using (daoRuPeopleInfoForm form = Ui.Open())
            {
                Button delete = Ui.Get<Button>(form, "buttonDATA0");
                TextBox code = Ui.Get<TextBox>(form, "textBoxPWD");

                // Yesterday's date in yyyyMMdd is refused with one box and nothing is deleted.
                code.Text = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                Assert.Equal(new[] { "验证码输入错误！" }, Ui.Answer(DialogResult.Yes, delete.PerformClick));
                Assert.Equal(60L, Count());

                // Today's date is the accepted code.
                code.Text = DateTime.Now.ToString("yyyyMMdd");
                FieldInfo connection = form.GetType().GetField("DATASOURCE_STR", BindingFlags.NonPublic | BindingFlags.Instance);
                // Appending database = P2test to the private connection string sends the form down
                // its P2test path, which keeps 50 rows.
                connection.SetValue(form, connection.GetValue(form) + " database = P2test;");
                Assert.Contains("清空数据成功（前50条测试数据不能删除，请联系软件开发者！）！", Ui.Answer(DialogResult.Yes, delete.PerformClick));
                Assert.Equal(50L, Count());
                // The highest remaining ID is ID49, so the kept rows are ID00 to ID49.
                Assert.Equal("ID49", folder.Sql("select max(choujiang_people_contact1) from " + People));
            }
            // A fresh form reads its connection string from settings again, so the same code now
            // empties the table.
            using (daoRuPeopleInfoForm form = Ui.Open())
            {
                Ui.Get<TextBox>(form, "textBoxPWD").Text = DateTime.Now.ToString("yyyyMMdd");
                Assert.Contains("清空数据成功！", Ui.Answer(DialogResult.Yes, Ui.Get<Button>(form, "buttonDATA0").PerformClick));
                Assert.Equal(0L, Count());
            }
        }
    }
}
