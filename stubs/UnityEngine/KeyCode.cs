// Stand-in for UnityEngine.KeyCode: the keys the game asks for.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Keypad1 = 257,
        Keypad2 = 258,
        Keypad3 = 259,
        Keypad4 = 260,
        Keypad5 = 261,
        Keypad6 = 262,
        Keypad7 = 263,
        Keypad8 = 264,
        Keypad9 = 265
    }
}
