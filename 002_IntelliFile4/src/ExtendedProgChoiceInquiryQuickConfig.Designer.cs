using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorvoTia.Common;

namespace IntelliFile4
{
    public partial class ExtendedProgChoiceInquiryQuickConfig : UserControlBase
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
            this.panelAdvanced = new System.Windows.Forms.Panel();
            this.checkBoxMKEndingSeq = new System.Windows.Forms.CheckBox();
            this.checkBoxPODTime = new System.Windows.Forms.CheckBox();
            this.checkBoxTVInputManager = new System.Windows.Forms.CheckBox();
            this.checkBoxFlasherOutput = new System.Windows.Forms.CheckBox();
            this.checkBoxSysOnOffSeq = new System.Windows.Forms.CheckBox();
            this.checkBoxTVInitEndSeq = new System.Windows.Forms.CheckBox();
            this.checkBoxMKFuncKeySeq = new System.Windows.Forms.CheckBox();
            this.checkBox12Volt = new System.Windows.Forms.CheckBox();
            this.labelAdvanced = new System.Windows.Forms.Label();
            this.panelAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAdvanced
            // 
            this.panelAdvanced.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAdvanced.Controls.Add(this.checkBoxMKEndingSeq);
            this.panelAdvanced.Controls.Add(this.checkBoxPODTime);
            this.panelAdvanced.Controls.Add(this.checkBoxTVInputManager);
            this.panelAdvanced.Controls.Add(this.checkBoxFlasherOutput);
            this.panelAdvanced.Controls.Add(this.checkBoxSysOnOffSeq);
            this.panelAdvanced.Controls.Add(this.checkBoxTVInitEndSeq);
            this.panelAdvanced.Controls.Add(this.checkBoxMKFuncKeySeq);
            this.panelAdvanced.Controls.Add(this.checkBox12Volt);
            this.panelAdvanced.Location = new System.Drawing.Point(166, 128);
            this.panelAdvanced.Name = "panelAdvanced";
            this.panelAdvanced.Size = new System.Drawing.Size(687, 376);
            this.panelAdvanced.TabIndex = 22;
            // 
            // checkBoxMKEndingSeq
            // 
            this.checkBoxMKEndingSeq.AutoSize = true;
            this.checkBoxMKEndingSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxMKEndingSeq.Location = new System.Drawing.Point(18, 146);
            this.checkBoxMKEndingSeq.Name = "checkBoxMKEndingSeq";
            this.checkBoxMKEndingSeq.Size = new System.Drawing.Size(474, 33);
            this.checkBoxMKEndingSeq.TabIndex = 4;
            this.checkBoxMKEndingSeq.Text = "Create Master Key Ending Sequences";
            this.checkBoxMKEndingSeq.UseVisualStyleBackColor = true;
            this.checkBoxMKEndingSeq.Click += new System.EventHandler(this.checkBoxMKEndingSeq_Click);
            // 
            // checkBoxPODTime
            // 
            this.checkBoxPODTime.AutoSize = true;
            this.checkBoxPODTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPODTime.Location = new System.Drawing.Point(18, 310);
            this.checkBoxPODTime.Name = "checkBoxPODTime";
            this.checkBoxPODTime.Size = new System.Drawing.Size(521, 33);
            this.checkBoxPODTime.TabIndex = 8;
            this.checkBoxPODTime.Text = "Change Power-On Dead Time for Devices";
            this.checkBoxPODTime.UseVisualStyleBackColor = true;
            this.checkBoxPODTime.Click += new System.EventHandler(this.checkBoxPODTime_Click);
            // 
            // checkBoxTVInputManager
            // 
            this.checkBoxTVInputManager.AutoSize = true;
            this.checkBoxTVInputManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTVInputManager.Location = new System.Drawing.Point(18, 269);
            this.checkBoxTVInputManager.Name = "checkBoxTVInputManager";
            this.checkBoxTVInputManager.Size = new System.Drawing.Size(434, 33);
            this.checkBoxTVInputManager.TabIndex = 7;
            this.checkBoxTVInputManager.Text = "Create Manager Mode for TV Input";
            this.checkBoxTVInputManager.UseVisualStyleBackColor = true;
            this.checkBoxTVInputManager.Click += new System.EventHandler(this.checkBoxTVInputManager_Click);
            // 
            // checkBoxFlasherOutput
            // 
            this.checkBoxFlasherOutput.AutoSize = true;
            this.checkBoxFlasherOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxFlasherOutput.Location = new System.Drawing.Point(18, 228);
            this.checkBoxFlasherOutput.Name = "checkBoxFlasherOutput";
            this.checkBoxFlasherOutput.Size = new System.Drawing.Size(563, 33);
            this.checkBoxFlasherOutput.TabIndex = 6;
            this.checkBoxFlasherOutput.Text = "Create Advanced Settings for Flasher Outputs";
            this.checkBoxFlasherOutput.UseVisualStyleBackColor = true;
            this.checkBoxFlasherOutput.Click += new System.EventHandler(this.checkBoxFlasherOutput_Click);
            // 
            // checkBoxSysOnOffSeq
            // 
            this.checkBoxSysOnOffSeq.AutoSize = true;
            this.checkBoxSysOnOffSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSysOnOffSeq.Location = new System.Drawing.Point(18, 187);
            this.checkBoxSysOnOffSeq.Name = "checkBoxSysOnOffSeq";
            this.checkBoxSysOnOffSeq.Size = new System.Drawing.Size(423, 33);
            this.checkBoxSysOnOffSeq.TabIndex = 5;
            this.checkBoxSysOnOffSeq.Text = "Create System On/Off Sequences";
            this.checkBoxSysOnOffSeq.UseVisualStyleBackColor = true;
            this.checkBoxSysOnOffSeq.Click += new System.EventHandler(this.checkBoxSysOnOffSeq_Click);
            // 
            // checkBoxTVInitEndSeq
            // 
            this.checkBoxTVInitEndSeq.AutoSize = true;
            this.checkBoxTVInitEndSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTVInitEndSeq.Location = new System.Drawing.Point(18, 105);
            this.checkBoxTVInitEndSeq.Name = "checkBoxTVInitEndSeq";
            this.checkBoxTVInitEndSeq.Size = new System.Drawing.Size(590, 33);
            this.checkBoxTVInitEndSeq.TabIndex = 3;
            this.checkBoxTVInitEndSeq.Text = "Create Beginning and Ending Sequences for TV";
            this.checkBoxTVInitEndSeq.UseVisualStyleBackColor = true;
            this.checkBoxTVInitEndSeq.Click += new System.EventHandler(this.checkBoxTVInitEndSeq_Click);
            // 
            // checkBoxMKFuncKeySeq
            // 
            this.checkBoxMKFuncKeySeq.AutoSize = true;
            this.checkBoxMKFuncKeySeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxMKFuncKeySeq.Location = new System.Drawing.Point(18, 64);
            this.checkBoxMKFuncKeySeq.Name = "checkBoxMKFuncKeySeq";
            this.checkBoxMKFuncKeySeq.Size = new System.Drawing.Size(602, 33);
            this.checkBoxMKFuncKeySeq.TabIndex = 2;
            this.checkBoxMKFuncKeySeq.Text = "Create Function Key Sequences for a Master Key";
            this.checkBoxMKFuncKeySeq.UseVisualStyleBackColor = true;
            this.checkBoxMKFuncKeySeq.Click += new System.EventHandler(this.checkBoxMKFuncKeySeq_Click);
            // 
            // checkBox12Volt
            // 
            this.checkBox12Volt.AutoSize = true;
            this.checkBox12Volt.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox12Volt.Location = new System.Drawing.Point(18, 23);
            this.checkBox12Volt.Name = "checkBox12Volt";
            this.checkBox12Volt.Size = new System.Drawing.Size(600, 33);
            this.checkBox12Volt.TabIndex = 1;
            this.checkBox12Volt.Text = "Create Advanced Setting for 12V Trigger Outputs";
            this.checkBox12Volt.UseVisualStyleBackColor = true;
            this.checkBox12Volt.Click += new System.EventHandler(this.checkBox12Volt_Click);
            // 
            // labelAdvanced
            // 
            this.labelAdvanced.AutoSize = true;
            this.labelAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdvanced.Location = new System.Drawing.Point(179, 18);
            this.labelAdvanced.Name = "labelAdvanced";
            this.labelAdvanced.Size = new System.Drawing.Size(660, 29);
            this.labelAdvanced.TabIndex = 25;
            this.labelAdvanced.Text = "Choose Any or All Extended Options You Wish to Adjust\r\n";
            this.labelAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ExtendedProgChoiceInquiryQuickConfig
            // 
            this.Controls.Add(this.labelAdvanced);
            this.Controls.Add(this.panelAdvanced);
            this.Name = "ExtendedProgChoiceInquiryQuickConfig";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelAdvanced.ResumeLayout(false);
            this.panelAdvanced.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelAdvanced;
        private System.Windows.Forms.CheckBox checkBox12Volt;
        private System.Windows.Forms.CheckBox checkBoxFlasherOutput;
        private System.Windows.Forms.CheckBox checkBoxSysOnOffSeq;
        private System.Windows.Forms.CheckBox checkBoxTVInitEndSeq;
        private System.Windows.Forms.CheckBox checkBoxMKFuncKeySeq;
        private System.Windows.Forms.CheckBox checkBoxPODTime;
        private System.Windows.Forms.CheckBox checkBoxTVInputManager;
        private System.Windows.Forms.Label labelAdvanced;
        private System.Windows.Forms.CheckBox checkBoxMKEndingSeq;
    }
}
