using System;
using System.Collections.Generic;

namespace IGSS
{
	/// <summary>
	/// The elements of a configuration by oan, and by "name@area" (or a plain name). A missing key
	/// gives null; enumerating gives the elements.
	/// </summary>
	public class CFelms : IEnumerable<Element>
	{
		private Dictionary<IGSSOBJOAN, Element> m_elms = new Dictionary<IGSSOBJOAN, Element>();

		public int Count { get { return m_elms.Count; } }
		public Dictionary<IGSSOBJOAN, Element>.ValueCollection Values { get { return m_elms.Values; } }
		public bool ContainsKey(IGSSOBJOAN oan) { return m_elms.ContainsKey(oan); }
		public Element this[IGSSOBJOAN oan]
		{
			get { Element e; return m_elms.TryGetValue(oan, out e) ? e : null; }
			set { m_elms[oan] = value; }
		}
		public Element this[string nameAtArea]
		{
			get
			{
				string[] p = nameAtArea.Split('@');
				foreach (Element e in m_elms.Values)
				{
					if (e.type == ETYPE.AREA || !string.Equals(e.name, p[0], StringComparison.OrdinalIgnoreCase))
						continue;
					Element area = this[e.aix];
					if (p.Length < 2 || (area != null && string.Equals(area.name, p[1], StringComparison.OrdinalIgnoreCase)))
						return e;
				}
				return null;
			}
		}
		public IEnumerator<Element> GetEnumerator() { return m_elms.Values.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>Alarm texts by alarm number; a missing number gives null.</summary>
	public class CAtexts : Dictionary<IGSSALMNO, ALTEXT>
	{
		public new ALTEXT this[IGSSALMNO alno]
		{
			get { ALTEXT a; return TryGetValue(alno, out a) ? a : null; }
			set { base[alno] = value; }
		}
	}

	/// <summary>
	/// A configuration as the data server holds it: its elements, alarm texts and users, and the
	/// readers of its data. Two server addresses make a dual-server pair; the first that answers
	/// serves.
	/// </summary>
	public class Config
	{
		private string m_server1, m_server2, m_server;
		private bool m_remote;
		public string name;
		public CFelms Felms;   // null until load(): callers test it for "not loaded"
		public CAtexts atexts = new CAtexts();
		public Dictionary<IGSSUSER, USERINFO> users = new Dictionary<IGSSUSER, USERINFO>();

		/// <summary>The configuration of this station's own server.</summary>
		public Config(comCB com) : this("", "")
		{
			m_remote = false;
		}
		/// <summary>The configuration served by a (dual) server on the network.</summary>
		public Config(string serverName1, string serverName2)
		{
			updateServerAddr(serverName1, serverName2);
		}

		public void updateServerAddr(string serverName1, string serverName2)
		{
			m_server1 = serverName1 ?? "";
			m_server2 = serverName2 ?? "";
			m_server = m_server1;
			m_remote = m_server1.Length > 0;
		}
		/// <summary>The server in use.</summary>
		public string getServer() { return m_server; }

		/// <summary>Loads elements, alarm texts and users from the server.</summary>
		public void load() { loadEx(true); }

		/// <summary>
		/// Loads the elements, the alarm texts and the users: the callers read texts and users after
		/// loadEx(false) as well as after loadEx(true) (010, 004).
		/// </summary>
		public void loadEx(bool withTexts)
		{
			CFelms felms = new CFelms();
			using (CGetElmData d = open(() => new CGetElmData(m_server, m_remote)))
			{
				d.queryData();
				Element e;
				while ((e = d.getCurElmRec()) != null)
					felms[e.oan] = e;
			}
			foreach (Element e in felms.Values)
			{
				Digital dig = e as Digital;
				if (dig != null)
					dig.setFelms(felms);
			}
			Felms = felms;
			CAtexts at = new CAtexts();
			using (CGetAtxData d = new CGetAtxData(m_server, m_remote))
			{
				ALTEXT a;
				while ((a = d.getCurAtxRec()) != null)
					at[a.alno] = a;
			}
			atexts = at;
			Dictionary<IGSSUSER, USERINFO> us = new Dictionary<IGSSUSER, USERINFO>();
			using (CGetUserData d = new CGetUserData(m_server, m_remote))
			{
				USERINFO u;
				while ((u = d.getCurUSerRec()) != null)
					us[u.userID] = u;
			}
			users = us;
		}

		/// <summary>Opens a reader on the first server; on failure switches to the second one.</summary>
		private T open<T>(Func<T> make)
		{
			try { return make(); }
			catch (dataClientExeption)
			{
				if (m_server2.Length == 0 || m_server == m_server2)
					throw;
				m_server = m_server2;
				return make();
			}
		}

		public CGetAlmData getAlmDataSource() { return open(() => new CGetAlmData(m_server, m_remote)); }
		public CGetBclData getBclDataSource() { return open(() => new CGetBclData(m_server, m_remote)); }
		public CGetHdmData getHdmDataSource(CGetHdmData.HDMTYPE type) { return open(() => new CGetHdmData(m_server, m_remote, type)); }
		public CGetOnlData getOnlDataSource() { return open(() => new CGetOnlData(m_server, m_remote)); }
		public CGetRmsData getRmsDataSource() { return open(() => new CGetRmsData(m_server, m_remote)); }
		public CGetStdRepData getStdRepDataSource() { return open(() => new CGetStdRepData(m_server, m_remote)); }
		public CGetLogData getLogDataSource() { return open(() => new CGetLogData(m_server, m_remote)); }
		public CGetGenFileData getGenFileDataSource() { return open(() => new CGetGenFileData(m_server, m_remote)); }
	}
}
