/// <summary>
/// A prop that the player buys in the store, such as the medkit.
/// </summary>
public class PropR {
	public int price;
	public int count;

	public PropR(int price, int count) {
		this.price = price;
		this.count = count;
	}

	public int getCount() {
		return count;
	}

	public void setCount(int count, bool bSave) {
		this.count = count;
	}
}

public class PropRManager {
	PropR medical = new PropR(50, 1);

	public PropR getMedical() {
		return medical;
	}
}
