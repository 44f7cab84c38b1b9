using UnityEngine;

/// <summary>
/// Turns the pointer into world points for the scripts. A press goes to the front-most (lowest
/// z) enabled TouchBase that is open to touch and whose collider holds the point; returning true
/// from OnTouchDown captures the touch. The captured one gets OnTouchMove while the button is
/// held, OnDragOut when the point leaves its collider (unless ClearDragOutState was called), and
/// on release OnTouchUp then OnTouchOver. Subclasses declare their own Awake, Start and OnDestroy,
/// so this class uses none of them.
/// </summary>
public class TouchBase : MonoBehaviour
{
	static TouchBase current;
	static int lastFrame = -1;

	bool isCanTouch = true;
	bool isDragOut = true;

	void Update()
	{
		// One TouchBase a frame reads the pointer for all.
		if (lastFrame != Time.frameCount) {
			lastFrame = Time.frameCount;
			UpdateTouch();
		}
		OnUpdate();
	}

	static void UpdateTouch()
	{
		Vector3 T = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (Input.GetMouseButtonDown(0)) {
			TouchBase hit = null;
			foreach (TouchBase t in FindObjectsOfType<TouchBase>()) {
				if (t.enabled && t.isCanTouch && IsHolding(t.collider, T)
				    && (hit == null || t.transform.position.z < hit.transform.position.z)) {
					hit = t;
				}
			}
			current = null;
			// OnTouchDown may hand the touch to another object through PerformTouch.
			if (hit != null && hit.OnTouchDown(T)) {
				current = hit;
			}
		}
		else if (current != null) {
			TouchBase t = current;
			if (Input.GetMouseButton(0)) {
				if (t.isDragOut && !IsHolding(t.collider, T)) {
					current = null;
					t.OnDragOut();
				}
				else {
					t.OnTouchMove(T);
				}
			}
			else if (Input.GetMouseButtonUp(0)) {
				current = null;
				t.OnTouchUp(T);
				t.OnTouchOver(T);
			}
		}
	}

	/// Whether the collider holds the point in x and y.
	protected static bool IsHolding(Collider c, Vector3 T)
	{
		if (c == null) {
			return false;
		}
		Bounds b = c.bounds;
		T.z = b.center.z;
		return b.Contains(T);
	}

	public virtual bool OnTouchDown(Vector3 T) { return false; }
	public virtual bool OnTouchMove(Vector3 T) { return false; }
	public virtual void OnTouchUp(Vector3 T) {}
	public virtual void OnTouchOver(Vector3 T) {}
	public virtual void OnDragOut() {}
	public virtual void OnUpdate() {}

	public void CloseTouchEvent()
	{
		isCanTouch = false;
	}

	public void OpenTouchEvent()
	{
		isCanTouch = true;
	}

	public bool IsCanTouch()
	{
		return isCanTouch;
	}

	/// Keeps the touch when the point leaves the collider, for objects that are dragged.
	public void ClearDragOutState()
	{
		isDragOut = false;
	}

	/// Puts the object at the point, keeping its z.
	public Vector3 FollowPosition(Vector3 T)
	{
		T.z = transform.position.z;
		transform.position = T;
		return T;
	}

	/// Hands the touch in progress to this object.
	public void PerformTouch()
	{
		current = this;
	}
}
