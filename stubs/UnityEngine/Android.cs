// Stand-ins for the Android side, which can't run here: android.app.Activity, Unity's player
// com.unity3d.player.UnityPlayer and the native ad and billing service com.brirevio.ad.ADManager.
// The service shows no ad and takes no money: each call writes a line saying what it shows, then
// answers through the listener proxy by method name.
namespace android.app
{
  public class Activity
  {
    private bool finishing;

    public void finish() => finishing = true;

    public bool isFinishing() => finishing;
  }
}

namespace com.unity3d.player
{
  using android.app;

  public class UnityPlayer
  {
    public static Activity currentActivity = new Activity();
  }
}

namespace com.brirevio.ad
{
  using System;
  using System.Collections.Generic;
  using android.app;
  using UnityEngine;

  public class ADManager
  {
    private static readonly ADManager instance = new ADManager();

    // The settings that init answers with.
    public static int adStrategy = 1;
    public static bool supportMoreGames = true;

    // Only a test sets these: an init error, a payment that is made, lost orders, no video ready.
    public static string initError;
    public static bool pays;
    public static readonly List<int> lostOrders = new List<int>();
    public static bool videoReady = true;

    public static ADManager getInstance() => instance;

    public void init(Activity activity, AndroidJavaProxy listener)
    {
      if (activity == null)
        throw new NullReferenceException("java.lang.NullPointerException: init needs an activity");
      Show("init");
      if (initError == null)
        listener.Invoke("onSuccess", adStrategy, supportMoreGames);
      else
        listener.Invoke("onFail", initError);
    }

    public void toast(Activity activity, string text) => Show("toast " + text);

    public void pay(Activity activity, int payIndex, AndroidJavaProxy listener)
    {
      Show("pay " + payIndex + (pays ? ", paid" : ", unpaid"));
      if (pays)
        listener.Invoke("onSuccess", payIndex);
      else
        listener.Invoke("onFail", "payment " + payIndex + " not paid");
    }

    public void replacement(AndroidJavaProxy listener)
    {
      Show("lost orders: " + lostOrders.Count);
      if (lostOrders.Count == 0)
        listener.Invoke("onQueryFail", "no lost order");
      foreach (int payIndex in lostOrders)
        listener.Invoke("onQuerySuccess", payIndex);
      lostOrders.Clear();
    }

    public void onExit(Activity activity)
    {
      Show("exit, the activity finishes");
      activity.finish();
    }

    public void instl(Activity activity) => Show("interstitial");

    public void video(Activity activity, AndroidJavaProxy listener)
    {
      Show(videoReady ? "video" : "no video ready");
      listener.Invoke(videoReady ? "onSuccess" : "onFail");
    }

    public void banner(Activity activity) => Show("banner");

    public void moreGames(Activity activity) => Show("more games");

    private static void Show(string what) => Console.WriteLine("ADManager: " + what);
  }
}
