/*
 * Sends two JSON POST requests to the game server as Unity coroutines: a device-number login and a
 * goods exchange by code. Each request first resets its result fields and then posts a UTF-8 JSON
 * body. The reply goes through getRMD, which stores the parsed reply in the shared static rmd and
 * sets ret from its rc; on rc 0 the session or good_id is copied out. The caller's GameObject is
 * then notified by SendMessage so it can read these static fields.
 */
using System;
using UnityEngine;
using System.Text;
using System.Collections;
using LitJson;

public class GameManagerInterface {
	// The game server's base address; both calls build their URL from it.
	public static string Server = "http://api.example:8080";

	public static string session = null;
	public static string good_id = null;
	public static ArrayList usersArray = new ArrayList();
	public static ArrayList rankUsersArray = new ArrayList();
	/// <summary>
	/// Stays -1 after a reset until a reply is parsed, so a network error leaves it -1.
	/// </summary>
	public static int ret = -1;
	public static RMD rmd = null;

	public GameManagerInterface() {
	}

	void Reset() {
		ret = -1;
		good_id = null;
	}

	void Reset2() {
		ret = -1;
		session = null;
	}

	public IEnumerator loginByDevNo(int gid, string devn, int init, int himg, string name, GameObject go, string method) {
		Debug.Log("devn:" + devn);
		this.Reset2();
		Hashtable postJson = new Hashtable();
		postJson["gid"] = string.Empty + gid;
		postJson["devn"] = devn;
		postJson["jdtm"] = "2014-10-20 10:30:30";
		postJson["init"] = string.Empty + init;
		postJson["himg"] = string.Empty + himg;
		postJson["name"] = name;
		postJson["data"] = U3dCallAndroid.deviceData;
		string postData = LitJson.JsonMapper.ToJson(postJson);
		byte[] buffer = System.Text.Encoding.UTF8.GetBytes(postData);
		WWW unity_www = new WWW(Server + "/games3/api?func=loginByDevNo", buffer);
		yield return unity_www;
		if (unity_www.error != null) {
			Debug.Log(unity_www.error);
		} else {
			this.loginByDevNoRet(unity_www.text);
		}
		// Runs even after a network error, so the receiver must check ret rather than assume
		// success.
		if (go != null && method != null) {
			go.SendMessage(method);
		}
	}

	void loginByDevNoRet(string postRet) {
		ret = this.getRMD(postRet).getRc();
		if (ret == 0) {
			// rmd is the static object that getRMD filled on the line above.
			session = rmd.getData()["session"].ToString();
		}
	}

	public IEnumerator exchangeGood(string code, long gid, GameObject go, string method) {
		bool hook;
		for (hook = false; !hook;) {
				this.Reset();
				Hashtable postJson = new Hashtable();
				postJson["code"] = code;
				postJson["gid"] = string.Empty + gid;
				string postData = LitJson.JsonMapper.ToJson(postJson);
				byte[] buffer = System.Text.Encoding.UTF8.GetBytes(postData);
			WWW unity_www = new WWW(Server + "/games3/api?func=exchangeGood_NS", buffer);
				yield return unity_www;
				if (unity_www.error != null) {
					Debug.Log(unity_www.error);
					ShowMessage.msg.showMsg(unity_www.error);
				} else {
					this.exchangeGoodRet(unity_www.text);
				}
				// Unlike login, go and method are not null-checked here, so both must be non-null.
				go.SendMessage(method);
				// Ends the coroutine after one pass.
				yield break;
		}
	}

	void exchangeGoodRet(string postRet) {
		ret = this.getRMD(postRet).getRc();
		if (ret == 0) {
			good_id = rmd.getData()["good_id"].ToString();
		}
	}

	/// <summary>
	/// Exceptions are swallowed, so a malformed reply returns a partly filled RMD instead of
	/// throwing.
	/// </summary>
	RMD getRMD(string postRet) {
		rmd = new RMD();
		try {
			JsonData json = LitJson.JsonMapper.ToObject(postRet);
			rmd.setRc(int.Parse(json["rc"].ToString()));
			rmd.setMsg(json["msg"].ToString());
			rmd.setData(json["data"]);
		} catch (Exception) {
		}
		return rmd;
	}
}
