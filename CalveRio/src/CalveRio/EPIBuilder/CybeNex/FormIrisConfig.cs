/*
 * Settings dialog for the iris camera. The constructor shows the settings it is given; OK writes
 * the choices back into them and closes with OK, Cancel closes with Cancel and leaves them alone.
 */
using System;
using System.Windows.Forms;
using EPIIrisInfoLib;

namespace CalveRio.EPIBuilder.CybeNex
{
	internal class FormIrisConfig : Form
	{
		/// <summary>
		/// The caller's own object: OK writes into it directly, so there is no separate copy to
		/// commit.
		/// </summary>
		private IEPIIrisSettings Settings;

		private System.ComponentModel.IContainer components = null;
		private Label labelIPAddress;
		private TextBox txtIPAddress;
		private Label labelEyes;
		private RadioButton radioBoth;
		private RadioButton radioLeft;
		private RadioButton radioRight;
		private Label labelTimeout;
		private NumericUpDown numTimeout;
		private CheckBox chkVoicePrompts;
		private Label labelVolume;
		private NumericUpDown numVolume;
		private CheckBox chkFakeEye;
		private CheckBox chkReturnTemplates;
		private CheckBox chkNumericQuality;
		private CheckBox chkPromptMissing;
		/// <summary>
		/// Cancel needs no click handler: its DialogResult and the form's CancelButton close the
		/// dialog without touching Settings.
		/// </summary>
		private Button btnOK;
		private Button btnCancel;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="settings">Settings to show, and to change on OK.</param>
		public FormIrisConfig(IEPIIrisSettings settings)
		{
			Settings = settings;
			// The controls exist only after this call, so the values below must be loaded after
			// it.
			InitializeComponent();

			txtIPAddress.Text = Settings.IPAddress;
			// If WhichEyes matches none of the three values, no button is checked, and OK then
			// saves BOTH.
			radioBoth.Checked = Settings.WhichEyes == EyeType.BOTH;
			radioLeft.Checked = Settings.WhichEyes == EyeType.IRISIDI_LEFT_IRIS;
			radioRight.Checked = Settings.WhichEyes == EyeType.IRISIDI_RIGHT_IRIS;
			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
			// which is 0 to 3600 here and 0 to 10 for volume.
			numTimeout.Value = Settings.Timeout;
			chkVoicePrompts.Checked = Settings.VoicePrompts;
			numVolume.Value = Settings.SoundVolume;
			chkFakeEye.Checked = Settings.FakeEyeDetection;
			chkReturnTemplates.Checked = Settings.ReturnTemplates;
			chkNumericQuality.Checked = Settings.ShowNumericQualityScore;
			chkPromptMissing.Checked = Settings.PromptMissingEyeReason;
		}

        #region "UI Handlers"

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Trimmed, so spaces typed around the address are not saved.
			Settings.IPAddress = txtIPAddress.Text.Trim();
			// Left is tested first, then Right, and anything else saves BOTH.
			Settings.WhichEyes = radioLeft.Checked ? EyeType.IRISIDI_LEFT_IRIS : radioRight.Checked ? EyeType.IRISIDI_RIGHT_IRIS : EyeType.BOTH;
			// The designer sets no decimal places, so the cast drops nothing.
			Settings.Timeout = (int)numTimeout.Value;
			Settings.VoicePrompts = chkVoicePrompts.Checked;
			Settings.SoundVolume = (int)numVolume.Value;
			Settings.FakeEyeDetection = chkFakeEye.Checked;
			Settings.ReturnTemplates = chkReturnTemplates.Checked;
			Settings.ShowNumericQualityScore = chkNumericQuality.Checked;
			Settings.PromptMissingEyeReason = chkPromptMissing.Checked;

			// Settings are fully written before the dialog reports OK.
			DialogResult = DialogResult.OK;
			Close();
		}
        #endregion

        #region "Windows Form Designer generated code"

