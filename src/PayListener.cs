/*
 * Bridges the Java pay listener to C# callbacks from SuperSDK.Pay. A success forwards the
 * purchased index and a failure forwards the error message; each is logged first, and null
 * callbacks are skipped.
 */
namespace BrireVio
{
  using System;
  using UnityEngine;

  public class PayListener : AndroidJavaProxy
  {
    private Action<int> onPaySuccess;
    private Action<string> onPayFail;

    public PayListener(Action<int> onPaySuccess, Action<string> onPayFail)
      : base("com.brirevio.ad.listener.PayListener")
    {
      this.onPaySuccess = onPaySuccess;
      this.onPayFail = onPayFail;
    }

    private void onSuccess(int payIndex)
    {
      Debug.Log("Pay success! payIndex=" + payIndex, SuperSDK.Instance);
      if (onPaySuccess != null)
        onPaySuccess(payIndex);
    }

    private void onFail(string errorMsg)
    {
      Debug.LogError("Pay fail! errorMsg=" + errorMsg, SuperSDK.Instance);
      if (onPayFail != null)
        onPayFail(errorMsg);
    }
  }
}
