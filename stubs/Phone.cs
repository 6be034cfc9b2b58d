// Stand-in for the phone's native platform (store, video ads, analytics, leaderboard, rating, mic, quit) behind the game's
// ExternalInterfaceHandler: records and prints each request and answers "false" unless a test set an answer.
using System.Collections.Generic;
using UnityEngine;

namespace PhonePlatform
{
    public static class Phone
    {
        public static readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
        public static readonly List<string> Requests = new List<string>();

        public static string Send(string type, string data)
        {
            string line = type + " " + data;
            Requests.Add(line);
            Engine.Out("Phone: " + line);
            if (type == "ApplicationQuit") Application.Quit();
            return Answers.TryGetValue(type, out var answer) ? answer : "false";
        }

        public static void Reset() { Answers.Clear(); Requests.Clear(); }
    }
}