		protected override void Dispose(bool disposing)
		{
			// components stays null, because InitializeComponent never creates it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.labelEyes = new System.Windows.Forms.Label();
            this.radioBoth = new System.Windows.Forms.RadioButton();
            this.radioLeft = new System.Windows.Forms.RadioButton();
            this.radioRight = new System.Windows.Forms.RadioButton();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.numTimeout = new System.Windows.Forms.NumericUpDown();
            this.chkVoicePrompts = new System.Windows.Forms.CheckBox();
            this.labelVolume = new System.Windows.Forms.Label();
            this.numVolume = new System.Windows.Forms.NumericUpDown();
            this.chkFakeEye = new System.Windows.Forms.CheckBox();
            this.chkReturnTemplates = new System.Windows.Forms.CheckBox();
            this.chkNumericQuality = new System.Windows.Forms.CheckBox();
            this.chkPromptMissing = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.AutoSize = true;
            this.labelIPAddress.Location = new System.Drawing.Point(12, 15);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Text = "Camera IP address:";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(170, 12);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(200, 26);
            this.txtIPAddress.TabIndex = 0;
            // 
            // labelEyes
            // 
            this.labelEyes.AutoSize = true;
            this.labelEyes.Location = new System.Drawing.Point(12, 50);
            this.labelEyes.Name = "labelEyes";
            this.labelEyes.Text = "Eyes:";
            // 
            // radioBoth
            // 
            this.radioBoth.Location = new System.Drawing.Point(170, 48);
            this.radioBoth.Name = "radioBoth";
            this.radioBoth.Size = new System.Drawing.Size(65, 24);
            this.radioBoth.TabIndex = 1;
            this.radioBoth.Text = "Both";
            // 
            // radioLeft
            // 
            this.radioLeft.Location = new System.Drawing.Point(240, 48);
            this.radioLeft.Name = "radioLeft";
            this.radioLeft.Size = new System.Drawing.Size(65, 24);
            this.radioLeft.TabIndex = 2;
            this.radioLeft.Text = "Left";
            // 
            // radioRight
            // 
            this.radioRight.Location = new System.Drawing.Point(305, 48);
            this.radioRight.Name = "radioRight";
            this.radioRight.Size = new System.Drawing.Size(65, 24);
            this.radioRight.TabIndex = 3;
            this.radioRight.Text = "Right";
            // 
            // labelTimeout
            // 
            this.labelTimeout.AutoSize = true;
            this.labelTimeout.Location = new System.Drawing.Point(12, 85);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Text = "Timeout (seconds):";
            // 
            // numTimeout
            // 
            this.numTimeout.Location = new System.Drawing.Point(170, 83);
            this.numTimeout.Maximum = new decimal(3600);
            this.numTimeout.Name = "numTimeout";
            this.numTimeout.Size = new System.Drawing.Size(80, 26);
            this.numTimeout.TabIndex = 4;
            // 
            // chkVoicePrompts
            // 
            this.chkVoicePrompts.AutoSize = true;
            this.chkVoicePrompts.Location = new System.Drawing.Point(12, 120);
            this.chkVoicePrompts.Name = "chkVoicePrompts";
            this.chkVoicePrompts.TabIndex = 5;
            this.chkVoicePrompts.Text = "Voice prompts";
            // 
            // labelVolume
            // 
            this.labelVolume.AutoSize = true;
            this.labelVolume.Location = new System.Drawing.Point(170, 121);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Text = "Volume:";
            // 
            // numVolume
            // 
            this.numVolume.Location = new System.Drawing.Point(250, 119);
            this.numVolume.Maximum = new decimal(10);
            this.numVolume.Name = "numVolume";
            this.numVolume.Size = new System.Drawing.Size(60, 26);
            this.numVolume.TabIndex = 6;
            // 
            // chkFakeEye
            // 
            this.chkFakeEye.AutoSize = true;
            this.chkFakeEye.Location = new System.Drawing.Point(12, 155);
            this.chkFakeEye.Name = "chkFakeEye";
            this.chkFakeEye.TabIndex = 7;
            this.chkFakeEye.Text = "Fake eye detection";
            // 
            // chkReturnTemplates
            // 
            this.chkReturnTemplates.AutoSize = true;
            this.chkReturnTemplates.Location = new System.Drawing.Point(12, 185);
            this.chkReturnTemplates.Name = "chkReturnTemplates";
            this.chkReturnTemplates.TabIndex = 8;
            this.chkReturnTemplates.Text = "Return templates and quality scores";
            // 
            // chkNumericQuality
            // 
            this.chkNumericQuality.AutoSize = true;
            this.chkNumericQuality.Location = new System.Drawing.Point(12, 215);
            this.chkNumericQuality.Name = "chkNumericQuality";
            this.chkNumericQuality.TabIndex = 9;
            this.chkNumericQuality.Text = "Show numeric quality score";
            // 
            // chkPromptMissing
            // 
            this.chkPromptMissing.AutoSize = true;
            this.chkPromptMissing.Location = new System.Drawing.Point(12, 245);
            this.chkPromptMissing.Name = "chkPromptMissing";
            this.chkPromptMissing.TabIndex = 10;
            this.chkPromptMissing.Text = "Prompt for missing eye reasons";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(170, 285);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 35);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(275, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormIrisConfig
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 332);
            this.Controls.Add(this.labelIPAddress);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.labelEyes);
            this.Controls.Add(this.radioBoth);
            this.Controls.Add(this.radioLeft);
            this.Controls.Add(this.radioRight);
            this.Controls.Add(this.labelTimeout);
            this.Controls.Add(this.numTimeout);
            this.Controls.Add(this.chkVoicePrompts);
            this.Controls.Add(this.labelVolume);
            this.Controls.Add(this.numVolume);
            this.Controls.Add(this.chkFakeEye);
            this.Controls.Add(this.chkReturnTemplates);
            this.Controls.Add(this.chkNumericQuality);
            this.Controls.Add(this.chkPromptMissing);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIrisConfig";
            this.Text = "Iris Camera Settings";
            ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVolume)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion
    }
}
