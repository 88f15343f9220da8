using System.Collections;

namespace CoreServices
{
	public unsafe partial class ManagedCfgConference
	{
		private ArrayList _moderators = new ArrayList();

		/// <summary>
		/// The moderators of the conference (Moderator items); setting replaces them all.
		/// </summary>
		public ArrayList Moderators
		{
			get { return _moderators; }
			set { _moderators = value; }
		}
	}
}
