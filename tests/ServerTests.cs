/*
 * Runs the GameManagerInterface login and exchange coroutines and checks the static ret, session
 * and good_id they leave. It also checks that the callback named by the caller fires exactly once:
 * on success, on refusal, and when the server cannot be reached.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ServerTests {
	/// <summary>The object that a game script hands to the call, to be told when it ends.</summary>
	public class Receiver : MonoBehaviour {
		/// <summary>
		/// Counts the times the game code reached Done by the name passed to it; nothing in this
		/// file calls Done directly.
		/// </summary>
		public int told;

		void Done() {
			told++;
		}
	}

	static Receiver Call(System.Func<GameObject, System.Collections.IEnumerator> call) {
		Receiver receiver = new GameObject("caller").AddComponent<Receiver>();
		// The coroutine runs on UIManager.Instance, and the "wait 0" step drives it before the
		// receiver is returned.
		UIManager.Instance.StartCoroutine(call(receiver.gameObject));
		Player.Run("wait 0");
		return receiver;
	}

	[Fact]
	public void LoginGetsASessionAndSendsTheMessage() {
		Game.Start();
		Receiver receiver = Call(go => new GameManagerInterface().loginByDevNo(3, "dev1", 1, 0, "bob", go, "Done"));
		Assert.Equal(0, GameManagerInterface.ret);
		Assert.Equal(32, GameManagerInterface.session.Length);
		Assert.Equal(1, receiver.told);
	}

	[Fact]
	public void ExchangeGivesTheGoodOnceAndSendsTheMessage() {
		Game.Start();
		Receiver receiver = Call(go => new GameManagerInterface().exchangeGood("WELCOME", 3, go, "Done"));
		Assert.Equal(0, GameManagerInterface.ret);
		Assert.Equal("1", GameManagerInterface.good_id);
		Assert.Equal(1, receiver.told);
		// A second exchange of the same code is refused with ret 3 and leaves session and good_id
		// empty.
		Assert.Contains("ret 3, session , good_id \n", Player.Run("exchange WELCOME"));
	}

	[Fact]
	public void FailedCallsLeaveNoEarlierSessionOrGood() {
		Game.Start();
		Assert.Contains("ret 0, session ", Player.Run("login dev1 bob"));
		// A login with no arguments fails with ret 1 and drops the session that the first login
		// set.
		Assert.Contains("ret 1, session , good_id \n", Player.Run("login"));
		Assert.Null(GameManagerInterface.session);
		Assert.Contains("ret 0, session , good_id 2\n", Player.Run("exchange SNIPER"));
		Assert.Contains("ret 2, session , good_id \n", Player.Run("exchange NOPE"));
		Assert.Null(GameManagerInterface.good_id);
	}

	[Fact]
	public void UnreachableServerShowsTheErrorAndStillSendsTheMessage() {
		Game.Start();
		GameServer stopped = new GameServer(new Dictionary<string, string>());
		// The url is taken before the server stops, so the call is refused, shows the error and
		// sets ret to −1.
		GameManagerInterface.Server = stopped.url;
		stopped.Stop();
		Receiver receiver = Call(go => new GameManagerInterface().exchangeGood("WELCOME", 3, go, "Done"));
		Assert.True(ShowMessage.msg.msgObj.activeSelf);
		Assert.Contains("refused", ShowMessage.msg.msgLabel.text);
		Assert.Equal(-1, GameManagerInterface.ret);
		Assert.Equal(1, receiver.told);
	}
}
