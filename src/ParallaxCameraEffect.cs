/*
 * Applies each movement reported by the swipe component and by every CameraHop to the layers,
 * scaled by velocityMultiplier and by one more than each layer's index.
 */
using UnityEngine;

[RequireComponent(typeof(MainMenuCameraSwipe))]
public class ParallaxCameraEffect : MonoBehaviour
{
    [SerializeField]
    private MainMenuCameraSwipe cameraSwipe;

    [SerializeField]
    private CameraHop[] cameraHops;

    [SerializeField]
    private GameObject[] layers;

    [SerializeField]
    private float velocityMultiplier;

    // Use this for initialization
    void Awake ()
    {
        cameraSwipe.onCameraSwipe += MoveParallax;

        foreach (var hop in cameraHops)
        {
            hop.OnCameraHopping += MoveParallax;
        }
	}

    private void MoveParallax(Vector3 velocity)
    {
        for (int i = 0; i < layers.Length; i++)
        {
            // With velocityMultiplier 0.1 and a velocity of (1, 0, 0), layer 0 moves 0.1 and layer
            // 2 moves 0.3.
            layers[i].transform.position += velocity * velocityMultiplier * (i + 1);
        }
    }

}
