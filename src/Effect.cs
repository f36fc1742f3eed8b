/*
 * A serializable effect record. Its number is matched against a marker's position in the opened
 * list.
 */
using UnityEngine;

[System.Serializable]
public class Effect
{
	public Effect()
	{        

	}
	public int id;
	public int version;
	public int number;
	public string name;
}
