using UnityEngine;

// Builds a car: parts[type] is the id of the dbParts part (type 1 the wheels), paints[i] the colour of paintRenderers[i] (0 the body).
public class BuilderAll : MonoBehaviour
{
	public byte[] parts;
	public Color[] paints;
	// Mount points, each for the part type of the same index in pointTypes (e.g. four wheel points of type 1).
	public Transform[] points;
	public byte[] pointTypes;
	public Renderer[] paintRenderers;
	GameObject[] built;

	public void BuildData(BuilderData data)
	{
		ArrayEx.Set<byte>(ref parts, 1, data.wheel, true);
		ArrayEx.Set<Color>(ref paints, 0, data.paint, true);
	}

	public void BuildAll()
	{
		for (int i = 0; i < parts.Length; i++)
		{
			BuildPart(i, parts[i]);
		}

		for (int i = 0; i < paints.Length; i++)
		{
			BuildPaint(i, paints[i]);
		}
	}

	// Replaces what is mounted on the points of this type.
	public void BuildPart(int type, byte id)
	{
		var part = Singleton<MnAssets>.ins.dbParts.GetByID((byte)type, id);

		if (part == null)
		{
			return;
		}

		if (built == null)
		{
			built = new GameObject[points.Length];
		}

		for (int i = 0; i < points.Length; i++)
		{
			if (pointTypes[i] == type)
			{
				if (built[i])
				{
					Destroy(built[i]);
				}

				built[i] = Instantiate(part.gameObject);
				built[i].transform.SetParent(points[i]);
				built[i].transform.Reset();
			}
		}
	}

	public void BuildPaint(int index, Color color)
	{
		paintRenderers[index].material.color = color;
	}
}
