using UnityEngine;

/// <summary>
/// Unity component with empty Start and Update.
/// </summary>
public class UpdateRecipeViewCommand : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
