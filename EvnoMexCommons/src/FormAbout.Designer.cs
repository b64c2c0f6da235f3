namespace EvnoMex
{
    partial class FormAbout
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_ToolName = new System.Windows.Forms.Label();
            this.label_Description = new System.Windows.Forms.Label();
            this.label_License = new System.Windows.Forms.Label();
            this.label_MacAddress = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_ToolName
            // 
            this.label_ToolName.AutoSize = true;
            this.label_ToolName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label_ToolName.Location = new System.Drawing.Point(12, 12);
            this.label_ToolName.Name = "label_ToolName";
            this.label_ToolName.TabIndex = 0;
            // 
            // label_Description
            // 
            this.label_Description.Location = new System.Drawing.Point(12, 42);
            this.label_Description.Name = "label_Description";
            this.label_Description.Size = new System.Drawing.Size(360, 32);
            this.label_Description.TabIndex = 1;
            // 
            // label_License
            // 
            this.label_License.AutoSize = true;
            this.label_License.Location = new System.Drawing.Point(12, 80);
            this.label_License.Name = "label_License";
            this.label_License.TabIndex = 2;
            // 
            // label_MacAddress
            // 
            this.label_MacAddress.AutoSize = true;
            this.label_MacAddress.Location = new System.Drawing.Point(12, 102);
            this.label_MacAddress.Name = "label_MacAddress";
            this.label_MacAddress.TabIndex = 3;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(297, 128);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // FormAbout
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 163);
            this.Controls.Add(this.label_ToolName);
            this.Controls.Add(this.label_Description);
            this.Controls.Add(this.label_License);
            this.Controls.Add(this.label_MacAddress);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_ToolName;
        private System.Windows.Forms.Label label_Description;
        private System.Windows.Forms.Label label_License;
        private System.Windows.Forms.Label label_MacAddress;
        private System.Windows.Forms.Button button_OK;
    }
}
