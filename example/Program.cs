namespace BrireVio
{
  using System;
  using UnityEngine;

  /// <summary>
  /// Plays the game's and Unity's part: an Android device unless the first argument is --editor,
  /// then Init and each call named on the command line, printing what each callback receives.
  /// </summary>
  public static class Program
  {
    public static void Main(string[] args)
    {
      int next = 0;
      if (args.Length > 0 && args[0] == "--editor")
        next = 1;
      else
        Application.platform = RuntimePlatform.Android;
      SuperSDK sdk = SuperSDK.Instance;
      sdk.Init((adStrategy, moreGames) => Received("onInitSuccess", adStrategy + ", " + moreGames), errorMsg => Received("onInitFail", errorMsg));
      while (next < args.Length)
      {
        switch (args[next++])
        {
          case "toast": sdk.ShowToast(args[next++]); break;
          case "pay": sdk.Pay(int.Parse(args[next++]), payIndex => Received("onPaySuccess", payIndex), errorMsg => Received("onPayFail", errorMsg)); break;
          case "query": sdk.OrderQuery(payIndex => Received("onQueryDone", payIndex)); break;
          case "interstitial": sdk.ShowInterstitial(); break;
          case "video": sdk.ShowVideo(() => Received("onRewardSuccess", ""), () => Received("onRewardFail", "")); break;
          case "banner": sdk.ShowBanner(); break;
          case "moregames": sdk.MoreGames(); break;
          case "exit": sdk.Exit(); break;
          default: Console.WriteLine("Unknown call skipped: " + args[next - 1]); break;
        }
      }
    }

    private static void Received(string callback, object value) => Console.WriteLine("Game received " + callback + "(" + value + ")");
  }
}
