// Stand-in for the Unity engine (not rebuilt): the immediate-mode GUI, recording what each frame draws
// instead of rendering it; a button is clicked when the pointer is released on it.
namespace UnityEngine
{
	public enum TextAnchor { MiddleCenter, MiddleRight }

	public enum EventType { Repaint }

	public class Event
	{
		public EventType type;

		public static Event current { get { return new Event { type = EventType.Repaint }; } }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void Label(Rect position, string text)
		{
			Engine.Draw("label", position, text);
		}

		public static void Label(Rect position, Texture image)
		{
			Engine.Draw("label", position, image.name);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Engine.Draw("button", position, image.name) && Engine.released;
		}

		public static bool RepeatButton(Rect position, Texture image)
		{
			return Engine.Draw("button", position, image.name) && Engine.held;
		}

		// What is drawn until EndScrollView shows only within the view's position and moves by the view's place less the scroll, kept within the content.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontal, GUIStyle vertical)
		{
			scrollPosition.x = System.Math.Clamp(scrollPosition.x, 0, System.Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = System.Math.Clamp(scrollPosition.y, 0, System.Math.Max(0, viewRect.height - position.height));
			Engine.guiOffset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
			Engine.guiClip = position;
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			Engine.guiOffset = Vector2.zero;
			Engine.guiClip = Engine.screen;
		}
	}

	public static class GUIUtility
	{
		// The drawing is left as it is; the angle is kept with what is drawn after it.
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Engine.guiAngle += angle;
		}
	}
}
