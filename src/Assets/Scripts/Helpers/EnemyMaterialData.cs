/*
 * Component holding a serialized list of materials and a list of strings, with no behaviour of its
 * own.
 */
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class EnemyMaterialData : MonoBehaviour
{
	public List<Material> mats;

	public List<string> names;

	public EnemyMaterialData()
	{
	}
}
