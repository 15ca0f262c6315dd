/*
 * Button handler that toggles the assigned object's active state on each call.
 */
using UnityEngine;

public class ui_spawn_menu : MonoBehaviour
{

    //у этого GameObject
    public GameObject hideable;

    public void hide() {
        hideable.SetActive(!hideable.activeSelf);
    }

}
