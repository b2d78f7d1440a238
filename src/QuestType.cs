/// <summary>
/// Two quest kinds, normal (0) and police (1).
/// </summary>
public enum QuestType
{
	normal,
	police
}
