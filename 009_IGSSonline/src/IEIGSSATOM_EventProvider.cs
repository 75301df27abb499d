/*
 * Connects .NET delegates to a COM connection point for the two events AfterAtomChange and
 * AfterAtomChangeEx. The constructor keeps the source object as a connection point container, and
 * the first add call looks up the connection point. Each add registers a new sink helper with
 * Advise and stores it in a list. Each remove Unadvises the matching helper by its cookie and
 * releases the connection point once the list is empty, so a later add starts over. All add and
 * remove calls lock on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace IGSSonline
{
	internal sealed partial class IEIGSSATOM_EventProvider: IEIGSSATOM_Event, System.IDisposable
	{
		private IConnectionPointContainer	m_ConnectionPointContainer;
		private ArrayList					m_aEventSinkHelpers;
		private IConnectionPoint			m_ConnectionPoint;
		
		/// <summary>
		/// Asks the container for the connection point whose interface ID is the GUID below and
		/// creates an empty helper list. It runs only from the add methods, when m_ConnectionPoint
		/// is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmp = null;
			Guid tmp_guid = new Guid(0xD79C35DB, 0x3B81, 0x11D4, 0x90, 0xF8, 0x00, 0x10,0x5A, 0x48, 0xFF, 0x0C);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out tmp);
			m_ConnectionPoint = (IConnectionPoint) tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_AfterAtomChange(IEIGSSATOM_AfterAtomChangeEventHandler handler)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();

				IEIGSSATOM_SinkHelper tmp_EventSinkHelper = new IEIGSSATOM_SinkHelper();
				int tmp_Cookie = 0;
				m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_Cookie);
				tmp_EventSinkHelper.m_dwCookie = tmp_Cookie;
				tmp_EventSinkHelper.m_AfterAtomChangeDelegate = handler;
				m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
			}
		}

		public void remove_AfterAtomChange(IEIGSSATOM_AfterAtomChangeEventHandler handler)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int tmp_Count = m_aEventSinkHelpers.Count;
					for(int i = 0; i < tmp_Count; i++)
					{
						IEIGSSATOM_SinkHelper tmp_EventSinkHelper = (IEIGSSATOM_SinkHelper)m_aEventSinkHelpers[i];							
						// Both events share one helper list, and each add sets only one delegate
						// field on its helper. The null check skips helpers that were registered
						// for the other event.
						if (tmp_EventSinkHelper.m_AfterAtomChangeDelegate != null && tmp_EventSinkHelper.m_AfterAtomChangeDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
							// tmp_Count was read before RemoveAt, so a value of 1 means the list
							// is now empty. The connection point is then released and both fields
							// are set to null. The next add therefore runs Init again.
							if(tmp_Count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public void add_AfterAtomChangeEx(IEIGSSATOM_AfterAtomChangeExEventHandler handler)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();

				IEIGSSATOM_SinkHelper tmp_EventSinkHelper = new IEIGSSATOM_SinkHelper();
				int tmp_Cookie = 0;
				m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_Cookie);
				tmp_EventSinkHelper.m_dwCookie = tmp_Cookie;
				tmp_EventSinkHelper.m_AfterAtomChangeExDelegate = handler;
				m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
			}
		}

		public void remove_AfterAtomChangeEx(IEIGSSATOM_AfterAtomChangeExEventHandler handler)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int tmp_Count = m_aEventSinkHelpers.Count;
					for(int i = 0; i < tmp_Count; i++)
					{
						IEIGSSATOM_SinkHelper tmp_EventSinkHelper = (IEIGSSATOM_SinkHelper)m_aEventSinkHelpers[i];							
						if (tmp_EventSinkHelper.m_AfterAtomChangeExDelegate != null && tmp_EventSinkHelper.m_AfterAtomChangeExDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
							if(tmp_Count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		public IEIGSSATOM_EventProvider(object obj)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)obj;
		}

		
		public void Dispose()
		{
			// Calls Finalize directly, then tells the runtime not to call it again when the object
			// is collected.
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
}
