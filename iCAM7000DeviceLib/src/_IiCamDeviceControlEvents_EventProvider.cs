/*
 * Adapts the device's COM connection-point events to .NET add_ and remove_ accessors for nine
 * events. Each add_ accessor looks up the connection point through Init when it has none, creates
 * a new sink helper that carries only that handler, Advises it, and records the helper and its
 * cookie in m_aEventSinkHelpers. Each remove_ accessor finds the first helper whose delegate for
 * that event equals the handler and Unadvises its cookie. When that helper was the last one, it
 * releases the connection point and nulls both fields, so the next add starts over through Init.
 * Dispose unadvises whatever remains, and every accessor and Dispose lock on the instance.
 */
namespace iCAM7000DeviceLib {

	internal sealed partial class _IiCamDeviceControlEvents_EventProvider : 
		_IiCamDeviceControlEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Set once by the constructor and kept for the provider's lifetime. Init asks it again
		/// each time the connection point has to be looked up.
		/// </summary>
		System.Runtime.InteropServices.ComTypes.IConnectionPointContainer 
			m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per successful add, in subscription order. It is null before the
		/// first add and again after the last remove or Dispose, which is why the remove_ accessors
		/// test it for null.
		/// </summary>
		System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until the first add and again after the last remove or Dispose. The add_ accessors
		/// treat null as the signal to call Init.
		/// </summary>
		System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for _IiCamDeviceControlEvents by its interface GUID and
		/// starts an empty helper list. Only the add_ accessors call it, inside the lock, so both
		/// fields are replaced together.
		/// </summary>
		void Init()
		{
			System.Guid guidEvents = typeof(_IiCamDeviceControlEvents).GUID;
			// If the container does not expose this interface, m_ConnectionPoint stays null and the
			// Advise that follows fails.
			m_ConnectionPointContainer.FindConnectionPoint(ref guidEvents, out m_ConnectionPoint);
			m_aEventSinkHelpers = new System.Collections.ArrayList();
			return;
		}

		/// <summary>
		/// Subscribes the handler by giving it its own sink helper. The helper is added to the list
		/// only after Advise returns, so if Advise throws, the list is unchanged.
		/// </summary>
		public void add_OnGetLiveFaceImage(
			_IiCamDeviceControlEvents_OnGetLiveFaceImageEventHandler handler)
		{
			int dwCookie = 0;
			_IiCamDeviceControlEvents_SinkHelper sinkHelper;

			// This lock also guards the other accessors and Dispose, so Init, Advise and the list
			// update form one step for concurrent subscribers.
			lock(this)
			{
				// True for the first subscription, or for the first one after a remove_ or Dispose
				// released the connection point.
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				sinkHelper = new _IiCamDeviceControlEvents_SinkHelper();
				
				// The cookie returned here is the only handle Unadvise accepts, so it must be kept
				// on the helper.
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnGetLiveFaceImageDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
				
				return;
			}
		}

