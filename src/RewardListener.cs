/*
 * Bridges the Java reward listener for SuperSDK.ShowVideo to two parameterless C# callbacks, so
 * the caller learns only whether the reward was earned. Null callbacks are skipped.
 */
namespace BrireVio
{
  using System;
  using UnityEngine;

  internal class RewardListener : AndroidJavaProxy
  {
    private Action onRewardSuccess;
    private Action onRewardFail;

    public RewardListener(Action onRewardSuccess, Action onRewardFail)
      : base("com.brirevio.ad.listener.RewardListener")
    {
      this.onRewardSuccess = onRewardSuccess;
      this.onRewardFail = onRewardFail;
    }

    private void onSuccess()
    {
      Debug.Log("Reward success", SuperSDK.Instance);
      if (onRewardSuccess != null)
        onRewardSuccess();
    }

    private void onFail()
    {
      // Logged without a context object, unlike the other callbacks.
      Debug.Log("Reward Fail");
      if (onRewardFail != null)
        onRewardFail();
    }
  }
}
