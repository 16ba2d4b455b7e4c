/*
 * Checks the import window's visible behaviour by opening it through Ui, reaching its private
 * fields and controls by reflection and answering its message boxes. Every test in the "window"
 * collection shares the ProgramFolder fixture, so the settings and key file it plants are in place
 * before any form opens, and xUnit runs the collection's tests one at a time rather than in
 * parallel. Titles reads the eight title boxes in a fixed order, the same order the quick-fill
 * label writes them.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ChouJiang.Tests
{
    [Collection("window")]
    public class FormTests
    {
        /// <summary>
        /// Private title text boxes of the form; this order is the order Titles returns and the
        /// asserts compare against.
        /// </summary>
        static readonly string[] Boxes = { "textBox_xueShengBaoMingHao", "textBox_xueShengXingMing", "textBox_shenFenZhengHaoMa", "textBox_xingBie", "textBox_xueDuanBianHao", "textBox_quXianBianHao", "textBox_xueXiaoBianHao", "textBox_xueXiaoMingCheng" };

        static string[] Titles(Form form)
        {
            return Boxes.Select(name => Ui.Get<TextBox>(form, name).Text).ToArray();
        }

        [Fact]
        public void Start_OpensWithVersionInTitleAndBlankColumnTitles()
        {
            using (daoRuPeopleInfoForm form = Ui.Open())
            {
                Assert.Equal("数据批量导入" + GlobalVariables.SharedVariable_softwareVER, form.Text);
                // The connection string must be exactly what the settings file at the program's
                // settings path holds, which the fixture rewrote to point at its own server's
                // port.
                Assert.Equal(new CALBEVIK_JSON_SETTINGS().LOAD_SETTINGS_FROM_JSON(GlobalVariables.getSettingPath()).SETTINGS_DATABASE, Ui.Get<string>(form, "DATASOURCE_STR"));
                Assert.Contains("server = 127.0.0.1", Ui.Get<string>(form, "DATASOURCE_STR"));
                // A fresh window starts with all eight titles empty.
                Assert.All(Titles(form), title => Assert.Equal("", title));
            }
        }

        [Fact]
        public void QuickFillLabel_FillsThenClearsTitles()
        {
            using (daoRuPeopleInfoForm form = Ui.Open())
            {
                Label label = Ui.Get<Label>(form, "label_QuickInput");
                // The label toggles: the first click fills each title with its column name, the
                // second empties them all.
                Ui.Raise(label, "OnClick", EventArgs.Empty);
                Assert.Equal(new[] { "学生报名号", "学生姓名", "身份证号码", "性别", "学段编号", "区县编号", "学校编号", "学校名称" }, Titles(form));
                Ui.Raise(label, "OnClick", EventArgs.Empty);
                Assert.All(Titles(form), title => Assert.Equal("", title));
            }
        }

        [Fact]
        public void Licence_RegistrationRefusesEvenWithDecryptableCloudActivation()
        {
            using (daoRuPeopleInfoForm form = Ui.Open())
            {
                // initi_db is called directly by reflection; with no cloud activation set, the
                // code keeps its initial value.
                Ui.Call(form, "initi_db");
                Assert.Equal("非常无法很", Ui.Get<string>(form, "ACTIVATION_CODE"));

                // Builds an activation value the form could decrypt: AES with the UTF-8 bytes of
                // the hash of the software name and local registration code as key and the hash's
                // characters 16 to 31 as IV, stored as Base64.
                string folderHash = new CALBEVIK_MD5().ComputeMD5Hash(GlobalVariables.getSoftwareName() + CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GetLocalRegCode());
                using (Aes aes = Aes.Create())
                using (ICryptoTransform encryptor = aes.CreateEncryptor(Encoding.UTF8.GetBytes(folderHash), Encoding.UTF8.GetBytes(folderHash.Substring(16, 16))))
                {
                    byte[] plain = Encoding.UTF8.GetBytes("ACTIVATION-0001");
                    GlobalVariables.CALBEVIK_YUN_ACTIVATION = Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                }
                try
                {
                    // Even with that value in place, registration leaves the code unchanged.
                    Ui.Call(form, "initi_db");
                    Assert.Equal("非常无法很", Ui.Get<string>(form, "ACTIVATION_CODE"));
                }
                finally
                {
                    // The global is static and seen by later tests in the collection, so it is
                    // reset whatever the asserts do.
                    GlobalVariables.CALBEVIK_YUN_ACTIVATION = "";
                }
            }
        }

        [Fact]
        public void TestData_YesFillsDistinctStudents_NextClickClears_ThenFillsAgain_NoLeavesEmpty()
        {
            using (daoRuPeopleInfoForm form = Ui.Open())
            {
                Button button = Ui.Get<Button>(form, "button_produceData");
                DataGridView grid = Ui.Get<DataGridView>(form, "dataGridView1");

                // Answering No to the form's question leaves the grid with no rows.
                Ui.Answer(DialogResult.No, button.PerformClick);
                Assert.Equal(0, grid.Rows.Count);

                Ui.Answer(DialogResult.Yes, button.PerformClick);
                DataTable dt = (DataTable)grid.DataSource;
                // Yes binds a table of 1314 generated students and fills the first title with its
                // column name.
                Assert.Equal(1314, dt.Rows.Count);
                Assert.Equal("学生报名号", Titles(form)[0]);
                string[] numbers = dt.Rows.Cast<DataRow>().Select(row => (string)row["学生报名号"]).ToArray();
                string[] ids = dt.Rows.Cast<DataRow>().Select(row => (string)row["身份证号码"]).ToArray();
                // Sign-up numbers are 11 digits and ID numbers 18 characters starting 6503131, and
                // neither repeats within the table.
                Assert.All(numbers, number => Assert.Matches("^[0-9]{11}$", number));
                Assert.All(ids, id => Assert.Matches("^6503131[0-9]{11}$", id));
                Assert.Equal(1314, numbers.Distinct().Count());
                Assert.Equal(1314, ids.Distinct().Count());

                // With data present the click asks nothing: it is not wrapped in Answer, so a
                // message box would block here; it empties the same table in place and clears the
                // titles.
                button.PerformClick();
                Assert.Equal(0, dt.Rows.Count);
                Assert.All(Titles(form), title => Assert.Equal("", title));

                // From empty, the click asks exactly once more, and Yes fills a new 1314-row
                // table.
                Assert.Single(Ui.Answer(DialogResult.Yes, button.PerformClick));
                Assert.Equal(1314, ((DataTable)grid.DataSource).Rows.Count);
            }
        }

        [Fact]
        public void Close_ByButtonAndByEscape()
        {
            // No using block: each close path must dispose the form itself, which the IsDisposed
            // checks prove.
            daoRuPeopleInfoForm form = Ui.Open();
            Ui.Get<Button>(form, "button_close").PerformClick();
            Assert.True(form.IsDisposed);

            form = Ui.Open();
            // Raise looks up Control.OnKeyDown, but reflection's Invoke dispatches virtually, so
            // the form's key handling runs as for a real Escape press.
            Ui.Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Assert.True(form.IsDisposed);
        }
    }
}
