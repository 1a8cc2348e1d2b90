// Stand-in for RCC_CarControllerV3 of a vehicle physics package that no registry serves: only the
// nitro boost, which raises the car's speed for the frame's time.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;

    public void NOS_func()
    {
        speed += 20f * Time.deltaTime;
    }
}
