namespace BrireVio
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Reflection;
  using android.app;
  using com.brirevio.ad;
  using com.unity3d.player;
  using UnityEngine;
  using Xunit;

  /// <summary>
  /// The calls of SuperSDK through SuperSDK.Instance, as a game reaches it; on Android the calls go
  /// through the Java bridge to the service stand-in. One class, so the static state is never shared
  /// by tests in parallel.
  /// </summary>
  public class SuperSDKTests
  {
    /// <summary>
    /// Read before any test body runs, so after the version test clears the singleton, this field
    /// still holds the older object that NotSame compares against.
    /// </summary>
    private readonly SuperSDK sdk = SuperSDK.Instance;
    private readonly List<object> got = new List<object>();

    /// <summary>
    /// xUnit makes a new instance of this class for every test, but ADManager's fields are static,
    /// so each one is reset here or a value set by one test would leak into the next.
    /// </summary>
    public SuperSDKTests()
    {
      Application.platform = RuntimePlatform.Android;
      UnityPlayer.currentActivity = new Activity();
      ADManager.initError = null;
      ADManager.pays = false;
      ADManager.lostOrders.Clear();
      ADManager.videoReady = true;
      // Init runs once here with no callbacks, so every test starts after an Init, even one that
      // never calls Init itself.
      sdk.Init(null, null);
    }

    /// <summary>
    /// Stdout and stderr go to the same writer, so Log and LogError lines keep their order; the
    /// finally block puts both streams back even when the calls throw.
    /// </summary>
    private static string Output(Action calls)
    {
      TextWriter stdout = Console.Out, stderr = Console.Error;
      StringWriter output = new StringWriter();
      Console.SetOut(output);
      Console.SetError(output);
      try
      {
        calls();
      }
      finally
      {
        Console.SetOut(stdout);
        Console.SetError(stderr);
      }
      return output.ToString();
    }

    [Fact]
    public void Instance_makes_one_SuperSDK_and_logs_its_version()
    {
      typeof(SuperSDK).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
      SuperSDK first = null, second = null;
      string log = Output(() => { first = SuperSDK.Instance; second = SuperSDK.Instance; });
      Assert.NotSame(sdk, first);
      Assert.Same(first, second);
      // Exact equality shows that two reads of Instance log the version only once.
      Assert.Equal("SuperSDK version:v2.0.0" + Environment.NewLine, log);
    }

    [Fact]
    public void Editor_calls_only_log()
    {
      Application.platform = RuntimePlatform.LinuxEditor;
      string log = Output(() =>
      {
        sdk.Init((adStrategy, moreGames) => got.Add(adStrategy), got.Add);
        sdk.ShowToast("Hello");
        sdk.Pay(1, payIndex => got.Add(payIndex), got.Add);
        sdk.OrderQuery(payIndex => got.Add(payIndex));
        sdk.Exit();
        sdk.ShowInterstitial();
        sdk.ShowVideo(() => got.Add("reward"), () => got.Add("no reward"));
        sdk.ShowBanner();
        sdk.MoreGames();
      });
      // RemoveEmptyEntries drops the empty piece left after the final newline.
      Assert.Equal(new[] { "Invoke Init...", "Invoke ShowToast:Hello", "Invoke Pay, payIndex=1", "Invoke OrderQuery", "Invoke Exit", "Invoke ShowInterstitial", "Invoke ShowVideo", "Invoke ShowBanner", "Invoke MoreGames" }, log.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
      Assert.Empty(got);
    }

    [Fact]
    public void Init_reaches_onInitSuccess_with_the_service_settings()
    {
      sdk.Init((adStrategy, moreGames) => got.Add(adStrategy + " " + moreGames), got.Add);
      // The string "1 True" is ADManager.adStrategy 1 joined with supportMoreGames true.
      Assert.Equal(new object[] { "1 True" }, got);
    }

    [Fact]
    public void Init_failures_of_the_service_and_of_Java_reach_onInitFail()
    {
      ADManager.initError = "no network";
      sdk.Init((adStrategy, moreGames) => got.Add(adStrategy), got.Add);
      UnityPlayer.currentActivity = null;
      sdk.Init((adStrategy, moreGames) => got.Add(adStrategy), got.Add);
      Assert.Equal(new object[] { "no network", "java.lang.NullPointerException: init needs an activity" }, got);
    }

    [Fact]
    public void ShowToast_shows_the_text()
    {
      Assert.Contains("ADManager: toast Hello", Output(() => sdk.ShowToast("Hello")));
    }

    [Theory]
    [InlineData("ShowInterstitial", "ADManager: interstitial")]
    [InlineData("ShowBanner", "ADManager: banner")]
    [InlineData("MoreGames", "ADManager: more games")]
    public void Ad_calls_reach_the_service(string call, string shown)
    {
      Assert.Contains(shown, Output(() => typeof(SuperSDK).GetMethod(call).Invoke(sdk, null)));
    }

    [Fact]
    public void Pay_answers_unpaid_unless_a_test_pays()
    {
      sdk.Pay(1, payIndex => got.Add(payIndex), got.Add);
      ADManager.pays = true;
      sdk.Pay(2, payIndex => got.Add(payIndex), got.Add);
      Assert.Equal(new object[] { "payment 1 not paid", 2 }, got);
    }

    [Fact]
    public void Pay_with_null_callbacks_only_logs_the_result()
    {
      string log = Output(() =>
      {
        sdk.Pay(1, null, null);
        ADManager.pays = true;
        sdk.Pay(2, null, null);
      });
      Assert.Contains("Pay fail! errorMsg=payment 1 not paid", log);
      Assert.Contains("Pay success! payIndex=2", log);
    }

    [Fact]
    public void OrderQuery_reports_each_lost_order_once()
    {
      ADManager.lostOrders.AddRange(new[] { 3, 5 });
      sdk.OrderQuery(payIndex => got.Add(payIndex));
      // The first query clears lostOrders, so this second one gets onQueryFail and adds nothing to
      // got.
      string log = Output(() => sdk.OrderQuery(payIndex => got.Add(payIndex)));
      Assert.Equal(new object[] { 3, 5 }, got);
      Assert.Contains("Query failed, errorMsg=no lost order", log);
    }

    [Fact]
    public void OrderQuery_without_onQueryDone_logs_an_error()
    {
      ADManager.lostOrders.Add(4);
      Assert.Contains("Didn't find onQueryDone action", Output(() => sdk.OrderQuery(null)));
    }

    [Fact]
    public void Exit_finishes_the_current_activity()
    {
      sdk.Exit();
      // The constructor's fresh Activity is the one that onExit finishes.
      Assert.True(UnityPlayer.currentActivity.isFinishing());
    }

    [Fact]
    public void ShowVideo_grants_the_reward_only_when_an_ad_is_ready()
    {
      sdk.ShowVideo(() => got.Add("reward"), () => got.Add("no reward"));
      ADManager.videoReady = false;
      sdk.ShowVideo(() => got.Add("reward"), () => got.Add("no reward"));
      Assert.Equal(new object[] { "reward", "no reward" }, got);
    }
  }
}
