// Stand-in for the Unity engine: only the members that the plug-in calls. No scene loads here, and
// Application.platform can be set, so that a run or a test plays an Android device.
namespace UnityEngine
{
  using System;
  using System.Reflection;

  public class Object
  {
    public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null);

    public static void DontDestroyOnLoad(Object target) { }
  }

  public class MonoBehaviour : Object { }

  public class GameObject : Object
  {
    public GameObject(string name) { }

    /// <summary>
    /// Makes the component and, as Unity does, calls its Awake at once.
    /// </summary>
    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
      T component = new T();
      typeof(T).GetMethod("Awake", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
      return component;
    }
  }

  public static class Debug
  {
    public static void Log(object message, Object context = null) => Console.WriteLine(message);

    public static void LogError(object message, Object context = null) => Console.Error.WriteLine(message);

    public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
  }

  public enum RuntimePlatform { LinuxEditor, Android }

  public static class Application
  {
    public static RuntimePlatform platform { get; set; }
  }
}
