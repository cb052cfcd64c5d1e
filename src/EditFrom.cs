using System;
using System.Data;
using System.Windows.Forms;

namespace MelmeNo
{
    /// <summary>
    /// 文字标注道数据编辑窗体
    /// </summary>
    public class EditFrom : Form
    {
        private DataGridView dataGridView = new DataGridView();
        private Button btnOK = new Button();

        private DataTable _EditData = null;
        /// <summary>
        /// 被编辑的数据表，表格直接修改该表
        /// </summary>
        public DataTable EditData
        {
            get
            {
                return this._EditData;
            }
            set
            {
                this._EditData = value;
                this.dataGridView.DataSource = value;
            }
        }

        private bool _IsFristSet = true;
        /// <summary>
        /// 是否首次设置，按确定后为false
        /// </summary>
        public bool IsFristSet
        {
            get
            {
                return this._IsFristSet;
            }
        }

        public EditFrom()
        {
            this.Text = "编辑文字标注";
            this.Width = 480;
            this.Height = 360;
            this.dataGridView.Dock = DockStyle.Fill;
            this.btnOK.Text = "确定";
            this.btnOK.Dock = DockStyle.Bottom;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.btnOK);
            this.AcceptButton = this.btnOK;
        }

        /// <summary>
        /// 确定：提交编辑并关闭
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.dataGridView.EndEdit();
            if (this._EditData != null)
            {
                this.BindingContext[this._EditData].EndCurrentEdit();
            }
            this._IsFristSet = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
