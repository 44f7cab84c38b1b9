/*
 * Publishes the last awakened T as Single and nulls it on destroy; subclasses hook in through the
 * two virtual methods.
 */
using UnityEngine;

public class Singleton<T> : GameBase where T : Singleton<T>
{
	static T _single;

	public static T Single {
		get {
			return _single;
		}
	}

	void Awake () {
		_single = (T)this;

		OnAwakeScript ();
	}

	void OnDestroy () {
		_single = null;

		OnDestroyScript ();
	}

	public virtual void OnAwakeScript () {}

	public virtual void OnDestroyScript () {}
}
