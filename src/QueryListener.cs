/*
 * Bridges the Java order query listener to one C# callback from SuperSDK.OrderQuery, and only a
 * successful query reaches the caller.
 */
namespace BrireVio
{
  using System;
  using UnityEngine;

  public class QueryListener : AndroidJavaProxy
  {
    private Action<int> onQueryDone;

    public QueryListener(Action<int> onQueryDone)
      : base("com.brirevio.ad.listener.QueryListener")
    {
      this.onQueryDone = onQueryDone;
    }

    private void onQuerySuccess(int lostPayIndex)
    {
      if (onQueryDone != null)
        onQueryDone(lostPayIndex);
      else
        Debug.LogError("Didn't find onQueryDone action, please check if it exists!", SuperSDK.Instance);
    }

    /// <summary>
    /// Failures are only logged and the caller's callback is not invoked, so callers get no signal
    /// that a query failed.
    /// </summary>
    private void onQueryFail(string errorMsg)
    {
      Debug.Log("Query failed, errorMsg=" + errorMsg, SuperSDK.Instance);
    }
  }
}
