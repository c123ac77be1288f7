using UnityEngine;

/// <summary>
/// The values are set in Start and only isMiningStone is changed later, through SetMiningStone.
/// </summary>
public class UnitManager : MonoBehaviour
{
    public int healthP, manaP, fadigueP, miningSkill;
    public bool isMiningStone;

    // Start is called before the first frame update
    void Start()
    {
        // healthP starts at 100, which matches the starting health that SoldierClass gives to
        // Stats.
        healthP = 100;
        manaP = 0;
        fadigueP = 0;
        miningSkill = 10;
        isMiningStone = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetMiningStone(bool newValue)
    {
        isMiningStone = newValue;
    }
}
