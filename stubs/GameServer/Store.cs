// Stand-in for the game's server: the in-memory store of users, tokens, saves, levels and
// notifications behind GameServer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStandIn
{
    public class User
    {
        public string Id;
        public string DeviceId;
        public string FacebookId;
        public string Name;
        public string Gender;
        public long ParkLevel = 1;
        public long Gold;
        public long Diamonds;
        public long Atmosphere;
        public long VisitorAmount;
        public long LevelsPlayed;
        public long TotalScore;
        public long LevelsPlayedByVisitors;
        public long TotalScoreVisitors;
        public long? SaveVersion;
        public JsonObject SaveData = new JsonObject();
        public Dictionary<string, long> Buildings = new Dictionary<string, long>();
        public DateTime LastSeen = DateTime.UtcNow;

        public long Score { get { return TotalScore + TotalScoreVisitors; } }

        public JsonObject Public()
        {
            return new JsonObject
            {
                ["userId"] = Id, ["facebookId"] = FacebookId, ["gender"] = Gender, ["name"] = Name,
                ["parkLevel"] = ParkLevel, ["score"] = Score, ["levelsPlayed"] = LevelsPlayed, ["totalScore"] = TotalScore,
                ["levelsPlayedByVisitors"] = LevelsPlayedByVisitors, ["totalScoreVisitors"] = TotalScoreVisitors,
            };
        }

        public JsonObject Save()
        {
            return new JsonObject
            {
                ["uid"] = Id, ["v"] = SaveVersion, ["gd"] = SaveData.DeepClone(),
                ["ud"] = new JsonObject
                {
                    ["tol"] = Buildings.GetValueOrDefault("TicketOffice", 1), ["d"] = Diamonds, ["g"] = Gold,
                    ["atm"] = Atmosphere, ["va"] = VisitorAmount,
                },
            };
        }
    }

    public class Token
    {
        public User User;
        public bool Admin;
        public bool Revoked;
    }

    public class Level
    {
        public long Id;
        public User Owner;
        public string Data;
        public long? Version;
        public long PlayCount;

        public JsonObject Load()
        {
            return new JsonObject { ["_id"] = Id, ["uid"] = Owner.Id, ["ld"] = Data, ["v"] = Version, ["pc"] = PlayCount };
        }
    }

    /// <summary>
    /// Everything the server knows; callers lock it.
    /// </summary>
    public class Store
    {
        public readonly List<User> Users = new List<User>();
        public readonly Dictionary<string, Token> Tokens = new Dictionary<string, Token>();
        public readonly List<Level> Levels = new List<Level>();
        public readonly List<JsonObject> Notifications = new List<JsonObject>();
        public readonly Dictionary<string, string> DebugUsers = new Dictionary<string, string>();
        public JsonObject Config;
        long m_NextId;

        public Store(long i_MinClientVersion)
        {
            Config = new JsonObject { ["version"] = 1, ["minClientVersion"] = i_MinClientVersion, ["balancing"] = new JsonObject() };
        }

        /// <summary>
        /// 24 hex characters; the first 8 are the creation time in seconds since 1970.
        /// </summary>
        public string NewObjectId()
        {
            return ((uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds()).ToString("x8") + (++m_NextId).ToString("x16");
        }

        public long NewLevelId()
        {
            return ++m_NextId;
        }

        public User NewUser()
        {
            User l_user = new User { Id = NewObjectId() };
            l_user.Name = "Guest " + l_user.Id.Substring(l_user.Id.Length - 4);
            Users.Add(l_user);
            return l_user;
        }

        public string Issue(User i_User, bool i_Admin = false)
        {
            string l_id = Guid.NewGuid().ToString("N");
            Tokens[l_id] = new Token { User = i_User, Admin = i_Admin };
            return l_id;
        }

        public void Notify(User i_User, string i_Type, JsonObject i_Content)
        {
            Notifications.Add(new JsonObject { ["_id"] = NewObjectId(), ["u"] = i_User.Id, ["t"] = i_Type, [i_Type] = i_Content });
        }

        public void Remove(User i_User)
        {
            Users.Remove(i_User);
            Levels.RemoveAll(l => l.Owner == i_User);
            Notifications.RemoveAll(n => (string)n["u"] == i_User.Id);
            foreach (string l_key in Tokens.Where(t => t.Value.User == i_User).Select(t => t.Key).ToList())
                Tokens.Remove(l_key);
        }
    }
}
