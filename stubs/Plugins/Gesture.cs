// Stand-in for the touch gesture plugin (Gesture, DragInfo): static pinch and drag events that a host raises.
using System;
using UnityEngine;

public static class Gesture
{
	public static event Action<float> onPinchE;
	public static event Action<DragInfo> onDraggingE;

	public static void Pinch(float val) { if (onPinchE != null) onPinchE(val); }
	public static void Dragging(DragInfo info) { if (onDraggingE != null) onDraggingE(info); }
}

public class DragInfo
{
	public Vector2 delta;
}
