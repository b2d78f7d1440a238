// A catalogue entry with a price; 0 is free.
public class AssetBaseM : AssetMainM {
	public int price;
}
