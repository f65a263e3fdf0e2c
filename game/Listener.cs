/*
 * Hooks OnPinch and OnDragging to the static Gesture events while enabled and unhooks them on
 * disable, so a disabled or destroyed object gets no calls; both handlers are empty.
 */
using UnityEngine;

[System.Serializable]
public class Listener : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void OnEnable()
	{
		Gesture.onPinchE += OnPinch;
		Gesture.onDraggingE += OnDragging;
	}
	
	public virtual void OnDisable()
	{
		Gesture.onPinchE -= OnPinch;
		Gesture.onDraggingE -= OnDragging;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnDragging(DragInfo dir)
	{
	}
	
	public virtual void OnPinch(float val)
	{
	}
	
	public virtual void Main()
	{
	}
}
