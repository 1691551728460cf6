namespace DashboardApp
{
    partial class MainForm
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
            this.diskLabel = new System.Windows.Forms.Label();
            this.diskListView = new System.Windows.Forms.ListView();
            this.diskStateColumn = new System.Windows.Forms.ColumnHeader();
            this.diskNumberColumn = new System.Windows.Forms.ColumnHeader();
            this.diskNameColumn = new System.Windows.Forms.ColumnHeader();
            this.diskCapacityColumn = new System.Windows.Forms.ColumnHeader();
            this.diskImageList = new System.Windows.Forms.ImageList(this.components);
            this.networkLabel = new System.Windows.Forms.Label();
            this.networkListView = new System.Windows.Forms.ListView();
            this.networkStateColumn = new System.Windows.Forms.ColumnHeader();
            this.networkNumberColumn = new System.Windows.Forms.ColumnHeader();
            this.networkNameColumn = new System.Windows.Forms.ColumnHeader();
            this.networkAddressColumn = new System.Windows.Forms.ColumnHeader();
            this.networkMaskColumn = new System.Windows.Forms.ColumnHeader();
            this.networkMacColumn = new System.Windows.Forms.ColumnHeader();
            this.networkSpeedColumn = new System.Windows.Forms.ColumnHeader();
            this.networkImageList = new System.Windows.Forms.ImageList(this.components);
            this.infoButton = new System.Windows.Forms.Button();
            this.smartButton = new System.Windows.Forms.Button();
            this.optionButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // diskLabel
            // 
            this.diskLabel.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.diskLabel.Location = new System.Drawing.Point(12, 12);
            this.diskLabel.Name = "diskLabel";
            this.diskLabel.Size = new System.Drawing.Size(300, 20);
            this.diskLabel.TabIndex = 0;
            this.diskLabel.Text = "ディスク";
            // 
            // diskListView
            // 
            this.diskListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.diskStateColumn,
            this.diskNumberColumn,
            this.diskNameColumn,
            this.diskCapacityColumn});
            this.diskListView.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.diskListView.FullRowSelect = true;
            this.diskListView.Location = new System.Drawing.Point(12, 35);
            this.diskListView.MultiSelect = false;
            this.diskListView.Name = "diskListView";
            this.diskListView.Size = new System.Drawing.Size(760, 180);
            this.diskListView.SmallImageList = this.diskImageList;
            this.diskListView.TabIndex = 1;
            this.diskListView.UseCompatibleStateImageBehavior = false;
            this.diskListView.View = System.Windows.Forms.View.Details;
            this.diskListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.diskListView_ColumnClick);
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
            this.diskImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.diskImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.diskImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // networkLabel
            // 
            this.networkLabel.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.networkLabel.Location = new System.Drawing.Point(12, 228);
            this.networkLabel.Name = "networkLabel";
            this.networkLabel.Size = new System.Drawing.Size(300, 20);
            this.networkLabel.TabIndex = 2;
            this.networkLabel.Text = "ネットワーク";
            // 
            // networkListView
            // 
            this.networkListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.networkStateColumn,
            this.networkNumberColumn,
            this.networkNameColumn,
            this.networkAddressColumn,
            this.networkMaskColumn,
            this.networkMacColumn,
            this.networkSpeedColumn});
            this.networkListView.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.networkListView.FullRowSelect = true;
            this.networkListView.Location = new System.Drawing.Point(12, 251);
            this.networkListView.MultiSelect = false;
            this.networkListView.Name = "networkListView";
            this.networkListView.Size = new System.Drawing.Size(760, 180);
            this.networkListView.SmallImageList = this.networkImageList;
            this.networkListView.TabIndex = 3;
            this.networkListView.UseCompatibleStateImageBehavior = false;
            this.networkListView.View = System.Windows.Forms.View.Details;
            this.networkListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.networkListView_ColumnClick);
            // 
            // networkStateColumn
            // 
            this.networkStateColumn.Text = "状態";
            this.networkStateColumn.Width = 100;
            // 
            // networkNumberColumn
            // 
            this.networkNumberColumn.Text = "No.";
            this.networkNumberColumn.Width = 40;
            // 
            // networkNameColumn
            // 
            this.networkNameColumn.Text = "名称";
            this.networkNameColumn.Width = 120;
            // 
            // networkAddressColumn
            // 
            this.networkAddressColumn.Text = "IPアドレス";
            this.networkAddressColumn.Width = 110;
            // 
            // networkMaskColumn
            // 
            this.networkMaskColumn.Text = "サブネットマスク";
            this.networkMaskColumn.Width = 110;
            // 
            // networkMacColumn
            // 
            this.networkMacColumn.Text = "MACアドレス";
            this.networkMacColumn.Width = 130;
            // 
            // networkSpeedColumn
            // 
            this.networkSpeedColumn.Text = "速度";
            this.networkSpeedColumn.Width = 80;
            // 
            // networkImageList
            // 
            this.networkImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.networkImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.networkImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // infoButton
            // 
            this.infoButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.infoButton.Location = new System.Drawing.Point(12, 446);
            this.infoButton.Name = "infoButton";
            this.infoButton.Size = new System.Drawing.Size(120, 23);
            this.infoButton.TabIndex = 5;
            this.infoButton.Text = "インフォメーション";
            this.infoButton.UseVisualStyleBackColor = true;
            this.infoButton.Click += new System.EventHandler(this.infoButton_Click);
            // 
            // smartButton
            // 
            this.smartButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.smartButton.Location = new System.Drawing.Point(138, 446);
            this.smartButton.Name = "smartButton";
            this.smartButton.Size = new System.Drawing.Size(120, 23);
            this.smartButton.TabIndex = 6;
            this.smartButton.Text = "S.M.A.R.T. 詳細";
            this.smartButton.UseVisualStyleBackColor = true;
            this.smartButton.Click += new System.EventHandler(this.smartButton_Click);
            // 
            // optionButton
            // 
            this.optionButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.optionButton.Location = new System.Drawing.Point(264, 446);
            this.optionButton.Name = "optionButton";
            this.optionButton.Size = new System.Drawing.Size(120, 23);
            this.optionButton.TabIndex = 7;
            this.optionButton.Text = "オプション";
            this.optionButton.UseVisualStyleBackColor = true;
            this.optionButton.Click += new System.EventHandler(this.optionButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.removeButton.Location = new System.Drawing.Point(390, 446);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(120, 23);
            this.removeButton.TabIndex = 8;
            this.removeButton.Text = "ディスクの取り外し";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.closeButton.Location = new System.Drawing.Point(672, 446);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 23);
            this.closeButton.TabIndex = 9;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 481);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.optionButton);
            this.Controls.Add(this.smartButton);
            this.Controls.Add(this.infoButton);
            this.Controls.Add(this.networkListView);
            this.Controls.Add(this.networkLabel);
            this.Controls.Add(this.diskListView);
            this.Controls.Add(this.diskLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ダッシュボード";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label diskLabel;
        private System.Windows.Forms.ListView diskListView;
        private System.Windows.Forms.ColumnHeader diskStateColumn;
        private System.Windows.Forms.ColumnHeader diskNumberColumn;
        private System.Windows.Forms.ColumnHeader diskNameColumn;
        private System.Windows.Forms.ColumnHeader diskCapacityColumn;
        private System.Windows.Forms.ImageList diskImageList;
        private System.Windows.Forms.Label networkLabel;
        private System.Windows.Forms.ListView networkListView;
        private System.Windows.Forms.ColumnHeader networkStateColumn;
        private System.Windows.Forms.ColumnHeader networkNumberColumn;
        private System.Windows.Forms.ColumnHeader networkNameColumn;
        private System.Windows.Forms.ColumnHeader networkAddressColumn;
        private System.Windows.Forms.ColumnHeader networkMaskColumn;
        private System.Windows.Forms.ColumnHeader networkMacColumn;
        private System.Windows.Forms.ColumnHeader networkSpeedColumn;
        private System.Windows.Forms.ImageList networkImageList;
        private System.Windows.Forms.Button infoButton;
        private System.Windows.Forms.Button smartButton;
        private System.Windows.Forms.Button optionButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button closeButton;
    }
}
