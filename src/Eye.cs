/*
 * Moves a UI element among four corner positions and a computed center at random intervals, easing
 * it each frame, and records the mouse position in world space while the left button is held.
 * Start derives the center once from the corner fields, so they must be set before it runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Eye : MonoBehaviour
{
    public Vector2 StartPos = Vector2.zero;

    public Vector2 RUPos = Vector2.zero;

    public Vector2 LUPos = Vector2.zero;

    public Vector2 RDPos = Vector2.zero;

    public Vector2 LDPos = Vector2.zero;

    public Vector2 center;


    public Vector3 MousePos = Vector3.zero;

    public Canvas canvas;

    public float larp = 0.1f;
    public float timeWait;
    public float MaxPause = 5;

    void Start()
    {
        // Center x averages the two upper corners and y averages the right upper and lower ones;
        // e.g. RU (10,10), LU (-10,10), RD (10,-10) give (0,0).
        center = new Vector2((RUPos.x + LUPos.x) * 0.5f, (RUPos.y + RDPos.y) * 0.5f);
    }

    void Update()
    {
        float calculatedLarp = Time.deltaTime * larp;
        if (calculatedLarp > 1) { calculatedLarp = 1; }
        if (calculatedLarp < 0) { calculatedLarp = 0.01f; }
        timeWait += Time.deltaTime;
        if (timeWait > MaxPause)
        {
            timeWait = 0;
            // Each roll is independent and later ones overwrite earlier ones, so LDPos wins
            // whenever its 0.4 roll passes, and nothing jumps if all five fail.
            if (Random.value < 0.2f)
            {
                GetComponent<RectTransform>().localPosition = center;
            }
            if (Random.value < 0.2f)
            {
                GetComponent<RectTransform>().localPosition = LUPos;
            }
            if (Random.value < 0.2f)
            {
                GetComponent<RectTransform>().localPosition = RUPos;
            }
            if (Random.value < 0.4f)
            {
                GetComponent<RectTransform>().localPosition = RDPos;
            }
            if (Random.value < 0.4f)
            {
                GetComponent<RectTransform>().localPosition = LDPos;
            }
        }
        // The easing target is always LDPos, so after any jump the element drifts back toward that
        // position.
        GetComponent<RectTransform>().localPosition = Vector3.Lerp(GetComponent<RectTransform>().localPosition, LDPos, calculatedLarp);
        if (Input.GetMouseButton(0))
        {
            Vector2 localPos;
            // Converts the screen point into the canvas rectangle's local space, then into world
            // space through the canvas transform.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out localPos);
            MousePos = canvas.transform.TransformPoint(localPos);
        }
    }
}
