/*
 * Exposes a static AttackDamage integer that is shared by all instances and persists across scene
 * loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerSelection : MonoBehaviour
{
    public static int AttackDamage;
}
