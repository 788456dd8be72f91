// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUIStyle, GUIStyleState, Screen, Font):
// nothing is drawn; each call is recorded for the host, and a Button holding the frame's tap
// returns true.
namespace UnityEngine
{
    public static class GUI
    {
        public static void Box(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("Box", position, text, style);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("Label", position, text, style);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("Button", position, text, style);
            return Engine.tap.HasValue && position.Contains(Engine.tap.Value);
        }
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public Font font;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    public class Font : Object
    {
    }
}
