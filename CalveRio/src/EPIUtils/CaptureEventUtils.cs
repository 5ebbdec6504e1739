using System;

using EPIBUILDER;

namespace EPIUtils
{
	internal static class CaptureEventUtils
	{
		// Logs a driver event and hands it to the host's callback, when the host gave one
		public static void LogEPIEvent(EPIEventType eventType, object sender, string stMessage, IEPICaptureCallback callback, EPIDebugLog log)
		{
			if (log != null)
			{
				log.Write("EPI event {0}: {1}", eventType, stMessage);
			}
			if (callback != null)
			{
				callback.CaptureEvent((IEPICaptureDriver)sender, eventType, stMessage);
			}
		}
	}
}
