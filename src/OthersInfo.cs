/*
 * Holds the lists of other types and others supplied by the caller, storing both references as
 * given and exposing them as settable properties.
 */
using System.Collections.Generic;

namespace InteractiveMap
{
	public class OthersInfo
	{
		private List<OtherType> m_OtherTypes;
		private List<Other> m_Others;
		public OthersInfo(List<OtherType> otherTypes, List<Other> others)
		{
			m_OtherTypes = otherTypes;
			m_Others = others;
		}

		public List<OtherType> OtherTypes
		{
			get { return m_OtherTypes; }
			set { m_OtherTypes = value; }
		}
		public List<Other> Others
		{
			get { return m_Others; }
			set { m_Others = value; }
		}
	}
}
