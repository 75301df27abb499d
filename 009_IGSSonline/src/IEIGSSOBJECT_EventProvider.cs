/*
 * Manages COM event subscriptions for AfterObjectChange and AfterObjectChangeEx. Each add opens
 * the connection point if needed, advises a new sink helper that carries the handler, and records
 * it. Each remove looks up the helper by delegate equality, Unadvises it, and releases the
 * connection point after the last one. This lets a later add begin again with Init.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace IGSSonline
{
	internal sealed partial class IEIGSSOBJECT_EventProvider: IEIGSSOBJECT_Event, System.IDisposable
	{
		private IConnectionPointContainer	m_ConnectionPointContainer;
		private ArrayList					m_aEventSinkHelpers;
		/// <summary>
		/// Null before the first add and again after the last removal; the add methods check this
		/// field to decide whether to call Init.
		/// </summary>
		private IConnectionPoint			m_ConnectionPoint;
		
		private void Init()
		{
			IConnectionPoint tmp = null;
			Guid tmp_guid = new Guid(0x846148F7, 0x36EF, 0x11D4, 0x90, 0xF7, 0x00, 0x10,0x5A, 0x48, 0xFF, 0x0C);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out tmp);
			m_ConnectionPoint = (IConnectionPoint) tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_AfterObjectChange(IEIGSSOBJECT_AfterObjectChangeEventHandler handler)
		{
			// Locking on the instance serializes this with the remove methods, so Init, Advise and
			// the list update happen as one step.
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();

				IEIGSSOBJECT_SinkHelper tmp_EventSinkHelper = new IEIGSSOBJECT_SinkHelper();
				int tmp_Cookie = 0;
				m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_Cookie);
				tmp_EventSinkHelper.m_dwCookie = tmp_Cookie;
				tmp_EventSinkHelper.m_AfterObjectChangeDelegate = handler;
				m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
			}
		}

		public void remove_AfterObjectChange(IEIGSSOBJECT_AfterObjectChangeEventHandler handler)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int tmp_Count = m_aEventSinkHelpers.Count;
					for(int i = 0; i < tmp_Count; i++)
					{
						IEIGSSOBJECT_SinkHelper tmp_EventSinkHelper = (IEIGSSOBJECT_SinkHelper)m_aEventSinkHelpers[i];							
						// Only helpers whose AfterObjectChange field is set can match. If the
						// handler is not found, or the list is null, nothing changes.
						if (tmp_EventSinkHelper.m_AfterObjectChangeDelegate != null && tmp_EventSinkHelper.m_AfterObjectChangeDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
							// Example: with two helpers, tmp_Count is 2, so one is removed and the
							// connection point stays open. With one helper it is 1, so the
							// connection point is released.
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
		public void add_AfterObjectChangeEx(IEIGSSOBJECT_AfterObjectChangeExEventHandler handler)
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();

				IEIGSSOBJECT_SinkHelper tmp_EventSinkHelper = new IEIGSSOBJECT_SinkHelper();
				int tmp_Cookie = 0;
				m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_Cookie);
				tmp_EventSinkHelper.m_dwCookie = tmp_Cookie;
				tmp_EventSinkHelper.m_AfterObjectChangeExDelegate = handler;
				m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
			}
		}

		public void remove_AfterObjectChangeEx(IEIGSSOBJECT_AfterObjectChangeExEventHandler handler)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int tmp_Count = m_aEventSinkHelpers.Count;
					for(int i = 0; i < tmp_Count; i++)
					{
						IEIGSSOBJECT_SinkHelper tmp_EventSinkHelper = (IEIGSSOBJECT_SinkHelper)m_aEventSinkHelpers[i];							
						if (tmp_EventSinkHelper.m_AfterObjectChangeExDelegate != null && tmp_EventSinkHelper.m_AfterObjectChangeExDelegate.Equals(handler))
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

		public IEIGSSOBJECT_EventProvider(object obj)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)obj;
		}

		
		/// <summary>
		/// Runs Finalize now and suppresses the runtime's later finalizer call for this object.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
}
