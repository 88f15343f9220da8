namespace CoreServices
{
	public partial class ManagedCfgOperator
	{
		/// <summary>
		/// A built-in operator group (CreateOperator): a new group record with its name and group
		/// right.
		/// </summary>
		public ManagedCfgOperator(ManagedCfgSystem mSystem, string name, OperatorGroup group)
			: this(mSystem)
		{
			_name = name;
			_oprGroup = group;
		}
	}
}
