namespace UI
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox _gmtInput;
        private System.Windows.Forms.Button _pickInput;
        private System.Windows.Forms.TrackBar _threshSlider;
        private System.Windows.Forms.TrackBar _contrastSlider;
        private System.Windows.Forms.Button _export;
        private System.Windows.Forms.Button _pickOutput;
        private System.Windows.Forms.TextBox _pngOutput;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TrackBar _resSlider;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox _threshText;
        private System.Windows.Forms.TextBox _contrastText;
        private System.Windows.Forms.TextBox _resText;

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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._gmtInput = new System.Windows.Forms.TextBox();
            this._pickInput = new System.Windows.Forms.Button();
            this._threshSlider = new System.Windows.Forms.TrackBar();
            this._contrastSlider = new System.Windows.Forms.TrackBar();
            this._export = new System.Windows.Forms.Button();
            this._pickOutput = new System.Windows.Forms.Button();
            this._pngOutput = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this._resSlider = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this._threshText = new System.Windows.Forms.TextBox();
            this._contrastText = new System.Windows.Forms.TextBox();
            this._resText = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this._threshSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._contrastSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._resSlider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "GMT File:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Threshold:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Contrast:";
            // 
            // _gmtInput
            // 
            this._gmtInput.Location = new System.Drawing.Point(73, 13);
            this._gmtInput.Name = "_gmtInput";
            this._gmtInput.Size = new System.Drawing.Size(435, 20);
            this._gmtInput.TabIndex = 3;
            // 
            // _pickInput
            // 
            this._pickInput.Location = new System.Drawing.Point(514, 11);
            this._pickInput.Name = "_pickInput";
            this._pickInput.Size = new System.Drawing.Size(75, 23);
            this._pickInput.TabIndex = 6;
            this._pickInput.Text = "...";
            this._pickInput.UseVisualStyleBackColor = true;
            this._pickInput.Click += new System.EventHandler(this.PickInput);
            // 
            // _threshSlider
            // 
            this._threshSlider.Location = new System.Drawing.Point(73, 81);
            this._threshSlider.Name = "_threshSlider";
            this._threshSlider.Size = new System.Drawing.Size(435, 45);
            this._threshSlider.TabIndex = 7;
            // 
            // _contrastSlider
            // 
            this._contrastSlider.Location = new System.Drawing.Point(73, 132);
            this._contrastSlider.Name = "_contrastSlider";
            this._contrastSlider.Size = new System.Drawing.Size(435, 45);
            this._contrastSlider.TabIndex = 8;
            // 
            // _export
            // 
            this._export.Location = new System.Drawing.Point(10, 237);
            this._export.Name = "_export";
            this._export.Size = new System.Drawing.Size(580, 23);
            this._export.TabIndex = 9;
            this._export.Text = "Export";
            this._export.UseVisualStyleBackColor = true;
            this._export.Click += new System.EventHandler(this.Export);
            // 
            // _pickOutput
            // 
            this._pickOutput.Location = new System.Drawing.Point(514, 37);
            this._pickOutput.Name = "_pickOutput";
            this._pickOutput.Size = new System.Drawing.Size(75, 23);
            this._pickOutput.TabIndex = 12;
            this._pickOutput.Text = "...";
            this._pickOutput.UseVisualStyleBackColor = true;
            this._pickOutput.Click += new System.EventHandler(this.PickOutput);
            // 
            // _pngOutput
            // 
            this._pngOutput.Location = new System.Drawing.Point(73, 39);
            this._pngOutput.Name = "_pngOutput";
            this._pngOutput.Size = new System.Drawing.Size(435, 20);
            this._pngOutput.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Output:";
            // 
            // _resSlider
            // 
            this._resSlider.LargeChange = 3;
            this._resSlider.Location = new System.Drawing.Point(73, 183);
            this._resSlider.Maximum = 6;
            this._resSlider.Name = "_resSlider";
            this._resSlider.Size = new System.Drawing.Size(435, 45);
            this._resSlider.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 186);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Resolution:";
            // 
            // _threshText
            // 
            this._threshText.Location = new System.Drawing.Point(514, 81);
            this._threshText.Name = "_threshText";
            this._threshText.Size = new System.Drawing.Size(65, 20);
            this._threshText.TabIndex = 4;
            // 
            // _contrastText
            // 
            this._contrastText.Location = new System.Drawing.Point(514, 132);
            this._contrastText.Name = "_contrastText";
            this._contrastText.Size = new System.Drawing.Size(65, 20);
            this._contrastText.TabIndex = 5;
            // 
            // _resText
            // 
            this._resText.Location = new System.Drawing.Point(514, 183);
            this._resText.Name = "_resText";
            this._resText.Size = new System.Drawing.Size(65, 20);
            this._resText.TabIndex = 14;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 272);
            this.Controls.Add(this._resSlider);
            this.Controls.Add(this._resText);
            this.Controls.Add(this.label5);
            this.Controls.Add(this._pickOutput);
            this.Controls.Add(this._pngOutput);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._export);
            this.Controls.Add(this._contrastSlider);
            this.Controls.Add(this._threshSlider);
            this.Controls.Add(this._pickInput);
            this.Controls.Add(this._contrastText);
            this.Controls.Add(this._threshText);
            this.Controls.Add(this._gmtInput);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "Main";
            this.Text = "Edge Baker";
            ((System.ComponentModel.ISupportInitialize)(this._threshSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._contrastSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._resSlider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
