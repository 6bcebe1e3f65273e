namespace machineUI
{
    partial class Form1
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonConnect = new System.Windows.Forms.Button();
            this.extendedPanel1 = new machineUI.ExtendedPanel();
            this.labelFull = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.textBoxSend = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // buttonConnect
            this.buttonConnect.Location = new System.Drawing.Point(12, 12);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // extendedPanel1
            this.extendedPanel1.Controls.Add(this.labelFull);
            this.extendedPanel1.Location = new System.Drawing.Point(12, 41);
            this.extendedPanel1.Name = "extendedPanel1";
            this.extendedPanel1.Size = new System.Drawing.Size(376, 40);
            this.extendedPanel1.Visible = false;
            // labelFull
            this.labelFull.AutoSize = true;
            this.labelFull.Location = new System.Drawing.Point(10, 12);
            this.labelFull.Name = "labelFull";
            // textBoxLog
            this.textBoxLog.Location = new System.Drawing.Point(12, 41);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.Size = new System.Drawing.Size(376, 200);
            // textBoxSend
            this.textBoxSend.Location = new System.Drawing.Point(12, 250);
            this.textBoxSend.Name = "textBoxSend";
            this.textBoxSend.Size = new System.Drawing.Size(295, 20);
            // buttonSend
            this.buttonSend.Location = new System.Drawing.Point(313, 248);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(75, 23);
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // Form1
            this.ClientSize = new System.Drawing.Size(400, 282);
            this.Controls.Add(this.extendedPanel1);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.textBoxSend);
            this.Controls.Add(this.buttonSend);
            this.Name = "Form1";
            this.Text = "machineUI";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonConnect;
        private machineUI.ExtendedPanel extendedPanel1;
        private System.Windows.Forms.Label labelFull;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.TextBox textBoxSend;
        private System.Windows.Forms.Button buttonSend;
    }
}
