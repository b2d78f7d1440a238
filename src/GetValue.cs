/*
 * Reads named values from a SerializationInfo into fields passed by reference, for types that
 * deserialize themselves; each typed helper forwards to MyGetObject with its field's type.
 */
using System.Runtime.Serialization;

public static class GetValue
{
	public static void MyGetBool(SerializationInfo info, ref bool field, string name)
	{
		MyGetObject(info, ref field, name);
	}

	public static void MyGetInt(SerializationInfo info, ref int field, string name)
	{
		MyGetObject(info, ref field, name);
	}

	public static void MyGetLong(SerializationInfo info, ref long field, string name)
	{
		MyGetObject(info, ref field, name);
	}

	public static void MyGetByte(SerializationInfo info, ref byte field, string name)
	{
		MyGetObject(info, ref field, name);
	}

	public static void MyGetString(SerializationInfo info, ref string field, string name)
	{
		MyGetObject(info, ref field, name);
	}

	// Older saves lack newer names: the field keeps its value then.
	public static void MyGetObject<T>(SerializationInfo info, ref T field, string name)
	{
		// SerializationInfo.GetValue throws for a name that is absent, so the entries are searched
		// for it first.
		foreach (SerializationEntry entry in info)
		{
			if (entry.Name == name)
			{
				// A stored value of another type is converted to T by the info's converter, and a
				// conversion that fails throws.
				field = (T)info.GetValue(name, typeof(T));
				return;
			}
		}
	}
}
