/*
 * A small dialog that shows messageBoxInfo above an OK button that closes it.
 */
using System;
using System.Windows.Forms;

namespace ChouJiang
{
    /// <summary>
    /// 显示一条提示信息，点“确定”关闭
    /// </summary>
    public class ShowInfoForm : Form
    {
        public string messageBoxInfo = "";

        public ShowInfoForm()
        {
            this.Text = "温馨提示";
            this.StartPosition = FormStartPosition.CenterParent;
            Button button_ok = new Button();
            button_ok.Text = "确定";
            button_ok.Dock = DockStyle.Bottom;
            button_ok.Click += new EventHandler(this.button_ok_Click);
            this.Controls.Add(button_ok);
        }

        /// <summary>
        /// The label is built at load time rather than in the constructor, so messageBoxInfo must
        /// be set after construction but before the form is shown. Later changes to the field are
        /// not displayed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Label label_info = new Label();
            label_info.Text = this.messageBoxInfo;
            label_info.Dock = DockStyle.Fill;
            this.Controls.Add(label_info);
            base.OnLoad(e);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
