/*
 * The base constructor subscribes its Load handler first, so on load the base sets "Read" and this
 * handler then replaces it with "Write".
 */
using System;

namespace IntercomProgramSoft
{
    // 写频进度：与读频进度窗口相同，只是标题不同
    public class ProgessbarFormbywrite : ProgessbarForm
    {
        public ProgessbarFormbywrite()
        {
            this.Name = "ProgessbarFormbywrite";
            this.Text = "写频";
            this.Load += new System.EventHandler(this.ProgessbarFormbywrite_Load);
        }

        private void ProgessbarFormbywrite_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Write";
            }
        }
    }
}
