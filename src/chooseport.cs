/*
 * Modal port dialog: each time it becomes visible it refills the port list from the system and
 * shows the last saved name. OK stores the trimmed port text and the chosen baud rate in WriteData
 * and closes. Closing it any other way leaves both shared values unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class chooseport : Form
    {
        private IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Button button1;

        public chooseport()
        {
            InitializeComponent();
            // IndexOf finds "115200" at index 4, the last item, so the dialog opens with that rate
            // selected.
            comboBox2.SelectedIndex = comboBox2.Items.IndexOf("115200");
        }

        private void chooseport_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Select SerialPort";
                label1.Text = "Port";
                label2.Text = "Baud rate";
                button1.Text = "OK";
            }
        }

        private void chooseport_VisibleChanged(object sender, EventArgs e)
        {
            // The port list is read each time the dialog is shown; the combo stays editable so a
            // path such as /tmp/ttyRADIO can be typed.
            if (this.Visible)
            {
                comboBox1.Items.Clear();
                comboBox1.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
                // Setting Text rather than SelectedItem keeps a saved name even when it is not
                // among the listed ports.
                comboBox1.Text = WriteData.portname;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            WriteData.portname = comboBox1.Text.Trim();
            // comboBox2 is a DropDownList of five numeric strings with an item selected from the
            // constructor on, so its text parses.
            WriteData.BaudRate = Convert.ToInt32(comboBox2.Text);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "串口";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox1.Location = new System.Drawing.Point(100, 20);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(160, 20);
            this.comboBox1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 57);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "波特率";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox2.Location = new System.Drawing.Point(100, 54);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(160, 20);
            this.comboBox2.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(100, 92);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chooseport
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 130);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "chooseport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "选择串口";
            this.Load += new System.EventHandler(this.chooseport_Load);
            this.VisibleChanged += new System.EventHandler(this.chooseport_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