		/// <summary>
		/// Removes at most one subscription per call: the first helper, in subscription order,
		/// whose live-face delegate equals the handler. Delegate equality compares target and
		/// method, so a separate delegate instance wrapping the same method still matches. A null
		/// handler, or one never added, matches nothing.
		/// </summary>
		public void remove_OnGetLiveFaceImage(
			_IiCamDeviceControlEvents_OnGetLiveFaceImageEventHandler handler)
		{
			int index;
			lock(this)
			{
				// The list is null when nothing is subscribed, so the call does nothing.
				if (m_aEventSinkHelpers != null)
				{
					// total is the count before removal. The loop breaks right after a match, so
					// the list that has just shrunk is never indexed with this bound.
					int total = m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < total)
					{
						do
						{
							_IiCamDeviceControlEvents_SinkHelper sinkHelper =
									(_IiCamDeviceControlEvents_SinkHelper)
										m_aEventSinkHelpers[index];
							// Helpers subscribed for other events have this field null and are
							// skipped.
							if ((sinkHelper.m_OnGetLiveFaceImageDelegate != null) && 
								 sinkHelper.m_OnGetLiveFaceImageDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								// total still counts the helper just removed. With total 2, one
								// helper remains and the connection point stays advised. With
								// total 1, the list is now empty, so the code falls through to
								// release.
								if (1 < total)
									break;
								
								// Releasing the connection point and nulling both fields returns
								// the provider to its constructed state, so a later add_ calls
								// Init again.
								System.Runtime.InteropServices.Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;

								break;
							}
							index++;
						}
						while (index < total);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Adding the same handler twice creates two helpers and two Advise registrations. The
		/// handler then runs twice per event until it is removed twice.
		/// </summary>
		public void add_OnGetFaceImage(
			_IiCamDeviceControlEvents_OnGetFaceImageEventHandler handler)
		{
			int dwCookie = 0;
			_IiCamDeviceControlEvents_SinkHelper sinkHelper;

			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// A new helper is created on every call, even for a handler that is already
				// subscribed.
				sinkHelper = new _IiCamDeviceControlEvents_SinkHelper();
				
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnGetFaceImageDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
				
				return;
			}
		}

		/// <summary>
		/// Works like the other remove_ accessors but keys on the face-image field. Example: after
		/// adding A, B and then A again, removing A unadvises index 0. B and the second A remain,
		/// and the connection point is kept.
		/// </summary>
		public void remove_OnGetFaceImage(
			_IiCamDeviceControlEvents_OnGetFaceImageEventHandler handler)
		{
			int index;
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int total = m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < total)
					{
						do
						{
							_IiCamDeviceControlEvents_SinkHelper sinkHelper =
									(_IiCamDeviceControlEvents_SinkHelper)
										m_aEventSinkHelpers[index];
							if ((sinkHelper.m_OnGetFaceImageDelegate != null) && 
								 sinkHelper.m_OnGetFaceImageDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								// total counts helpers for every event, so the connection point is
								// kept while any event still has a subscriber.
								if (1 < total)
									break;
								
								System.Runtime.InteropServices.Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;

								break;
							}
							index++;
						}
						while (index < total);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Stores the handler in the iris-image field, which is read by both remove_OnGetIrisImage
		/// and the helper's OnGetIrisImage.
		/// </summary>
		public void add_OnGetIrisImage(
			_IiCamDeviceControlEvents_OnGetIrisImageEventHandler handler)
		{
			int dwCookie = 0;
			_IiCamDeviceControlEvents_SinkHelper sinkHelper;

			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				sinkHelper = new _IiCamDeviceControlEvents_SinkHelper();
				
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnGetIrisImageDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
				
				return;
			}
		}

		/// <summary>
		/// Example: with the list [live-face X, iris Y], removing Y skips index 0 because its iris
		/// field is null, then matches index 1. Since total is 2, the connection point is kept.
		/// </summary>
		public void remove_OnGetIrisImage(
			_IiCamDeviceControlEvents_OnGetIrisImageEventHandler handler)
		{
			int index;
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int total = m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < total)
					{
						do
						{
							_IiCamDeviceControlEvents_SinkHelper sinkHelper =
									(_IiCamDeviceControlEvents_SinkHelper)
										m_aEventSinkHelpers[index];
							if ((sinkHelper.m_OnGetIrisImageDelegate != null) && 
								 sinkHelper.m_OnGetIrisImageDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								if (1 < total)
									break;
								
								System.Runtime.InteropServices.Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;

								break;
							}
							index++;
						}
						while (index < total);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Status shares the single connection point with the other events, so the first add of any
		/// event performs the lookup.
		/// </summary>
		public void add_OnGetStatus(
			_IiCamDeviceControlEvents_OnGetStatusEventHandler handler)
		{
			int dwCookie = 0;
			_IiCamDeviceControlEvents_SinkHelper sinkHelper;

			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				sinkHelper = new _IiCamDeviceControlEvents_SinkHelper();
				
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnGetStatusDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
				
				return;
			}
		}

		/// <summary>
		/// If the handler was added only for a different event, no helper has a matching status
		/// field, and nothing changes.
		/// </summary>
		public void remove_OnGetStatus(
			_IiCamDeviceControlEvents_OnGetStatusEventHandler handler)
		{
			int index;
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int total = m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < total)
					{
						do
						{
							_IiCamDeviceControlEvents_SinkHelper sinkHelper =
									(_IiCamDeviceControlEvents_SinkHelper)
										m_aEventSinkHelpers[index];
							if ((sinkHelper.m_OnGetStatusDelegate != null) && 
								 sinkHelper.m_OnGetStatusDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								if (1 < total)
									break;
								
								// ReleaseComObject drops the runtime wrapper's reference to the
								// connection point. The field is nulled right after so the wrapper
								// is not used again.
								System.Runtime.InteropServices.Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;

								break;
							}
							index++;
						}
						while (index < total);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Stores the handler in the keypad field. The helper's OnGetKeypad calls it with the
		/// connection ID and string data.
		/// </summary>
		public void add_OnGetKeypad(
			_IiCamDeviceControlEvents_OnGetKeypadEventHandler handler)
		{
			int dwCookie = 0;
			_IiCamDeviceControlEvents_SinkHelper sinkHelper;

			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				sinkHelper = new _IiCamDeviceControlEvents_SinkHelper();
				
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnGetKeypadDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
				
				return;
			}
		}

		/// <summary>
		/// Keypad removal uses the same single-match search and releases the connection point when
		/// the last helper goes.
		/// </summary>
		public void remove_OnGetKeypad(
			_IiCamDeviceControlEvents_OnGetKeypadEventHandler handler)
		{
			int index;
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int total = m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < total)
					{
						do
						{
							_IiCamDeviceControlEvents_SinkHelper sinkHelper =
									(_IiCamDeviceControlEvents_SinkHelper)
										m_aEventSinkHelpers[index];
							if ((sinkHelper.m_OnGetKeypadDelegate != null) && 
								 sinkHelper.m_OnGetKeypadDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								if (1 < total)
									break;
								
								System.Runtime.InteropServices.Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;

								break;
							}
							index++;
						}
						while (index < total);
					}
				}
				return;
			}
		}

		/// <summary>
		/// If Init left the connection point null, Advise below throws and no helper is stored. The
		/// next add calls Init again because the field is still null.
		/// </summary>
		public void add_OnGetWiegand(
			_IiCamDeviceControlEvents_OnGetWiegandEventHandler handler)
		{
			int dwCookie = 0;
			_IiCamDeviceControlEvents_SinkHelper sinkHelper;

			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				sinkHelper = new _IiCamDeviceControlEvents_SinkHelper();
				
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnGetWiegandDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
				
				return;
			}
		}

		/// <summary>
		/// If called after Dispose, the list is null and the call does nothing.
		/// </summary>
		public void remove_OnGetWiegand(
			_IiCamDeviceControlEvents_OnGetWiegandEventHandler handler)
		{
			int index;
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int total = m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < total)
					{
						do
						{
							_IiCamDeviceControlEvents_SinkHelper sinkHelper =
									(_IiCamDeviceControlEvents_SinkHelper)
										m_aEventSinkHelpers[index];
							if ((sinkHelper.m_OnGetWiegandDelegate != null) && 
								 sinkHelper.m_OnGetWiegandDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								if (1 < total)
									break;
								
								System.Runtime.InteropServices.Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;

								break;
							}
							index++;
						}
						while (index < total);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Stores the handler in the range field, which the helper's OnGetRange calls.
		/// </summary>
		public void add_OnGetRange(
			_IiCamDeviceControlEvents_OnGetRangeEventHandler handler)
		{
			int dwCookie = 0;
			_IiCamDeviceControlEvents_SinkHelper sinkHelper;

			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				sinkHelper = new _IiCamDeviceControlEvents_SinkHelper();
				
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnGetRangeDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
				
				return;
			}
		}

		/// <summary>
		/// Only the range field is compared, so a handler subscribed to range and to other events
		/// loses only its range subscription.
		/// </summary>
		public void remove_OnGetRange(
			_IiCamDeviceControlEvents_OnGetRangeEventHandler handler)
		{
			int index;
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int total = m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < total)
					{
						do
						{
							_IiCamDeviceControlEvents_SinkHelper sinkHelper =
									(_IiCamDeviceControlEvents_SinkHelper)
										m_aEventSinkHelpers[index];
							if ((sinkHelper.m_OnGetRangeDelegate != null) && 
								 sinkHelper.m_OnGetRangeDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								if (1 < total)
									break;
								
								System.Runtime.InteropServices.Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;

								break;
							}
							index++;
						}
						while (index < total);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Stores the handler in the function-key field, which the helper's OnGetFunctionKey calls.
		/// </summary>
		public void add_OnGetFunctionKey(
			_IiCamDeviceControlEvents_OnGetFunctionKeyEventHandler handler)
		{
			int dwCookie = 0;
			_IiCamDeviceControlEvents_SinkHelper sinkHelper;

			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				sinkHelper = new _IiCamDeviceControlEvents_SinkHelper();
				
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnGetFunctionKeyDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
				
				return;
			}
		}

		/// <summary>
		/// A handler removed more times than it was added finds no match on the extra calls, and
		/// nothing happens.
		/// </summary>
		public void remove_OnGetFunctionKey(
			_IiCamDeviceControlEvents_OnGetFunctionKeyEventHandler handler)
		{
			int index;
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int total = m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < total)
					{
						do
						{
							_IiCamDeviceControlEvents_SinkHelper sinkHelper =
									(_IiCamDeviceControlEvents_SinkHelper)
										m_aEventSinkHelpers[index];
							if ((sinkHelper.m_OnGetFunctionKeyDelegate != null) && 
								 sinkHelper.m_OnGetFunctionKeyDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								if (1 < total)
									break;
								
								System.Runtime.InteropServices.Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;

								break;
							}
							index++;
						}
						while (index < total);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Stores the handler in the GPI field, which the helper's OnGetGPI calls.
		/// </summary>
		public void add_OnGetGPI(
			_IiCamDeviceControlEvents_OnGetGPIEventHandler handler)
		{
			int dwCookie = 0;
			_IiCamDeviceControlEvents_SinkHelper sinkHelper;

			lock(this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				sinkHelper = new _IiCamDeviceControlEvents_SinkHelper();
				
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnGetGPIDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
				
				return;
			}
		}

		/// <summary>
		/// The GPI helper is unadvised by its own cookie, so other subscriptions on the same
		/// connection point keep receiving events.
		/// </summary>
		public void remove_OnGetGPI(
			_IiCamDeviceControlEvents_OnGetGPIEventHandler handler)
		{
			int index;
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int total = m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < total)
					{
						do
						{
							_IiCamDeviceControlEvents_SinkHelper sinkHelper =
									(_IiCamDeviceControlEvents_SinkHelper)
										m_aEventSinkHelpers[index];
							if ((sinkHelper.m_OnGetGPIDelegate != null) && 
								 sinkHelper.m_OnGetGPIDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

								if (1 < total)
									break;
								
								System.Runtime.InteropServices.Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;

								break;
							}
							index++;
						}
						while (index < total);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Only stores the container; no COM call happens until the first add_ runs Init. The cast
		/// throws InvalidCastException if the container does not implement
		/// IConnectionPointContainer.
		/// </summary>
		public _IiCamDeviceControlEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = 
				(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
			return;
		}

		/// <summary>
		/// Unadvises every sink that is still subscribed and releases the connection point.
		/// </summary>
		public void Dispose() 
		{
			// Takes the same lock as the accessors, so it cannot run between an Advise and the
			// list update.
			lock(this)
			{
				// The connection point is null after the last remove_ or an earlier Dispose, so a
				// second Dispose does nothing.
				if (m_ConnectionPoint != null)
				{
					// Each stored cookie is unadvised while the connection point is still held,
					// because Unadvise is called on it.
					foreach (_IiCamDeviceControlEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					// With both fields null, a later add_ opens a new subscription through Init.
					m_aEventSinkHelpers = null;
				}
			}
		}
	}
}
