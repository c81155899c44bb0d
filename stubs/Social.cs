// Plain stand-in for the sign-in and leaderboard service (Unity's Social API and the Google Play Games plug-in):
// no server; sign-in succeeds with this machine's user name, and each leaderboard keeps its best reported score.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
		Texture2D image { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser => Active.localUser;

		public static void ReportScore(long score, string board, Action<bool> callback) => Active?.ReportScore(score, board, callback);
	}
}

namespace GooglePlayGames
{
	using UnityEngine;

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		public Dictionary<string, long> best = new Dictionary<string, long>();
		Texture2D avatar;

		public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

		public static void Activate() => Social.Active = Instance;

		public ILocalUser localUser => this;

		public bool authenticated => avatar != null;

		public string userName => authenticated ? Environment.UserName : "";

		/// <summary>A blank placeholder avatar while signed in.</summary>
		public Texture2D image => avatar;

		public void Authenticate(Action<bool> callback)
		{
			avatar = new Texture2D(96, 96);
			Console.WriteLine("signed in as " + userName);
			callback(true);
		}

		public void SignOut()
		{
			avatar = null;
			Console.WriteLine("signed out");
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			best[board] = Math.Max(score, best.GetValueOrDefault(board));
			Console.WriteLine("leaderboard " + board + ": reported " + score + ", best " + best[board]);
			callback(true);
		}

		public void ShowLeaderboardUI(string board) => Console.WriteLine("leaderboard " + board + ": best " + best.GetValueOrDefault(board));
	}
}
