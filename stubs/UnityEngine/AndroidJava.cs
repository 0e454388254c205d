// Stand-in for Unity's bridge to Android's Java side (not Unity): a "Java class" is the C# class of
// that full name in stubs/, reached by reflection; a proxy is how that side calls back.
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly System.Type type;
        readonly object obj;

        internal AndroidJavaObject(System.Type type, object obj)
        {
            this.type = type;
            this.obj = obj;
        }

        public void Call(string methodName, params object[] args) =>
            type.GetMethod(methodName).Invoke(obj, args.Select(a => a is AndroidJavaObject j ? j.obj : a).ToArray());

        public T GetStatic<T>(string fieldName) => Wrap<T>(type.GetField(fieldName).GetValue(null));

        public T CallStatic<T>(string methodName, params object[] args) =>
            Wrap<T>(type.GetMethod(methodName).Invoke(null, args));

        static T Wrap<T>(object value) =>
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value.GetType(), value) : (T)value;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(typeof(AndroidJavaClass).Assembly.GetType(className, true), null)
        {
        }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface)
        {
        }

        /// <summary>Calls this proxy's own method of that name, as the Java side does.</summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
            return null;
        }
    }
}
