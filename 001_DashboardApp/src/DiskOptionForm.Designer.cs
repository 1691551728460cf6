namespace DashboardApp
{
    partial class DiskOptionForm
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
            this.shutdownCheck = new System.Windows.Forms.CheckBox();
            this.powerOffCheck = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // shutdownCheck
            // 
            this.shutdownCheck.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.shutdownCheck.Location = new System.Drawing.Point(12, 12);
            this.shutdownCheck.Name = "shutdownCheck";
            this.shutdownCheck.Size = new System.Drawing.Size(513, 36);
            this.shutdownCheck.TabIndex = 0;
            this.shutdownCheck.Text = "ディスクの温度が異常値に達したらWindowsを強制的にシャットダウンする";
            this.shutdownCheck.UseVisualStyleBackColor = true;
            // 
            // powerOffCheck
            // 
            this.powerOffCheck.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.powerOffCheck.Location = new System.Drawing.Point(12, 54);
            this.powerOffCheck.Name = "powerOffCheck";
            this.powerOffCheck.Size = new System.Drawing.Size(513, 18);
            this.powerOffCheck.TabIndex = 1;
            this.powerOffCheck.Text = "ディスクでエラーが発生したらディスクの電源をオフにする";
            this.powerOffCheck.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.okButton.Location = new System.Drawing.Point(311, 100);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.cancelButton.Location = new System.Drawing.Point(417, 100);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // DiskOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 138);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.powerOffCheck);
            this.Controls.Add(this.shutdownCheck);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiskOptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オプション";
            this.Load += new System.EventHandler(this.DiskOptionForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox shutdownCheck;
        private System.Windows.Forms.CheckBox powerOffCheck;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
