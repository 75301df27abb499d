/*
 * Turns .NET delegate subscriptions for AfterAlarmChange and AfterConfigChange into COM Advise and
 * Unadvise calls on one connection point of the wrapped object. The connection point and the
 * helper list are created on the first add, and both are dropped when the last helper is removed.
 * One sink helper and its cookie are kept for each subscription. The lock on the instance keeps
 * concurrent adds and removes from changing the list or the connection point at the same moment.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace IGSSonline
{
	internal sealed partial class IEIGSSDB_EventProvider: IEIGSSDB_Event, System.IDisposable
	{
		/// <summary>
		/// Set once by the constructor and kept after the last removal, so Init can look up the
		/// connection point again later.
		/// </summary>
		private IConnectionPointContainer	m_ConnectionPointContainer;
		private ArrayList					m_aEventSinkHelpers;
		private IConnectionPoint			m_ConnectionPoint;
		
		private void Init()
		{
			IConnectionPoint tmp = null;
			Guid tmp_guid = new Guid(0x846148FD, 0x36EF, 0x11D4, 0x90, 0xF7, 0x00, 0x10,0x5A, 0x48, 0xFF, 0x0C);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out tmp);
			m_ConnectionPoint = (IConnectionPoint) tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_AfterAlarmChange(IEIGSSDB_AfterAlarmChangeEventHandler handler)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();

				IEIGSSDB_SinkHelper tmp_EventSinkHelper = new IEIGSSDB_SinkHelper();
				int tmp_Cookie = 0;
				// The cookie from Advise is stored on the helper because Unadvise needs exactly
				// this value to end this one registration.
				m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_Cookie);
				tmp_EventSinkHelper.m_dwCookie = tmp_Cookie;
				tmp_EventSinkHelper.m_AfterAlarmChangeDelegate = handler;
				m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
			}
		}

		public void remove_AfterAlarmChange(IEIGSSDB_AfterAlarmChangeEventHandler handler)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int tmp_Count = m_aEventSinkHelpers.Count;
					for(int i = 0; i < tmp_Count; i++)
					{
						IEIGSSDB_SinkHelper tmp_EventSinkHelper = (IEIGSSDB_SinkHelper)m_aEventSinkHelpers[i];							
						// Delegate Equals compares target and method, so passing a new delegate
						// for the same method and object still finds the entry. Only the first
						// match is removed, because of the break.
						if (tmp_EventSinkHelper.m_AfterAlarmChangeDelegate != null && tmp_EventSinkHelper.m_AfterAlarmChangeDelegate.Equals(handler))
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
		public void add_AfterConfigChange(IEIGSSDB_AfterConfigChangeEventHandler handler)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();

				IEIGSSDB_SinkHelper tmp_EventSinkHelper = new IEIGSSDB_SinkHelper();
				int tmp_Cookie = 0;
				m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_Cookie);
				tmp_EventSinkHelper.m_dwCookie = tmp_Cookie;
				tmp_EventSinkHelper.m_AfterConfigChangeDelegate = handler;
				m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
			}
		}

		public void remove_AfterConfigChange(IEIGSSDB_AfterConfigChangeEventHandler handler)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int tmp_Count = m_aEventSinkHelpers.Count;
					for(int i = 0; i < tmp_Count; i++)
					{
						IEIGSSDB_SinkHelper tmp_EventSinkHelper = (IEIGSSDB_SinkHelper)m_aEventSinkHelpers[i];							
						if (tmp_EventSinkHelper.m_AfterConfigChangeDelegate != null && tmp_EventSinkHelper.m_AfterConfigChangeDelegate.Equals(handler))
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

		/// <summary>
		/// Casting to IConnectionPointContainer throws InvalidCastException if obj does not
		/// implement it.
		/// </summary>
		public IEIGSSDB_EventProvider(object obj)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)obj;
		}

		
		public void Dispose()
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
}
