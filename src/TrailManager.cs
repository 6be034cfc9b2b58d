/*
 * Each left-click or touch start spawns swipeTrailPrefab ten units along the camera ray through
 * the pointer.
 */
using UnityEngine;

public class TrailManager : MonoBehaviour
{
    public GameObject swipeTrailPrefab;
    private Transform swipeObjInScene;

    void Start()

    {

    }

    void Update()

    {
        if (Input.GetMouseButtonDown(0))
        {
        Instantiate(swipeTrailPrefab, Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(10), Quaternion.identity);
        }

    }
}
