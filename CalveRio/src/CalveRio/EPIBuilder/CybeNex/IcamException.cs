/*
 * Wraps an iCAM SDK error code as an exception. The constructor passes GetErrorMessage's text to
 * the base constructor, so the message is fixed when the exception is built.
 */
namespace CalveRio.EPIBuilder.CybeNex
{
    using System;

    /// <summary>
    /// An iCAM SDK error code, with a readable message.
    /// </summary>
    internal class IcamException : Exception
    {
        public IcamException(int nError)
            : base(GetErrorMessage(nError))
        {
        }

        public static string GetErrorMessage(int nError)
        {
            switch (nError)
            {
                case IcamError.IS_ERROR_SOCKET:
                    return Strings.ErrDeviceNetwork;
                case IcamError.IS_ERROR_PARAMETER:
                    return Strings.ErrDeviceBadParameter;
                case IcamError.IS_ERROR_LICENSE:
                    return Strings.ErrSDKLicense;
                case IcamError.IS_ERROR_TIMEOUT:
                    return Strings.ErrDeviceTimeout;
                default:
                    // Codes outside the four cases keep their number: the unknown-error text plus
                    // ErrDeviceNumber formatted with the code.
                    return Strings.ErrDeviceUnknown + " " + string.Format(Strings.ErrDeviceNumber, nError);
            }
        }
    }
}
