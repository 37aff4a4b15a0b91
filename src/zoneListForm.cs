/*
 * Holds the zone-setting window and fills the next free entry of WriteData.zones, then tells its
 * subscriber through a parameterless event. WriteData.language decides both the title set on load
 * and the encoding of the new zone's name, and a close only hides the window.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    /// <summary>
    /// 区域设置. Form1 uses it to add a zone to WriteData.zones (64 slots).
    /// </summary>
    public class zoneListForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Declared inside the class, so it hides System.EventHandler here and subscribers get no
        /// sender or arguments.
        /// </summary>
        public delegate void EventHandler();

        // Form1.addZone adds the node from zones[actZone]
        public event EventHandler addzonebtnclick;
        public event EventHandler delzonebtnclick;

        private IContainer components = null;

        public zoneListForm()
        {
            InitializeComponent();
        }

        private void zoneListForm_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Zone setting";
            }
        }

        private void zoneListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 只隐藏，Form1 还会再显示
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Fills the first zone with ZoneNum 0: ZoneNum slot+1, name 区域n (UTF-16) or "Zone n"
        /// (ASCII, as English reads zone names), then raises addzonebtnclick. Form1 checks the
        /// model's zone limit before calling.
        /// </summary>
        public void addZoneAlldata()
        {
            // Looks for the first ZoneNum of 0 in slots 0–63, so at least one of them must be free
            // when this is called.
            int index = -1;
            for (int i = 0; i < 64; i++)
            {
                if (WriteData.zones[i].ZoneNum == 0)
                {
                    index = i;
                    break;
                }
            }

            // Zone numbers are slot+1: with slots 0 and 1 taken, index 2 gives ZoneNum 3 and the
            // name 区域3 or "Zone 3".
            int num = index + 1;
            WriteData.zones[index].ZoneNum = (ushort)num;
            if (WriteData.language == "English")
            {
                // Both branches yield 16 bytes, as 16 ASCII characters here or 8 UTF-16 characters
                // below; the longest names, "Zone 64" and 区域64, fit without being cut.
                WriteData.zones[index].ZoneName = Encoding.ASCII.GetBytes(("Zone " + num.ToString()).PadRight(16, '\0'));
            }
            else
            {
                WriteData.zones[index].ZoneName = Encoding.Unicode.GetBytes(("区域" + num.ToString()).PadRight(8, '\0'));
            }
            // Set before the event is raised so that the handler reads the zone just filled.
            WriteData.actZone = index;
            if (addzonebtnclick != null)
            {
                addzonebtnclick();
            }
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
            this.SuspendLayout();
            // 
            // zoneListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "zoneListForm";
            this.ShowIcon = false;
            this.Text = "区域设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.zoneListForm_FormClosing);
            this.Load += new System.EventHandler(this.zoneListForm_Load);
            this.ResumeLayout(false);

        }
    }
}
