/*
 * Gives each touch class T one static Single: the instance that woke last, or null after any
 * instance is destroyed.
 */
using UnityEngine;

public class TouchSingleBase<T> : TouchBase where T : TouchSingleBase<T>
{
	static T _single;

	public static T Single {
		get {
			return _single;
		}
	}

	void Awake () {
		_single = (T)this;
	}

	void OnDestroy () {
		_single = null;
	}
}
