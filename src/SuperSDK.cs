/*
 * A singleton MonoBehaviour that wraps a Java ad and payment manager for a Unity game. On Android,
 * Init must run first, because it stores the current activity and the manager instance that every
 * other method calls through. Each call that reports back wraps its C# callbacks in a listener
 * proxy handed to Java. Off Android, every method only logs, so no callback ever fires in the
 * editor.
 */
namespace BrireVio
{
  using System;
  using UnityEngine;

  public class SuperSDK : MonoBehaviour
  {
    public const string version = "v2.0.0";
    private static SuperSDK _instance;
    private AndroidJavaObject activity;
    private AndroidJavaObject androidAgent;

    public static SuperSDK Instance
    {
      get
      {
        // Unity's bool conversion is false for both null and destroyed objects, so a destroyed
        // instance is recreated here.
        if (!(bool) _instance)
        {
          // AddComponent runs Awake at once, and Awake already sets _instance, so this assignment
          // stores the same component.
          _instance = new GameObject("SuperSDK").AddComponent<SuperSDK>();
        }
        return _instance;
      }
    }

    private void Awake()
    {
      // Overwrites any existing instance, so the most recently awakened component becomes
      // Instance. DontDestroyOnLoad keeps it alive across scene loads.
      _instance = this;
      UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object) this);
      Debug.Log("SuperSDK version:" + version, this);
    }

    public void Init(Action<int, bool> onInitSuccess, Action<string> onInitFail) {
      if (Application.platform == RuntimePlatform.Android)
      {
        try
        {
          // Both fields are set only here, and the other methods call through them without null
          // checks.
          this.activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
          this.androidAgent = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance", new object[0]);
          Debug.Log("Init...", this);
          this.androidAgent.Call("init", (object) this.activity, (object) new InitListener(onInitSuccess, onInitFail));
        }
        catch (Exception ex)
        {
          // Any exception from the lookups or the init call is logged and its message passed to
          // onInitFail, so the caller sees a single failure path.
          Debug.LogException(ex);
          if (onInitFail != null)
            onInitFail(ex.Message);
        }
      }
      else
        Debug.Log("Invoke Init...", this);
    }

    public void ShowToast(string text)
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        Debug.Log("Show Toast:" + text, this);
        // Unlike Init, these calls are not wrapped in try, so a Java exception, or a call made
        // before Init has run, propagates to the caller.
        this.androidAgent.Call("toast", (object) this.activity, (object) text);
      }
      else
        Debug.Log("Invoke ShowToast:" + text, this);
    }

    public void Pay(int payIndex, Action<int> onPaySuccess, Action<string> onPayFail)
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        Debug.Log("Start Pay, payIndex=" + payIndex, this);
        // A new listener is created for each call, so each payment reports to its own callbacks.
        this.androidAgent.Call("pay", (object) this.activity, (object) payIndex, (object) new PayListener(onPaySuccess, onPayFail));
      }
      else
        Debug.Log("Invoke Pay, payIndex=" + payIndex, this);
    }

    public void OrderQuery(Action<int> onQueryDone)
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        Debug.Log("Invoke OrderQuery", this);
        // This Java method takes only the listener, without the activity.
        this.androidAgent.Call("replacement", (object) new QueryListener(onQueryDone));
      }
      else
        Debug.Log("Invoke OrderQuery", this);
    }

    public void Exit()
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        Debug.Log("Invoke Exit", this);
        this.androidAgent.Call("onExit", (object) this.activity);
      }
      else
        Debug.Log("Invoke Exit", this);
    }

    public void ShowInterstitial()
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        Debug.Log("Show interstitial", this);
        this.androidAgent.Call("instl", (object) this.activity);
      }
      else
        Debug.Log("Invoke ShowInterstitial", this);
    }

    public void ShowVideo(Action onRewardSuccess, Action onRewardFail)
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        Debug.Log("Show video", this);
        this.androidAgent.Call("video", (object) this.activity, (object) new RewardListener(onRewardSuccess, onRewardFail));
      }
      else
        Debug.Log("Invoke ShowVideo", this);
    }

    public void ShowBanner()
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        Debug.Log("Show banner", this);
        this.androidAgent.Call("banner", (object) this.activity);
      }
      else
        Debug.Log("Invoke ShowBanner", this);
    }

    public void MoreGames()
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        Debug.Log("Invoke MoreGames", this);
        this.androidAgent.Call("moreGames", (object) this.activity);
      }
      else
        Debug.Log("Invoke MoreGames", this);
    }
  }
}
