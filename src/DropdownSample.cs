/*
 * Clicking wipes and saves all player preferences, then hides this object.
 */
using UnityEngine;

public class DropdownSample : MonoBehaviour
{
    public void OnButtonClick()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();

        transform.gameObject.SetActive(false);
    }
}
