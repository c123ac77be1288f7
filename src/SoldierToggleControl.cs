/*
 * Turns a single job off from UI callbacks. Each method switches its toggle off and then releases
 * the matching job through SoldierClass on the same GameObject; the stone toggle maps to mine 1
 * and the crystal toggle to mine 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoldierToggleControl : MonoBehaviour
{
    public Toggle StoneToggle, CrystalToggle, Defending1, Defending2, Defending3;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetStoneOff()
    {
        // Setting isOn first can raise this toggle's onValueChanged before SetMining1(false) runs.
        StoneToggle.isOn = false;
        GetComponent<SoldierClass>().SetMining1(false);
    }

    public void SetCrystalOff()
    {
        CrystalToggle.isOn = false;
        GetComponent<SoldierClass>().SetMining2(false);
    }

    public void SetDefending1Off()
    {
        Defending1.isOn = false;
        GetComponent<SoldierClass>().SetDefending1(false);
    }

    public void SetDefending2Off()
    {
        Defending2.isOn = false;
        GetComponent<SoldierClass>().SetDefending2(false);
    }

    public void SetDefending3Off()
    {
        Defending3.isOn = false;
        GetComponent<SoldierClass>().SetDefending3(false);
    }
}
