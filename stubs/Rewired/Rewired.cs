// Stand-in for the Rewired input plugin, a device that no registry serves: the host's part sets
// each player's axis values and the buttons pressed this frame; the game reads them.
using System.Collections.Generic;

namespace Rewired
{
    public class Player
    {
        public Dictionary<string, float> axes = new Dictionary<string, float>();
        public HashSet<string> buttonsDown = new HashSet<string>();

        public float GetAxis(string actionName) => axes.GetValueOrDefault(actionName);

        public bool GetButtonDown(string actionName) => buttonsDown.Contains(actionName);
    }

    public static class ReInput
    {
        public static readonly PlayerHelper players = new PlayerHelper();

        public class PlayerHelper
        {
            readonly Dictionary<int, Player> byId = new Dictionary<int, Player>();

            public Player GetPlayer(int playerId)
            {
                if (!byId.ContainsKey(playerId))
                {
                    byId[playerId] = new Player();
                }
                return byId[playerId];
            }
        }
    }
}
