using LitJson;

/// <summary>
/// A game-server answer: rc (0 is success), msg and data.
/// </summary>
public class RMD {
	int rc = -1;
	string msg;
	JsonData data;

	public void setRc(int rc) {
		this.rc = rc;
	}

	public void setMsg(string msg) {
		this.msg = msg;
	}

	public void setData(JsonData data) {
		this.data = data;
	}

	public int getRc() {
		return rc;
	}

	public JsonData getData() {
		return data;
	}
}
