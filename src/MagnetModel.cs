/*
 * Persists one static flag, MagnetActive, in PlayerPrefs as 1 or 0. Instances carry no state.
 * Loading overrides the default true only when the key exists, and saving ignores its argument and
 * writes the static value.
 */
using UnityEngine;

public class MagnetModel
{
    public static bool MagnetActive = true;
    public MagnetModel()
    {

    }

    public static MagnetModel LoadMagnetModel()
    {
        MagnetModel nextModel = new MagnetModel();
        if (PlayerPrefs.HasKey("Zalvolio_MagnetActive"))
        {
            MagnetActive = PlayerPrefs.GetInt("Zalvolio_MagnetActive") == 1 ? true : false;
        }

        return nextModel;
    }

    public static void SaveLoadModel(MagnetModel nextModel)
    {
        PlayerPrefs.SetInt("Zalvolio_MagnetActive", MagnetActive ? 1 : 0);
    }
}
