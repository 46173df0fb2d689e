// Stand-in for UnityEngine's immediate-mode GUI (Unity engine is not on this machine): nothing drawn, the text of each call kept in EngineHost.GuiLines.
namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        internal static int fieldIndex;     // text fields drawn so far in this OnGUI pass

        public static Color color = Color.white;

        static void Drew(string text)
        {
            if (EngineHost.guiDrawing != null)
            {
                EngineHost.guiDrawing.Add(text);
            }
        }

        public static void Label(Rect position, string text)
        {
            Drew(text);
        }

        // The window's title, then what its function draws.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Drew(text);
            func(id);
            return clientRect;
        }

        // The i-th field of the pass returns EngineHost.TypedText[i] when the host set it, else the text given.
        public static string TextField(Rect position, string text)
        {
            int i = fieldIndex++;
            string shown = i < EngineHost.TypedText.Count && EngineHost.TypedText[i] != null ? EngineHost.TypedText[i] : text;
            Drew(shown);
            return shown;
        }
    }
}
