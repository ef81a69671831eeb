// Stand-in for the game's server (not rebuilt): answers each request path on loopback with the JSON of
// its reply file (replies/<path>.json), keeps one player's state for the run, and logs every request.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
	public sealed class Server : IDisposable
	{
		// One request as the server read it: its path and its fields (query, body and the decoded param).
		public sealed class Request
		{
			public string Path;
			public Dictionary<string, string> Fields;
		}

		static readonly Regex token_ = new Regex(@"^\{\{(.+)\}\}$");

		readonly HttpListener listener_ = new HttpListener();
		readonly string replies_ = System.IO.Path.Combine(AppContext.BaseDirectory, "replies");
		readonly Dictionary<string, JsonNode> state_ = new Dictionary<string, JsonNode>();
		readonly List<Request> requests_ = new List<Request>();

		public string Url { get; private set; }
		public Action<string> Log = s => { };

		// Listens on 127.0.0.1 at the given port; the player's state starts from replies/state.json, then the
		// keys of the given state file (under replies/), with the tutorial step a new account starts at.
		public Server(int port, int nextTutorialId, string stateFile = null)
		{
			foreach (var file in new[] { "state.json", stateFile }.Where(f => f != null))
				foreach (var kv in JsonNode.Parse(File.ReadAllText(System.IO.Path.Combine(replies_, file))).AsObject())
					state_[kv.Key] = kv.Value?.DeepClone();
			state_["nextTutorialId"] = nextTutorialId;
			Url = "http://127.0.0.1:" + port;
			listener_.Prefixes.Add(Url + "/");
			listener_.Start();
			new Thread(Serve_) { IsBackground = true }.Start();
		}

		// Sets a key of the player's state, as a test's own call may (a player of another role).
		public void Set(string key, JsonNode value) { lock (state_) state_[key] = value; }

		// The requests answered so far, oldest first.
		public Request[] Requests { get { lock (requests_) return requests_.ToArray(); } }

		public void Dispose() { listener_.Close(); }

		void Serve_()
		{
			while (listener_.IsListening)
			{
				HttpListenerContext context;
				try { context = listener_.GetContext(); }
				catch (Exception) { return; }
				try { Answer_(context); }
				catch (Exception e) { Log("GameServer: " + e.Message); }
				finally { context.Response.Close(); }
			}
		}

		void Answer_(HttpListenerContext context)
		{
			var path = context.Request.Url.AbsolutePath;
			var fields = Fields_(context.Request.Url.Query.TrimStart('?'));
			using (var body = new StreamReader(context.Request.InputStream))
				foreach (var kv in Fields_(body.ReadToEnd())) fields[kv.Key] = kv.Value;
			string param;
			if (fields.TryGetValue("param", out param))
				foreach (var kv in Fields_(Decrypt_(param))) fields[kv.Key] = kv.Value;
			lock (requests_) requests_.Add(new Request { Path = path, Fields = fields });
			Log("GameServer: " + path + " " + string.Join(" ", fields.Where(kv => kv.Key != "param").Select(kv => kv.Key + "=" + kv.Value)));

			string reply;
			lock (state_) reply = Reply_(path, fields);
			var bytes = Encoding.UTF8.GetBytes(reply);
			// A download file of a bundle (.unity3dx) comes deflated: the game's downloader inflates it.
			if (path.StartsWith("/content/") && path.EndsWith(".unity3dx")) bytes = Deflate_(bytes);
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		// The reply file's JSON with its tokens filled; its _set is applied to the state first.
		string Reply_(string path, Dictionary<string, string> fields)
		{
			var file = System.IO.Path.Combine(replies_, path.TrimStart('/') + ".json");
			if (!File.Exists(file))
			{
				// The download server's files under /content that no reply file holds: each is made of its own name.
				if (path.StartsWith("/content/")) return System.IO.Path.GetFileName(path);
				Log("GameServer: no reply file for " + path);
				return "{\"res\":0,\"stat\":0}";
			}
			var reply = JsonNode.Parse(File.ReadAllText(file)).AsObject();
			var set = reply["_set"];
			reply.Remove("_set");
			if (set != null)
				foreach (var kv in set.AsObject())
				{
					// A request field the request doesn't carry leaves that state key as it was.
					var value = Fill_(kv.Value?.DeepClone(), fields);
					if (value != null) state_[kv.Key] = value;
				}
			return Fill_(reply, fields).ToJsonString();
		}

		// Replaces each string "{{key}}" in the tree: now (Unix seconds), req.NAME (a request field) or a state
		// key (key.name: that key's member); an object {"_by": "NAME", VALUE: ...} by its member named after the
		// request field NAME's value.
		JsonNode Fill_(JsonNode node, Dictionary<string, string> fields)
		{
			string by, chosen;
			if (node is JsonObject choice && choice["_by"] is JsonValue byField && byField.TryGetValue(out by))
				return fields.TryGetValue(by, out chosen) && choice[chosen] != null ? Fill_(choice[chosen].DeepClone(), fields) : null;
			if (node is JsonObject o)
				foreach (var key in o.Select(kv => kv.Key).ToArray())
				{
					var filled = Fill_(o[key], fields);
					if (filled != o[key]) o[key] = filled;
				}
			else if (node is JsonArray a)
				for (int i = 0; i < a.Count; i++)
				{
					var filled = Fill_(a[i], fields);
					if (filled != a[i]) a[i] = filled;
				}
			else if (node is JsonValue v && v.TryGetValue(out string s) && token_.IsMatch(s))
			{
				var key = token_.Match(s).Groups[1].Value;
				if (key == "now") return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				if (key.StartsWith("req."))
				{
					string value;
					if (!fields.TryGetValue(key.Substring(4), out value)) return null;
					long n;
					double d;
					if (long.TryParse(value, out n)) return n;
					if (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d)) return d;
					return value;
				}
				var names = key.Split('.');
				JsonNode state;
				if (!state_.TryGetValue(names[0], out state)) return null;
				foreach (var name in names.Skip(1)) state = state?[name];
				return state?.DeepClone();
			}
			return node;
		}

		static byte[] Deflate_(byte[] bytes)
		{
			var deflated = new MemoryStream();
			using (var deflate = new DeflateStream(deflated, CompressionMode.Compress)) deflate.Write(bytes, 0, bytes.Length);
			return deflated.ToArray();
		}

		static Dictionary<string, string> Fields_(string form)
		{
			var fields = new Dictionary<string, string>();
			foreach (var pair in form.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				var name = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				var value = eq < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(eq + 1));
				// A field given several times keeps all its values, joined with commas.
				fields[name] = fields.TryGetValue(name, out var before) ? before + "," + value : value;
			}
			return fields;
		}

		// The request's param as the client's ServerParamsUtil.Encrypt writes it: the first four bytes of
		// the fields' MD5, the fields XORed with the MD5 of those four bytes, and a check hash (hex).
		static string Decrypt_(string param)
		{
			if (param.Length < 40) return string.Empty;
			var head = Convert.FromHexString(param.Substring(0, 8));
			var body = Convert.FromHexString(param.Substring(8, param.Length - 40));
			var key = MD5.HashData(head);
			for (int i = 0; i < body.Length; i++) body[i] ^= key[i % key.Length];
			return Encoding.ASCII.GetString(body);
		}
	}
}
