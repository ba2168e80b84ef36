/*
 * Builds a small fixed-size dialog entirely in code that shows the product name and version of the
 * running application, with an OK button. The constructor creates and places both controls between
 * SuspendLayout and ResumeLayout, so the form is complete as soon as it is constructed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfficePrinter
{
    //<summary>
    //バージョン情報ダイアログ
    //プログラム名とバージョンを表示する
    //</summary>
    public class VersionDialog : Form
    {
        private Label lbVersion;
        private Button bOK;

        public VersionDialog()
        {
            this.lbVersion = new Label();
            this.bOK = new Button();
            this.SuspendLayout();
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Location = new Point(20, 20);
            this.lbVersion.Name = "lbVersion";
            // Application.ProductName and ProductVersion are read from the entry assembly's
            // attributes, not from anything stored in this form.
            this.lbVersion.Text = Application.ProductName + "  Version " + Application.ProductVersion;
            // 
            // bOK
            // 
            this.bOK.DialogResult = DialogResult.OK;
            // At x 100 with width 80 the button spans 100 to 180, which centres it in the
            // 280-pixel-wide client area.
            this.bOK.Location = new Point(100, 60);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(80, 26);
            this.bOK.Text = "OK";
            // 
            // VersionDialog
            // 
            this.AcceptButton = this.bOK;
            this.ClientSize = new Size(280, 100);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
