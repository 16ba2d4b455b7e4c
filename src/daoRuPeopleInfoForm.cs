/*
 * Loads the first worksheet of an Excel file into the grid, maps its columns through eight title
 * text boxes, and inserts every row into the choujiang_people table carrying the CustomerID
 * suffix, in transactions of 500 rows each. The constructor reads the JSON settings to pick a
 * database mode; for modes 2 and 3 it calls initi_db, which works out the activation state and
 * decrypts connection strings from settings files, and it ends the process if activation did not
 * succeed. After an import, initiValues reads a key from a file, decrypts rows of choujiang_values
 * with SM4, and writes plan codes onto matching people rows. Other handlers delete imported rows
 * behind a verification code, generate or clear test rows, and toggle the default column titles.
 * The dt field is shared by loading, generating, clearing and saving, so the grid and the insert
 * loop always work on the same table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Paddings;

namespace ChouJiang
{
    public partial class daoRuPeopleInfoForm : Form
    {
        /// <summary>
        /// Set by the constructor from the database mode setting: true in modes 1 and 2, and in
        /// mode 3 only when SETTINGS_CAN_CONN_YUN is neither "1" nor "2".
        /// </summary>
        private bool openSQL = false;
        /// <summary>
        /// Opened at the start of button_save_Click and closed in both of its branches. initiValues
        /// opens its own local connection instead of reusing this one.
        /// </summary>
        private System.Data.SqlClient.SqlConnection conn;

        /// <summary>
        /// Used only by initi_db, to check whether the hashed settings folder exists.
        /// </summary>
        CALBEVIK_COMMON_CLASS ZCC = new CALBEVIK_COMMON_CLASS();
        private int lineNO = 0;

        /// <summary>
        /// Helper that runs SQL and reports success as a bool, produces the date-based verification
        /// code, per-row identifiers and random test data, and writes log entries.
        /// </summary>
        normemex_class tc = new normemex_class();
        /// <summary>
        /// Connection string for every read and write in this form. In mode 1 it is taken as-is
        /// from the settings file; in modes 2 and 3 initi_db decrypts it; for any other mode it
        /// stays empty.
        /// </summary>
        private string DATASOURCE_STR = "";
        private string DATASOURCE_STR004 = "";
        private string DATASOURCE_STR005 = "";
        /// <summary>
        /// Starts out holding its own name, which marks that initi_db has not run. After initi_db
        /// it holds either the registration text or the failure marker. The constructor exits on
        /// either the initial value or the marker, and the save and delete handlers check its
        /// content for the marker's substrings.
        /// </summary>
        private string ACTIVATION_CODE = "ACTIVATION_CODE";
        normemex_class_calbevik tc_calbevik = new normemex_class_calbevik();

        /// <summary>
        /// Table bound to the grid. It is replaced when an Excel file is loaded or test data is
        /// generated, and button_save_Click iterates its rows, not the grid's.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        string combo_t_str = "";
        /// <summary>
        /// Appended to every table name in the SQL this form builds, so each customer has its own
        /// set of tables.
        /// </summary>
        private string CustomerID = "100888";
        private string defaultfilePath = Application.StartupPath + "\\";

        System.Collections.ArrayList pathFiles = new System.Collections.ArrayList();

        string last_title = "";

        string round_code = "";

        /// <summary>
        /// These four values are copied unchanged into every generated test row.
        /// </summary>
        string xue_duan_bian_hao = "187";
        string qu_xian_bian_hao = "1099";
        string xue_xiao_bian_hao = "2390";
        string xue_xiao_ming_cheng = "中顶商通民办学校";

        /// <summary>
        /// Toggle state for label_QuickInput_Click. True means the next click fills in the default
        /// titles; false means it clears them.
        /// </summary>
        bool QC = true;

        public daoRuPeopleInfoForm()
        {
            InitializeComponent();
            // Keeps the import window above other windows, including the one that opened it.
            TopMost = true;
            // Lets the form see key presses before the focused control does, so Escape reaches
            // DaoRuForm_KeyDown from anywhere in the window.
            this.KeyPreview = true;
            this.Text = this.Text + GlobalVariables.SharedVariable_softwareVER;
            

            //读取Json文档 检查数据类型
            CALBEVIK_JSON_SETTINGS tjs = new CALBEVIK_JSON_SETTINGS();
            // The settings file decides the mode. "1" uses a plain connection string, "2" and "3"
            // go through initi_db, and any other value leaves DATASOURCE_STR empty.
            CALBEVIK_JSON_SETTINGS system_ts = tjs.LOAD_SETTINGS_FROM_JSON(GlobalVariables.getSettingPath());
            if (system_ts.SETTINGS_WHICH_DATABASE == "1")
            {
                this.DATASOURCE_STR = system_ts.SETTINGS_DATABASE;
                this.openSQL = true;//数据库服务器端
            }
            else if(system_ts.SETTINGS_WHICH_DATABASE == "2" || system_ts.SETTINGS_WHICH_DATABASE == "3")
            {
                if (system_ts.SETTINGS_WHICH_DATABASE == "3")
                {
                    // In mode 3, openSQL stays false when SETTINGS_CAN_CONN_YUN is "1" or "2"; any
                    // other value sets it.
                    if (system_ts.SETTINGS_CAN_CONN_YUN == "1" || system_ts.SETTINGS_CAN_CONN_YUN == "2") { } else { this.openSQL = true; }
                }
                else
                {
                    this.openSQL = true;
                }
                // Must run before the check below, because initi_db is what replaces
                // ACTIVATION_CODE.
                this.initi_db();
                // The first value is the marker initi_db sets on failure; the second means
                // initi_db never changed the field. Either one ends the process right after the
                // message.
                if (this.ACTIVATION_CODE == "非常无法很" || this.ACTIVATION_CODE == "ACTIVATION_CODE")
                {
                    MessageBox.Show("软件系统异常，请联系软件开发人员！", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    System.Environment.Exit(0);
                }
            }

            // Hides row headers, blocks row resizing, selects whole rows and stretches columns to
            // fill the grid width.
            this.dataGridView1.RowHeadersVisible = false;//禁止显示行头
            this.dataGridView1.AllowUserToResizeRows = false;//禁止调整行高
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Clears the titles the designer put in, so the user must type column titles or click
            // the label to fill the defaults. QC is set to true to match this empty state.
            this.textBox_xueShengBaoMingHao.Text = "";
            this.textBox_xueShengXingMing.Text = "";
            this.textBox_shenFenZhengHaoMa.Text = "";
            this.textBox_xingBie.Text = "";
            this.textBox_xueDuanBianHao.Text = "";
            this.textBox_quXianBianHao.Text = "";
            this.textBox_xueXiaoBianHao.Text = "";
            this.textBox_xueXiaoMingCheng.Text = "";
            this.QC = true;
        }

        /// <summary>
        /// The folder name is a fixed prefix plus an MD5 of the software name and machine code.
        /// That same hash string is the key material for decrypting the activation code. Each
        /// CALBEVIK_AES below takes 16 characters starting at index 16 of its hash as a second
        /// argument, so every hash string must be at least 32 characters long or Substring throws.
        /// </summary>
        private void initi_db()
        {
            //检查注册码文件是否存在！
            string GET_LOCAL_REGCODE_STR = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GetLocalRegCode();//正式机器码
            CALBEVIK_MD5 tdm = new CALBEVIK_MD5();
            string dir_md5_str = tdm.ComputeMD5Hash(GlobalVariables.getSoftwareName() + GET_LOCAL_REGCODE_STR);
            // Continues when the hashed folder exists or a cloud activation string is already set.
            // Otherwise the else branch sets the failure marker and no connection string is built.
            if (ZCC.isDirExists("C:\\Program Files\\CALBEVIK" + dir_md5_str) || !string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_ACTIVATION))
            {
                //检查注册码文件
                CALBEVIK_JSON_ACTIVATION_CODE tjs = new CALBEVIK_JSON_ACTIVATION_CODE();
                // SETTINGS001 is loaded even when a cloud activation string is present, but its
                // value is used only when that global is blank.
                CALBEVIK_JSON_ACTIVATION_CODE ts_ts = tjs.LOAD_ACTIVATION_CODE_FROM_JSON("C:\\Program Files\\CALBEVIK" + dir_md5_str + "\\" + "SETTINGS001.JSON");
                if(string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_ACTIVATION))
                {
                    ACTIVATION_CODE = ts_ts.ACTIVATION_CODE_STR;
                }
                else
                {
                    ACTIVATION_CODE = GlobalVariables.CALBEVIK_YUN_ACTIVATION;
                }

                CALBEVIK_AES CALBEVIK_AES_1 = new CALBEVIK_AES(dir_md5_str, dir_md5_str.Substring(16, 16));
                // The order matters. md5_key is hashed from the decrypted code before
                // GET_CALBEVIK_REGISTRATION_INFO overwrites ACTIVATION_CODE, and md5_key later
                // decrypts the connection files. Reordering these lines would change that key.
                ACTIVATION_CODE = CALBEVIK_AES_1.AESDecrypt(ACTIVATION_CODE);
                string md5_key = tdm.ComputeMD5Hash(ACTIVATION_CODE + GET_LOCAL_REGCODE_STR + GlobalVariables.getSoftwareName());
                ACTIVATION_CODE = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_REGISTRATION_INFO(GET_LOCAL_REGCODE_STR, ACTIVATION_CODE);

                // Any of the three substrings in the registration text collapses the field into
                // the single marker and returns early. DATASOURCE_STR is then left as it was, and
                // the constructor exits.
                if (ACTIVATION_CODE.Contains("非常") || ACTIVATION_CODE.Contains("无法") || ACTIVATION_CODE.Contains("很"))
                {
                    ACTIVATION_CODE = "非常无法很";
                    return;
                }

                // This branch follows GlobalVariables.SharedVariable_whichDatabase, not the JSON
                // value the constructor tested.
                if (GlobalVariables.SharedVariable_whichDatabase != 1)
                {
                    if (GlobalVariables.SharedVariable_whichDatabase == 2)
                    {
                        //检查数据库连接文件
                        CALBEVIK_JSON_DATABASE2 tjsd = new CALBEVIK_JSON_DATABASE2();
                        CALBEVIK_JSON_DATABASE2 system_ts_db = tjsd.LOAD_DATABASE2_FROM_JSON("C:\\Program Files\\CALBEVIK" + dir_md5_str + "\\" + "SETTINGS002.JSON");
                        string con_db_str = system_ts_db.DATABASE;
                        // Mode 2 uses its own key, hashed from the folder hash, software name and
                        // machine code, not md5_key. SETTINGS002 holds the whole connection string
                        // as one encrypted value.
                        string md5_key_db = tdm.ComputeMD5Hash(dir_md5_str + GlobalVariables.getSoftwareName() + GET_LOCAL_REGCODE_STR);
                        CALBEVIK_AES CALBEVIK_AES_3 = new CALBEVIK_AES(md5_key_db, md5_key_db.Substring(16, 16));
                        this.DATASOURCE_STR = CALBEVIK_AES_3.AESDecrypt(con_db_str);
                    }
                    else if (GlobalVariables.SharedVariable_whichDatabase == 3)
                    {
                        // When any of the four cloud globals is blank, the connection parts come
                        // from SETTINGS003; otherwise the globals are used.
                        if (string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_USER) || string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_PASSWORD) || string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_SERVER) || string.IsNullOrWhiteSpace(GlobalVariables.CALBEVIK_YUN_DATABASE))
                        {
                            //检查数据库连接文件
                            CALBEVIK_JSON_DATABASE tjsd = new CALBEVIK_JSON_DATABASE();
                            CALBEVIK_JSON_DATABASE system_ts_db = tjsd.LOAD_DATABASE_FROM_JSON("C:\\Program Files\\CALBEVIK" + dir_md5_str + "\\" + "SETTINGS003.JSON");
                            string server_str = system_ts_db.DATABASE_SERVER;
                            string user_str = system_ts_db.DATABASE_USER;
                            string pwd_str = system_ts_db.DATABASE_PWD;
                            string db_str = system_ts_db.DATABASE_DB;

                            CALBEVIK_AES CALBEVIK_AES_2 = new CALBEVIK_AES(md5_key, md5_key.Substring(16, 16));
                            // Each part is decoded in two steps: AES with md5_key, then
                            // GET_CALBEVIK_DATABASECONN_INFO with the machine code. The parts are
                            // then joined in server/uid/pwd/database form.
                            server_str = CALBEVIK_AES_2.AESDecrypt(server_str);
                            user_str = CALBEVIK_AES_2.AESDecrypt(user_str);
                            pwd_str = CALBEVIK_AES_2.AESDecrypt(pwd_str);
                            db_str = CALBEVIK_AES_2.AESDecrypt(db_str);
                            server_str = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, server_str);
                            user_str = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, user_str);
                            pwd_str = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, pwd_str);
                            db_str = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, db_str);
                            this.DATASOURCE_STR = "server = " + server_str + "; uid = " + user_str + "; pwd =" + pwd_str + "; database = " + db_str + ";";
                        }
                        else
                        {
                            string system_ts_db_server_str = null;
                            string system_ts_db_user_str = null;
                            string system_ts_db_pwd_str = null;
                            string system_ts_db_db_str = null;

                            system_ts_db_server_str = GlobalVariables.CALBEVIK_YUN_SERVER;
                            system_ts_db_user_str = GlobalVariables.CALBEVIK_YUN_USER;
                            system_ts_db_pwd_str = GlobalVariables.CALBEVIK_YUN_PASSWORD;
                            system_ts_db_db_str = GlobalVariables.CALBEVIK_YUN_DATABASE;

                            CALBEVIK_AES CALBEVIK_AES_2 = new CALBEVIK_AES(md5_key, md5_key.Substring(16, 16));
                            // The same two-step decoding as the file branch, applied to the cloud
                            // globals instead.
                            system_ts_db_server_str = CALBEVIK_AES_2.AESDecrypt(system_ts_db_server_str);
                            system_ts_db_user_str = CALBEVIK_AES_2.AESDecrypt(system_ts_db_user_str);
                            system_ts_db_pwd_str = CALBEVIK_AES_2.AESDecrypt(system_ts_db_pwd_str);
                            system_ts_db_db_str = CALBEVIK_AES_2.AESDecrypt(system_ts_db_db_str);
                            system_ts_db_server_str = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, system_ts_db_server_str);
                            system_ts_db_user_str = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, system_ts_db_user_str);
                            system_ts_db_pwd_str = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, system_ts_db_pwd_str);
                            system_ts_db_db_str = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, system_ts_db_db_str);
                            this.DATASOURCE_STR = "server = " + system_ts_db_server_str + "; uid = " + system_ts_db_user_str + "; pwd =" + system_ts_db_pwd_str + "; database = " + system_ts_db_db_str + ";";
                        }
                    }
                }


                //检查数据库连接文件
                CALBEVIK_JSON_DATABASE tjsd_main = new CALBEVIK_JSON_DATABASE();
                // SETTINGS004 is decoded the same way into DATASOURCE_STR004 in every mode that
                // reaches this point.
                CALBEVIK_JSON_DATABASE system_ts_db_main = tjsd_main.LOAD_DATABASE_FROM_JSON("C:\\Program Files\\CALBEVIK" + dir_md5_str + "\\" + "SETTINGS004.JSON");
                string server_str_main = system_ts_db_main.DATABASE_SERVER;
                string user_str_main = system_ts_db_main.DATABASE_USER;
                string pwd_str_main = system_ts_db_main.DATABASE_PWD;
                string db_str_main = system_ts_db_main.DATABASE_DB;

                CALBEVIK_AES CALBEVIK_AES_2_main = new CALBEVIK_AES(md5_key, md5_key.Substring(16, 16));
                server_str_main = CALBEVIK_AES_2_main.AESDecrypt(server_str_main);
                user_str_main = CALBEVIK_AES_2_main.AESDecrypt(user_str_main);
                pwd_str_main = CALBEVIK_AES_2_main.AESDecrypt(pwd_str_main);
                db_str_main = CALBEVIK_AES_2_main.AESDecrypt(db_str_main);
                server_str_main = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, server_str_main);
                user_str_main = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, user_str_main);
                pwd_str_main = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, pwd_str_main);
                db_str_main = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, db_str_main);
                this.DATASOURCE_STR004 = "server = " + server_str_main + "; uid = " + user_str_main + "; pwd =" + pwd_str_main + "; database = " + db_str_main + ";";



                //检查数据库连接文件
                CALBEVIK_JSON_DATABASE tjsd_main2 = new CALBEVIK_JSON_DATABASE();
                // SETTINGS005 is decoded the same way into DATASOURCE_STR005.
                CALBEVIK_JSON_DATABASE system_ts_db_main2 = tjsd_main2.LOAD_DATABASE_FROM_JSON("C:\\Program Files\\CALBEVIK" + dir_md5_str + "\\" + "SETTINGS005.JSON");
                string server_str_main2 = system_ts_db_main2.DATABASE_SERVER;
                string user_str_main2 = system_ts_db_main2.DATABASE_USER;
                string pwd_str_main2 = system_ts_db_main2.DATABASE_PWD;
                string db_str_main2 = system_ts_db_main2.DATABASE_DB;

                CALBEVIK_AES CALBEVIK_AES_2_main2 = new CALBEVIK_AES(md5_key, md5_key.Substring(16, 16));
                server_str_main2 = CALBEVIK_AES_2_main2.AESDecrypt(server_str_main2);
                user_str_main2 = CALBEVIK_AES_2_main2.AESDecrypt(user_str_main2);
                pwd_str_main2 = CALBEVIK_AES_2_main2.AESDecrypt(pwd_str_main2);
                db_str_main2 = CALBEVIK_AES_2_main2.AESDecrypt(db_str_main2);
                server_str_main2 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, server_str_main2);
                user_str_main2 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, user_str_main2);
                pwd_str_main2 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, pwd_str_main2);
                db_str_main2 = CALBEVIK_REGISTRATION.CALBEVIK_REGISTRATION.GET_CALBEVIK_DATABASECONN_INFO(GET_LOCAL_REGCODE_STR, db_str_main2);
                this.DATASOURCE_STR005 = "server = " + server_str_main2 + "; uid = " + user_str_main2 + "; pwd =" + pwd_str_main2 + "; database = " + db_str_main2 + ";";

                return;
            }
            else
            {
                // Reached when neither the folder nor a cloud activation exists, so the
                // constructor's check ends the process.
                ACTIVATION_CODE = "非常无法很";
                return;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; a'b becomes
        /// a''b. Null becomes empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 插入学生报名信息
        /// </summary>
        private string BuildInsertSql(DataRow dr, string bao_ming_hao, string xing_ming, string shen_fen_zheng, string xing_bie, string xue_duan, string qu_xian, string xue_xiao_bian_hao, string xue_xiao_ming_cheng, int no, string planCode, string tempCode)
        {
            // The insert lists no columns, so the value order must match the table's column order.
            // The eight title parameters index dr by column name, and a title that is not a column
            // of dt throws, which the caller counts as a failed batch. The row index no fills four
            // positions; with no=3 each of them holds '3'. The state text written here is the same
            // one initiValues matches later.
            return "insert into choujiang_people" + this.CustomerID + " values('" + SqlText(dr[bao_ming_hao].ToString()) + "','" + no + "','" + no + "','0','0','0','0','0','0','" + SqlText(dr[xing_ming].ToString()) + "','" + SqlText(dr[shen_fen_zheng].ToString()) + "','" + no + "', getdate(), getdate(), getdate(), getdate(), getdate(),'" + SqlText(dr[xue_xiao_ming_cheng].ToString()) + "','" + SqlText(dr[xing_bie].ToString()) + "','" + SqlText(dr[xue_duan].ToString()) + "','谢谢参与','" + SqlText(dr[qu_xian].ToString()) + "','" + SqlText(dr[xue_xiao_bian_hao].ToString()) + "',1,'" + SqlText(planCode) + "','" + SqlText(tempCode) + "','')";
        }



        private void DaoRuForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form; KeyPreview from the constructor makes this work whichever
            // control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }


        private void button_deleteAll_Click(object sender, EventArgs e)
        {
            // The trimmed input must equal the date-based code from tc. Any mismatch shows an
            // error and deletes nothing.
            if (this.textBoxPWD.Text.Trim() == this.tc.get_dateTime_str_verification(8))
            {
                if (MessageBox.Show("即将删除已经导入的数据且删除后不可恢复，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string sql_del = "DELETE FROM choujiang_people" + this.CustomerID + ";";
                    string tips_str = "";
                    // A test connection string or a failed activation narrows the delete so it
                    // keeps the first 50 rows, ordered by key, and adds a note to both result
                    // messages.
                    if (DATASOURCE_STR.Contains("P2test") || ACTIVATION_CODE.Contains("非常") || ACTIVATION_CODE.Contains("无法") || ACTIVATION_CODE.Contains("很"))
                    {
                        sql_del = "DELETE FROM choujiang_people" + this.CustomerID + " WHERE  choujiang_people_key NOT IN (SELECT TOP 50 choujiang_people_key FROM choujiang_people" + this.CustomerID + " ORDER BY choujiang_people_key)";
                        tips_str = "（前50条测试数据不能删除，请联系软件开发者！）";
                    }

                    // exe_sql_bool reports success as a bool, so only a message is shown either
                    // way.
                    if (tc.exe_sql_bool(DATASOURCE_STR, sql_del))
                    {
                        MessageBox.Show("清空数据成功" + tips_str + "！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("发生未知错误" + tips_str + "！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("您取消了操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("验证码输入错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button_open_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The dialog has no filter; whatever file is chosen goes straight to the Excel reader.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                GetDataFromExcelWithAppointSheetName(path);
            }
        }

        private void GetDataFromExcelWithAppointSheetName(string path)
        {
            // Jet 4.0 with Excel 8.0 reads .xls workbooks. By default the first row of the sheet
            // supplies the column names that the title boxes must match.
            string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Extended Properties=Excel 8.0;";
            OleDbConnection conn = new OleDbConnection(strConn);
            conn.Open();
            // The "Table" restriction limits the schema rows to worksheets and named ranges.
            DataTable sheetsName = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });  //得到所有sheet的名字 
            string[] strTableNames = new string[sheetsName.Rows.Count];
            for (int k = 0; k < sheetsName.Rows.Count; k++)
            {
                strTableNames[k] = sheetsName.Rows[k]["TABLE_NAME"].ToString();

            }
            conn.Close();
            // Only the first entry is read. With no entries the [0] index throws, and the
            // exception leaves the click handler.
            string sheetNameOne = strTableNames[0];
            OleDbDataAdapter odda = new OleDbDataAdapter("select * from [" + sheetNameOne + "]", strConn);
            // A new table replaces dt, so the grid and button_save_Click both see the loaded data.
            dt = new DataTable();
            odda.Fill(dt);
            dataGridView1.DataSource = dt;
        }

        //遍历本地文件
        private void find_director_files(string dir, System.Collections.ArrayList tempAL, Boolean can)
        {
            System.IO.DirectoryInfo theFolder = new System.IO.DirectoryInfo(dir);
            foreach (System.IO.FileSystemInfo fsi in theFolder.GetFileSystemInfos())
            {
                if (fsi is System.IO.DirectoryInfo)
                {
                    if (can)
                    {
                        this.find_director_files(fsi.FullName, tempAL, can);
                    }
                }
                else
                {
                    tempAL.Add(fsi.FullName);
                }
            }
        }

        private string GenerateRandomKey()
        {
            StringBuilder sb = new StringBuilder(16);
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789!@#$%^&*()_+";
            byte[] randomBytes = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }
            for (int i = 0; i < 16; i++) // SM4 密钥长度固定为 16 字节
            {
                sb.Append(chars[randomBytes[i] % chars.Length]);
            }
            return sb.ToString();
        }

        private string Encrypt(string plaintext, string base64Key)
        {
            byte[] key = Convert.FromBase64String(base64Key);
            if (key.Length != 16)
                throw new ArgumentException("Invalid key length. SM4 requires a 16-byte key.");

            KeyParameter parameters = new KeyParameter(key);
            IBufferedCipher cipher = Org.BouncyCastle.Security.CipherUtilities.GetCipher("SM4/ECB/PKCS7Padding");
            cipher.Init(true, parameters); // For encryption

            byte[] encryptedBytes = cipher.DoFinal(System.Text.Encoding.UTF8.GetBytes(plaintext));
            return Convert.ToBase64String(encryptedBytes);
        }
        /// <summary>
        /// The key is Base64 and must decode to exactly 16 bytes; the ciphertext is also Base64.
        /// SM4 in ECB mode with PKCS7 padding is taken from BouncyCastle's CipherUtilities, and the
        /// plaintext is decoded as UTF-8.
        /// </summary>
        private string Decrypt(string ciphertextBase64, string base64Key)
        {
            byte[] key = Convert.FromBase64String(base64Key);
            if (key.Length != 16)
                throw new ArgumentException("Invalid key length. SM4 requires a 16-byte key.");

            KeyParameter parameters = new KeyParameter(key);
            IBufferedCipher cipher = Org.BouncyCastle.Security.CipherUtilities.GetCipher("SM4/ECB/PKCS7Padding");
            cipher.Init(false, parameters); // For decryption

            byte[] encryptedBytes = Convert.FromBase64String(ciphertextBase64);
            byte[] decryptedBytes = cipher.DoFinal(encryptedBytes);
            return System.Text.Encoding.UTF8.GetString(decryptedBytes);
        }

        /// <summary>
        /// Turns every decryption failure into null. A padding failure returns null silently, and
        /// any other failure is written to the console first. A null result makes initiValues skip
        /// the row.
        /// </summary>
        public string SafeDecrypt(string ciphertextBase64, string base64Key)
        {
            try
            {
                return Decrypt(ciphertextBase64, base64Key);
            }
            catch (Org.BouncyCastle.Crypto.InvalidCipherTextException)
            {
                // 专门处理 SM4 解密时的无效填充异常
                return null;
            }
            catch (Exception ex)
            {
                // 处理或记录其他解密过程中的异常
                Console.WriteLine("解密异常: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            // A failed activation shows the message in ShowInfoForm and then asks the application
            // to exit.
            if (ACTIVATION_CODE.Contains("非常") || ACTIVATION_CODE.Contains("无法") || ACTIVATION_CODE.Contains("很"))
            {
                ShowInfoForm tsif = new ShowInfoForm();
                tsif.messageBoxInfo = ACTIVATION_CODE;
                tsif.ShowDialog();
                System.Windows.Forms.Application.Exit();
            }
            else if (ACTIVATION_CODE.Contains("剩余"))
            {
                ShowInfoForm tsif = new ShowInfoForm();
                tsif.messageBoxInfo = ACTIVATION_CODE;
                tsif.ShowDialog();
            }
            // Only the registration number title is required here. A blank title in any other box
            // still reaches BuildInsertSql, where indexing dt by it throws and fails the batch.
            if(string.IsNullOrWhiteSpace(textBox_xueShengBaoMingHao.Text))
            {
                MessageBox.Show("关键信息不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // One connection serves all batches. It is opened before the row check and closed in
            // both branches.
            conn = new System.Data.SqlClient.SqlConnection(DATASOURCE_STR);
            conn.Open();




            // The grid's row count chooses the branch, but the batches below iterate dt.
            if (dataGridView1.Rows.Count > 0)
            {
                System.Data.DataRow dataRowMessage = null;

                int successCount = 0; // 成功计数
                int failureCount = 0; // 失败计数

                

                // Rows go in groups of 500. With 1314 rows the groups are 0–499, 500–999 and
                // 1000–1313, the last holding 314 rows.
                int batchSize = 500;
                int totalRows = dt.Rows.Count;

                for (int startIndex = 0; startIndex < totalRows; startIndex += batchSize)
                {
                    string batchSql = "";
                    int endIndex = Math.Min(startIndex + batchSize, totalRows);

                    // 语句在 try 中生成：列标题不是表中的列时，整批计为失败
                    try
                    {
                        for (int i = startIndex; i < endIndex; i++)
                        {
                            dataRowMessage = dt.Rows[i];

                            // Both codes come from tc for the row index i and are passed into the
                            // insert text.
                            string planCode = tc.GetUniqueIdentifier25(i);
                            string tempCode = tc.GetUniqueIdentifier25(i);
                            string sql_4 = BuildInsertSql(dataRowMessage, textBox_xueShengBaoMingHao.Text, textBox_xueShengXingMing.Text, textBox_shenFenZhengHaoMa.Text, textBox_xingBie.Text, textBox_xueDuanBianHao.Text, textBox_quXianBianHao.Text, textBox_xueXiaoBianHao.Text, textBox_xueXiaoMingCheng.Text, i, planCode, tempCode);

                            if (!string.IsNullOrWhiteSpace(sql_4))
                            {
                                batchSql += sql_4;
                                // Statements are separated with semicolons, and none is added
                                // after the last one in the batch.
                                if (i < endIndex - 1) // 添加分隔符，避免最后一条语句后添加 ";"
                                    batchSql += ";";
                            }
                        }

                        // 完整的SQL事务：XACT_ABORT 使任一语句出错时整批回滚
                        string sql = "SET XACT_ABORT ON; BEGIN TRANSACTION; " + batchSql + " COMMIT TRANSACTION;";

                        // 执行批量插入
                        using (var command = new System.Data.SqlClient.SqlCommand(sql, conn))
                        {
                            command.ExecuteNonQuery();
                            // The whole batch counts as inserted only after ExecuteNonQuery
                            // returns without error.
                            successCount += endIndex - startIndex;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing batch is rolled back whole, so every one of its rows counts as
                        // failed, even if only one statement caused the error.
                        failureCount += (endIndex - startIndex);
                        // 错误处理逻辑
                        string mess_str = ex.ToString();
                        // Long exception text is cut to 200 characters plus an ellipsis. Each
                        // failed batch shows its own box, and the loop moves on to the next batch.
                        if (mess_str.Length > 200) { mess_str = mess_str.Substring(0, 200) + "..."; }
                        MessageBox.Show(mess_str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                // Closed before initiValues, which opens a separate connection of its own.
                conn.Close();


                // filePath is the file "bin" inside the "logs" folder under the start-up path.
                // Only the folder is created here; without the file the key is blank and no plan
                // code is given.
                string filePath = System.IO.Path.Combine(Application.StartupPath, "logs", "bin");
                // GetDirectoryName gives the logs folder, which is created if missing before the
                // file is read.
                string directory = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                string key = File.Exists(filePath) ? File.ReadAllText(filePath, Encoding.UTF8) : "";
                // Runs after every import, whether or not some batches failed.
                initiValues(key);
                // The total is the sum of both counters. For example, 1314 rows with the second
                // batch failing gives 814 imported and 500 not imported.
                string messageTips = "总共【" + (successCount + failureCount) + "】条数据，已经成功导入【" + successCount + "】条数据。";
                if (failureCount != 0)
                {
                    messageTips = messageTips + "有【" + failureCount + "】条数据未导入，可能是身份证号码重复或其它原因！";
                }

                MessageBox.Show(messageTips, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                conn.Close();
                MessageBox.Show("当前没有数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads every choujiang_values row whose invalid flag is 1. For each one it decrypts the
        /// user name, password and other fields with the key; only when all three are non-blank
        /// does it set that decrypted value as the plan code. The update touches valid people rows
        /// still in the default state whose name and contact1 match. A failed update logs "false"
        /// and the loop continues; an exception ends the pass and is logged.
        /// </summary>
        private void initiValues(string key)
        {
            // 先获取所有未过期记录

            string selectSql = "SELECT * FROM choujiang_values" + CustomerID + " WHERE choujiang_values_invalid = 1;";

            try
            {
                using (var conn = new System.Data.SqlClient.SqlConnection(DATASOURCE_STR))
                {
                    conn.Open();
                    using (var selectCmd = new System.Data.SqlClient.SqlCommand(selectSql, conn))
                    {
                        using (var reader = selectCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // 解密姓名、电话、计划代码
                                string userName = reader["choujiang_values_userName"].ToString();
                                string userPwd = reader["choujiang_values_userPwd"].ToString();
                                string encryptedPlanCode = reader["choujiang_values_other"].ToString();

                                userName = SafeDecrypt(userName, key);
                                userPwd = SafeDecrypt(userPwd, key);
                                encryptedPlanCode = SafeDecrypt(encryptedPlanCode, key);

                                if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(userPwd) && !string.IsNullOrWhiteSpace(encryptedPlanCode))
                                {
                                    string sql = "update choujiang_people" + CustomerID + " set choujiang_people_planCode='" + SqlText(encryptedPlanCode) + "' where choujiang_people_invalid=1 " +
                                    " and choujiang_people_markPlanState='谢谢参与' " +
                                    " and choujiang_people_name='" + SqlText(userName) + "' and choujiang_people_contact1='" + SqlText(userPwd) + "'";
                                    // The update goes through tc on its own connection to
                                    // DATASOURCE_STR while this reader is still open.
                                    if (!tc.exe_sql_bool(DATASOURCE_STR, sql)) { tc.write_normemex_class_action_info("initiValues:", "false"); }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tc.write_normemex_class_action_info("initiValues:", ex.ToString());
            }
        }

        private bool set_gods_info(string xue_sheng_xing_ming, string xue_sheng_shen_feng_zheng, string chouQian_title)
        {
            try
            {
                string sql_str_name_ = "";
                string sql_str_identityCard_ = "";
                string sql_str_title_ = "";

                if (this.last_title != sql_str_title_ && sql_str_title_.Trim() != "")
                {
                    this.round_code = this.tc.get_something_by_sql_from_db(DATASOURCE_STR, "select * from choujiang_round" + this.CustomerID + " where ChouJiang_round_invalid=1 and choujiang_round_planName='" + SqlText(sql_str_title_) + "';", "choujiang_round_planCode");
                    this.last_title = sql_str_title_;
                }
                if (sql_str_title_.Trim() == "")
                {
                    this.round_code = "";
                }

                if (this.round_code != "-1" && this.round_code != "" && sql_str_name_.Trim() != "" && sql_str_identityCard_.Trim() != "")
                {
                    string temp_sql_ = "update choujiang_people" + this.CustomerID + " set choujiang_people_planCode='" + SqlText(this.round_code) + "' where choujiang_people_invalid=1 " +
                    " and choujiang_people_markPlanState='谢谢参与' " +
                    " and choujiang_people_name='" + SqlText(sql_str_name_) + "' and choujiang_people_contact1='" + SqlText(sql_str_identityCard_) + "'";
                    if (this.tc.exe_sql_bool(this.DATASOURCE_STR, temp_sql_))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }


        private void button_produceData_Click(object sender, EventArgs e)
        {
            // The button toggles: with no rows in dt it generates test data, otherwise it clears
            // the current rows.
            if (this.dt.Rows.Count <= 0)
            {
                // The fixed number of test rows, used both in the prompt and in the loop.
                int shu_liang_int = 1314;
                if (MessageBox.Show("即将生成测试数据【" + shu_liang_int + "】条，测试数据仅仅用来模拟试用系统，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                }
                else
                {
                    MessageBox.Show("您取消了操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //初始化需要的数据表
                this.dt = new System.Data.DataTable();

                // Test column names equal the default titles, so the titles filled in below map
                // straight onto these columns.
                this.dt.Columns.Add("行号", System.Type.GetType("System.String"));
                this.dt.Columns.Add("学生报名号", System.Type.GetType("System.String"));
                this.dt.Columns.Add("学生姓名", System.Type.GetType("System.String"));
                this.dt.Columns.Add("身份证号码", System.Type.GetType("System.String"));
                this.dt.Columns.Add("性别", System.Type.GetType("System.String"));
                this.dt.Columns.Add("学段编号", System.Type.GetType("System.String"));
                this.dt.Columns.Add("区县编号", System.Type.GetType("System.String"));
                this.dt.Columns.Add("学校编号", System.Type.GetType("System.String"));
                this.dt.Columns.Add("学校名称", System.Type.GetType("System.String"));

                // One name per row; the array is indexed by the same i as the loop.
                string[] ran_str_arr = this.tc.getChineseNameArr_byCount(true, true, shu_liang_int);

                for (int i = 0; i < shu_liang_int; i++)
                {
                    string i_str = i + "";

                    System.Data.DataRow tempDataRowUser_i = this.dt.NewRow();

                    // Row numbers start at 1, so i=0 gets "1".
                    tempDataRowUser_i["行号"] = (i + 1) + "";
                    tempDataRowUser_i["学生报名号"] = this.tc.get_onlyOne_random11tel(i_str);
                    tempDataRowUser_i["学生姓名"] = ran_str_arr[i];
                    // The ID number is a fixed prefix followed by the helper's output for the same
                    // index that supplies the registration number.
                    tempDataRowUser_i["身份证号码"] = "6503131" + this.tc.get_onlyOne_random11tel(i_str);
                    tempDataRowUser_i["性别"] = this.tc.get_random_NV();
                    tempDataRowUser_i["学段编号"] = this.xue_duan_bian_hao;
                    tempDataRowUser_i["区县编号"] = qu_xian_bian_hao;
                    tempDataRowUser_i["学校编号"] = this.xue_xiao_bian_hao;
                    tempDataRowUser_i["学校名称"] = this.xue_xiao_ming_cheng;
                    this.dt.Rows.Add(tempDataRowUser_i);
                }

                this.dataGridView1.DataSource = this.dt;
                this.textBox_xueShengBaoMingHao.Text = "学生报名号";
                this.textBox_xueShengXingMing.Text = "学生姓名";
                this.textBox_shenFenZhengHaoMa.Text = "身份证号码";
                this.textBox_xingBie.Text = "性别";
                this.textBox_xueDuanBianHao.Text = "学段编号";
                this.textBox_quXianBianHao.Text = "区县编号";
                this.textBox_xueXiaoBianHao.Text = "学校编号";
                this.textBox_xueXiaoMingCheng.Text = "学校名称";
            }
            else
            {
                try
                {
                    // The grid's DataSource is the same table as dt, so clearing it empties dt
                    // too, and the next click generates data again. Any exception is swallowed.
                    System.Data.DataTable dt_temp = (System.Data.DataTable)dataGridView1.DataSource;
                    dt_temp.Rows.Clear();
                    this.dataGridView1.DataSource = dt_temp;
                    this.textBox_xueShengBaoMingHao.Text = "";
                    this.textBox_xueShengXingMing.Text = "";
                    this.textBox_shenFenZhengHaoMa.Text = "";
                    this.textBox_xingBie.Text = "";
                    this.textBox_xueDuanBianHao.Text = "";
                    this.textBox_quXianBianHao.Text = "";
                    this.textBox_xueXiaoBianHao.Text = "";
                    this.textBox_xueXiaoMingCheng.Text = "";
                }
                catch
                {
                }
            }
        }

        private void label_QuickInput_Click(object sender, EventArgs e)
        {
            // Each click flips QC. True fills the eight default titles, which match the generated
            // test columns; false clears all eight.
            if (this.QC)
            {
                this.textBox_xueShengBaoMingHao.Text = "学生报名号";
                this.textBox_xueShengXingMing.Text = "学生姓名";
                this.textBox_shenFenZhengHaoMa.Text = "身份证号码";
                this.textBox_xingBie.Text = "性别";
                this.textBox_xueDuanBianHao.Text = "学段编号";
                this.textBox_quXianBianHao.Text = "区县编号";
                this.textBox_xueXiaoBianHao.Text = "学校编号";
                this.textBox_xueXiaoMingCheng.Text = "学校名称";
                this.QC = false;
            }
            else
            {
                this.textBox_xueShengBaoMingHao.Text = "";
                this.textBox_xueShengXingMing.Text = "";
                this.textBox_shenFenZhengHaoMa.Text = "";
                this.textBox_xingBie.Text = "";
                this.textBox_xueDuanBianHao.Text = "";
                this.textBox_quXianBianHao.Text = "";
                this.textBox_xueXiaoBianHao.Text = "";
                this.textBox_xueXiaoMingCheng.Text = "";
                this.QC = true;
            }
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            // Same effect as pressing Escape.
            this.Close();
        }
    }
}
