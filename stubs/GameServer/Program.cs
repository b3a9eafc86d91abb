// Stand-in for the game's server: answers every path that src/IO/Swagger/Api calls, under
// /mydolphinshow, also in proxy form, from the in-memory Store. Settings from the command line:
// --port (5080), --minClientVersion (1), --adminPassword (admin). Binds 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;

namespace GameServerStandIn
{
    /// <summary>
    /// One request: its body, its route and query values, and the caller behind its token.
    /// </summary>
    public class Call
    {
        public HttpContext Context;
        public string Body;
        public string TokenId;
        public Token Token;
        public User User;

        public JsonNode Json { get { return JsonNode.Parse(Body); } }

        public string Route(string i_Name)
        {
            return (string)Context.Request.RouteValues[i_Name];
        }

        public string Query(string i_Name)
        {
            return Context.Request.Query[i_Name];
        }
    }

    public static class GameServer
    {
        public static void Main(string[] i_Args)
        {
            Build(i_Args).Run();
        }

        public static WebApplication Build(string[] i_Args)
        {
            WebApplicationBuilder l_builder = WebApplication.CreateSlimBuilder(i_Args);
            l_builder.Logging.ClearProviders();
            l_builder.WebHost.UseUrls("http://127.0.0.1:" + (l_builder.Configuration["port"] ?? "5080"));
            string l_adminPassword = l_builder.Configuration["adminPassword"] ?? "admin";
            Store l_store = new Store(long.Parse(l_builder.Configuration["minClientVersion"] ?? "1"));

            WebApplication l_app = l_builder.Build();
            RouteGroupBuilder l_api = l_app.MapGroup("/mydolphinshow");

            // Every handler runs under the store's lock. An unknown token gets 401 invalid_token,
            // one revoked by a login elsewhere 401 revoked_token; a body that cannot be read 400.
            void Route(string i_Method, string i_Path, bool i_Auth, Func<Call, IResult> i_Handler)
            {
                l_api.MapMethods(i_Path, new[] { i_Method }, async (HttpContext i_Context) =>
                {
                    Call l_call = new Call { Context = i_Context, Body = await new StreamReader(i_Context.Request.Body).ReadToEndAsync() };
                    lock (l_store)
                    {
                        if (i_Auth)
                        {
                            l_call.TokenId = i_Context.Request.Headers.Authorization;
                            if (l_call.TokenId == null || !l_store.Tokens.TryGetValue(l_call.TokenId, out l_call.Token))
                                return Error(401, "invalid_token");
                            if (l_call.Token.Revoked)
                                return Error(401, "revoked_token");
                            l_call.User = l_call.Token.User;
                            l_call.User.LastSeen = DateTime.UtcNow;
                        }
                        try
                        {
                            return i_Handler(l_call);
                        }
                        catch (Exception l_exception) when (l_exception is FormatException || l_exception is InvalidOperationException || l_exception is System.Text.Json.JsonException || l_exception is NullReferenceException)
                        {
                            return Error(400, "bad_request");
                        }
                    }
                });
            }

            void Admin(string i_Method, string i_Path, Func<Call, IResult> i_Handler)
            {
                Route(i_Method, i_Path, true, c => c.Token.Admin ? i_Handler(c) : Error(403, "not_admin"));
            }

            IResult Login(User i_User, long? i_ClientVersion)
            {
                if (i_ClientVersion < (long)l_store.Config["minClientVersion"])
                    return Error(406, "update_required");
                return Json(new JsonObject { ["gameConfig"] = l_store.Config.DeepClone(), ["accessToken"] = new JsonObject { ["token"] = l_store.Issue(i_User) } });
            }

            IResult Balance(Call i_Call, string i_Key, bool i_Spend, Func<User, long> i_Get, Action<User, long> i_Set)
            {
                long l_amount = long.Parse(i_Call.Body);
                if (i_Spend && l_amount > i_Get(i_Call.User))
                    return Error(400, "not_enough_" + i_Key);
                i_Set(i_Call.User, i_Get(i_Call.User) + (i_Spend ? -l_amount : l_amount));
                return Json(new JsonObject { [i_Key] = i_Get(i_Call.User) });
            }

            User FindUser(string i_Id)
            {
                return l_store.Users.Find(u => u.Id == i_Id);
            }

            // Server
            Route("GET", "/healthcheck", false, c => Json(new JsonObject { ["status"] = "ok" }));
            Route("GET", "/serverinfo", false, c => Json(new JsonObject { ["ts"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), ["minClientVersion"] = l_store.Config["minClientVersion"]?.DeepClone() }));
            Route("GET", "/debugserverinfo", false, c => Json(new JsonObject { ["users"] = l_store.Users.Count, ["levels"] = l_store.Levels.Count, ["tokens"] = l_store.Tokens.Count }));
            // The device's next guest login is as that user.
            Route("POST", "/debuginfo", false, c =>
            {
                JsonNode l_body = c.Json;
                if (FindUser((string)l_body["userId"]) == null)
                    return Error(404, "unknown_user");
                l_store.DebugUsers[(string)l_body["deviceId"]] = (string)l_body["userId"];
                return Ok();
            });

            // Users
            Route("POST", "/guest-login", false, c =>
            {
                JsonNode l_body = c.Json;
                string l_deviceId = (string)l_body["deviceId"] ?? throw new FormatException();
                string l_debugUser;
                User l_user = l_store.DebugUsers.TryGetValue(l_deviceId, out l_debugUser) ? FindUser(l_debugUser) : null;
                l_user = l_user ?? l_store.Users.Find(u => u.DeviceId == l_deviceId);
                if (l_user == null)
                {
                    l_user = l_store.NewUser();
                    l_user.DeviceId = l_deviceId;
                }
                return Login(l_user, (long?)l_body["clientVersion"]);
            });
            // The Facebook token stands for the account; a login revokes the account's other sessions.
            Route("POST", "/facebook-login", false, c =>
            {
                JsonNode l_body = c.Json;
                string l_facebookId = (string)l_body["facebookAccessToken"] ?? throw new FormatException();
                User l_user = l_store.Users.Find(u => u.FacebookId == l_facebookId);
                if (l_user == null)
                {
                    l_user = l_store.NewUser();
                    l_user.FacebookId = l_facebookId;
                }
                foreach (Token l_token in l_store.Tokens.Values.Where(t => t.User == l_user))
                    l_token.Revoked = true;
                return Login(l_user, (long?)l_body["clientVersion"]);
            });
            Route("POST", "/cheat/login", true, c =>
            {
                if ((string)c.Json["password"] != l_adminPassword)
                    return Error(403, "wrong_password");
                return Json(new JsonObject { ["token"] = l_store.Issue(c.User, true) });
            });
            Route("POST", "/user/forget", true, c =>
            {
                l_store.Remove(c.User);
                return Ok();
            });
            Route("GET", "/user/randomFacebook", true, c =>
            {
                int l_count = (int)double.Parse(c.Query("count") ?? "10", System.Globalization.CultureInfo.InvariantCulture);
                return Json(new JsonArray(l_store.Users.Where(u => u.FacebookId != null && u != c.User).OrderBy(u => Guid.NewGuid()).Take(l_count).Select(u => (JsonNode)u.Public()).ToArray()));
            });
            Route("GET", "/user/{userid}", true, c =>
            {
                User l_user = FindUser(c.Route("userid"));
                return l_user == null ? Error(404, "unknown_user") : Json(l_user.Public());
            });
            Route("POST", "/identity-providers/facebook/link", true, c =>
            {
                if (l_store.Users.Any(u => u.FacebookId == c.Body && u != c.User))
                    return Error(409, "already_linked");
                c.User.FacebookId = c.Body;
                return Ok();
            });
            Route("POST", "/identity-providers/logout", true, c =>
            {
                l_store.Tokens.Remove(c.TokenId);
                return Ok();
            });
            Route("POST", "/user/parklevel", true, c =>
            {
                c.User.ParkLevel = (long)c.Json["parkLevel"];
                return Ok();
            });
            Route("POST", "/userinfo", true, c =>
            {
                JsonNode l_body = c.Json;
                c.User.Gender = (string)l_body["g"];
                c.User.Name = (string)l_body["n"];
                return Ok();
            });

            // Game
            Route("POST", "/game/gold/gain", true, c => Balance(c, "gold", false, u => u.Gold, (u, v) => u.Gold = v));
            Route("POST", "/game/gold/spend", true, c => Balance(c, "gold", true, u => u.Gold, (u, v) => u.Gold = v));
            Route("POST", "/game/diamonds/gain", true, c => Balance(c, "diamonds", false, u => u.Diamonds, (u, v) => u.Diamonds = v));
            Route("POST", "/game/diamonds/spend", true, c => Balance(c, "diamonds", true, u => u.Diamonds, (u, v) => u.Diamonds = v));
            Route("GET", "/game/leaderboard", true, c =>
            {
                User l_me = c.User;
                List<User> l_ranked = l_store.Users.OrderByDescending(u => u.Score).ToList();
                return Json(new JsonObject
                {
                    ["score"] = l_me.Score, ["levelsPlayedByVisitors"] = l_me.LevelsPlayedByVisitors,
                    ["leaderboard"] = new JsonArray(l_ranked.Take(25).Select(u => (JsonNode)u.Public()).ToArray()),
                    ["levelsPlayed"] = l_me.LevelsPlayed, ["rank"] = l_ranked.IndexOf(l_me) + 1,
                    ["totalScoreVisitors"] = l_me.TotalScoreVisitors, ["totalScore"] = l_me.TotalScore,
                });
            });
            // The other player whose park level is nearest.
            Route("GET", "/game/matchmaking", true, c =>
            {
                long l_parkLevel = long.Parse(c.Query("parkLevel") ?? c.User.ParkLevel.ToString());
                User l_match = l_store.Users.Where(u => u != c.User).OrderBy(u => Math.Abs(u.ParkLevel - l_parkLevel)).FirstOrDefault();
                return l_match == null ? Error(404, "no_match") : Json(new JsonObject { ["ui"] = l_match.Public(), ["gs"] = l_match.Save() });
            });
            Route("GET", "/game/save", true, c => Json(c.User.Save()));
            Route("GET", "/game/save-by-facebook-id", true, c =>
            {
                User l_user = l_store.Users.Find(u => u.FacebookId != null && u.FacebookId == c.Query("fbid"));
                return l_user == null ? Error(404, "unknown_user") : Json(l_user.Save());
            });
            Route("GET", "/game/save-by-user-id", true, c =>
            {
                User l_user = FindUser(c.Query("uid"));
                return l_user == null ? Error(404, "unknown_user") : Json(l_user.Save());
            });
            Route("POST", "/game/building/levelup", true, c =>
            {
                string l_type = (string)c.Json["buildingType"] ?? throw new FormatException();
                c.User.Buildings[l_type] = c.User.Buildings.GetValueOrDefault(l_type, 1) + 1;
                return Json(new JsonObject { ["newLevel"] = c.User.Buildings[l_type] });
            });
            Route("POST", "/game/save", true, c =>
            {
                JsonNode l_body = c.Json;
                c.User.SaveVersion = (long?)l_body["v"];
                c.User.SaveData = (JsonObject)l_body["gd"]?.DeepClone() ?? new JsonObject();
                return Ok();
            });

            // Levels
            Route("GET", "/level", true, c => Levels(l_store, c.User.Id));
            Route("POST", "/level", true, c =>
            {
                JsonNode l_body = c.Json;
                Level l_level = new Level { Id = l_store.NewLevelId(), Owner = c.User, Data = (string)l_body["ld"], Version = (long?)l_body["v"] };
                l_store.Levels.Add(l_level);
                return Json(new JsonObject { ["_id"] = l_level.Id });
            });
            Route("GET", "/level/byUserId/{userId}", true, c => Levels(l_store, c.Route("userId")));
            Route("GET", "/level/{levelId:long}", true, c =>
            {
                Level l_level = l_store.Levels.Find(l => l.Id == long.Parse(c.Route("levelId")));
                return l_level == null ? Error(404, "unknown_level") : Json(l_level.Load());
            });
            Route("POST", "/level/{levelId:long}", true, c =>
            {
                Level l_level = l_store.Levels.Find(l => l.Id == long.Parse(c.Route("levelId")));
                if (l_level == null)
                    return Error(404, "unknown_level");
                if (l_level.Owner != c.User)
                    return Error(403, "not_owner");
                JsonNode l_body = c.Json;
                l_level.Data = (string)l_body["ld"];
                l_level.Version = (long?)l_body["v"];
                return Ok();
            });
            // A play counts for the player; on another player's level also for its owner, who is
            // notified.
            Route("POST", "/level/{levelId:long}/score", true, c =>
            {
                Level l_level = l_store.Levels.Find(l => l.Id == long.Parse(c.Route("levelId")));
                if (l_level == null)
                    return Error(404, "unknown_level");
                long l_score = (long)c.Json["score"];
                l_level.PlayCount++;
                c.User.LevelsPlayed++;
                c.User.TotalScore += l_score;
                if (l_level.Owner != c.User)
                {
                    l_level.Owner.LevelsPlayedByVisitors++;
                    l_level.Owner.TotalScoreVisitors += l_score;
                    l_store.Notify(l_level.Owner, "level_played", new JsonObject { ["score"] = l_score, ["levelId"] = l_level.Id.ToString(), ["player"] = c.User.Public() });
                }
                return Ok();
            });

            // Notifications are handed over once.
            Route("GET", "/notification", true, c =>
            {
                JsonObject[] l_mine = l_store.Notifications.Where(n => (string)n["u"] == c.User.Id).ToArray();
                l_store.Notifications.RemoveAll(n => l_mine.Contains(n));
                return Json(new JsonArray(l_mine));
            });

            // Admin: a token from /cheat/login with the admin password.
            Admin("GET", "/admin/gameconfig", c => Json(l_store.Config.DeepClone()));
            Admin("POST", "/admin/gameconfig", c =>
            {
                l_store.Config = (JsonObject)c.Json;
                return Ok();
            });
            Admin("GET", "/admin/livecount", c => Json(JsonValue.Create(l_store.Users.Count(u => u.LastSeen > DateTime.UtcNow.AddMinutes(-5)))));
            Admin("POST", "/admin/message", c =>
            {
                JsonNode l_message = c.Json;
                foreach (User l_user in l_store.Users)
                    l_store.Notify(l_user, "message", (JsonObject)l_message.DeepClone());
                return Ok();
            });
            Route("POST", "/admin/nuke", false, c =>
            {
                if (c.Body != l_adminPassword)
                    return Error(403, "wrong_password");
                l_store.Users.Clear();
                l_store.Levels.Clear();
                l_store.Tokens.Clear();
                l_store.Notifications.Clear();
                return Ok();
            });

            return l_app;
        }

        /// <summary>
        /// Only what JSON requires is escaped, so a "+" travels as it is.
        /// </summary>
        static readonly System.Text.Json.JsonSerializerOptions s_Options = new System.Text.Json.JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        static IResult Levels(Store i_Store, string i_UserId)
        {
            return Json(new JsonArray(i_Store.Levels.Where(l => l.Owner.Id == i_UserId).Select(l => (JsonNode)l.Load()).ToArray()));
        }

        static IResult Json(JsonNode i_Node, int i_Status = 200)
        {
            return Results.Content(i_Node.ToJsonString(s_Options), "application/json", null, i_Status);
        }

        static IResult Error(int i_Status, string i_Code)
        {
            return Json(new JsonObject { ["code"] = i_Code }, i_Status);
        }

        static IResult Ok()
        {
            return Json(new JsonObject());
        }
    }
}
