// Stand-in for the two SDKs the game links: GreedyGame ad SDK (GreedyGame.Runtime.Common.GreedyAdManager, serves blank
// creatives) and AppsFlyer (AppsFlyerSDK.AppsFlyer, prints events). Written from the callers in src/; not the SDKs' code.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GreedyGame.Runtime.Common
{
    public class GreedyAdManager : MonoBehaviour
    {
        public static GreedyAdManager Instance { get; private set; }
        public static Dictionary<string, Texture> AdUnitTextures { get; } = new Dictionary<string, Texture>();
        public string[] adUnits;

        void Awake()
        {
            Instance = this;
            if (adUnits != null)
                foreach (var unit in adUnits) if (unit != null) AdUnitTextures[unit] = new Texture2D(1, 1) { name = unit };
        }
        void OnDestroy() { if (ReferenceEquals(Instance, this)) Instance = null; }
        internal static void ResetAll() { Instance = null; AdUnitTextures.Clear(); }
    }
}

namespace AppsFlyerSDK
{
    public class AppsFlyer : MonoBehaviour
    {
        public static void sendEvent(string eventName, Dictionary<string, string> eventValues)
        {
            string values = eventValues == null ? "" : string.Join(",", eventValues.Select(p => p.Key + "=" + p.Value));
            Engine.Out("AppsFlyer: " + eventName + " " + values);
        }
    }
}
