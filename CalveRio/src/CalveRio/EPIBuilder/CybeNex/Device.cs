namespace CalveRio.EPIBuilder.CybeNex
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    using CalveRio.EPIBuilder.IrisIDSupport.IDataSDK;

    using EPIIrisInfoLib;
    using iCAM7000DeviceLib;
    using EPIBUILDER;

    internal partial class Device
    {
        // Iris stuff
        private const int dxIrisImage = 640;
        private const int dyIrisImage = 480;
        private const int bitsIrisImage = 8;

        // Face stuff
        private const int faceImagePreviewType = FaceImagePreviewType.IS_FI_240X320;
        private const int dxFacePreview = 480;
        private const int dyFacePreview = 640;

        // Device stuff
        private iCAM7000DeviceLib.iCamDeviceControl camDeviceControl;

        // Delegates:
        public delegate void LiveImageEventHandler(Image image);
        public delegate void ImageCapturedEventHandler();
        public delegate void ErrorHandler(string stError);

        // Our own notifications:
        public event LiveImageEventHandler LiveImage;
        public event ImageCapturedEventHandler ImageCaptured;
        public event ErrorHandler Error;

        // Utilities:
        public EPIUtils.EPIDebugLog Log;

        // Device interfaces
        EPIIrisInfoLib.IEPIIrisSettings Settings;               // Iris settings
        EPIIrisInfoLib.IEPIFaceCamSettings FaceSettings;        // Face settings

        // Device Output
        public DeviceInfoWrapper DeviceInfo;                    // Device information
        public IrisInfoSet Irises;
        private EyeType eyesToCapture;
        public EPIBUILDER.IGAImage FaceImage;                   // (Optional) image we get back

        // Internal state:
        private int m_hDevice = -1;         // Our handle to the device we've connected to
        private bool m_fConnected = false;        // TRUE if we're connected to the device
        private bool m_fCaptureRunning = false;   // TRUE if capture is running
        private bool m_fCaptureOK = false;        // TRUE if the last capture succeeded
        private string m_stError = null;          // Error message from last operation
        private bool m_fInDoFaceCapture = false;  // TRUE if DoFaceCapture is running
        private object m_oImageCaptureRightIrisOrFace = null;   // Data from last iris/face capture
        private object m_oImageCaptureLeftIris = null;          // Data from last iris capture
        private int m_nFaceImageType = 0;

        #region Properties
        public int IrisQualityThreshold
        {
            get { return 80; }
        }
        #endregion

        /// <summary>
        /// We call this once to initialize the iCAM device for iris capture
        /// Repeated calls to DoIrisCapture will capture images.
        /// </summary>
        /// <param name="settings"></param>
        public void InitIrisDevice(EPIIrisInfoLib.IEPIIrisSettings settings)
        {
            Log.Write("iCAM7000: InitIrisDevice");

            // Save the settings
            Settings = settings;

            // Clear out device info state
            DeviceInfo = null;
            m_fCaptureRunning = false;
            m_fCaptureOK = false;
            m_stError = null;

            // Open the device 
            ConnectDevice(Settings.IPAddress);

            // Setup for voice prompts
            InitVoicePrompts(settings.VoicePrompts, settings.SoundVolume);
        }

        public void CloseIrisDevice()
        {
            StopIrisCapture();
            DisconnectDevice();
        }

        // Capture the requested irises and save them to "Irises".
        // 
        // NOTE: We raise the ImageCaptured event before we return
        public void DoIrisCapture(EPIIrisInfoLib.EyeType eyes, EPIBUILDER.EPIBioBIRPurpose purpose)
        {
            Log.Write("iCAM7000: DoIrisCapture: Eyes: {0} Purpose: {1}", eyes, purpose);

            byte[] rgbRIDImage = null;
            byte[] rgbLIDImage = null;
            byte[] rgbRNIDImage = null;
            byte[] rgbLNIDImage = null;
            try
            {
                // We aren't capturing irises yet..
                Irises.ClearImages();

                // Reset the results
                m_oImageCaptureRightIrisOrFace = null;
                m_oImageCaptureLeftIris = null;

                // Now capture
                StartIrisCapture(eyes, purpose);

                // Start voice prompts (if enabled)
                if (this.Settings.VoicePrompts)
                    camDeviceControl.ControlIndicator(
                        (int)iCAM7000DeviceLib.IcamDeviceInfoStatusType.ICAM_DEVICE_INFO_STATUS_COMMON_VOICE_GUIDE, (int)iCAM7000DeviceLib.IcamVoiceType.ICAM_VOICE_TYPE_READY_TO_CAPTURE, 3);

                WaitCaptureComplete(Settings.Timeout);
                StopIrisCapture();

                // m_fCaptureOK and m_stError are written only by the event handlers; m_stError
                // keeps a message from an earlier failure, since only InitIrisDevice clears it.
                if (!m_fCaptureOK)
                {
                    if (m_stError == null)
                        m_stError = Strings.ErrCaptureGeneral;
                    throw new Exception(m_stError);
                }

                // Save the images
                rgbRIDImage = (byte[])m_oImageCaptureRightIrisOrFace;
                rgbLIDImage = (byte[])m_oImageCaptureLeftIris;

                // Create EPIIrisInfo objects
                Exception exError = null;
                // Eyes are tested as flags of eyesToCapture, so BOTH saves right and left. Each
                // save is tried even if the other fails; when both fail only the left eye's
                // exception is rethrown.
                if ((EyeType.IRISIDI_RIGHT_IRIS & eyesToCapture) != 0)
                {
                    try
                    {
                        // The verify buffers are always null here, as nothing in this method
                        // assigns them.
                        SaveIrisInfo(EyeType.IRISIDI_RIGHT_IRIS, rgbRIDImage, rgbRNIDImage);
                    } catch (Exception ex) { exError = ex; }
                }
                if ((EyeType.IRISIDI_LEFT_IRIS & eyesToCapture) != 0)
                {
                    try
                    {
                        SaveIrisInfo(EyeType.IRISIDI_LEFT_IRIS, rgbLIDImage, rgbLNIDImage);
                    } catch (Exception ex) { exError = ex; }
                }

                if (exError != null)
                    throw exError;

                // All done - tell everyone
                if (ImageCaptured != null)
                    ImageCaptured.Invoke();
            }
            catch (Exception e)
            {
                // Stops the capture on any failure, including a timeout or a save error after a
                // successful capture, so the device is not left scanning.
                StopIrisCapture();
                if (Error != null)
                    Error.Invoke(e.Message);
                // The host hears of the failure twice: once through Error and once through the
                // rethrown exception.
                throw;
            }
            finally
            {
                // Clean up
                m_oImageCaptureRightIrisOrFace = null;
                m_oImageCaptureLeftIris = null;

                rgbRIDImage = null;
                rgbLIDImage = null;
                rgbRNIDImage = null;
                rgbLNIDImage = null;
            }
        }

        // Start an iris capture; the results arrive in OnGetIrisImage
        private void StartIrisCapture(EyeType eyes, EPIBioBIRPurpose purpose)
        {
            Log.Write("iCAM7000: StartIrisScan: Eyes: {0} Purpose: {1}", eyes, purpose);

            // If we're already in the middle of capturing, bail
            if (m_fCaptureRunning)
                throw new Exception(Strings.ErrCaptureRunning);

            // Figure out e_CONTROL eye selector
            eyesToCapture = eyes;
            int eye;
            switch (eyesToCapture)
            {
                case EyeType.IRISIDI_RIGHT_IRIS:
                    eye = (int)iCAM7000DeviceLib.IcamEyeSide.ICAM_EYE_SIDE_RIGHT;
                    break;
                case EyeType.IRISIDI_LEFT_IRIS:
                    eye = (int)iCAM7000DeviceLib.IcamEyeSide.ICAM_EYE_SIDE_LEFT;
                    break;
                case EyeType.BOTH:
                    eye = (int)iCAM7000DeviceLib.IcamEyeSide.ICAM_EYE_SIDE_BOTH;
                    break;
                // Any value other than a single eye or BOTH is passed on as NONE and not rejected
                // here.
                default:
                    eye = (int)iCAM7000DeviceLib.IcamEyeSide.ICAM_EYE_SIDE_NONE;
                    break;
            }

            // Figure out e_CONTROL eye status selector (AUDIT or NORMALIZE).
            int eyeStatus;
            // AUDIT, NONE and VERIFY get natural eye images; every other purpose gets normalized
            // ones.
            switch (purpose)
            {
                case EPIBioBIRPurpose.AUDIT:
                case EPIBioBIRPurpose.NONE:
                case EPIBioBIRPurpose.VERIFY:
                    eyeStatus = (int)iCAM7000DeviceLib.eyeStatus.EYESTS_NATURAL;
                    break;
                default:
                    eyeStatus = (int)iCAM7000DeviceLib.eyeStatus.EYESTS_NORMALIZE;
                    break;
            }

            Log.Write("iCAM7000: StartIrisScan: StartIrisCapture");

            int ret;

            // Now start it
            ret = camDeviceControl.StartIrisCapture(
                eyeStatus, eye,
                Settings.FakeEyeDetection ?
                        (int)iCAM7000DeviceLib.IcamIrisCaptureControlOptionType.ICAM_IRIS_CAPTURE_CONTROL_OPTION_UNUSED_FAKE_EYE :
                        (int)iCAM7000DeviceLib.IcamIrisCaptureControlOptionType.ICAM_IRIS_CAPTURE_CONTROL_OPTION_NONE,
                Settings.Timeout * 1000,
                (int)iCAM7000DeviceLib.IcamObtainFrameRate.ICAM_OBTAIN_FRAME_RATE_NONE);

            // The flag is set only after the device accepted the start, so a failed start leaves
            // the class ready to try again.
            CheckError(ret);

            // And tell everyone we're running
            m_fCaptureRunning = true;
        }

        // StopIrisCapture -
        //
        // Make sure any outstanding iris capture has been stopped
        public void StopIrisCapture()
        {
            // If we ever called "connect", we could have called "StartIrisCapture".
            // If we're running, make sure we stop it
            if (camDeviceControl != null)
            {
                int ret = 0;
                // Errors while stopping are logged or ignored and never thrown, since this runs
                // from cleanup and catch paths where a new exception would hide the first.
                try
                {
                    Log.Write("iCAM7000: StopIrisScan: StopIrisCapture");
                    ret = camDeviceControl.StopIrisCapture();
                }
                catch (Exception) { }
                if (ret != 0)
                    Log.Write("iCAM7000: StopIrisCapture: Error {0:X}", ret);
                // Cleared whatever the device returned, so later starts are not blocked by a
                // failed stop.
                m_fCaptureRunning = false;
            }
        }

        private void SaveIrisInfo(EyeType eye, byte[] rgbImage, byte[] rgbImageVerify)
        {
            Log.Write("iCAM7000: SaveIrisInfo: {0}", eye);

            // Only a single eye is accepted; BOTH must be split by the caller.
            if (eye != EyeType.IRISIDI_RIGHT_IRIS && eye != EyeType.IRISIDI_LEFT_IRIS)
                throw new ArgumentException();

            // Get the right image object - there better be one, since
            // we're set up for the eye we're capturing.
            IEPIIrisInfo irisInfo = Irises.GetEye(eye);
            if (irisInfo == null)
            {
                Log.Write("iCAM7000: SaveIrisInfo: Missing EPIIrisInfo object");
                throw new Exception(Strings.ErrUnexpected);
            }

            // Iris images are stored as 640 x 480 at 8 bits per pixel, per the constants above.
            ICamIrisUtils.SaveIrisInfo(irisInfo, eye, Settings.ReturnTemplates, dxIrisImage, dyIrisImage, bitsIrisImage, rgbImage, rgbImageVerify);

            // And just for good measure, how good is this iris?
            Log.Write("iCAM7000: SaveIrisInfo: Quality = {0}", irisInfo.Quality);


        }

        /// <summary>
        /// Initialize the iCAM device for face - call once.  To capture faces,
        /// call DoFaceCapture multiple times.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="hwnd"></param>
        public void InitFaceDevice(EPIIrisInfoLib.IEPIFaceCamSettings settings, IntPtr hwnd)
        {
            Log.Write("iCAM7000: InitFaceDevice");

            // Kept so that each DoFaceCapture can start the stream again
            FaceSettings = settings;

            // Clear out device info state
            DeviceInfo = null;
            m_fCaptureRunning = false;
            m_fCaptureOK = false;

            // Open the device
            ConnectDevice(settings.IPAddress);

            // Setup for voice prompts
            InitVoicePrompts(settings.VoicePrompts, settings.SoundVolume);

            // Automatically start capturing faces, and send us live feedback.
            // When we capture an image, we'll stop.
            StartFaceCapture(settings);
        }

        public void CloseFaceDevice()
        {
            AbortFaceCapture();
            DisconnectDevice();
        }

        // Capture and send an image - it will be returned in "FaceImage"
        public void DoFaceCapture()
        {
            Log.Write("iCAM7000: DoFaceCapture");

            // Avoid re-entrancy from the Application.DoEvents() in WaitCaptureComplete
            if (m_fInDoFaceCapture)
                return;

            try
            {
                m_fInDoFaceCapture = true;

                // Clear globals
                FaceImage = null;
                m_oImageCaptureRightIrisOrFace = null;
                m_nFaceImageType = 0;
                m_fCaptureOK = false;

                // The stream stops once it has sent an image, so a capture after the first one
                // starts it again.
                if (!m_fCaptureRunning && FaceSettings != null)
                    StartFaceCapture(FaceSettings);

                // The trigger is sent on the running auto-capture stream; if InitFaceDevice was
                // not called, m_fCaptureRunning is false, nothing is sent and the wait below
                // returns at once with the capture failed.
                TriggerFaceCapture();
                WaitCaptureComplete(0);

                if (!m_fCaptureOK)
                {
                    if (m_stError == null)
                        m_stError = Strings.ErrCaptureGeneral;
                    throw new Exception(m_stError);
                }

                //
                // Handle the face return types: raw and JPEG
                //
                switch (m_nFaceImageType)
                {
                    case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_FULL_RES_PORTRAIT:
                    case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_FULL_RES_LANDSCAPE:
                    case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_GRAY_SCALE:
                        // GetFaceImageFinalSize and this switch must list the same raw types, or
                        // the conversion gets the wrong dimensions or an ArgumentException.
                        Size size = GetFaceImageFinalSize(m_nFaceImageType);

                        // Raw image converted to an image
                        Image img = EPIUtils.ImageUtils.ConvertRawRGBToImage((byte[])m_oImageCaptureRightIrisOrFace, size.Width, size.Height);
                        FaceImage = EPIUtils.ImageUtils.ConvertImageToGAImage(img);
                        break;


                    case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_PORTRAIT_JPEG:
                    case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_LANDSCAPE_JPEG:
                        // They sent us JPEG - store it as is
                        FaceImage = EPIUtils.ImageUtils.LoadGAImageFromMemory((byte[])m_oImageCaptureRightIrisOrFace, ImageFormat.JPEG);
                        break;

                    default:
                        // Unrecognized image type
                        Log.Write("iCAM7000: DoFaceCapture: Unrecognized image type: {0}", m_nFaceImageType);
                        throw new Exception(Strings.ErrFaceImageType);
                }

                // And send it
                if (ImageCaptured != null)
                    ImageCaptured.Invoke();
            }
            catch (Exception e)
            {
                if (Error != null)
                    Error.Invoke(e.Message);
                throw;
            }
            finally
            {
                // Clean up
                m_oImageCaptureRightIrisOrFace = null;
                m_nFaceImageType = 0;

                // Cleared in finally so a failed capture does not leave every later DoFaceCapture
                // call returning at once.
                m_fInDoFaceCapture = false;
            }
        }

        // Tell device to go into auto-capture mode; return images
        // until we shoot a capture.
        private void StartFaceCapture(EPIIrisInfoLib.IEPIFaceCamSettings settings)
        {
            // Doing nothing when a capture is already running lets a repeated init leave the
            // current stream alone.
            if (!m_fCaptureRunning)
            {
                // Already captured one of these?
                FaceImage = null;

                Log.Write("iCAM7000: StartFaceCapture: StartFaceCapture");

                // Start face capture.
                int ret = camDeviceControl.StartFaceCapture(
                    faceImagePreviewType);

                CheckError(ret);

                // And tell everyone we're running
                m_fCaptureRunning = true;

                // We should be ready to capture - set the VP if enabled
                if (settings.VoicePrompts)
                    camDeviceControl.ControlIndicator(
                        (int)iCAM7000DeviceLib.IcamDeviceInfoStatusType.ICAM_DEVICE_INFO_STATUS_COMMON_VOICE_GUIDE, (int)iCAM7000DeviceLib.IcamVoiceType.ICAM_VOICE_TYPE_READY_TO_CAPTURE, 3);
            }
        }

        private void TriggerFaceCapture()
        {
            // Trigger the auto capture; if the call throws, the capture is
            // treated as no longer running and reported as an error.
            if (m_fCaptureRunning)
            {
                int ret = 0;
                try
                {
                    ret = camDeviceControl.StopFaceCapture(
                        (int)iCAM7000DeviceLib.IcamFaceCaptureControlType.ICAM_FACE_CAPTURE_CONTROL_TYPE_TRIGGER_AUTO_CAPTURE, 1);
                }
                catch (Exception e)
                {
                    Log.Write("iCAM7000: StopFaceCapture: EXCEPTION");
                    Log.Write(e);
                    Log.Write(e.StackTrace);
                    ret = -1;
                    // After an exception the stream is treated as stopped, so the next
                    // DoFaceCapture starts it again.
                    m_fCaptureRunning = false;

                }
                // Passing -1 to CheckError turns the caught exception into an IcamException.
                CheckError(ret);
            }
        }

        // AbortFaceCapture -
        //
        // Make sure any outstanding face capture has been stopped
        private void AbortFaceCapture()
        {
            // Only stop if a capture is running
            if (m_fCaptureRunning)
            {
                int ret = 0;
                try
                {
                    ret = camDeviceControl.StopFaceCapture(
                        (int)iCAM7000DeviceLib.IcamFaceCaptureControlType.ICAM_FACE_CAPTURE_CONTROL_TYPE_ABORT_AUTO_CAPTURE, 0);
                }
                catch (Exception e)
                {
                    Log.Write("iCAM7000: StopFaceCapture: EXCEPTION");
                    Log.Write(e);
                    ret = -1;
                }

                // The result is cleared before CheckError so a failed abort still leaves no stale
                // image or success flag.
                FaceImage = null;
                m_fCaptureOK = false;
                m_fCaptureRunning = false;

                CheckError(ret);
            }

        }

        private Size GetFaceImagePreviewSize(int nType)
        {
            switch (nType)
            {
                // Preview types 1 to 3 are full, half and quarter of 480 x 640: type 3 gives 120 x
                // 160.
                case FaceImagePreviewType.IS_FI_480X640:
                    return new Size(dxFacePreview, dyFacePreview);

                case FaceImagePreviewType.IS_FI_240X320:
                    return new Size(dxFacePreview / 2, dyFacePreview / 2);

                case FaceImagePreviewType.IS_FI_120X160:
                    return new Size(dxFacePreview / 4, dyFacePreview / 4);

                default:
                    throw new ArgumentException();
            }
        }

        private Size GetFaceImageFinalSize(int nType)
        {
            switch (nType)
            {
                case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_NONE:
                    return new Size(0, 0);

                case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_FULL_RES_PORTRAIT:
                case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_PORTRAIT_JPEG:
                    return new Size(1200, 1600);     // Portrait (1200x1600)

                case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_FULL_RES_LANDSCAPE:
                case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_LANDSCAPE_JPEG:
                    return new Size(2560, 1920);     // Landscape (2560x1920)

                case (int)IcamFaceImageType.ICAM_FACE_IMAGE_TYPE_GRAY_SCALE:
                    return new Size(480, 640);

                default:
                    throw new ArgumentException();
            }
        }

        private void CheckError(int err)
        {
            if (err != 0)
            {
                Log.Write("iCAM7000: ERROR: 0x{0:X}", err);
                throw new IcamException(err);
            }
        }

        /// <summary>
        /// Enable/disable voice prompts
        /// </summary>
        /// <param name="fEnable"></param>
        /// <param name="volume">Volume from 1 to 10; Ignored if fEnable is FALSE</param>
        private void InitVoicePrompts(bool fEnable, int volume)
        {
            if (fEnable)
            {
                // Volume is clamped to 1..10: 0 becomes 1 and 15 becomes 10.
                if (volume < 1)
                    volume = 1;
                else if (volume > 10)
                    volume = 10;
                camDeviceControl.SetVolume(volume);
            }
            else
                camDeviceControl.SetVolume((int)IcamVolumeSetting.ICAM_VOLUME_SETTING_MUTING);
        }

        private void WaitCaptureComplete(int nSeconds)
        {
            Log.Write("iCAM7000: WaitCaptureComplete");

            // Zero means "use the default", so DoFaceCapture, which passes 0, waits ten seconds; a
            // negative value gives a deadline already past and times out at once.
            if (nSeconds == 0)
                nSeconds = 10;

            TimeSpan span = new TimeSpan(0, 0, nSeconds);
            DateTime dtTimeout = DateTime.Now + span;

            // The device reports results through events that set m_fCaptureRunning to false, so
            // this loop polls that flag and pumps messages so those handlers get a chance to run
            // on this thread.
            while (DateTime.Now < dtTimeout)
            {
                if (!m_fCaptureRunning)
                    return;

                // Process messages
                Application.DoEvents();
                // Checked again right after pumping so a result delivered by DoEvents returns
                // without the extra 100 ms sleep.
                if (!m_fCaptureRunning)
                    return;

                Thread.Sleep(100);
            }

            // Timed out
            Log.Write("iCAM7000: TIMEOUT");
            m_fCaptureRunning = false;
            // Reaching here means no completion handler cleared m_fCaptureRunning before the
            // deadline, so the flag is cleared first to let a later StartIrisCapture run instead
            // of failing with ErrCaptureRunning.
            throw new IcamException(IcamError.IS_ERROR_TIMEOUT);
        }

        /// <summary>
        /// OnGetStatus
        ///
        /// EVENT hander for GetStatus - we're interested in the following:
        ///
        ///       ICAM_CAPTURE_STATUS_TYPE_NETWORK_CABLE_UNPLUGGED
        /// </summary>
        /// <param name="hDevice">Handle of the device.</param>
        /// <param name="lType">Type of status.</param>
        /// <param name="lValue">Value indicating the content of the data.</param>
        /// <param name="lDataSize">Size of data in the extended data.</param>
        /// <param name="vData">Extended data.</param>
        private void OnGetStatus(int hDevice,
                                    int lType,
                                    int lValue,
                                    int lDataSize,
                                    object vData)
        {
            Log.Write("iCAM7000: OnGetStatus: Type: {0} Value: {1}", lType, lValue);

            // Only an unplugged cable ends the wait; other status values are only logged.
            if (lType == (int)IcamCaptureStatusType.ICAM_CAPTURE_STATUS_TYPE_NETWORK_CABLE_UNPLUGGED)
            {
                m_fCaptureOK = false;
                m_stError = Strings.ErrDeviceNetwork;
                m_fCaptureRunning = false;
            }
        }

        /// <summary>
        /// OnGetIrisImage
        ///
        /// EVENT handler for GetIrisImage - we'll return the right image,
        /// left image, or both images.
        /// </summary>
        /// <param name="hDevice">Handle of the device.</param>
        /// <param name="lStatus">Status of whole system.</param>
        /// <param name="lRightImageStatus">Status of right image.</param>
        /// <param name="vRightImage">Right iris image.</param>
        /// <param name="lLeftImageStatus">Status of left iris image.</param>
        /// <param name="vLeftImage">Left iris image.</param>
        /// <param name="vAuditFaceImage">Face image for Face Audit</param>
        private void OnGetIrisImage(int hDevice,
                                            int lStatus,
                                            int lRightImageStatus,
                                            object vRightImage,
                                            int lLeftImageStatus,
                                            object vLeftImage,
                                            object vAuditFaceImage)
        {
            Log.Write("iCAM7000: OnGetIrisImage: Device: {0} Status: 0x{1:X} Right: {2} Left: {3}", hDevice, lStatus, lRightImageStatus, lLeftImageStatus);

            // If it's one of ours...
            if (hDevice == m_hDevice)
            {
                // Report errors
                if (lStatus != 0)
                {
                    m_fCaptureOK = false;
                    m_stError = IcamException.GetErrorMessage(lStatus);
                    m_fCaptureRunning = false;
                    return;
                }

                // Otherwise save results and stop
                m_oImageCaptureRightIrisOrFace = vRightImage;
                m_oImageCaptureLeftIris = vLeftImage;
                m_fCaptureOK = true;
                m_fCaptureRunning = false;
            }
        }


        /// <summary>
        /// OnGetLiveFaceImage
        /// 
        /// EVENT handler for live face images - sends the preview to LiveImage.
        /// </summary>
        /// <param name="hDevice">Handle of the device.</param>
        /// <param name="lType">Preview image type.</param>
        /// <param name="vRGBImage">Raw preview image buffer.</param>
        private void OnGetLiveFaceImage(
            int hDevice,
            int lType,
            object vRGBImage)
        {
            if (hDevice == m_hDevice)
            {
                if (LiveImage != null)
                {
                    try
                    {
                        // Get the right image size
                        Size size = GetFaceImagePreviewSize(lType);

                        // Raw image converted to Image
                        Image img = EPIUtils.ImageUtils.ConvertRawRGBToImage(
                            (byte[])vRGBImage, size.Width, size.Height);

                        if (img != null)
                            LiveImage(img);
                    }
                    catch
                    {
                        // Preview errors are not fatal - just don't update image
                    }
                }
            }
        }

        private void OnGetFaceImage(
            int hDevice,
            int lType,
            int lSize,
            object vFaceImage)
        {
            Log.Write("iCAM7000: OnGetFaceImage: Type: {0} Size: {1} bytes", lType, lSize);

            // The check stops a stale or foreign device from ending the wait with its image.
            if (hDevice != m_hDevice)
            {
                Log.Write("iCAM7000: OnGetFaceImage: Unexpected hDevice {0} expected {1}", hDevice, m_hDevice);
                return;
            }

            // Remember the results
            m_nFaceImageType = lType;
            m_oImageCaptureRightIrisOrFace = vFaceImage;
            m_fCaptureOK = true;
            m_fCaptureRunning = false;
        }
    }
}
