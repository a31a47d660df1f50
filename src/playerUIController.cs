using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: an ammo label and a selection marker for each weapon, in fireManager.WeaponType order.
/// </summary>
public class playerUIController : MonoBehaviour
{
    public const int WeaponTypeTotal = 3;

    public enum WeaponIconType
    {
        Gun,
        Grenade,
        Flame
    }

    public Text[] ammoLabels;
    public GameObject[] selectionMarkers;

    public void refreshWeaponSelection(int ix)
    {
        for (int i = 0; i < selectionMarkers.Length; i++)
        {
            selectionMarkers[i].SetActive(i == ix);
        }
    }

    public void refreshAmmoCounts(ref int[] counts)
    {
        for (int i = 0; i < counts.Length; i++)
        {
            // -1 is infinite ammo.
            ammoLabels[i].text = counts[i] == -1 ? "∞" : counts[i].ToString();
        }
    }
}
