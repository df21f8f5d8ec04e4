/*
 * One static flag that outlasts scene loads; the tests set and reset it directly.
 */
using UnityEngine;

public class LevelHandlerScript : MonoBehaviour
{
    public static bool isRewardedVideoClicked;
}
