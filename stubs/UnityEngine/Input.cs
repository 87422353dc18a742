// Stand-in for UnityEngine.Input: the host sets the pointer and touches; the game reads them.
// Host side: set mousePosition and touches directly; SetMouseButton(button, pressed) before an Engine.Frame
// makes GetMouseButtonDown/Up true during that frame. There is no keyboard.

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        private static bool[] _held = new bool[3];
        private static int[] _downFrame = { -1, -1, -1 };
        private static int[] _upFrame = { -1, -1, -1 };

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButton(int button)
        {
            return _held[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return _downFrame[button] == Time.frameCount;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return _upFrame[button] == Time.frameCount;
        }

        // The device has no keyboard: no key goes down.
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        // Host: presses or releases a mouse button (0 left, 1 right, 2 middle) for the next frame.
        public static void SetMouseButton(int button, bool pressed)
        {
            if (_held[button] == pressed)
            {
                return;
            }
            _held[button] = pressed;
            if (pressed)
            {
                _downFrame[button] = NextFrame();
            }
            else
            {
                _upFrame[button] = NextFrame();
            }
        }

        private static int NextFrame()
        {
            return Engine._inFrame ? Time.frameCount : Time.frameCount + 1;
        }
    }
}
