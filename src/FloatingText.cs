using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The score text of the "Prefabs/Score" prefab: it rises and fades out, then destroys itself.
/// </summary>
public class FloatingText : MonoBehaviour
{
    private const float LIFETIME = 1.5f;
    private const float SPEED = 60f;

    [SerializeField]
    private Text text;
    private float time;

    public void SetText(string value)
    {
        text.text = value;
    }

    private void Update()
    {
        time += Time.deltaTime;
        transform.position += new Vector3(0f, SPEED * Time.deltaTime, 0f);
        Color color = text.color;
        color.a = 1f - time / LIFETIME;
        text.color = color;
        if (time >= LIFETIME)
        {
            Destroy(gameObject);
        }
    }
}
