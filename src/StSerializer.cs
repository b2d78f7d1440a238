/*
 * Turns objects into bytes and back with the .NET BinaryFormatter; every type in the saved object
 * graph must be serializable, or Serialize throws.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public static class StSerializer
{
	public static byte[] SerializeObj(object obj)
	{
		using (var stream = new MemoryStream())
		{
			new BinaryFormatter().Serialize(stream, obj);
			return stream.ToArray();
		}
	}

	// No bytes (no save yet) give null.
	public static object DeserializeObj(byte[] bytes)
	{
		if (bytes == null)
		{
			return null;
		}

		using (var stream = new MemoryStream(bytes))
		{
			return new BinaryFormatter().Deserialize(stream);
		}
	}
}
