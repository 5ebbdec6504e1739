namespace iCAM7000DeviceLib {

	/// <summary>
	/// Each sink is advised separately on the connection point and carries exactly one non-null
	/// delegate; the other fields stay null for its lifetime.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(
		System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _IiCamDeviceControlEvents_SinkHelper : _IiCamDeviceControlEvents {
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
		/// Cookie returned by Advise for this sink; removal passes it to Unadvise, so it must be
		/// set before the sink can be found and removed.
		/// </summary>
		public int m_dwCookie;

		public void OnGetLiveFaceImage(int width, int height, object image)
		{
			// The device calls every event method on every advised sink, so each method forwards
			// only when this sink's own delegate is set and ignores the event otherwise.
			if (m_OnGetLiveFaceImageDelegate != null)
			{
				m_OnGetLiveFaceImageDelegate(width, height, image);
				return;
			}
			return;
		}

		public void OnGetFaceImage(int width, int height, int length, object image)
		{
			if (m_OnGetFaceImageDelegate != null)
			{
				m_OnGetFaceImageDelegate(width, height, length, image);
				return;
			}
			return;
		}

		public void OnGetIrisImage(int width, int height, int firstLength, 
			object firstImage, int secondLength, object secondImage, object info)
		{
			if (m_OnGetIrisImageDelegate != null)
			{
				m_OnGetIrisImageDelegate(width, height, firstLength, firstImage, secondLength, secondImage, info);
				return;
			}
			return;
		}

		public void OnGetStatus(int statusType, int statusCode, int extraCode, int dataLength, object data)
		{
			if (m_OnGetStatusDelegate != null)
			{
				m_OnGetStatusDelegate(statusType, statusCode, extraCode, dataLength, data);
				return;
			}
			return;
		}

		public void OnGetKeypad(int keyCode, string keys)
		{
			if (m_OnGetKeypadDelegate != null)
			{
				m_OnGetKeypadDelegate(keyCode, keys);
				return;
			}
			return;
		}

		public void OnGetWiegand(int format, int length, object data)
		{
			if (m_OnGetWiegandDelegate != null)
			{
				m_OnGetWiegandDelegate(format, length, data);
				return;
			}
			return;
		}

		public void OnGetRange(int distance, int minimum, int maximum)
		{
			if (m_OnGetRangeDelegate != null)
			{
				m_OnGetRangeDelegate(distance, minimum, maximum);
				return;
			}
			return;
		}

		public void OnGetFunctionKey(int key, int state, int reserved)
		{
			if (m_OnGetFunctionKeyDelegate != null)
			{
				m_OnGetFunctionKeyDelegate(key, state, reserved);
				return;
			}
			return;
		}

		public void OnGetGPI(int port, int state, int reserved)
		{
			if (m_OnGetGPIDelegate != null)
			{
				m_OnGetGPIDelegate(port, state, reserved);
				return;
			}
			return;
		}

		/// <summary>
		/// Internal so that only the event provider creates sinks; all delegates start null and the
		/// provider assigns one after Advise.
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
