/*
 * Helpers for SQL Server access, daily log files and generated test data. Both SQL methods open a
 * fresh connection per call and send any failure to the log method instead of throwing. The random
 * generators share one Random instance.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ChouJiang
{
    /// <summary>
    /// 公共方法：数据库、日志、测试数据
    /// </summary>
    public class normemex_class
    {
        /// <summary>
        /// One shared instance: Random objects created within the same clock tick on .NET Framework
        /// start from the same seed and would repeat values.
        /// </summary>
        private static Random random = new Random();

        /// <summary>
        /// Each generated name takes one surname character from this pool.
        /// </summary>
        private const string xing_str = "王李张刘陈杨黄赵吴周徐孙马朱胡郭何高林罗郑梁谢宋唐许韩冯邓曹彭曾肖田董袁潘于蒋蔡余杜叶程苏魏吕丁任沈姚卢姜崔钟谭陆汪范金石廖贾夏韦付方白邹孟熊秦邱江尹薛闫段雷侯龙史陶黎贺顾毛郝龚邵万钱严覃武戴莫孔向汤";
        private const string ming_str = "伟芳娜秀英敏静丽强磊军洋勇艳杰娟涛明超秀兰霞平刚桂英华玉萍红娥玲芬燕彩春菊凤洁梅琳素云莲真环雪荣爱妹霞香月莺媛瑞凡佳嘉琼勤珍贞莉桂娣叶璧璐娅琦晶妍茜秋珊莎锦黛青倩婷姣婉娴瑾颖露瑶怡婵雁蓓纨仪荷丹蓉眉君琴蕊薇菁梦岚苑婕馨瑗琰韵融园艺咏卿聪澜纯毓悦昭冰爽琬茗羽希宁欣飘育滢馥筠柔竹霭凝晓欢霄枫芸菲寒伊亚宜可姬舒影荔枝思丽";

        /// <summary>
        /// 执行一条 SQL 语句，执行成功返回 true
        /// </summary>
        public bool exe_sql_bool(string connStr, string sql)
        {
            // Any failure, such as a bad connection string or SQL error, is logged and reported
            // only as false.
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        // The affected-row count is discarded, so an UPDATE matching no rows still
                        // returns true.
                        cmd.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                write_normemex_class_action_info("exe_sql_bool:", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 查询第一行的某一列，没有数据或出错时返回 "-1"
        /// </summary>
        public string get_something_by_sql_from_db(string connStr, string sql, string column)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read. No row, a failure, or a column name absent
                        // from the result all give "-1", which cannot be told apart from a stored
                        // "-1".
                        if (reader.Read())
                        {
                            // A DBNull value becomes the empty string through ToString.
                            return reader[column].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                write_normemex_class_action_info("get_something_by_sql_from_db:", ex.Message);
            }
            return "-1";
        }

        /// <summary>
        /// 在程序目录的 logs 文件夹中按天记录日志
        /// </summary>
        public void write_normemex_class_action_info(string title, string info)
        {
            // Writes to logs/yyyyMMdd.log under the program folder. CreateDirectory does nothing
            // if the folder already exists.
            string directory = Path.Combine(Application.StartupPath, "logs");
            Directory.CreateDirectory(directory);
            // File errors are not caught here, so they reach the caller, even from the catch
            // blocks above.
            File.AppendAllText(Path.Combine(directory, DateTime.Now.ToString("yyyyMMdd") + ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + title + " " + info + Environment.NewLine, Encoding.UTF8);
        }

        /// <summary>
        /// 25 位编码：当前时间（精确到毫秒，17 位）加 8 位行号
        /// </summary>
        public string GetUniqueIdentifier25(int i)
        {
            // Gives 17 time digits followed by i padded to 8, so i = 42 ends in 00000042. A
            // negative i or one above 99999999 makes the result longer than 25.
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + i.ToString("D8");
        }

        /// <summary>
        /// 当前时间 yyyyMMddHHmmss 的前 n 位，8 位即当天的日期
        /// </summary>
        public string get_dateTime_str_verification(int n)
        {
            // n must be 0 to 14 or Substring throws ArgumentOutOfRangeException; n = 8 gives
            // yyyyMMdd and n = 14 the full stamp.
            return DateTime.Now.ToString("yyyyMMddHHmmss").Substring(0, n);
        }

        /// <summary>
        /// count 个随机中文姓名；distinct 为 true 时姓名不重复，twoCharName 为 true 时名字可以是两个字
        /// </summary>
        public string[] getChineseNameArr_byCount(bool distinct, bool twoCharName, int count)
        {
            string[] names = new string[count];
            HashSet<string> used = new HashSet<string>();
            for (int i = 0; i < count; i++)
            {
                string name;
                do
                {
                    // Adding "" makes this string concatenation; char + char alone would sum the
                    // character codes as an int.
                    name = xing_str[random.Next(xing_str.Length)] + "" + ming_str[random.Next(ming_str.Length)];
                    // A second given-name character is added about half the time, giving roughly
                    // equal numbers of two- and three-character names.
                    if (twoCharName && random.Next(2) == 1)
                    {
                        name += ming_str[random.Next(ming_str.Length)];
                    }
                } while (distinct && !used.Add(name));
                names[i] = name;
            }
            return names;
        }

        /// <summary>
        /// 11 位数字：6 位随机数加补足 5 位的 i，不同的 i 得到不同的号码
        /// </summary>
        public string get_onlyOne_random11tel(string i)
        {
            // Next yields six digits from 100000 to 999999, and PadLeft makes i at least five, so
            // i = "7" gives, for example, 12345600007. An i longer than five characters is not
            // cut, so the result exceeds 11 digits.
            return random.Next(100000, 1000000) + i.PadLeft(5, '0');
        }

        public string get_random_NV()
        {
            // Next(2) returns 0 or 1, so each value comes up about half the time.
            return random.Next(2) == 0 ? "男" : "女";
        }
    }
}
