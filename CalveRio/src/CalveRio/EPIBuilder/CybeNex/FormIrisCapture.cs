/*
 * Runs a modal capture dialog for one or both irises and leaves the results in the IrisInfoSet
 * passed in by the caller. Load fills the missing-reason lists. Shown then initializes the device,
 * and after that either starts the first capture or waits for the operator to choose reasons.
 * DoIrisScan clears the set, captures the wanted eyes, and reads the images and quality scores
 * back from the set. Three flags (fInitialized, fScanRunning, fScanDoneOK) decide which buttons
 * EnableControls turns on. The dialog closes with OK, with Cancel, or with Abort and Error set.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EPIIrisInfoLib;
using EPIUtils;
using CalveRio.EPIBuilder.CybeNex.Properties;
using iCAM7000DeviceLib;
using EPIBUILDER;
using IrisIDIDataSDK;

using QualityRange = CalveRio.EPIBuilder.IrisIDSupport.IDataSDK.ICamIrisUtils.QualityRange;

namespace CalveRio.EPIBuilder.CybeNex
{

	/// <summary>
	/// Iris capture form for TD100.
	/// 
	/// Usage:
	///		Create this form, then call ShowDialog.
	///		If ShowDialog returns OK, then enrollment was completed.  
	///		Check the IrisInfoSet object to install new enrollment info.
	///		If ShowDialog returns Abort, then an unexpected error occurred.  Use the Error property to get the error.  The driver's state may be in releative disarray, so the app should abort the transaction any way it can.
	///		If shouldDialog returns Cancel, then enrollment was canceled by the user.  Indicate some sort of error to the user and exit any way that's reasonable for the app.
	/// </summary>
	internal class FormIrisCapture : Form
	{
		private EPIDebugLog Log;
		private IEPIIrisSettings Settings;
		private Device Device;
		/// <summary>
		/// Result container owned by the caller: ClearImages empties it before every scan, and the
		/// eye images and quality scores are read back from it after the capture.
		/// </summary>
		private IrisInfoSet Irises;
		/// <summary>
		/// Set only after InitIrisDevice returns; until then EnableControls disables every button
		/// and list.
		/// </summary>
		private bool fInitialized;
		/// <summary>
		/// True only while a capture is in progress; the finally block in DoIrisScan resets it on
		/// every path, so a retry is always possible.
		/// </summary>
		private bool fScanRunning;
		/// <summary>
		/// True after a capture that threw nothing, even if a quality score failed or no eye was
		/// captured; Accept is enabled only in this state.
		/// </summary>
		private bool fScanDoneOK;

		private System.ComponentModel.IContainer components;
		private Button btnScan;
		private Label txtPrompt;
		private Button btnCancel;
		private Button btnAccept;
		private Label txtPrompt2;
		private Label labelQualityLeft;
		private Label labelMissingLeft;
		private ProgressBar barQualityLeft;
		private ComboBox listMissingLeft;
		private PictureBox picEyeLeft;
		private Label label1;
		private Label label2;
		private Label labelQualityRight;
		private Label labelMissingRight;
		private ProgressBar barQualityRight;
		private ComboBox listMissingRight;
		private PictureBox picEyeRight;
		private Label txtQualityRight;
		private Label txtQualityLeft;
		private Label txtQualityMsgRight;
		private Label txtQualityMsgLeft;

		/// <summary>
		/// Set only by the Shown handler's catch block, together with DialogResult.Abort.
		/// </summary>
		public Exception Error { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="settings">IEPIIrisSettings, sent to plugin originally.</param>
		/// <param name="device">Device object used to access the capture device</param>
		/// <param name="irises">Empty IrisInfoSet object to install results into</param>
		/// <param name="log">Debug log object, or null for no logging.</param>
		public FormIrisCapture(IEPIIrisSettings settings, Device device, IrisInfoSet irises, EPIDebugLog log)
		{
			Settings = settings;
			Device = device;
			Irises = irises;
			Log = log;

			// The constructor only stores references; the device is not touched until the Shown
			// event.
			InitializeComponent();
		}

		private void ShowPrompt(string st)
		{
			ShowPrompt(st, null, false);
		}

		/// <summary>
		/// Sets both prompt lines in a single color, then repaints them at once so the text is on
		/// screen before a long call that follows on the UI thread, such as the capture.
		/// </summary>
		private void ShowPrompt(string st, string st2, bool fError)
		{
			Color color = fError ? Color.Red : SystemColors.ControlText;

			txtPrompt.Text = st;
			txtPrompt.ForeColor = color;

			txtPrompt2.Text = st2;
			txtPrompt2.ForeColor = color;

			txtPrompt.Refresh();
			txtPrompt2.Refresh();
		}

		private void ShowError(string st)
		{
			// The generic error headline goes on the first line and the specific detail on the red
			// second line.
			ShowPrompt(Strings.PromptError, st, true);
		}

		/// <summary>
		/// Enable or disable rows and buttons depending on current program state.
		/// </summary>
		private void EnableControls()
		{
			// Quality scores are only computed when templates are returned, so the quality widgets
			// are hidden in that case; nothing here makes them visible again.
			if (!Settings.ReturnTemplates)
			{
				labelQualityLeft.Visible = labelQualityRight.Visible = barQualityLeft.Visible = barQualityRight.Visible = false;
				txtQualityLeft.Visible = txtQualityRight.Visible = txtQualityMsgLeft.Visible = txtQualityMsgRight.Visible = false;

			}
			labelMissingLeft.Visible = labelMissingRight.Visible = listMissingLeft.Visible = listMissingRight.Visible = PromptForMissingEyes;

			// Four states in order of priority: not initialized, scan finished successfully, idle
			// or failed, and scan running.
			if (!fInitialized)
			{
				btnAccept.Enabled = false;
				btnScan.Enabled = false;
				btnScan.Text = Strings.ButtonScanBegin;
				btnCancel.Enabled = false;
				listMissingLeft.Enabled = false;
				listMissingRight.Enabled = false;
				btnCancel.Focus();
			}
			else if (!fScanRunning && fScanDoneOK)
			{
				btnAccept.Enabled = true;
				btnScan.Enabled = true;
				btnScan.Text = Strings.ButtonScanRetry;
				btnCancel.Enabled = true;
				// A reason list is enabled only when its eye's bit is set in WhichEyes; for
				// example, a left-only request leaves the right list disabled.
				listMissingLeft.Enabled = PromptForMissingEyes && ((Settings.WhichEyes & EyeType.IRISIDI_LEFT_IRIS) != 0);
				listMissingRight.Enabled = PromptForMissingEyes && ((Settings.WhichEyes & EyeType.IRISIDI_RIGHT_IRIS) != 0);
				btnAccept.Focus();
			}
			else if (!fScanRunning) //  scan not started or scan failed
			{
				// After a failed scan, Accept stays disabled and the Scan button offers a fresh
				// capture.
				btnAccept.Enabled = false;
				btnScan.Enabled = true;
				btnScan.Text = Strings.ButtonScanBegin;
				btnCancel.Enabled = true;
				listMissingLeft.Enabled = PromptForMissingEyes && ((Settings.WhichEyes & EyeType.IRISIDI_LEFT_IRIS) != 0);
				listMissingRight.Enabled = PromptForMissingEyes && ((Settings.WhichEyes & EyeType.IRISIDI_RIGHT_IRIS) != 0);
				btnScan.Focus();
			}
			else
			{
				/// scan is running
				btnAccept.Enabled = false;
				// Scan is disabled so a second capture cannot be started while one is in progress.
				btnScan.Enabled = false;
				btnScan.Text = Strings.ButtonScanRetry;
				btnCancel.Enabled = true;
				listMissingLeft.Enabled = false;
				listMissingRight.Enabled = false;
				btnCancel.Focus();
			}
		}

        /// <summary>
        /// Returns whether or not the app is configured to include the missing eye prompts.
        /// </summary>
		private bool PromptForMissingEyes
		{
			get
			{
				// A null or empty reason list turns off prompting completely, even when
				// PromptMissingEyeReason is set.
				return Settings.PromptMissingEyeReason && Settings.MissingReasonStrings != null && Settings.MissingReasonStrings.Count > 0;
			}
		}


		private void ClearResultData()
		{
			// Drops the previous capture's results and restores the placeholder icons, so stale
			// images and scores never appear next to a new capture.
			Irises.ClearImages();
			picEyeLeft.Image = Resources.IconEyeLeft;
			picEyeRight.Image = Resources.IconEyeRight;
			txtQualityLeft.Text = null;
			txtQualityRight.Text = null;
			barQualityLeft.Value = 0;
			barQualityRight.Value = 0;
			txtQualityMsgLeft.Text = null;
			txtQualityMsgLeft.ForeColor = SystemColors.ControlText;
			txtQualityMsgLeft.BackColor = SystemColors.Control;
			txtQualityMsgRight.Text = null;
			txtQualityMsgRight.ForeColor = SystemColors.ControlText;
			txtQualityMsgRight.BackColor = SystemColors.Control;
			Refresh();
		}

        /// <summary>
        /// Start and run the capture, displaying results.
        /// </summary>
		private void DoIrisScan()
		{
			// Guards against re-entry while a capture is already in progress.
			if (fScanRunning)
			{
				Log.Write("TD100: DoIrisScan: Already running");
				return;
			}
			
			ClearResultData();
			fScanDoneOK = false;
			// Writes the current reason choices into any existing eye records before the capture.
			UpdateMissingEyeStatus();

			// A local copy, so skipping eyes never changes Settings.
			EyeType WhichEyes = Settings.WhichEyes;

			/// If configured to prompt for missing eyes and the user selected a
			/// missing reason for an eye, skip the scan for that eye.  
			/// Iris info for eyes we skipped will NOT be returned in the result data.
			if (PromptForMissingEyes)
			{
				// Index 0 means not missing; any higher index removes that eye from the capture.
				// With WhichEyes holding both bits and the left index at 2, only the right eye is
				// captured. An index of -1 (no selection) does not skip the eye.
				if (listMissingLeft.SelectedIndex > 0)
				{
					WhichEyes &= ~EyeType.IRISIDI_LEFT_IRIS;
				}
				if (listMissingRight.SelectedIndex > 0)
				{
					WhichEyes &= ~EyeType.IRISIDI_RIGHT_IRIS;
				}
			}

			string errMsg = null;
			string errMsg2 = null;
			try
			{
				// When both eyes are skipped, no capture runs but fScanDoneOK still becomes true,
				// so the operator can accept with reasons only.
				if (WhichEyes != 0)
				{

					/// If configured properly, we're doing the same thing for enroll, authenticate,
					/// or identify.
					var purpose = (EPIBioBIRPurpose)Settings.Purpose;

					/// show prompt and capture
					bool WantTwoCaptures = false;
					string Prompt2 = WantTwoCaptures ? Strings.PromptWait2Captures : Strings.PromptWait1Capture;
					ShowPrompt(Strings.PromptStartIrisScan, Prompt2, false);
					// The running flag is raised and the controls are refreshed before the device
					// call, so Scan and Accept are disabled during the capture.
					fScanRunning = true;
					EnableControls();

					/// do the capture
					Device.DoIrisCapture(WhichEyes, purpose);
				}
				// Reached only when the capture returned without throwing, or when there was
				// nothing to capture.
				fScanDoneOK = true;
			}
			catch (Exception x)
			{
				fScanDoneOK = false;
				// The exception text becomes the detail line that ShowError shows.
				errMsg = x.Message;
			}
			finally
			{
				// Cleared on both the success and the failure path, so the Scan button can always
				// start another capture.
				fScanRunning = false;
			}

			/// Update the UI
			EnableControls();
			// Images are read back whether or not the capture succeeded; an eye with no image gets
			// its placeholder icon.
			Image newImage = Irises.GetNETImage(EyeType.IRISIDI_LEFT_IRIS);
			if (newImage == null)
				newImage = Resources.IconEyeLeft;
			picEyeLeft.Image = newImage;
			newImage = Irises.GetNETImage(EyeType.IRISIDI_RIGHT_IRIS);
			if (newImage == null)
				newImage = Resources.IconEyeRight;
			picEyeRight.Image = newImage;

			/// Calculate quality scores and check quality threshold
			if (fScanDoneOK && Settings.ReturnTemplates)
			{
				int qual;
				IEPIIrisInfo info;
				// Only eyes that were actually requested get a score; skipped eyes keep the
				// cleared display.
				if ((WhichEyes & EyeType.IRISIDI_LEFT_IRIS) != 0)
				{
					info = Irises.GetEye(EyeType.IRISIDI_LEFT_IRIS);
					// An eye with no record counts as quality 0, which fails any positive
					// threshold.
					qual = info == null ? 0 : info.Quality;

					/// Update quality score display
					txtQualityLeft.Text = qual.ToString();
					// ProgressBar.Value must lie between the bar's Minimum and Maximum, which the
					// designer leaves at the defaults of 0 and 100.
					barQualityLeft.Value = qual;
					SetQualityText(txtQualityMsgLeft, qual);

					/// check the quality threshold, let the user know if it's failed
					if (qual < Device.IrisQualityThreshold)
					{
						// Either eye below the threshold sets the same warning. fScanDoneOK stays
						// true, so Accept remains available: with a threshold of 60, scores of 45
						// and 80 still allow accepting, but show a red warning.
						errMsg = Strings.ErrQualityScore;
						errMsg2 = Strings.ErrQualityScore2;
					}
				}
				if ((WhichEyes & EyeType.IRISIDI_RIGHT_IRIS) != 0)
				{
					info = Irises.GetEye(EyeType.IRISIDI_RIGHT_IRIS);
					qual = info == null ? 0 : info.Quality;

					/// Update quality score display
					txtQualityRight.Text = qual.ToString();
					barQualityRight.Value = qual;
					SetQualityText(txtQualityMsgRight, qual);

					/// check the quality threshold, let the user know if it's failed
					if (qual < Device.IrisQualityThreshold)
					{
						errMsg = Strings.ErrQualityScore;
						errMsg2 = Strings.ErrQualityScore2;
					}
				}
			}

			// Three outcomes: capture exception, quality warning, or a clean finish.
			if (!fScanDoneOK)
			{
				ShowError(errMsg);
			}
			else if (errMsg != null)
			{
				ShowPrompt(errMsg, errMsg2, true);
			}
			else
			{
				ShowPrompt(Strings.PromptScanDone);
			}

			/// Update the UI
			EnableControls();
		}

		/// <summary>
		/// Updates and color-codes the quality label next to the quality bars,
		/// based on the current quality score.
		/// </summary>
		/// <param name="txtQuality"></param>
		/// <param name="nQuality"></param>
		private void SetQualityText(Label txtQuality, int nQuality)
		{
			string text;
			Color foreColor;
			Color backColor;

			// The score range picks the text and a green, yellow or red background; any other
			// range clears the text and restores the default colors.
			switch (IrisIDSupport.IDataSDK.ICamIrisUtils.GetQualityRange(nQuality))
			{
				case QualityRange.Good:
					text = Strings.QualityGood;
					foreColor = Color.Black;
					backColor = Color.FromArgb(0, 235, 0);
					break;
				case QualityRange.Marginal:
					text = Strings.QualityMarginal;
					foreColor = Color.Black;
					backColor = Color.FromArgb(235, 235, 0);
					break;
				case QualityRange.Poor:
					text = Strings.QualityPoor;
					foreColor = Color.White;
					backColor = Color.FromArgb(205, 0, 0);
					break;
				default:
					text = null;
					foreColor = SystemColors.ControlText;
					backColor = SystemColors.Control;
					break;
			}
			txtQuality.Text = text;
			txtQuality.ForeColor = foreColor;
			txtQuality.BackColor = backColor;
		}

		/// <summary>
		/// Set the missing reason status explicitly for each eye.
		/// </summary>
		private void UpdateMissingEyeStatus()
		{
			// Copies each list's SelectedIndex into the eye's MissingReason; 0 means not missing
			// and -1 means no selection. Eyes without a record are skipped. Runs before each scan
			// and again on Accept.
			if (PromptForMissingEyes)
			{
				var leftEye = Irises.GetEye(EyeType.IRISIDI_LEFT_IRIS);
				if (leftEye != null)
				{
					leftEye.MissingReason = listMissingLeft.SelectedIndex;
				}
				var rightEye = Irises.GetEye(EyeType.IRISIDI_RIGHT_IRIS);
				if (rightEye != null)
				{
					rightEye.MissingReason = listMissingRight.SelectedIndex ;
				}
			}
		}

		/// <summary>
		/// Load the form.  
		/// This code runs before the form is first rendered on screen.
		/// </summary>
		private void FormCapture_Load(object sender, EventArgs e)
		{
			picEyeLeft.Image = Resources.IconEyeLeft;
			picEyeRight.Image = Resources.IconEyeRight;

			// ShowNumericQualityScore picks between the numeric label with its rating text and the
			// progress bar.
			barQualityLeft.Visible = !Settings.ShowNumericQualityScore;
			barQualityRight.Visible = !Settings.ShowNumericQualityScore;
			txtQualityLeft.Visible = Settings.ShowNumericQualityScore;
			txtQualityRight.Visible = Settings.ShowNumericQualityScore;
			txtQualityMsgLeft.Visible = Settings.ShowNumericQualityScore;
			txtQualityMsgRight.Visible = Settings.ShowNumericQualityScore;

			if (PromptForMissingEyes)
			{
				// Both lists get the same items in the same order, so index i names the same
				// reason on either side; that index is the value stored as MissingReason.
				for (int i = 0; i < Settings.MissingReasonStrings.Count; i++)
				{
					var st = Settings.MissingReasonStrings.Item(i).Name;
					listMissingLeft.Items.Add(st);
					listMissingRight.Items.Add(st);
				}
			}
		}

		/// <summary>
		/// Called after form is rendered.
		/// 
		/// We need to wait until after rendering, before initializing the device.
		/// That way we can display the form, including the eye pictures and prompts.
		/// </summary>
		private void FormCapture_Shown(object sender, EventArgs e)
		{
			try
			{
				// fInitialized is still false here, so every button is disabled while the form
				// paints and the device starts up.
				EnableControls();
				Refresh();

				ShowPrompt(Strings.PromptInitializing);

				/// Initialize the device
				Device.InitIrisDevice(Settings);
				// If InitIrisDevice throws, this flag stays false and the catch block below aborts
				// the dialog.
				fInitialized = true;
				EnableControls();
				ShowPrompt(Strings.PromptReady);
				

				/// If missing eye prompting is enabled, initialize the menus and prompt the user.
				/// Otherwise, proceed to do the first capture.
				if (PromptForMissingEyes)
				{
					ShowPrompt(Strings.PromptMissingEyes);
					if (listMissingLeft.Items.Count > 0)
					{
						// Both lists start at "not missing"; the operator then presses Scan to
						// begin.
						listMissingLeft.SelectedIndex = 0;//selection zero equates to "not missing"
					}
					if (listMissingRight.Items.Count > 0)
					{
						listMissingRight.SelectedIndex = 0;//selection zero equates to "not missing"
					}
					EnableControls();
				}
				else
				{
					// DoIrisScan catches its own capture errors; only other exceptions reach the
					// catch block below.
					DoIrisScan();
				}
			}
			catch (Exception x)
			{
				// The caller is expected to read Error whenever the result is Abort.
				Error = x;
				DialogResult = DialogResult.Abort;
				Close();
			}
		}


        #region "UI Handlers"

		private void btnScan_Click(object sender, EventArgs e)
		{
			// DoIrisScan ignores the click if a capture is already running.
			DoIrisScan();//If scan is already running, it won't start another one
		}

		private void btnAccept_Click(object sender, EventArgs e)
		{
            if (PromptForMissingEyes)
            {
                // Reasons are saved again so that changes made after the last scan are kept.
                UpdateMissingEyeStatus();

                // Closing is blocked while either list has no selection.
                if (listMissingLeft.SelectedIndex < 0 || listMissingRight.SelectedIndex < 0)
                {
                    ShowPrompt(Strings.PromptSelectReason, null, true);
                    return;
                }
            }

            		// OK leaves the captured data in Irises for the caller.
            		DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			/// Cancel the capture
			Device.StopIrisCapture();

			// The button is also the form's CancelButton, so Escape runs this same path and stops
			// the device first.
			DialogResult = DialogResult.Cancel;
			Close();
		}
        #endregion

        #region "Windows Form Designer generated code"

		protected override void Dispose(bool disposing)
		{
			// Releases only the designer-created components container.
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
            this.btnScan = new System.Windows.Forms.Button();
            this.txtPrompt = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.txtPrompt2 = new System.Windows.Forms.Label();
            this.labelQualityLeft = new System.Windows.Forms.Label();
            this.labelMissingLeft = new System.Windows.Forms.Label();
            this.barQualityLeft = new System.Windows.Forms.ProgressBar();
            this.listMissingLeft = new System.Windows.Forms.ComboBox();
            this.picEyeLeft = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelQualityRight = new System.Windows.Forms.Label();
            this.labelMissingRight = new System.Windows.Forms.Label();
            this.barQualityRight = new System.Windows.Forms.ProgressBar();
            this.listMissingRight = new System.Windows.Forms.ComboBox();
            this.picEyeRight = new System.Windows.Forms.PictureBox();
            this.txtQualityRight = new System.Windows.Forms.Label();
            this.txtQualityLeft = new System.Windows.Forms.Label();
            this.txtQualityMsgRight = new System.Windows.Forms.Label();
            this.txtQualityMsgLeft = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picEyeLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEyeRight)).BeginInit();
            this.SuspendLayout();
            // 
            // btnScan
            // 
            this.btnScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnScan.Location = new System.Drawing.Point(166, 416);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(122, 66);
            this.btnScan.TabIndex = 1;
            this.btnScan.Text = "Capture";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // txtPrompt
            // 
            this.txtPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrompt.Location = new System.Drawing.Point(12, 9);
            this.txtPrompt.Name = "txtPrompt";
            this.txtPrompt.Size = new System.Drawing.Size(430, 36);
            this.txtPrompt.TabIndex = 7;
            this.txtPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(316, 416);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(122, 66);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAccept.Location = new System.Drawing.Point(17, 416);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(122, 66);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // txtPrompt2
            // 
            this.txtPrompt2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrompt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrompt2.ForeColor = System.Drawing.Color.Red;
            this.txtPrompt2.Location = new System.Drawing.Point(12, 57);
            this.txtPrompt2.Name = "txtPrompt2";
            this.txtPrompt2.Size = new System.Drawing.Size(430, 30);
            this.txtPrompt2.TabIndex = 8;
            this.txtPrompt2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelQualityLeft
            // 
            this.labelQualityLeft.AutoSize = true;
            this.labelQualityLeft.Location = new System.Drawing.Point(238, 351);
            this.labelQualityLeft.Name = "labelQualityLeft";
            this.labelQualityLeft.Size = new System.Drawing.Size(104, 20);
            this.labelQualityLeft.TabIndex = 18;
            this.labelQualityLeft.Text = "Quality score:";
            // 
            // labelMissingLeft
            // 
            this.labelMissingLeft.AutoSize = true;
            this.labelMissingLeft.Location = new System.Drawing.Point(238, 290);
            this.labelMissingLeft.Name = "labelMissingLeft";
            this.labelMissingLeft.Size = new System.Drawing.Size(56, 20);
            this.labelMissingLeft.TabIndex = 5;
            this.labelMissingLeft.Text = "Status";
            // 
            // barQualityLeft
            // 
            this.barQualityLeft.Location = new System.Drawing.Point(238, 374);
            this.barQualityLeft.Name = "barQualityLeft";
            this.barQualityLeft.Size = new System.Drawing.Size(200, 23);
            this.barQualityLeft.Step = 1;
            this.barQualityLeft.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.barQualityLeft.TabIndex = 16;
            this.barQualityLeft.Visible = false;
            // 
            // listMissingLeft
            // 
            this.listMissingLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listMissingLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listMissingLeft.FormattingEnabled = true;
            this.listMissingLeft.Location = new System.Drawing.Point(238, 313);
            this.listMissingLeft.Name = "listMissingLeft";
            this.listMissingLeft.Size = new System.Drawing.Size(200, 28);
            this.listMissingLeft.TabIndex = 6;
            // 
            // picEyeLeft
            // 
            this.picEyeLeft.Location = new System.Drawing.Point(238, 127);
            this.picEyeLeft.Name = "picEyeLeft";
            this.picEyeLeft.Size = new System.Drawing.Size(200, 150);
            this.picEyeLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picEyeLeft.TabIndex = 14;
            this.picEyeLeft.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 20);
            this.label1.TabIndex = 24;
            this.label1.Text = "Left Eye";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 20);
            this.label2.TabIndex = 31;
            this.label2.Text = "Right Eye";
            // 
            // labelQualityRight
            // 
            this.labelQualityRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelQualityRight.AutoSize = true;
            this.labelQualityRight.Location = new System.Drawing.Point(17, 351);
            this.labelQualityRight.Name = "labelQualityRight";
            this.labelQualityRight.Size = new System.Drawing.Size(104, 20);
            this.labelQualityRight.TabIndex = 30;
            this.labelQualityRight.Text = "Quality score:";
            // 
            // labelMissingRight
            // 
            this.labelMissingRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMissingRight.AutoSize = true;
            this.labelMissingRight.Location = new System.Drawing.Point(17, 290);
            this.labelMissingRight.Name = "labelMissingRight";
            this.labelMissingRight.Size = new System.Drawing.Size(56, 20);
            this.labelMissingRight.TabIndex = 3;
            this.labelMissingRight.Text = "Status";
            // 
            // barQualityRight
            // 
            this.barQualityRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.barQualityRight.Location = new System.Drawing.Point(17, 374);
            this.barQualityRight.Name = "barQualityRight";
            this.barQualityRight.Size = new System.Drawing.Size(200, 23);
            this.barQualityRight.Step = 1;
            this.barQualityRight.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.barQualityRight.TabIndex = 28;
            this.barQualityRight.Visible = false;
            // 
            // listMissingRight
            // 
            this.listMissingRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.listMissingRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listMissingRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listMissingRight.FormattingEnabled = true;
            this.listMissingRight.Location = new System.Drawing.Point(17, 313);
            this.listMissingRight.Name = "listMissingRight";
            this.listMissingRight.Size = new System.Drawing.Size(200, 28);
            this.listMissingRight.TabIndex = 4;
            // 
            // picEyeRight
            // 
            this.picEyeRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picEyeRight.Location = new System.Drawing.Point(17, 127);
            this.picEyeRight.Name = "picEyeRight";
            this.picEyeRight.Size = new System.Drawing.Size(200, 150);
            this.picEyeRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picEyeRight.TabIndex = 26;
            this.picEyeRight.TabStop = false;
            // 
            // txtQualityRight
            // 
            this.txtQualityRight.Location = new System.Drawing.Point(137, 350);
            this.txtQualityRight.Name = "txtQualityRight";
            this.txtQualityRight.Size = new System.Drawing.Size(41, 21);
            this.txtQualityRight.TabIndex = 32;
            // 
            // txtQualityLeft
            // 
            this.txtQualityLeft.Location = new System.Drawing.Point(358, 350);
            this.txtQualityLeft.Name = "txtQualityLeft";
            this.txtQualityLeft.Size = new System.Drawing.Size(41, 21);
            this.txtQualityLeft.TabIndex = 33;
            // 
            // txtQualityMsgRight
            // 
            this.txtQualityMsgRight.Location = new System.Drawing.Point(17, 377);
            this.txtQualityMsgRight.Name = "txtQualityMsgRight";
            this.txtQualityMsgRight.Size = new System.Drawing.Size(200, 20);
            this.txtQualityMsgRight.TabIndex = 34;
            this.txtQualityMsgRight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtQualityMsgLeft
            // 
            this.txtQualityMsgLeft.Location = new System.Drawing.Point(238, 377);
            this.txtQualityMsgLeft.Name = "txtQualityMsgLeft";
            this.txtQualityMsgLeft.Size = new System.Drawing.Size(200, 20);
            this.txtQualityMsgLeft.TabIndex = 35;
            this.txtQualityMsgLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormIrisCapture
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(454, 494);
            this.Controls.Add(this.txtQualityMsgLeft);
            this.Controls.Add(this.txtQualityMsgRight);
            this.Controls.Add(this.txtQualityLeft);
            this.Controls.Add(this.txtQualityRight);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelQualityRight);
            this.Controls.Add(this.labelMissingRight);
            this.Controls.Add(this.barQualityRight);
            this.Controls.Add(this.listMissingRight);
            this.Controls.Add(this.picEyeRight);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelQualityLeft);
            this.Controls.Add(this.labelMissingLeft);
            this.Controls.Add(this.txtPrompt2);
            this.Controls.Add(this.barQualityLeft);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.listMissingLeft);
            this.Controls.Add(this.picEyeLeft);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtPrompt);
            this.Controls.Add(this.btnScan);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormIrisCapture";
            this.Text = "Iris Capture";
            this.Load += new System.EventHandler(this.FormCapture_Load);
            this.Shown += new System.EventHandler(this.FormCapture_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.picEyeLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEyeRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion
    }
}
