// Stand-in for Unity's Java bridge: the Java classes are the C# classes of this assembly under their
// Java full names, and calls reach them by reflection.
namespace UnityEngine
{
  using System;
  using System.Reflection;

  public class AndroidJavaObject
  {
    private readonly object target;
    private readonly Type type;

    internal AndroidJavaObject(object target, Type type)
    {
      this.target = target;
      this.type = type;
    }

    public void Call(string methodName, params object[] args) => Invoke(type, target, methodName, args);

    public FieldType GetStatic<FieldType>(string fieldName) => Wrap<FieldType>(type.GetField(fieldName).GetValue(null));

    public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => Wrap<ReturnType>(Invoke(type, null, methodName, args));

    /// <summary>
    /// Calls the method of that name, private ones too; a wrapped argument goes as the object it
    /// wraps, and an exception thrown inside reaches the caller as itself.
    /// </summary>
    internal static object Invoke(Type type, object target, string methodName, object[] args)
    {
      object[] javaArgs = Array.ConvertAll(args, arg => arg is AndroidJavaObject wrapped ? wrapped.target : arg);
      MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
      return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, javaArgs, null);
    }

    private static T Wrap<T>(object value) => (T) (object) (value == null ? null : new AndroidJavaObject(value, value.GetType()));
  }

  public class AndroidJavaClass : AndroidJavaObject
  {
    public AndroidJavaClass(string className)
      : base(null, typeof(AndroidJavaClass).Assembly.GetType(className) ?? throw new Exception("java.lang.ClassNotFoundException: " + className))
    {
    }
  }

  public class AndroidJavaProxy
  {
    public AndroidJavaProxy(string javaInterface) { }

    /// <summary>
    /// How the Java side reaches the proxy: calls its method of that name.
    /// </summary>
    public void Invoke(string methodName, params object[] args) => AndroidJavaObject.Invoke(GetType(), this, methodName, args);
  }
}
