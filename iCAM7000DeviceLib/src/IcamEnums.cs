/*
 * Integer constants for the iCAM device calls, one enum for each kind of argument or report.
 * Members given a value keep that number, and the others count up from 0 in the order written, so
 * reordering them changes their numbers.
 */
namespace iCAM7000DeviceLib
{
    /// <summary>
    /// Device constants as the type library declares them; values follow IcamDefines where it
    /// gives them.
    /// </summary>
    public enum IcamEyeSide
    {
        /// <summary>
        /// RIGHT 1 and LEFT 2 add up to BOTH 3, the same numbers EyeType uses in EPIIrisInfoLib.
        /// </summary>
        ICAM_EYE_SIDE_NONE = 0,
        ICAM_EYE_SIDE_RIGHT = 1,
        ICAM_EYE_SIDE_LEFT = 2,
        ICAM_EYE_SIDE_BOTH = 3
    }

    public enum eyeStatus
    {
        EYESTS_NATURAL,
        EYESTS_NORMALIZE
    }

    public enum IcamIrisCaptureControlOptionType
    {
        ICAM_IRIS_CAPTURE_CONTROL_OPTION_NONE,
        ICAM_IRIS_CAPTURE_CONTROL_OPTION_UNUSED_FAKE_EYE
    }

    public enum IcamObtainFrameRate
    {
        ICAM_OBTAIN_FRAME_RATE_NONE
    }

    public enum IcamFaceImageType
    {
        ICAM_FACE_IMAGE_TYPE_NONE = 0,
        ICAM_FACE_IMAGE_TYPE_FULL_RES_PORTRAIT = 1,
        ICAM_FACE_IMAGE_TYPE_FULL_RES_LANDSCAPE = 2,
        ICAM_FACE_IMAGE_TYPE_GRAY_SCALE = 3,
        ICAM_FACE_IMAGE_TYPE_PORTRAIT_JPEG = 4,
        ICAM_FACE_IMAGE_TYPE_LANDSCAPE_JPEG = 5
    }

    public enum IcamFaceCaptureControlType
    {
        ICAM_FACE_CAPTURE_CONTROL_TYPE_TRIGGER_AUTO_CAPTURE,
        ICAM_FACE_CAPTURE_CONTROL_TYPE_ABORT_AUTO_CAPTURE
    }

    public enum IcamVolumeSetting
    {
        ICAM_VOLUME_SETTING_MUTING
    }

    public enum IcamCaptureStatusType
    {
        /// <summary>
        /// The one member is 1, so the value 0 has no name in this enum.
        /// </summary>
        ICAM_CAPTURE_STATUS_TYPE_NETWORK_CABLE_UNPLUGGED = 1
    }

    public enum IcamDeviceInfoStatusType
    {
        ICAM_DEVICE_INFO_STATUS_COMMON_VOICE_GUIDE
    }

    public enum IcamVoiceType
    {
        ICAM_VOICE_TYPE_READY_TO_CAPTURE
    }
}
