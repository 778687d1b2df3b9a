/*
 * Bridges the Java init listener to two C# callbacks supplied by SuperSDK.Init. Each outcome is
 * logged before it is forwarded, and a null callback is skipped.
 */
namespace BrireVio
{
  using System;
  using UnityEngine;

  internal class InitListener : AndroidJavaProxy
  {
    private Action<int, bool> onInitSuccess;
    private Action<string> onInitFail;

    public InitListener(Action<int, bool> onInitSuccess, Action<string> onInitFail)
      : base("com.brirevio.ad.listener.InitListener")
    {
      this.onInitSuccess = onInitSuccess;
      this.onInitFail = onInitFail;
    }

    /// <summary>
    /// Java invokes this by name, so the name and parameter types must stay matched to the Java
    /// interface.
    /// </summary>
    private void onSuccess(int adStrategy, bool isSupportMoreGames)
    {
      Debug.Log("Init success! displayStatus=" + adStrategy + ", supportMoreGames=" + isSupportMoreGames, SuperSDK.Instance);
      if (onInitSuccess != null)
        onInitSuccess(adStrategy, isSupportMoreGames);
    }

    private void onFail(string errorMsg)
    {
      Debug.LogError("Init fail! errorMsg=" + errorMsg, SuperSDK.Instance);
      if (onInitFail != null)
        onInitFail(errorMsg);
    }
  }
}
