/*
 * Shows a fixed, topmost dialog with one message and an OK button that closes it with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ColorVeil
{
    public class WelcomeForm : Form
    {
        private Label welcomeLabel;
        private Button okButton;

        public WelcomeForm()
        {
            Font = SystemFonts.MessageBoxFont;

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.welcomeLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // welcomeLabel
            // 
            this.welcomeLabel.Location = new System.Drawing.Point(15, 15);
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.Size = new System.Drawing.Size(370, 110);
            this.welcomeLabel.TabIndex = 0;
            this.welcomeLabel.Text = "Welcome to ColorVeil.\r\n\r\nColorVeil lays a coloured, translucent veil over your screen. " +
                "Clicks pass through it to the windows beneath.\r\n\r\nLeft-click the ColorVeil icon in the notification area " +
                "to turn the veil on and off. Right-click it to open the settings.";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(305, 135);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 29);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // WelcomeForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 180);
            this.Controls.Add(this.welcomeLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WelcomeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome to ColorVeil";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
