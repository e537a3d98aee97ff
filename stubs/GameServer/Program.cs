// Stand-in for the game's server (the real one is not rebuilt): a small HTTP server on 127.0.0.1
// that takes the client's messages ({"message_type", "message_data", "game_id"} as JSON in a POST)
// and answers each with its reply type (request + 100, 1001 and up + 1000) and a success status.
// It keeps each player's saved game and hands it back on load (a new player's, the starter
// profile in assets/game), answers server time with its
// clock, tells whether a device's id has a game, and hands out the game's config bundles from
// the plain JSON files in assets/config, gzipped and base64-encoded as the client
// expects them, with their MD5 fingerprints. It cannot verify a store receipt: it refuses each
// purchase it is told of, but those a test reported itself (ReceiptsForTest). Its players are
// each other's friends: a player's friend list holds the other saved games (their restaurant
// name, level and star), a gift sent to a friend waits in the friend's gift list until the
// friend has received it, a player's likes are the players who liked the restaurant (with the
// counts of the friends' visits to it), and a player's help requests wait for a friend to serve
// them. A player's food truck is stocked with five of each good its orders need (or its level's
// goods), each bought once. It hands out the news' notes of the file its start names, none
// without one.
//   dotnet run --project stubs/GameServer [-- PORT [NOTES]]     (default 8642; the client's URL is
//   http://127.0.0.1:PORT/, given to it through GAME_SERVER_URL; NOTES, a JSON file of the news'
//   notes, a list in the form the client reads: n_id, n_hdr, n_desc, n_act, n_icon, n_act_vals)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public class Program
	{
		// Bundle key on the wire = file name of the bundle (without .gz), where the two differ.
		const string kBundleFiles = "level_details=level_data tutorial_details=tutorial_data inapp_details=inapp_data "
			+ "variable_details=config_variables star_ratings=star_ratings_data collectible_details=collectibles_data "
			+ "traffic_details=traffic_data bot1_profile=example1 bot_details=bot_info gc_achievement_info=gc_achievement_info "
			+ "cuisine_dialogs=cuisine_intro_conf order_now=order_now_info daily_login=daily_login_info fest_rwd=fest_rwd_info "
			+ "catering_order=catering_order_info notif_infs=notif_infos wine_counter_fill_info=wine_ctr_info shr_infs=shr_infos "
			+ "evnt_infs=evnt_infos chf_hat_infs=ch_infos misc_infs=misc_infos ftn_ht=ftn_infos pl_pty_infs=pp_infos "
			+ "spl_evnt_goal=spl_evnt_goal_infos daily_challenge_goal=daily_challenge_goal_infos cal_evnt_info=cal_evnt_infos "
			+ "cte_is=com_evt_infos text_details=text_data_iphone";

		readonly Dictionary<string, JsonObject> mSavedGames = new Dictionary<string, JsonObject>();
		/// <summary>Each player's gifts from friends, not yet received (each with the time it was sent).</summary>
		readonly Dictionary<string, JsonArray> mGifts = new Dictionary<string, JsonArray>();
		int mGiftCount;
		/// <summary>Each restaurant's likers (game ids), in the order they liked it.</summary>
		readonly Dictionary<string, List<string>> mLikers = new Dictionary<string, List<string>>();
		/// <summary>Each restaurant's visits: when another player opened it.</summary>
		readonly Dictionary<string, List<double>> mVisits = new Dictionary<string, List<double>>();
		/// <summary>Each player's help requests (m_id, obj_id, slot_id, recp_id, req_type, req_state, req_time, helper_id).</summary>
		readonly Dictionary<string, JsonArray> mHelpRequests = new Dictionary<string, JsonArray>();
		int mHelpRequestCount;
		/// <summary>Each community event's counts given, by player (game id).</summary>
		readonly Dictionary<int, Dictionary<string, int>> mCommunityCounts = new Dictionary<int, Dictionary<string, int>>();

		/// <summary>
		/// For tests only: the store receipts of the purchases a test reported itself
		/// (GoogleIABManager.ReportPurchaseForTest). The stand-in can verify no store receipt: any
		/// other is refused.
		/// </summary>
		public readonly HashSet<string> ReceiptsForTest = new HashSet<string>();

		/// <summary>
		/// For tests only: seconds the stand-in's clock is set ahead (or back) of the machine's,
		/// so that a test plays on a day of its choosing (within an event's dates).
		/// </summary>
		public double ClockOffsetForTest;

		/// <summary>The JSON file of the notes the server hands out (its start's second argument), or null: none.</summary>
		public string NotesFile;
		/// <summary>Each player's food truck stock (m_id, entity_id, slot_id, sale_count, sale_price, sale_status, user_id).</summary>
		readonly Dictionary<string, JsonArray> mTruckItems = new Dictionary<string, JsonArray>();
		int mTruckItemCount;
		readonly Dictionary<string, string> mBundleFiles = new Dictionary<string, string>();
		readonly string mConfigFolder;

		public Program(string inConfigFolder)
		{
			mConfigFolder = inConfigFolder;
			foreach (string pair in kBundleFiles.Split(' '))
			{
				string[] parts = pair.Split('=');
				mBundleFiles[parts[0]] = parts[1];
			}
		}

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
			Program server = new Program(FindConfigFolder());
			server.NotesFile = args.Length > 1 ? args[1] : null;
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				byte[] reply;
				try
				{
					string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
					reply = Encoding.UTF8.GetBytes(server.Answer(JsonNode.Parse(body).AsObject()).ToJsonString());
				}
				catch (Exception e)
				{
					Console.WriteLine("bad request: " + e.Message);
					context.Response.StatusCode = 400;
					reply = new byte[0];
				}
				context.Response.ContentType = "application/json";
				try
				{
					context.Response.OutputStream.Write(reply, 0, reply.Length);
					context.Response.Close();
				}
				catch (HttpListenerException e)
				{
					// The client went away before its reply (a player run that ended): serve the next.
					Console.WriteLine("reply not sent: " + e.Message);
				}
			}
		}

		/// <summary>The game saved under the id ({"game_data", "aux_data", "updated_time"}), or null.</summary>
		public JsonObject GetSavedGame(string inGameId)
		{
			return mSavedGames.TryGetValue(inGameId, out JsonObject game) ? game : null;
		}

		static string FindConfigFolder()
		{
			DirectoryInfo folder = new DirectoryInfo(AppContext.BaseDirectory);
			while (folder != null && !File.Exists(Path.Combine(folder.FullName, "Game.csproj")))
			{
				folder = folder.Parent;
			}
			return Path.Combine(folder == null ? Directory.GetCurrentDirectory() : folder.FullName, "assets", "config");
		}

		public JsonObject Answer(JsonObject inMessage)
		{
			int type = (int)inMessage["message_type"];
			JsonObject data = inMessage["message_data"] as JsonObject ?? new JsonObject();
			string gameId = (string)inMessage["game_id"] ?? string.Empty;
			JsonObject reply = new JsonObject { ["status"] = 301 };
			double now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0 + ClockOffsetForTest;
			switch (type)
			{
				case 100: // SCM_SERVR_REACHABLE
					break;
				case 101: // SCM_GAME_SETTINGS
					JsonObject configs = new JsonObject();
					foreach (JsonNode key in data["required_configs"] as JsonArray ?? new JsonArray())
					{
						byte[] bundle = GetBundle((string)key);
						if (bundle != null)
						{
							configs[(string)key] = Convert.ToBase64String(bundle);
						}
					}
					reply["game_config"] = configs;
					break;
				case 104: // SCM_INAPP_PURCHASE_REGISTER: the purchase's store receipt, verified or refused
					if (!ReceiptsForTest.Contains((string)data["receipt"] ?? string.Empty))
					{
						reply["status"] = 302;
					}
					break;
				case 111: // SCM_REQUEST_ITEMS_TO_FRIENDS: a gift to each friend named, from this player
					foreach (JsonNode friend in data["friends"] as JsonArray ?? new JsonArray())
					{
						JsonObject gift = Chef(gameId);
						gift["usr_gft_id"] = "gift" + ++mGiftCount;
						gift["from"] = gameId;
						gift["fb_id"] = string.Empty;
						gift["item_state"] = friend["item_state"]?.DeepClone();
						gift["type"] = friend["type"]?.DeepClone();
						gift["count"] = friend["count"]?.DeepClone();
						gift["time"] = now;
						string to = (string)friend["id"] ?? string.Empty;
						if (!mGifts.ContainsKey(to))
						{
							mGifts[to] = new JsonArray();
						}
						mGifts[to].Add(gift);
					}
					break;
				case 112: // SCM_REQUEST_ITEMS_FROM_FRIENDS: the gifts waiting, listed beside the message data
					reply["gift_time"] = now;
					break;
				case 115: // SCM_FRIEND_GAME
					string friendId = (string)data["friend_id"] ?? (string)data["unique_id"] ?? string.Empty;
					reply["user_id"] = friendId;
					if (mSavedGames.TryGetValue(friendId, out JsonObject friendGame))
					{
						reply["game_data"] = friendGame["game_data"]?.DeepClone();
						if (friendId != gameId)
						{
							if (!mVisits.ContainsKey(friendId))
							{
								mVisits[friendId] = new List<double>();
							}
							mVisits[friendId].Add(now);
						}
					}
					else
					{
						reply["status"] = 302;
					}
					break;
				case 116: // SCM_GET_SERVER_TIME
				case 117: // SCM_GET_SERVER_TIME_NEW
					reply["server_time"] = now;
					reply["fingerprint"] = GetFingerprint();
					break;
				case 118: // SCM_COMPRESSED_GET_GAME
					if (mSavedGames.TryGetValue(gameId, out JsonObject savedGame))
					{
						reply["game_data"] = savedGame["game_data"]?.DeepClone();
						reply["updated_time"] = savedGame["updated_time"]?.DeepClone();
					}
					else
					{
						// A game it does not have is a new player's: the starter profile.
						reply["new_user"] = true;
						reply["profile_data"] = JsonNode.Parse(File.ReadAllText(Path.Combine(mConfigFolder, "..", "game", "mygame_1.json")))["profile_data"].DeepClone();
					}
					break;
				case 119: // SCM_COMPRESSED_SAVE_GAME
				case 120: // SCM_SELECTIVE_SAVE
					JsonObject stored = new JsonObject
					{
						["game_data"] = data["game_data"]?.DeepClone(),
						["aux_data"] = data["aux_data"]?.DeepClone(),
						["updated_time"] = now
					};
					mSavedGames[gameId] = stored;
					reply["updated_time"] = now;
					reply["token"] = data["token"]?.DeepClone();
					break;
				case 136: // SCM_FOODTRUCK_GET_ITEMS: a fresh stock, the goods the orders need (req_items, req_garden_items)
					JsonArray truckItems = new JsonArray();
					foreach (JsonNode id in ((data["req_items"] as JsonArray) ?? new JsonArray()).Concat((data["req_garden_items"] as JsonArray) ?? new JsonArray()))
					{
						AddTruckItem(truckItems, (int)id);
					}
					reply["items"] = truckItems.DeepClone();
					if ((bool?)data["needs_default_items"] == true)
					{
						// The default stock: the ingredients and recipes of the player's level.
						JsonArray defaults = new JsonArray();
						foreach (JsonNode group in JsonNode.Parse(File.ReadAllText(Path.Combine(mConfigFolder, "virtual_items.json"))).AsArray())
						{
							foreach (JsonNode item in ((int)group["type"] == 4 || (int)group["type"] == 7) ? group["items"].AsArray() : new JsonArray())
							{
								if (((int?)item["unlock_at_level"] ?? 1) <= ((int?)data["level"] ?? 1))
								{
									AddTruckItem(defaults, (int)item["id"]);
								}
							}
						}
						foreach (JsonNode item in defaults)
						{
							truckItems.Add(item.DeepClone());
						}
						reply["foodtruck_items"] = defaults;
					}
					mTruckItems[gameId] = truckItems;
					break;
				case 137: // SCM_FOODTRUCK_BUY_ITEM: an item of the stock bought, once
					JsonNode bought = TruckItemOf(gameId, data);
					reply["seq_num"] = data["seq_num"]?.DeepClone();
					if (bought == null || (int)bought["sale_status"] != 1)
					{
						reply["status"] = 302;
						break;
					}
					bought["sale_status"] = 2;
					break;
				case 138: // SCM_FOODTRUCK_CHECK_STATUS: the state of each item asked for
					JsonArray states = new JsonArray();
					foreach (JsonNode asked in (data["items"] as JsonArray) ?? new JsonArray())
					{
						JsonNode held = TruckItemOf(gameId, asked.AsObject());
						states.Add(new JsonObject { ["seq_num"] = asked["seq_num"]?.DeepClone(), ["sale_status"] = held == null ? 0 : (int)held["sale_status"] });
					}
					reply["items"] = states;
					break;
				case 166: // SCM_CLEAR_GIFT_LIST: the gifts sent up to the time given are received
					if (mGifts.TryGetValue(gameId, out JsonArray gifts))
					{
						gifts.RemoveAll(gift => (double)gift["time"] <= (double)data["gift_time"]);
					}
					break;
				case 151: // SCM_VOTE_RESTAURANT: this player likes the restaurant named, once
					string liked = (string)data["game_id"] ?? string.Empty;
					if (!mLikers.ContainsKey(liked))
					{
						mLikers[liked] = new List<string>();
					}
					if (!mLikers[liked].Contains(gameId))
					{
						mLikers[liked].Add(gameId);
					}
					break;
				case 154: // SCM_GET_NOTES_FROM_SERVER: the notes of the file named at the start, none without one
					if (NotesFile != null)
					{
						reply["notes"] = JsonNode.Parse(File.ReadAllText(NotesFile));
					}
					break;
				case 162: // SCM_RESTAURANT_LIKES: the players who liked this player's restaurant
					JsonArray likers = new JsonArray();
					foreach (string liker in mLikers.TryGetValue(gameId, out List<string> ids) ? ids : new List<string>())
					{
						JsonObject chef = Chef(liker);
						likers.Add(new JsonObject
						{
							["gm_id"] = liker,
							["lvl"] = chef["level"]?.DeepClone(),
							["str"] = chef["star"]?.DeepClone(),
							["r_nm_e"] = Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes((string)chef["name"])))
						});
					}
					reply["likes"] = likers.Count;
					reply["likers"] = likers;
					List<double> visits = mVisits.TryGetValue(gameId, out List<double> times) ? times : new List<double>();
					double today = Math.Floor(now / 86400) * 86400;
					reply["vistor_cnt_tdy"] = visits.FindAll(time => time >= today).Count;
					reply["vistor_cnt_wek"] = visits.FindAll(time => time >= today - 6 * 86400).Count;
					reply["vistor_cnt_all"] = visits.Count;
					break;
				case 142: // SCM_HELP_REQ_GET_LIST: the requests of the player named (a friend visited) or of this player
				case 144: // SCM_HELP_REQ_CHECK_STATUS
					reply["help_req_lst"] = HelpRequestsOf((string)data["user_id"] ?? gameId).DeepClone();
					break;
				case 143: // SCM_HELP_REQ_UPDATE: this player's request asked, shared or (state 0) cleared
					JsonArray requests = HelpRequestsOf(gameId);
					JsonNode request = FindHelpRequest(requests, data);
					if ((int)data["req_state"] == 0)
					{
						requests.Remove(request);
					}
					else
					{
						if (request == null)
						{
							request = new JsonObject { ["m_id"] = "help" + ++mHelpRequestCount, ["obj_id"] = data["obj_id"]?.DeepClone(), ["slot_id"] = data["slot_id"]?.DeepClone(), ["recp_id"] = data["recp_id"]?.DeepClone(), ["req_type"] = data["req_type"]?.DeepClone(), ["req_time"] = now };
							requests.Add(request);
						}
						request["req_state"] = data["req_state"]?.DeepClone();
						request["end_time"] = data["end_time"]?.DeepClone();
					}
					break;
				case 146: // SCM_HELP_REQ_DO_HELP: this player serves the request of the player named
					JsonNode served = FindHelpRequest(HelpRequestsOf((string)data["game_id"] ?? string.Empty), data);
					if (served == null)
					{
						reply["status"] = 302;
						break;
					}
					JsonObject helper = Chef(gameId);
					served["req_state"] = data["req_state"]?.DeepClone();
					served["helper_id"] = new JsonObject { ["u"] = gameId, ["rn"] = helper["name"]?.DeepClone(), ["lvl"] = helper["level"]?.DeepClone(), ["str"] = helper["star"]?.DeepClone() };
					break;
				case 173: // SCM_COM_EVENT_INFO: the community event named, with this player's and the top contributors' counts
				case 174: // SCM_COM_EVENT_STATUS
				case 175: // SCM_COM_EVENT_UPDATE: this player's count given so far, kept
					JsonNode communityEvent = CommunityEventConfig((int?)data["e_id"] ?? 0);
					if (communityEvent == null)
					{
						reply["status"] = 302;
						break;
					}
					int communityId = (int)communityEvent["id"];
					if (!mCommunityCounts.ContainsKey(communityId))
					{
						mCommunityCounts[communityId] = new Dictionary<string, int>();
					}
					Dictionary<string, int> counts = mCommunityCounts[communityId];
					if (type == 175)
					{
						counts[gameId] = Math.Max(counts.GetValueOrDefault(gameId), (int?)data["s_c"] ?? 0);
					}
					List<string> ranked = new List<string>(counts.Keys);
					ranked.Sort((a, b) => counts[b].CompareTo(counts[a]));
					JsonArray leaders = new JsonArray();
					foreach (string id in ranked)
					{
						leaders.Add(new JsonObject { ["gm_id"] = id, ["lvl"] = 1, ["r"] = leaders.Count + 1, ["s_c"] = counts[id] });
					}
					int total = 0;
					foreach (int count in counts.Values)
					{
						total += count;
					}
					reply["ei"] = new JsonObject
					{
						["id"] = communityId,
						["s"] = now < (double)communityEvent["end"] ? 1 : 3,
						["st"] = (double)communityEvent["start"],
						["s_c"] = total,
						["pi"] = new JsonObject { ["gm_id"] = gameId, ["lvl"] = 1, ["r"] = ranked.IndexOf(gameId) + 1, ["s_c"] = counts.GetValueOrDefault(gameId) },
						["lpi"] = leaders
					};
					break;
				case 163: // SCM_DEVICE_MEM_CHECK
					reply["is_synched"] = mSavedGames.ContainsKey(gameId);
					break;
			}
			JsonObject answer = new JsonObject { ["message_type"] = type >= 1001 ? type + 1000 : type + 100, ["message_data"] = reply };
			if (type == 109) // SCM_GET_FRIEND_LIST: the other players, a list beside the message data
			{
				JsonArray chefs = new JsonArray();
				foreach (string id in mSavedGames.Keys)
				{
					if (id != gameId)
					{
						JsonObject chef = Chef(id);
						chefs.Add(new JsonObject { ["profile"] = new JsonObject { ["unique_id"] = id, ["name"] = chef["name"]?.DeepClone() }, ["level"] = chef["level"]?.DeepClone(), ["star"] = chef["star"]?.DeepClone() });
					}
				}
				answer["followers"] = chefs;
			}
			if (type == 112) // the gifts and requests from friends, a list beside the message data
			{
				answer["items"] = mGifts.TryGetValue(gameId, out JsonArray waiting) ? waiting.DeepClone() : new JsonArray();
			}
			return answer;
		}

		/// <summary>The community event of com_evt_infos with the id, or null.</summary>
		JsonNode CommunityEventConfig(int inId)
		{
			foreach (JsonNode communityEvent in JsonNode.Parse(File.ReadAllText(Path.Combine(mConfigFolder, "com_evt_infos.json")))["events"].AsArray())
			{
				if ((int)communityEvent["id"] == inId)
				{
					return communityEvent;
				}
			}
			return null;
		}

		JsonArray HelpRequestsOf(string inGameId)
		{
			if (!mHelpRequests.ContainsKey(inGameId))
			{
				mHelpRequests[inGameId] = new JsonArray();
			}
			return mHelpRequests[inGameId];
		}

		/// <summary>The request with the message's m_id, or (none given) the one of its object, slot and recipe.</summary>
		static JsonNode FindHelpRequest(JsonArray inRequests, JsonObject inData)
		{
			string id = (string)inData["m_id"] ?? string.Empty;
			foreach (JsonNode request in inRequests)
			{
				if (id != string.Empty ? (string)request["m_id"] == id
					: (int)request["obj_id"] == (int)inData["obj_id"] && (int)request["slot_id"] == (int)inData["slot_id"] && (int?)request["recp_id"] == (int?)inData["recp_id"])
				{
					return request;
				}
			}
			return null;
		}

		/// <summary>A player as friends see it: the unique id, restaurant name, level and star of the saved game.</summary>
		JsonObject Chef(string inGameId)
		{
			JsonNode score = mSavedGames.TryGetValue(inGameId, out JsonObject game) ? ProfileOf(game)?["u_score"] : null;
			return new JsonObject
			{
				["unique_id"] = inGameId,
				["name"] = (string)score?["rest_name"] ?? inGameId,
				["level"] = (int?)score?["level"] ?? 1,
				["star"] = (int?)score?["star"] ?? 0
			};
		}

		/// <summary>A bundle of five of the item for sale, at its max sale price each (an item without one is not sold).</summary>
		void AddTruckItem(JsonArray inItems, int inEntityId)
		{
			int price = 0;
			foreach (JsonNode group in JsonNode.Parse(File.ReadAllText(Path.Combine(mConfigFolder, "virtual_items.json"))).AsArray())
			{
				foreach (JsonNode item in group["items"]?.AsArray() ?? new JsonArray())
				{
					price = (int)item["id"] == inEntityId ? (int?)item["max_sale_price"] ?? 0 : price;
				}
			}
			if (price > 0)
			{
				inItems.Add(new JsonObject { ["m_id"] = "ft" + ++mTruckItemCount, ["entity_id"] = inEntityId, ["slot_id"] = inItems.Count, ["sale_count"] = 5, ["sale_price"] = 5 * price, ["sale_time"] = 0, ["sale_status"] = 1, ["user_id"] = string.Empty, ["seller_name_e"] = string.Empty, ["fb_id"] = string.Empty });
			}
		}

		/// <summary>The item of the player's truck stock with the request's m_id, or null.</summary>
		JsonNode TruckItemOf(string inGameId, JsonObject inData)
		{
			foreach (JsonNode item in mTruckItems.TryGetValue(inGameId, out JsonArray stock) ? stock : new JsonArray())
			{
				if ((string)item["m_id"] == (string)inData["m_id"])
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>The profile of a saved game, which the client sends gzipped, in base64, URL-escaped.</summary>
		static JsonNode ProfileOf(JsonObject inGame)
		{
			string data = Uri.UnescapeDataString((string)inGame["game_data"] ?? string.Empty);
			using (GZipStream gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(data.PadRight(data.Length + (4 - data.Length % 4) % 4, '='))), CompressionMode.Decompress))
			using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8))
			{
				return JsonNode.Parse(reader.ReadToEnd())["profile_data"];
			}
		}

		byte[] GetBundle(string inKey)
		{
			string name = mBundleFiles.TryGetValue(inKey, out string file) ? file : inKey;
			string path = Path.Combine(mConfigFolder, name + ".json");
			if (!File.Exists(path) && File.Exists(Path.Combine(mConfigFolder, "language_" + inKey + ".json")))
			{
				path = Path.Combine(mConfigFolder, "language_" + inKey + ".json");
			}
			if (!File.Exists(path))
			{
				return null;
			}
			using (MemoryStream output = new MemoryStream())
			{
				using (GZipStream gzip = new GZipStream(output, CompressionLevel.Optimal))
				{
					byte[] text = File.ReadAllBytes(path);
					gzip.Write(text, 0, text.Length);
				}
				return output.ToArray();
			}
		}

		JsonObject GetFingerprint()
		{
			JsonObject fingerprint = new JsonObject();
			if (Directory.Exists(mConfigFolder))
			{
				foreach (string path in Directory.GetFiles(mConfigFolder, "*.json"))
				{
					string name = Path.GetFileNameWithoutExtension(path);
					string key = name.StartsWith("language_") ? name.Substring(9) : name;
					foreach (KeyValuePair<string, string> pair in mBundleFiles)
					{
						if (pair.Value == name)
						{
							key = pair.Key;
						}
					}
					fingerprint[key] = Convert.ToHexString(MD5.HashData(GetBundle(key))).ToLowerInvariant();
				}
			}
			return fingerprint;
		}
	}
}
