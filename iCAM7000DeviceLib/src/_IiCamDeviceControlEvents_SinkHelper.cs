/*
 * Receives the device's COM event calls for one subscription and forwards each call to the
 * delegate stored for that event. The event provider creates one helper per add_ and sets one
 * delegate field plus the cookie that Advise returned. The helper's other methods find their
 * fields null and return without doing anything. The cookie is used only by the provider's
 * Unadvise calls.
 */
namespace iCAM7000DeviceLib {

	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so COM reaches the
	/// helper only through _IiCamDeviceControlEvents.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(
		System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _IiCamDeviceControlEvents_SinkHelper : _IiCamDeviceControlEvents {
		/// <summary>
		/// In the provider's use, only one of these nine fields is non-null on a helper, and that
		/// field marks the event it was subscribed for.
		/// </summary>
		public _IiCamDeviceControlEvents_OnGetLiveFaceImageEventHandler 
			m_OnGetLiveFaceImageDelegate;
		public _IiCamDeviceControlEvents_OnGetFaceImageEventHandler 
			m_OnGetFaceImageDelegate;
		public _IiCamDeviceControlEvents_OnGetIrisImageEventHandler 
			m_OnGetIrisImageDelegate;
		public _IiCamDeviceControlEvents_OnGetStatusEventHandler 
			m_OnGetStatusDelegate;
		public _IiCamDeviceControlEvents_OnGetKeypadEventHandler 
			m_OnGetKeypadDelegate;
		public _IiCamDeviceControlEvents_OnGetWiegandEventHandler 
			m_OnGetWiegandDelegate;
		public _IiCamDeviceControlEvents_OnGetRangeEventHandler 
			m_OnGetRangeDelegate;
		public _IiCamDeviceControlEvents_OnGetFunctionKeyEventHandler 
			m_OnGetFunctionKeyDelegate;
		public _IiCamDeviceControlEvents_OnGetGPIEventHandler 
			m_OnGetGPIDelegate;

		/// <summary>
		/// Holds the connection-point cookie from Advise. It is 0 until the provider assigns it
		/// after Advise returns.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Forwards all arguments unchanged. If no delegate is set, the call is ignored.
		/// </summary>
		public void OnGetLiveFaceImage(int lConnectionID, int lType, object vRGBImage)
		{
			if (m_OnGetLiveFaceImageDelegate != null)
			{
				m_OnGetLiveFaceImageDelegate(lConnectionID, lType, vRGBImage);
				return;
			}
			return;
		}

		public void OnGetFaceImage(int lConnectionID, int lType, int lSize, object vFaceImage)
		{
			if (m_OnGetFaceImageDelegate != null)
			{
				m_OnGetFaceImageDelegate(lConnectionID, lType, lSize, vFaceImage);
				return;
			}
			return;
		}

		/// <summary>
		/// Passes all seven arguments through in the same order, including the audit face image.
		/// </summary>
		public void OnGetIrisImage(int lConnectionID, int lStatus, int lRightImageStatus, 
			object vRightImage, int lLeftImageStatus, object vLeftImage, object vAuditFaceImage)
		{
			if (m_OnGetIrisImageDelegate != null)
			{
				m_OnGetIrisImageDelegate(lConnectionID, lStatus, lRightImageStatus, vRightImage, lLeftImageStatus, vLeftImage, vAuditFaceImage);
				return;
			}
			return;
		}

		public void OnGetStatus(int lConnectionID, int lType, int lValue, int lDataSize, object vData)
		{
			if (m_OnGetStatusDelegate != null)
			{
				m_OnGetStatusDelegate(lConnectionID, lType, lValue, lDataSize, vData);
				return;
			}
			return;
		}

		/// <summary>
		/// The COM string argument arrives as a .NET string and is passed to the keypad delegate as
		/// is.
		/// </summary>
		public void OnGetKeypad(int lConnectionID, string bstrData)
		{
			if (m_OnGetKeypadDelegate != null)
			{
				m_OnGetKeypadDelegate(lConnectionID, bstrData);
				return;
			}
			return;
		}

		public void OnGetWiegand(int lConnectionID, int lDataSize, object vData)
		{
			if (m_OnGetWiegandDelegate != null)
			{
				m_OnGetWiegandDelegate(lConnectionID, lDataSize, vData);
				return;
			}
			return;
		}

		public void OnGetRange(int lConnectionID, int lRange, int lDistance)
		{
			if (m_OnGetRangeDelegate != null)
			{
				m_OnGetRangeDelegate(lConnectionID, lRange, lDistance);
				return;
			}
			return;
		}

		public void OnGetFunctionKey(int lConnectionID, int lKey, int lState)
		{
			if (m_OnGetFunctionKeyDelegate != null)
			{
				m_OnGetFunctionKeyDelegate(lConnectionID, lKey, lState);
				return;
			}
			return;
		}

		public void OnGetGPI(int lConnectionID, int lPort, int lStatus)
		{
			if (m_OnGetGPIDelegate != null)
			{
				m_OnGetGPIDelegate(lConnectionID, lPort, lStatus);
				return;
			}
			return;
		}

		/// <summary>
		/// Internal, so only code in this assembly, such as the provider, creates helpers. All
		/// fields start cleared and are filled in by the add_ accessor after Advise.
		/// </summary>
		internal _IiCamDeviceControlEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnGetLiveFaceImageDelegate = null;
			m_OnGetFaceImageDelegate = null;
			m_OnGetIrisImageDelegate = null;
			m_OnGetStatusDelegate = null;
			m_OnGetKeypadDelegate = null;
			m_OnGetWiegandDelegate = null;
			m_OnGetRangeDelegate = null;
			m_OnGetFunctionKeyDelegate = null;
			m_OnGetGPIDelegate = null;
			return;
		}

	}
}
