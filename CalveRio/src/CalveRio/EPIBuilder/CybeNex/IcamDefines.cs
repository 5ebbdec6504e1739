/*
 * Integer code tables for an iris and face capture device: each static class groups const ints
 * that select an option, name an indicator, prompt or status, or report a result. None of the
 * classes holds state or logic, so a value only has meaning to code that sends it to, or compares
 * it with, the device, and each number must stay exactly as it is. Because these are C# const
 * fields, their values are copied into every assembly that uses them at build time, so changing
 * one requires rebuilding those assemblies.
 */
namespace CalveRio.EPIBuilder.CybeNex
{
/// <summary>
/// iCamDefines
/// </summary>
public static class FaceImageCaptureType 
{
    /// <summary>
    /// Zero turns capture off; the JPEG codes 4 and 5 pair with the raw codes 1 and 2 at the same
    /// two sizes, always three apart.
    /// </summary>
    public const int IS_FI_CAPTURED_NONE = 0;                //FaceImageSet 촬영하지 않음.
    public const int IS_FI_CAPTURED_1200X1600 = 1;            //FaceImageSet 1200x1600 크기의 이미지를 얻음.
    public const int IS_FI_CAPTURED_1920X2560 = 2;            //FaceImageSet 1920x2560 크기의 이미지를 얻음.
    public const int IS_FI_CAPTURED_ISO_480X640 = 3;        //FaceImageSet ISO 480x640 크기의 이미지를 얻음.
    public const int IS_FI_CAPTURED_JPEG_1200X1600 = 4;    //FaceImageSet Jpeg 파일을 1200x1600 크기의 이미지로 얻음.
    public const int IS_FI_CAPTURED_JPEG_1920X2560 = 5;    //FaceImageSet Jpeg 파일을 1920x2560 크기의 이미지로 얻음.
}

/// <summary>
/// iCamDefines
/// </summary>
public static class FaceImagePreviewType 
{
    /// <summary>
    /// Preview codes start at 1 and have no zero entry; each step halves both dimensions, from
    /// 480x640 to 240x320 to 120x160.
    /// </summary>
    public const int IS_FI_480X640 = 1;    //점관측 대상으로  480x640 크기의 이미지를 얻음.
    public const int IS_FI_240X320 = 2;       //점관측 대상으로  240x320 크기의 이미지를 얻음.
    public const int IS_FI_120X160 = 3;      //점관측 대상으로  120x160 크기의 이미지를 얻음.
}

/// <summary>
/// iCamDefines
/// </summary>
public static class FaceStrobe 
{
    /// <summary>
    /// Off is 0 and on is 1, so the value can be used as a C-style boolean flag.
    /// </summary>
    public const int IS_COLOR_STROBE_OFF = 0;
    public const int IS_COLOR_STROBE_ON = 1;
}

public static class IcamError
{
    /// <summary>
    /// Zero is the only success value; every failure code here is negative, and -1 is the catch-all
    /// for an error the other codes do not name.
    /// </summary>
    public const int IS_ERROR_NONE = 0;

    public const int IS_ERROR_SOCKET = -2080374781;

    public const int IS_ERROR_PARAMETER = -2080374778;

    public const int IS_ERROR_LICENSE = -2080374776;

    public const int IS_ERROR_TIMEOUT = -2080374775;

    public const int IS_ERROR_UNKNOWN = -1;
}

public static class IcamPromptLight
{
    /// <summary>
    /// Codes 1 through 4 name result or activity states for the indicator, while 5 and 6 switch it
    /// on and off directly.
    /// </summary>
    public const int IS_IND_NONE = 0;

    public const int IS_IND_SUCCESS = 1;

    public const int IS_IND_FAILURE = 2;

    public const int IS_IND_BUSY = 3;

    public const int IS_IND_ERROR = 4;

    public const int IS_IND_TURN_ON = 5;

    public const int IS_IND_TURN_OFF = 6;
}

public static class IcamPromptText
{
    /// <summary>
    /// Zero shows no message, and the message codes run from 1 to 17 without gaps.
    /// </summary>
    public const int IS_LCD_MESSAGE_NONE = 0;

    public const int IS_LCD_MESSAGE_INITIALIZING = 1;

    public const int IS_LCD_MESSAGE_CONNECTING = 2;

    public const int IS_LCD_MESSAGE_CONNEDTED = 3;

