// Stand-in for the game engine: assertions, which log a failure and go on, as in a player build.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static void AreEqual<T>(T expected, T actual) => AreEqual(expected, actual, null);
        public static void AreEqual<T>(T expected, T actual, string message)
        {
            if (!Equals(expected, actual)) Debug.LogError($"Assertion failure. Values are not equal. Expected: {expected} == {actual} {message}");
        }
        public static void AreNotEqual<T>(T expected, T actual) => AreNotEqual(expected, actual, null);
        public static void AreNotEqual<T>(T expected, T actual, string message)
        {
            if (Equals(expected, actual)) Debug.LogError($"Assertion failure. Values are equal. Expected: {expected} != {actual} {message}");
        }
    }
}
