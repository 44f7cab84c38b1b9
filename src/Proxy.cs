/// <summary>
/// Keeps a process-wide registry of objects by string key. addProxy stores or overwrites, getProxy
/// returns null for an absent key and throws InvalidCastException when the stored object isn't a T,
/// removeProxy ignores absent keys, and clearProxy swaps in an empty dictionary.
/// </summary>
public class  Proxy
{
	static System.Collections.Generic.Dictionary<System.String,System.Object> dicProxyObjects = new System.Collections.Generic.Dictionary<System.String,System.Object>();

	public static void  addProxy (System.String key, System.Object mObject)
	{
		if (dicProxyObjects.ContainsKey(key)) {
			dicProxyObjects [key] = mObject;
		} else {
			dicProxyObjects.Add (key, mObject);
		}
	}

	public static T  getProxy<T> (System.String key) where T : class
	{
		if (dicProxyObjects.ContainsKey(key)) {
			return (T)dicProxyObjects [key];
		}

		return null;
	}

	public static void  removeProxy (System.String key)
	{
		if (dicProxyObjects.ContainsKey(key)) {
			dicProxyObjects.Remove (key);
		}
	}

	public static void  clearProxy () 
	{
		dicProxyObjects = new System.Collections.Generic.Dictionary<string, object>();
	}
}
