// Stand-in for UnityEngine, the Unity engine's scripting API. Unity is a whole engine and is not
// rebuilt here: this file holds only the members that CreateFirstBorder calls, plus what the host
// needs to feed one input into a frame and to read back the controls that the frame drew.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color black => new Color(0f, 0f, 0f, 1f);
    }

    public enum TextAnchor
    {
        UpperLeft,
        MiddleCenter
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin
    {
        public string name;
        public GUIStyle box = new GUIStyle();
        public GUIStyle textArea = new GUIStyle();
    }

    public class Texture
    {
        public string name;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        /// <summary>There is no real window; the size is kept.</summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        public static void Quit() => Environment.Exit(0);
    }

    /// <summary>The one input that the host can feed into a frame.</summary>
    public enum InputKind
    {
        None,
        Click,
        Type,
        Scroll
    }

    /// <summary>A control drawn in the frame: the stand-in's screen is the list of these.</summary>
    public class DrawnControl
    {
        public string kind;
        public Rect rect;
        public string text;
        public string skin;

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "{0} ({1},{2} {3}x{4}) [{5}] {6}",
                          kind, rect.x, rect.y, rect.width, rect.height, skin, text.Replace("\n", "\\n"));
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        static readonly GUISkin builtinSkin = new GUISkin { name = "BuiltinSkin" };
        static GUISkin current = builtinSkin;

        // The scroll view that is open: its rect in window coordinates and where its content starts.
        static Rect? view;
        static Vector2 origin;

        public static InputKind inputKind;
        public static Vector2 inputPoint;
        public static string inputText;
        public static float inputDelta;
        public static readonly List<DrawnControl> drawn = new List<DrawnControl>();

        /// <summary>Setting null gives the default skin.</summary>
        public static GUISkin skin
        {
            get => current;
            set => current = value ?? builtinSkin;
        }

        /// <summary>Starts a frame as Unity starts an OnGUI call, with the default skin, and sets its input.</summary>
        public static void BeginFrame(InputKind kind, Vector2 point, string text, float delta)
        {
            inputKind = kind;
            inputPoint = point;
            inputText = text;
            inputDelta = delta;
            drawn.Clear();
            current = builtinSkin;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            func(id);
            return clientRect;
        }

        public static void Box(Rect position, string text) => Draw("box", position, text);

        public static bool Button(Rect position, string text) => Draw("button", position, text) && inputKind == InputKind.Click;

        public static bool Button(Rect position, Texture image) => Button(position, image.name);

        /// <summary>Returns the typed text, cut to maxLength, when it was typed at this field.</summary>
        public static string TextArea(Rect position, string text, int maxLength)
        {
            if (Draw("textarea", position, text) && inputKind == InputKind.Type)
                return inputText.Length > maxLength ? inputText.Substring(0, maxLength) : inputText;
            return text;
        }

        /// <summary>A wheel turn over the view moves the scroll position, which is kept within the content.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            if (inputKind == InputKind.Scroll && position.Contains(inputPoint))
                scrollPosition.y += inputDelta;
            scrollPosition.y = Math.Clamp(scrollPosition.y, 0f, Math.Max(0f, viewRect.height - position.height));
            view = position;
            origin = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            view = null;
            origin = Vector2.zero;
        }

        /// <summary>
        /// Records a control at its place in window coordinates, unless it lies outside the open
        /// scroll view, and tells whether the input's point falls on it.
        /// </summary>
        static bool Draw(string kind, Rect position, string text)
        {
            var placed = new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height);
            if (view is Rect v && (placed.x >= v.x + v.width || placed.x + placed.width <= v.x || placed.y >= v.y + v.height || placed.y + placed.height <= v.y))
                return false;
            drawn.Add(new DrawnControl { kind = kind, rect = placed, text = text, skin = current.name });
            return placed.Contains(inputPoint) && (view == null || view.Value.Contains(inputPoint));
        }
    }
}
