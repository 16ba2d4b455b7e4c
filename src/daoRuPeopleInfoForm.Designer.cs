namespace ChouJiang
{
    partial class daoRuPeopleInfoForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(daoRuPeopleInfoForm));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.textBox_path = new System.Windows.Forms.TextBox();
            this.textBoxPWD = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button_produceData = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.buttonDATA0 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_save = new System.Windows.Forms.Button();
            this.button_open = new System.Windows.Forms.Button();
            this.label_NO1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_xueXiaoMingCheng = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_xueXiaoBianHao = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_quXianBianHao = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_xueDuanBianHao = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_xingBie = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_shenFenZhengHaoMa = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_xueShengXingMing = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_xueShengBaoMingHao = new System.Windows.Forms.TextBox();
            this.label_QuickInput = new System.Windows.Forms.Label();
            this.button_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 239);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(1530, 533);
            this.dataGridView1.TabIndex = 7;
            // 
            // textBox_path
            // 
            this.textBox_path.Location = new System.Drawing.Point(176, 28);
            this.textBox_path.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_path.MaxLength = 260;
            this.textBox_path.Name = "textBox_path";
            this.textBox_path.Size = new System.Drawing.Size(299, 26);
            this.textBox_path.TabIndex = 1;
            // 
            // textBoxPWD
            // 
            this.textBoxPWD.Location = new System.Drawing.Point(108, 31);
            this.textBoxPWD.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPWD.Name = "textBoxPWD";
            this.textBoxPWD.PasswordChar = '*';
            this.textBoxPWD.Size = new System.Drawing.Size(111, 26);
            this.textBoxPWD.TabIndex = 4;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button_produceData);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.textBoxPWD);
            this.groupBox3.Controls.Add(this.buttonDATA0);
            this.groupBox3.ForeColor = System.Drawing.Color.Blue;
            this.groupBox3.Location = new System.Drawing.Point(898, 16);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(611, 73);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "数据删除（*删除已经导入的数据 *删除后数据不可恢复）";
            // 
            // button_produceData
            // 
            this.button_produceData.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_produceData.ForeColor = System.Drawing.Color.Black;
            this.button_produceData.Location = new System.Drawing.Point(391, 29);
            this.button_produceData.Margin = new System.Windows.Forms.Padding(4);
            this.button_produceData.Name = "button_produceData";
            this.button_produceData.Size = new System.Drawing.Size(181, 31);
            this.button_produceData.TabIndex = 7;
            this.button_produceData.Text = "生成/清除测试数据";
            this.button_produceData.UseVisualStyleBackColor = true;
            this.button_produceData.Click += new System.EventHandler(this.button_produceData_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(33, 36);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 16);
            this.label15.TabIndex = 6;
            this.label15.Text = "验证码：";
            // 
            // buttonDATA0
            // 
            this.buttonDATA0.Font = new System.Drawing.Font("宋体", 9F);
            this.buttonDATA0.Location = new System.Drawing.Point(228, 29);
            this.buttonDATA0.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDATA0.Name = "buttonDATA0";
            this.buttonDATA0.Size = new System.Drawing.Size(155, 31);
            this.buttonDATA0.TabIndex = 0;
            this.buttonDATA0.Text = "清空抽签池数据";
            this.buttonDATA0.UseVisualStyleBackColor = true;
            this.buttonDATA0.Click += new System.EventHandler(this.button_deleteAll_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_close);
            this.groupBox2.Controls.Add(this.button_save);
            this.groupBox2.Controls.Add(this.button_open);
            this.groupBox2.Controls.Add(this.textBox_path);
            this.groupBox2.Controls.Add(this.label_NO1);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(874, 73);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据批量导入";
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(592, 25);
            this.button_save.Margin = new System.Windows.Forms.Padding(4);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(100, 31);
            this.button_save.TabIndex = 2;
            this.button_save.Text = "导入";
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // button_open
            // 
            this.button_open.Location = new System.Drawing.Point(484, 25);
            this.button_open.Margin = new System.Windows.Forms.Padding(4);
            this.button_open.Name = "button_open";
            this.button_open.Size = new System.Drawing.Size(100, 31);
            this.button_open.TabIndex = 2;
            this.button_open.Text = "打开";
            this.button_open.UseVisualStyleBackColor = true;
            this.button_open.Click += new System.EventHandler(this.button_open_Click);
            // 
            // label_NO1
            // 
            this.label_NO1.AutoSize = true;
            this.label_NO1.Location = new System.Drawing.Point(25, 35);
            this.label_NO1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_NO1.Name = "label_NO1";
            this.label_NO1.Size = new System.Drawing.Size(143, 16);
            this.label_NO1.TabIndex = 0;
            this.label_NO1.Text = "请选择Excel文件：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox_xueXiaoMingCheng);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBox_xueXiaoBianHao);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBox_quXianBianHao);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBox_xueDuanBianHao);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.textBox_xingBie);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox_shenFenZhengHaoMa);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBox_xueShengXingMing);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_xueShengBaoMingHao);
            this.groupBox1.Controls.Add(this.label_QuickInput);
            this.groupBox1.Location = new System.Drawing.Point(16, 97);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(1493, 133);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "列标题对应";
            // 
            // textBox_xueXiaoMingCheng
            // 
            this.textBox_xueXiaoMingCheng.Location = new System.Drawing.Point(1133, 77);
            this.textBox_xueXiaoMingCheng.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_xueXiaoMingCheng.Name = "textBox_xueXiaoMingCheng";
            this.textBox_xueXiaoMingCheng.Size = new System.Drawing.Size(132, 26);
            this.textBox_xueXiaoMingCheng.TabIndex = 15;
            this.textBox_xueXiaoMingCheng.Text = "学校名称";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(1041, 83);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 16);
            this.label5.TabIndex = 14;
            this.label5.Text = "学校名称：";
            // 
            // textBox_xueXiaoBianHao
            // 
            this.textBox_xueXiaoBianHao.Location = new System.Drawing.Point(810, 77);
            this.textBox_xueXiaoBianHao.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_xueXiaoBianHao.Name = "textBox_xueXiaoBianHao";
            this.textBox_xueXiaoBianHao.Size = new System.Drawing.Size(132, 26);
            this.textBox_xueXiaoBianHao.TabIndex = 13;
            this.textBox_xueXiaoBianHao.Text = "学校编号";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(718, 83);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 16);
            this.label6.TabIndex = 12;
            this.label6.Text = "学校编号：";
            // 
            // textBox_quXianBianHao
            // 
            this.textBox_quXianBianHao.Location = new System.Drawing.Point(487, 77);
            this.textBox_quXianBianHao.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_quXianBianHao.Name = "textBox_quXianBianHao";
            this.textBox_quXianBianHao.Size = new System.Drawing.Size(132, 26);
            this.textBox_quXianBianHao.TabIndex = 11;
            this.textBox_quXianBianHao.Text = "区县编号";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(395, 83);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 16);
            this.label7.TabIndex = 10;
            this.label7.Text = "区县编号：";
            // 
            // textBox_xueDuanBianHao
            // 
            this.textBox_xueDuanBianHao.Location = new System.Drawing.Point(194, 77);
            this.textBox_xueDuanBianHao.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_xueDuanBianHao.Name = "textBox_xueDuanBianHao";
            this.textBox_xueDuanBianHao.Size = new System.Drawing.Size(132, 26);
            this.textBox_xueDuanBianHao.TabIndex = 9;
            this.textBox_xueDuanBianHao.Text = "学段编号";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(102, 83);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 16);
            this.label8.TabIndex = 8;
            this.label8.Text = "学段编号：";
            // 
            // textBox_xingBie
            // 
            this.textBox_xingBie.Location = new System.Drawing.Point(1133, 41);
            this.textBox_xingBie.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_xingBie.Name = "textBox_xingBie";
            this.textBox_xingBie.Size = new System.Drawing.Size(132, 26);
            this.textBox_xingBie.TabIndex = 7;
            this.textBox_xingBie.Text = "性别";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1073, 47);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "性别：";
            // 
            // textBox_shenFenZhengHaoMa
            // 
            this.textBox_shenFenZhengHaoMa.Location = new System.Drawing.Point(810, 41);
            this.textBox_shenFenZhengHaoMa.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_shenFenZhengHaoMa.Name = "textBox_shenFenZhengHaoMa";
            this.textBox_shenFenZhengHaoMa.Size = new System.Drawing.Size(132, 26);
            this.textBox_shenFenZhengHaoMa.TabIndex = 5;
            this.textBox_shenFenZhengHaoMa.Text = "身份证号码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(702, 47);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "身份证号码：";
            // 
            // textBox_xueShengXingMing
            // 
            this.textBox_xueShengXingMing.Location = new System.Drawing.Point(487, 41);
            this.textBox_xueShengXingMing.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_xueShengXingMing.Name = "textBox_xueShengXingMing";
            this.textBox_xueShengXingMing.Size = new System.Drawing.Size(132, 26);
            this.textBox_xueShengXingMing.TabIndex = 3;
            this.textBox_xueShengXingMing.Text = "学生姓名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(395, 47);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "学生姓名：";
            // 
            // textBox_xueShengBaoMingHao
            // 
            this.textBox_xueShengBaoMingHao.Location = new System.Drawing.Point(194, 41);
            this.textBox_xueShengBaoMingHao.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_xueShengBaoMingHao.Name = "textBox_xueShengBaoMingHao";
            this.textBox_xueShengBaoMingHao.Size = new System.Drawing.Size(132, 26);
            this.textBox_xueShengBaoMingHao.TabIndex = 1;
            this.textBox_xueShengBaoMingHao.Text = "学生报名号";
            // 
            // label_QuickInput
            // 
            this.label_QuickInput.AutoSize = true;
            this.label_QuickInput.Location = new System.Drawing.Point(86, 47);
            this.label_QuickInput.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_QuickInput.Name = "label_QuickInput";
            this.label_QuickInput.Size = new System.Drawing.Size(103, 16);
            this.label_QuickInput.TabIndex = 0;
            this.label_QuickInput.Text = "学生报名号：";
            this.label_QuickInput.Click += new System.EventHandler(this.label_QuickInput_Click);
            // 
            // button_close
            // 
            this.button_close.Location = new System.Drawing.Point(700, 25);
            this.button_close.Margin = new System.Windows.Forms.Padding(4);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(100, 31);
            this.button_close.TabIndex = 3;
            this.button_close.Text = "关闭";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // daoRuPeopleInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1530, 772);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.dataGridView1);
            this.Font = new System.Drawing.Font("宋体", 12F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "daoRuPeopleInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据批量导入";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DaoRuForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox textBox_path;
        private System.Windows.Forms.TextBox textBoxPWD;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonDATA0;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label_NO1;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Button button_open;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox_xueShengBaoMingHao;
        private System.Windows.Forms.Label label_QuickInput;
        private System.Windows.Forms.TextBox textBox_xueXiaoMingCheng;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_xueXiaoBianHao;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_quXianBianHao;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_xueDuanBianHao;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_xingBie;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_shenFenZhengHaoMa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_xueShengXingMing;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_produceData;
        private System.Windows.Forms.Button button_close;
    }
}
