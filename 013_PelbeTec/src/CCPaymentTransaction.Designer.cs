namespace PelbeTec
{
    partial class CCPaymentTransaction
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NameLabel = new System.Windows.Forms.Label();
            this.DateLabel = new System.Windows.Forms.Label();
            this.Numberlabel = new System.Windows.Forms.Label();
            this.m_TextBoxNumber = new ClipboardNotificationTextBox(this.components);
            this.Amountlabel = new System.Windows.Forms.Label();
            this.MemoLabel = new System.Windows.Forms.Label();
            this.m_TextBoxMemo = new ClipboardNotificationTextBox(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.AccountLabel = new System.Windows.Forms.Label();
            this.DownlaodNameLabel = new System.Windows.Forms.Label();
            this.DownLoadEqualsLabel = new System.Windows.Forms.Label();
            this.m_Amount = new System.Windows.Forms.Label();
            this.m_ComboBoxQBAccount = new ComboBoxQB();
            this.m_ComboBoxQBName = new ComboBoxQB();
            this.m_DateTimePicker = new DatePickerQB();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(21, 65);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(37, 13);
            this.NameLabel.TabIndex = 22;
            this.NameLabel.Text = "Payee";
            // 
            // DateLabel
            // 
            this.DateLabel.AutoSize = true;
            this.DateLabel.Location = new System.Drawing.Point(21, 113);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(30, 13);
            this.DateLabel.TabIndex = 24;
            this.DateLabel.Text = "Date";
            // 
            // Numberlabel
            // 
            this.Numberlabel.AutoSize = true;
            this.Numberlabel.Location = new System.Drawing.Point(21, 150);
            this.Numberlabel.Name = "Numberlabel";
            this.Numberlabel.Size = new System.Drawing.Size(44, 13);
            this.Numberlabel.TabIndex = 26;
            this.Numberlabel.Text = "Number";
            // 
            // m_TextBoxNumber
            // 
            this.m_TextBoxNumber.Location = new System.Drawing.Point(92, 147);
            this.m_TextBoxNumber.Name = "m_TextBoxNumber";
            this.m_TextBoxNumber.Size = new System.Drawing.Size(94, 20);
            this.m_TextBoxNumber.TabIndex = 27;
            this.m_TextBoxNumber.TabStop = false;
            this.m_TextBoxNumber.PastableComponentLeave += new PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_TextBoxNumber.TextUnSelected += new TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_TextBoxNumber.PastableComponentEnter += new PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_TextBoxNumber.TextSelected += new TextSelectedHandler(this.OnTextSelected);
            // 
            // Amountlabel
            // 
            this.Amountlabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Amountlabel.AutoSize = true;
            this.Amountlabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Amountlabel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Amountlabel.Location = new System.Drawing.Point(415, 184);
            this.Amountlabel.Name = "Amountlabel";
            this.Amountlabel.Size = new System.Drawing.Size(49, 13);
            this.Amountlabel.TabIndex = 28;
            this.Amountlabel.Text = "Amount";
            // 
            // MemoLabel
            // 
            this.MemoLabel.AutoSize = true;
            this.MemoLabel.Location = new System.Drawing.Point(21, 188);
            this.MemoLabel.Name = "MemoLabel";
            this.MemoLabel.Size = new System.Drawing.Size(36, 13);
            this.MemoLabel.TabIndex = 30;
            this.MemoLabel.Text = "Memo";
            // 
            // m_TextBoxMemo
            // 
            this.m_TextBoxMemo.Location = new System.Drawing.Point(92, 184);
            this.m_TextBoxMemo.Name = "m_TextBoxMemo";
            this.m_TextBoxMemo.Size = new System.Drawing.Size(212, 20);
            this.m_TextBoxMemo.TabIndex = 31;
            this.m_TextBoxMemo.TabStop = false;
            this.m_TextBoxMemo.PastableComponentLeave += new PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_TextBoxMemo.TextUnSelected += new TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_TextBoxMemo.PastableComponentEnter += new PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_TextBoxMemo.TextSelected += new TextSelectedHandler(this.OnTextSelected);
            // 
            // AccountLabel
            // 
            this.AccountLabel.AutoSize = true;
            this.AccountLabel.Location = new System.Drawing.Point(21, 28);
            this.AccountLabel.Name = "AccountLabel";
            this.AccountLabel.Size = new System.Drawing.Size(54, 13);
            this.AccountLabel.TabIndex = 41;
            this.AccountLabel.Text = "Paid From";
            this.toolTip1.SetToolTip(this.AccountLabel, "Account you want to apply this payment towards");
            // 
            // DownlaodNameLabel
            // 
            this.DownlaodNameLabel.AutoSize = true;
            this.DownlaodNameLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DownlaodNameLabel.ForeColor = System.Drawing.Color.FromArgb(191, 144, 0);
            this.DownlaodNameLabel.Location = new System.Drawing.Point(238, 83);
            this.DownlaodNameLabel.Name = "DownlaodNameLabel";
            this.DownlaodNameLabel.Size = new System.Drawing.Size(205, 13);
            this.DownlaodNameLabel.TabIndex = 42;
            this.DownlaodNameLabel.Text = "OLB FI DOWNLOAD PAYEE NAME";
            this.toolTip1.SetToolTip(this.DownlaodNameLabel, "Downloaded name for the payee");
            this.DownlaodNameLabel.UseMnemonic = false;
            // 
            // DownLoadEqualsLabel
            // 
            this.DownLoadEqualsLabel.AutoSize = true;
            this.DownLoadEqualsLabel.Location = new System.Drawing.Point(89, 83);
            this.DownLoadEqualsLabel.Name = "DownLoadEqualsLabel";
            this.DownLoadEqualsLabel.Size = new System.Drawing.Size(140, 13);
            this.DownLoadEqualsLabel.TabIndex = 43;
            this.DownLoadEqualsLabel.Text = "Downloaded payee name = ";
            // 
            // m_Amount
            // 
            this.m_Amount.BackColor = System.Drawing.Color.Transparent;
            this.m_Amount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Amount.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.m_Amount.Location = new System.Drawing.Point(466, 184);
            this.m_Amount.Name = "m_Amount";
            this.m_Amount.Size = new System.Drawing.Size(90, 13);
            this.m_Amount.TabIndex = 46;
            // 
            // m_ComboBoxQBAccount
            // 
            this.m_ComboBoxQBAccount.CausesValidation = false;
            this.m_ComboBoxQBAccount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_ComboBoxQBAccount.DropDownHeight = 180;
            this.m_ComboBoxQBAccount.IntegralHeight = false;
            this.m_ComboBoxQBAccount.Location = new System.Drawing.Point(92, 20);
            this.m_ComboBoxQBAccount.Name = "m_ComboBoxQBAccount";
            this.m_ComboBoxQBAccount.Size = new System.Drawing.Size(212, 21);
            this.m_ComboBoxQBAccount.TabIndex = 45;
            this.m_ComboBoxQBAccount.TabStop = false;
            this.m_ComboBoxQBAccount.PastableComponentLeave += new PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_ComboBoxQBAccount.TextUnSelected += new TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_ComboBoxQBAccount.PastableComponentEnter += new PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_ComboBoxQBAccount.TextSelected += new TextSelectedHandler(this.OnTextSelected);
            this.m_ComboBoxQBAccount.SelectedValueChanged += new System.EventHandler(this.AccountComboBox_SelectedValueChanged);
            // 
            // m_ComboBoxQBName
            // 
            this.m_ComboBoxQBName.CausesValidation = false;
            this.m_ComboBoxQBName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_ComboBoxQBName.DropDownHeight = 180;
            this.m_ComboBoxQBName.IntegralHeight = false;
            this.m_ComboBoxQBName.Location = new System.Drawing.Point(92, 57);
            this.m_ComboBoxQBName.Name = "m_ComboBoxQBName";
            this.m_ComboBoxQBName.Size = new System.Drawing.Size(212, 21);
            this.m_ComboBoxQBName.TabIndex = 44;
            this.m_ComboBoxQBName.TabStop = false;
            this.m_ComboBoxQBName.PastableComponentLeave += new PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_ComboBoxQBName.TextUnSelected += new TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_ComboBoxQBName.PastableComponentEnter += new PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_ComboBoxQBName.TextSelected += new TextSelectedHandler(this.OnTextSelected);
            this.m_ComboBoxQBName.SelectedValueChanged += new System.EventHandler(this.NameComboBox_SelectedValueChanged);
            // 
            // m_DateTimePicker
            // 
            this.m_DateTimePicker.CustomFormat = "mm/dd/yyyy";
            this.m_DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_DateTimePicker.Location = new System.Drawing.Point(92, 109);
            this.m_DateTimePicker.Name = "m_DateTimePicker";
            this.m_DateTimePicker.Size = new System.Drawing.Size(94, 20);
            this.m_DateTimePicker.TabIndex = 25;
            this.m_DateTimePicker.TabStop = false;
            this.m_DateTimePicker.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // CCPaymentTransaction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_Amount);
            this.Controls.Add(this.m_ComboBoxQBAccount);
            this.Controls.Add(this.m_ComboBoxQBName);
            this.Controls.Add(this.DownLoadEqualsLabel);
            this.Controls.Add(this.DownlaodNameLabel);
            this.Controls.Add(this.AccountLabel);
            this.Controls.Add(this.m_TextBoxMemo);
            this.Controls.Add(this.MemoLabel);
            this.Controls.Add(this.Amountlabel);
            this.Controls.Add(this.m_TextBoxNumber);
            this.Controls.Add(this.Numberlabel);
            this.Controls.Add(this.m_DateTimePicker);
            this.Controls.Add(this.DateLabel);
            this.Controls.Add(this.NameLabel);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(570, 341);
            this.Name = "CCPaymentTransaction";
            this.Size = new System.Drawing.Size(570, 341);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label DateLabel;
        private System.Windows.Forms.Label Numberlabel;
        private System.Windows.Forms.Label Amountlabel;
        private System.Windows.Forms.Label MemoLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label AccountLabel;
        private System.Windows.Forms.Label DownLoadEqualsLabel;
        private System.Windows.Forms.Label DownlaodNameLabel;
        public DatePickerQB m_DateTimePicker;
        public ClipboardNotificationTextBox m_TextBoxNumber;
        public ClipboardNotificationTextBox m_TextBoxMemo;
        public ComboBoxQB m_ComboBoxQBName;
        public ComboBoxQB m_ComboBoxQBAccount;
        public System.Windows.Forms.Label m_Amount;
    }
}
