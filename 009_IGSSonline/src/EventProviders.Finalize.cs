// The rest of the three partial event providers: Finalize, which Dispose calls, unadvises every
// sink still connected and releases the connection point.
using System.Runtime.InteropServices;

namespace IGSSonline
{
	internal sealed partial class IEIGSSATOM_EventProvider
	{
		/// <summary>
		/// Locking the provider instance serializes this body with other code that locks the same
		/// object; the two classes below repeat it with their own sink type.
		/// </summary>
		public void Finalize()
		{
			lock(this)
			{
				// A null connection point means it was never set up or was already released, so a
				// second call does nothing.
				if(m_ConnectionPoint == null)
					return;
				// Each sink is unadvised with the cookie it kept, before the connection point
				// itself is released.
				foreach(IEIGSSATOM_SinkHelper tmp_EventSinkHelper in m_aEventSinkHelpers)
					m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IEIGSSDB_EventProvider
	{
		public void Finalize()
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					return;
				foreach(IEIGSSDB_SinkHelper tmp_EventSinkHelper in m_aEventSinkHelpers)
					m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class IEIGSSOBJECT_EventProvider
	{
		public void Finalize()
		{
			lock(this)
			{
				if(m_ConnectionPoint == null)
					return;
				foreach(IEIGSSOBJECT_SinkHelper tmp_EventSinkHelper in m_aEventSinkHelpers)
					m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}
}
