/*
 * Quits the app on the frame Escape goes down; Unity reports Android's Back button as Escape.
 */
using UnityEngine;

public class NativeAndroidBack : MonoBehaviour
{
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
