// Stand-in for Unity's Android Java bridge (UnityEngine.AndroidJavaObject, AndroidJavaClass): there is
// no Android runtime here, so each call is logged and gives the default value of its type.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Log("new", args);
        }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Log(methodName, args);
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Log(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Log(methodName, args);
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            Log(fieldName, new object[0]);
            return default(T);
        }

        /// <summary>
        /// Releases nothing in this stub, unlike Unity, where Dispose frees the underlying Java
        /// object reference.
        /// </summary>
        public void Dispose()
        {
        }

        private void Log(string member, object[] args)
        {
            Debug.Log("Android (not here): " + className + "." + member + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
