namespace AspxFormsGen5
{
    partial class ActivationForm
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
            LblIntro = new System.Windows.Forms.Label();
            LblSerialNumber = new System.Windows.Forms.Label();
            TxtSerialNumber = new System.Windows.Forms.TextBox();
            LblActivationCode = new System.Windows.Forms.Label();
            TxtActivationCode = new System.Windows.Forms.TextBox();
            BtnActivate = new System.Windows.Forms.Button();
            BtnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            //
            // LblIntro
            //
            LblIntro.Location = new System.Drawing.Point(12, 12);
            LblIntro.Name = "LblIntro";
            LblIntro.Size = new System.Drawing.Size(440, 32);
            LblIntro.Text = "Please enter the serial number and activation code you received with your license.";
            //
            // LblSerialNumber
            //
            LblSerialNumber.Location = new System.Drawing.Point(12, 56);
            LblSerialNumber.Name = "LblSerialNumber";
            LblSerialNumber.Size = new System.Drawing.Size(100, 20);
            LblSerialNumber.Text = "Serial Number:";
            //
            // TxtSerialNumber
            //
            TxtSerialNumber.Location = new System.Drawing.Point(116, 53);
            TxtSerialNumber.MaxLength = 47;
            TxtSerialNumber.Name = "TxtSerialNumber";
            TxtSerialNumber.Size = new System.Drawing.Size(336, 20);
            TxtSerialNumber.TabIndex = 0;
            //
            // LblActivationCode
            //
            LblActivationCode.Location = new System.Drawing.Point(12, 88);
            LblActivationCode.Name = "LblActivationCode";
            LblActivationCode.Size = new System.Drawing.Size(100, 20);
            LblActivationCode.Text = "Activation Code:";
            //
            // TxtActivationCode
            //
            TxtActivationCode.Location = new System.Drawing.Point(116, 85);
            TxtActivationCode.MaxLength = 47;
            TxtActivationCode.Name = "TxtActivationCode";
            TxtActivationCode.Size = new System.Drawing.Size(336, 20);
            TxtActivationCode.TabIndex = 1;
            //
            // BtnActivate
            //
            BtnActivate.Location = new System.Drawing.Point(296, 124);
            BtnActivate.Name = "BtnActivate";
            BtnActivate.Size = new System.Drawing.Size(75, 26);
            BtnActivate.TabIndex = 2;
            BtnActivate.Text = "Activate";
            BtnActivate.UseVisualStyleBackColor = true;
            BtnActivate.Click += new System.EventHandler(BtnActivate_Click);
            //
            // BtnCancel
            //
            BtnCancel.Location = new System.Drawing.Point(377, 124);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(75, 26);
            BtnCancel.TabIndex = 3;
            BtnCancel.Text = "Cancel";
            BtnCancel.UseVisualStyleBackColor = true;
            BtnCancel.Click += new System.EventHandler(BtnCancel_Click);
            //
            // ActivationForm
            //
            AcceptButton = BtnActivate;
            CancelButton = BtnCancel;
            ClientSize = new System.Drawing.Size(464, 162);
            Controls.Add(LblIntro);
            Controls.Add(LblSerialNumber);
            Controls.Add(TxtSerialNumber);
            Controls.Add(LblActivationCode);
            Controls.Add(TxtActivationCode);
            Controls.Add(BtnActivate);
            Controls.Add(BtnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActivationForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label LblIntro;
        private System.Windows.Forms.Label LblSerialNumber;
        private System.Windows.Forms.TextBox TxtSerialNumber;
        private System.Windows.Forms.Label LblActivationCode;
        private System.Windows.Forms.TextBox TxtActivationCode;
        private System.Windows.Forms.Button BtnActivate;
        private System.Windows.Forms.Button BtnCancel;
    }
}
