// Stand-in for the game server: answers /games3/api?func=loginByDevNo and func=exchangeGood_NS on
// 127.0.0.1 at a free port, working its JSON answers {rc, msg, data} out from each request.
// rc 0 is success; a login needs every field and a device number; a code is exchanged once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

public class GameServer {
	static readonly Dictionary<string, string[]> fields = new Dictionary<string, string[]> {
		["loginByDevNo"] = new[] { "gid", "devn", "jdtm", "init", "himg", "name", "data" },
		["exchangeGood_NS"] = new[] { "code", "gid" },
	};
	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, string> goods;
	readonly HashSet<string> used = new HashSet<string>();
	public readonly string url;

	/// <param name="goods">The exchange codes this server knows, each with the id of its good.</param>
	public GameServer(Dictionary<string, string> goods) {
		this.goods = goods;
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener.Prefixes.Add(url + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() {
		listener.Close();
	}

	void Serve() {
		while (true) {
			HttpListenerContext context;
			try {
				context = listener.GetContext();
			}
			catch (Exception) {
				return;
			}
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			if (context.Request.Url.AbsolutePath != "/games3/api") {
				context.Response.StatusCode = 404;
			}
			else {
				byte[] answer = Encoding.UTF8.GetBytes(Answer(context.Request.QueryString["func"], body));
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(answer, 0, answer.Length);
			}
			context.Response.Close();
		}
	}

	string Answer(string func, string body) {
		JsonData request;
		try {
			request = JsonMapper.ToObject(body);
		}
		catch (JsonException) {
			return Reply(1, "the request is no JSON object", null);
		}
		if (func == null || !fields.ContainsKey(func)) {
			return Reply(1, "unknown func " + func, null);
		}
		foreach (string field in fields[func]) {
			if (!request.ContainsKey(field) || request[field] == null) {
				return Reply(1, "missing " + field, null);
			}
		}
		if (func == "loginByDevNo") {
			if (request["devn"].ToString() == "") {
				return Reply(1, "no device number", null);
			}
			return Reply(0, "ok", new Hashtable { ["session"] = Guid.NewGuid().ToString("N") });
		}
		string code = request["code"].ToString();
		if (!goods.ContainsKey(code)) {
			return Reply(2, "unknown code", null);
		}
		if (!used.Add(code)) {
			return Reply(3, "code already used", null);
		}
		return Reply(0, "ok", new Hashtable { ["good_id"] = goods[code] });
	}

	static string Reply(int rc, string msg, Hashtable data) {
		return JsonMapper.ToJson(new Hashtable { ["rc"] = rc, ["msg"] = msg, ["data"] = data });
	}
}
