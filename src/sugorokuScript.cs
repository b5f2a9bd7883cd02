/*
 * Loads the scene whose name is given to SelectScene, replacing the current one.
 */
using UnityEngine;
using UnityEngine.UI;

public class sugorokuScript : MonoBehaviour
{

    public void SelectScene(string buttonName)
    {
        Application.LoadLevel(buttonName);
    }
}
