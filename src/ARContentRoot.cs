/*
 * Keeps a single AR content root in the scene and makes it follow the object named WorldCenter
 * each frame with frame-rate-scaled smoothing. Awake and OnEnable both remove extra roots, Awake
 * then caches WorldCenter, and Update trims children and eases position and rotation toward it.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class ARContentRoot : MonoBehaviour
{
    GameObject WorldCenter;
    
    public float larp = 32;

    /// <summary>
    /// разрешить распределение событий
    /// </summary>
	public IEventDispatcher dispatcher { get; set; }
	/// <summary>
    /// при появлении аргументированной реальности, загрузить текущую точку отсчета
    /// </summary>
    void Awake()
    {
        CheckDublicates();
        WorldCenter = GameObject.Find("WorldCenter");
    }
    /// <summary>
    /// проверить AR также если они включены
    /// </summary>
	void OnEnable()
    {
        CheckDublicates();
    }
   
    void Update()
    {
        // Only one child is kept: while a second child exists, the one at index 0 is destroyed.
        if (transform.childCount > 1)
        {Destroy(transform.GetChild(0).gameObject);}
        
        // The step is deltaTime times larp, capped at 1; e.g. at 60 fps with larp 32 it is about
        // 0.53, so over half the remaining gap closes each frame.
        float calculatedLarp = Time.deltaTime * larp;
        
        if (calculatedLarp > 1) { calculatedLarp = 1; }
        
        if (calculatedLarp < 0) { calculatedLarp = 0.01f; }

        gameObject.transform.position =  Vector3.Lerp(gameObject.transform.position, WorldCenter.transform.position, calculatedLarp);
        gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, WorldCenter.transform.rotation, calculatedLarp);
    }

    void CheckDublicates()
    {
        // The first element found is kept and the rest destroyed, so the survivor follows the
        // order FindObjectsOfType returns.
        ARContentRoot[] contentRoot = FindObjectsOfType<ARContentRoot>();
        if(contentRoot.Length > 1)
        {
            for(int i = 1; i < contentRoot.Length;++i)
            {
                Destroy(contentRoot[i].gameObject);
            }
        }
    }
}
