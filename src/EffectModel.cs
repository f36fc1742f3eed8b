/*
 * Pairs a marker number with an asset id, both set once in the constructor.
 */
using UnityEngine;

public class EffectModel
{
    public int vumarkNumber;
	public int assetID;
	public EffectModel(int vumarkNumber, int assetID)
	{ 
        this.vumarkNumber = vumarkNumber;
        this.assetID = assetID;
	}
}
