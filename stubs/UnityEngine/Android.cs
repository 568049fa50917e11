// Stand-in for the game engine: Android plug-in calls (AndroidJavaObject, AndroidJavaClass) do nothing and answer defaults.
using System;

namespace UnityEngine
{
    /// <summary>A Java object of an Android plug-in: there is no Java here, so calls do nothing and answer defaults.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public void Call(string methodName, params object[] args) { }

        public T Call<T>(string methodName, params object[] args) => default(T);

        public T GetStatic<T>(string fieldName) => default(T);

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
