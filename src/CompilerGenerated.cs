// UnityScript's compiler-generated adapter: it turns the parameterless window functions of
// CreateFirstBorder into the GUI.WindowFunction that GUI.Window takes.
using UnityEngine;

namespace CompilerGenerated
{
    public delegate void WindowCallback();

    public static class WindowFunctionAdapter
    {
        public static GUI.WindowFunction Adapt(WindowCallback callback) => id => callback();
    }
}
