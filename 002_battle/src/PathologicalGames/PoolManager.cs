namespace PathologicalGames
{
	/// A shortcut for accessing the ObjectPoolManager. 
	public static class PoolManager 
	{
		/// <summary>
		/// One shared dictionary of spawn pools, created when the class is first used.
		/// </summary>
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}
}
