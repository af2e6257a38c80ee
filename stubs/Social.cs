// Stand-in for the Play Games service behind Unity's Social API: no network, no account. Sign-in always succeeds;
// each leaderboard keeps its best score.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated;
        public void Authenticate(Action<bool> done) { authenticated = true; done(true); }
    }

    public static class Social
    {
        public static LocalUser localUser = new();
        static Dictionary<string, long> boards = new();

        public static void ReportScore(long score, string board, Action<bool> done)
        {
            if (localUser.authenticated) boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
            done(localUser.authenticated);
        }

        public static void ShowLeaderboardUI() => Console.WriteLine("leaderboard: " + string.Join(", ", boards.Select(b => b.Key + " " + b.Value)));
        public static void ShowAchievementsUI() => Console.WriteLine("achievements: none unlocked");
    }
}