    public const int IS_LCD_MESSAGE_LOOK_INTO_CAMERA = 4;

    public const int IS_LCD_MESSAGE_IN_OPERATING_RANGE = 5;

    public const int IS_LCD_MESSAGE_MOVE_CLOSER = 6;

    public const int IS_LCD_MESSAGE_MOVE_BACK = 7;

    public const int IS_LCD_MESSAGE_OUT_OF_RANGE = 8;

    public const int IS_LCD_MESSAGE_TIMEOUT = 9;

    public const int IS_LCD_MESSAGE_IDENTIFIED = 10;

    public const int IS_LCD_MESSAGE_NOT_IDENTIFIED = 11;

    public const int IS_LCD_MESSAGE_VERIFYED = 12;

    public const int IS_LCD_MESSAGE_NOT_VERIFYED = 13;

    public const int IS_LCD_MESSAGE_ACCESS_DENIED = 14;

    public const int IS_LCD_MESSAGE_THANK_YOU = 15;

    public const int IS_LCD_MESSAGE_ENTER_PIN = 16;

    public const int IS_LCD_MESSAGE_PRESENT_CARD = 17;
}

public static class IcamPromptVoice
{
    /// <summary>
    /// No code 12 is defined between 11 and 13, so voice codes cannot be treated as a contiguous
    /// range.
    /// </summary>
    public const int IS_SND_NONE = 0;

    public const int IS_SND_CAMERA_SHUTTER = 1;

    public const int IS_SND_MOVE_FORWARD = 2;

    public const int IS_SND_MOVE_BACKWARD = 3;

    public const int IS_SND_CENTER_EYES_IN_MIRROR = 4;

    public const int IS_SND_IDENTIFIED = 5;

    public const int IS_SND_NOT_IDENTIFY = 6;

    public const int IS_SND_VERIFIED = 7;

    public const int IS_SND_NOT_VERIFY = 8;

    public const int IS_SND_PRESENT_CARD = 9;

    public const int IS_SND_FINISH_IRIS_CAPTURE = 10;

    public const int IS_SND_OPERATION_BEEP = 11;

    public const int IS_SND_TRY_AGAIN = 13;
}

public static class IcamStatus
{
    /// <summary>
    /// Status codes are sparse: 1, 2 and 6 are the only ones defined.
    /// </summary>
    public const int IS_STAT_DISCONNECT_NETWORK = 1;

    public const int IS_STAT_COVER_STATUS = 2;

    public const int IS_STAT_UPGRADE_STATUS = 6;
}

public static class IrisAuditFace 
{
    public const int IS_FACE_AUDIT_OFF = 0;
    public const int IS_FACE_AUDIT_ON = 1;
}

public static class IrisEye 
{
    /// <summary>
    /// Eye selections start at 1; the value of BOTH (3) equals RIGHT (1) plus LEFT (2), and EITHER
    /// (4) is a further distinct value.
    /// </summary>
    public const int IS_EYE_RIGHT = 1;
    public const int IS_EYE_LEFT = 2;
    public const int IS_EYE_BOTH = 3;
    public const int IS_EYE_EITHER = 4;
}

public static class IrisPurpose
{
    /// <summary>
    /// Purpose codes start at 1; no zero entry is defined.
    /// </summary>
    public const int IS_ENROLLMENT = 1;

    public const int IS_RECOGNITION = 2;
}

public static class IrisStatus 
{
    /// <summary>
    /// Zero means nothing was flagged, and 1 and 2 are two distinct failure kinds.
    /// </summary>
    public const int IS_IRIS_STAT_NONE = 0;
    public const int IS_IRIS_STAT_FAKE = 1;
    public const int IS_IRIS_STAT_FAIL = 2;
}

public static class VersionInfoType
{
    /// <summary>
    /// Version selectors run from 1 to 4 with no zero entry.
    /// </summary>
    public const int IS_DEV_VER_SDK = 1;        //!< SDK 버전

    public const int IS_DEV_VER_ICAMSW = 2;     //!< iCAM 7000 H/W 버전

    public const int IS_DEV_VER_ICAMSW_COMPAT = 3;        //!< iCAM 7000 H/W 가 가진 호환 버전 (IS_DEV_VER_FS != IS_DEV_VER_ICAMSW_COMPAT 인 경우: ET 정책 상 호환되지 않음)

    public const int IS_DEV_VER_FS = 4;         //!< Foundation Solution 버전
}
}
