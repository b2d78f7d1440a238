/// <summary>
/// A subclass of AssetBaseM that adds nothing of its own.
/// </summary>
public class AssetExhaust : AssetBaseM {

}
