/// <summary>
/// Two comparison conditions, Equal (0) and Less (1).
/// </summary>
public enum QualityCondition
{
	Equal,
	Less
}
