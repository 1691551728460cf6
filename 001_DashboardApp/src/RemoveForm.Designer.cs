namespace DashboardApp
{
    partial class RemoveForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveForm));
            this.diskListView = new System.Windows.Forms.ListView();
            this.diskStateColumn = new System.Windows.Forms.ColumnHeader();
            this.diskNumberColumn = new System.Windows.Forms.ColumnHeader();
            this.diskNameColumn = new System.Windows.Forms.ColumnHeader();
            this.diskCapacityColumn = new System.Windows.Forms.ColumnHeader();
            this.diskImageList = new System.Windows.Forms.ImageList(this.components);
            this.captionLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // diskListView
            // 
            this.diskListView.CheckBoxes = true;
            this.diskListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.diskStateColumn,
            this.diskNumberColumn,
            this.diskNameColumn,
            this.diskCapacityColumn});
            this.diskListView.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.diskListView.FullRowSelect = true;
            this.diskListView.Location = new System.Drawing.Point(15, 69);
            this.diskListView.MultiSelect = false;
            this.diskListView.Name = "diskListView";
            this.diskListView.Size = new System.Drawing.Size(553, 329);
            this.diskListView.SmallImageList = this.diskImageList;
            this.diskListView.TabIndex = 6;
            this.diskListView.UseCompatibleStateImageBehavior = false;
            this.diskListView.View = System.Windows.Forms.View.Details;
            this.diskListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.DiskListView_ItemChecked);
            this.diskListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.DiskListView_ColumnClick);
            // 
            // diskStateColumn
            // 
            this.diskStateColumn.Text = "状態";
            this.diskStateColumn.Width = 100;
            // 
            // diskNumberColumn
            // 
            this.diskNumberColumn.Text = "ディスク";
            this.diskNumberColumn.Width = 50;
            // 
            // diskNameColumn
            // 
            this.diskNameColumn.Text = "名称";
            this.diskNameColumn.Width = 300;
            // 
            // diskCapacityColumn
            // 
            this.diskCapacityColumn.Text = "容量";
            this.diskCapacityColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.diskCapacityColumn.Width = 70;
            // 
            // diskImageList
            // 
            this.diskImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("diskImageList.ImageStream");
            this.diskImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.diskImageList.Images.SetKeyName(0, "icon_check_middle.png");
            this.diskImageList.Images.SetKeyName(1, "icon_error_middle.png");
            // 
            // captionLabel
            // 
            this.captionLabel.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.captionLabel.Location = new System.Drawing.Point(12, 25);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(553, 38);
            this.captionLabel.TabIndex = 7;
            this.captionLabel.Text = "取り外すディスクにチェックを入れてOKボタンを押してください";
            // 
            // okButton
            // 
            this.okButton.Enabled = false;
            this.okButton.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.okButton.Location = new System.Drawing.Point(362, 413);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.cancelButton.Location = new System.Drawing.Point(468, 413);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // RemoveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(583, 451);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.diskListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoveForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ディスクの取り外し";
            this.Load += new System.EventHandler(this.RemoveForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView diskListView;
        private System.Windows.Forms.ColumnHeader diskStateColumn;
        private System.Windows.Forms.ColumnHeader diskNumberColumn;
        private System.Windows.Forms.ColumnHeader diskNameColumn;
        private System.Windows.Forms.ColumnHeader diskCapacityColumn;
        private System.Windows.Forms.Label captionLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ImageList diskImageList;
    }
}
