/// <summary>
/// For reference types, the first read of instance creates T through new T() and caches it.
/// </summary>
public abstract class PureSingleton<T> where T:new() {
	protected static T m_Instance = default(T);
	public static T instance {
		get {
			if (null == m_Instance) {
				m_Instance = (default(T) == null)  ? new T(): default(T);
			}
			return m_Instance;
		}
	}

	protected PureSingleton() { }
}
