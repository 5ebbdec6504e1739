/*
 * Connects the nine events of _IiCamDeviceControlEvents_Event to the provider's own add_ and
 * remove_ methods. Each event is an explicit interface implementation with custom accessors, so
 * this part keeps no delegate field, and each subscription or removal is handed on with the same
 * delegate. Because the implementations are explicit, code reaches these events only through an
 * _IiCamDeviceControlEvents_Event reference, such as the iCamDeviceControl interface that inherits
 * it.
 */
namespace iCAM7000DeviceLib {

	/// <summary>
	/// The events of _IiCamDeviceControlEvents_Event, each accessor handing on to the matching
	/// add_ or remove_ method of the other part.
	/// </summary>
	internal sealed partial class _IiCamDeviceControlEvents_EventProvider
	{
		/// <summary>
		/// Adding the same handler twice calls add_OnGetLiveFaceImage twice; nothing here filters
		/// repeats or unknown removals.
		/// </summary>
		event _IiCamDeviceControlEvents_OnGetLiveFaceImageEventHandler _IiCamDeviceControlEvents_Event.OnGetLiveFaceImage
		{
			add { add_OnGetLiveFaceImage(value); }
			remove { remove_OnGetLiveFaceImage(value); }
		}

		event _IiCamDeviceControlEvents_OnGetFaceImageEventHandler _IiCamDeviceControlEvents_Event.OnGetFaceImage
		{
			add { add_OnGetFaceImage(value); }
			remove { remove_OnGetFaceImage(value); }
		}

		event _IiCamDeviceControlEvents_OnGetIrisImageEventHandler _IiCamDeviceControlEvents_Event.OnGetIrisImage
		{
			add { add_OnGetIrisImage(value); }
			remove { remove_OnGetIrisImage(value); }
		}

		event _IiCamDeviceControlEvents_OnGetStatusEventHandler _IiCamDeviceControlEvents_Event.OnGetStatus
		{
			add { add_OnGetStatus(value); }
			remove { remove_OnGetStatus(value); }
		}

		event _IiCamDeviceControlEvents_OnGetKeypadEventHandler _IiCamDeviceControlEvents_Event.OnGetKeypad
		{
			add { add_OnGetKeypad(value); }
			remove { remove_OnGetKeypad(value); }
		}

		event _IiCamDeviceControlEvents_OnGetWiegandEventHandler _IiCamDeviceControlEvents_Event.OnGetWiegand
		{
			add { add_OnGetWiegand(value); }
			remove { remove_OnGetWiegand(value); }
		}

		event _IiCamDeviceControlEvents_OnGetRangeEventHandler _IiCamDeviceControlEvents_Event.OnGetRange
		{
			add { add_OnGetRange(value); }
			remove { remove_OnGetRange(value); }
		}

		event _IiCamDeviceControlEvents_OnGetFunctionKeyEventHandler _IiCamDeviceControlEvents_Event.OnGetFunctionKey
		{
			add { add_OnGetFunctionKey(value); }
			remove { remove_OnGetFunctionKey(value); }
		}

		event _IiCamDeviceControlEvents_OnGetGPIEventHandler _IiCamDeviceControlEvents_Event.OnGetGPI
		{
			add { add_OnGetGPI(value); }
			remove { remove_OnGetGPI(value); }
		}
	}
}
