/*
 * Both Unity callbacks are empty, so attaching this component changes nothing at runtime.
 */
using UnityEngine;

public class AdjustScrollView : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

    }
}
