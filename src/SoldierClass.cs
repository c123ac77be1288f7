/*
 * Assigns a soldier to one of nine jobs and mirrors that choice in the scene's manager components,
 * the UI toggles and the soldier's position; the jobs are two mines, three defense posts, resting
 * and three repair posts. Each setter writes the soldier's flag and the manager slot picked by
 * module. A true value also records the soldier where the manager has a field for it, calls the
 * other eight setters with false, turns the other eight toggles off and moves the soldier to the
 * job's marker. Every setter call ends by unselecting through PositionManager, and Update calls
 * Die once health from Stats reaches zero or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoldierClass : MonoBehaviour
{
    /// <summary>
    /// These are the job flags on the soldier itself; when they are changed through the setters, a
    /// true call leaves only that one of the nine set.
    /// </summary>
    public bool isDefending1, isDefending2, isDefending3, isResting;
    public int miningSkill;
    public bool isMining1, isMining2;
    public bool isRepairing1, isRepairing2, isRepairing3;
    /// <summary>
    /// These scene objects must carry the components the setters look up. spawner1 to spawner3 each
    /// need a CombatManager and a RepairManager, because defense post N and repair post N both go
    /// through spawnerN. mine1 and mine2 each need a MiningManager, and restingPlace needs a
    /// Resting component.
    /// </summary>
    public GameObject spawner1, spawner2, spawner3, restingPlace, mine1, mine2;
    public Text hpText;
    /// <summary>
    /// Picks which of the four per-manager slots this soldier writes: values 1 to 4 select slot 1
    /// to 4, so module 3 writes isMined3, isDefended3, isResting3 or isRepairing3. Any other value
    /// writes no slot, while the flag, toggles, position and manager references still change.
    /// </summary>
    public int module;
    /// <summary>
    /// Each setter leaves its own job's toggle as it is and, only when given true, turns off the
    /// other eight.
    /// </summary>
    public Toggle isDefending1Toggle, isDefending2Toggle, isDefending3Toggle, isRepairing1Toggle, isRepairing2Toggle, isRepairing3Toggle, isMining1Toggle, isMining2Toggle, isRestingToggle;

    // Start is called before the first frame update
    void Start()
    {
        // Overwrites these values on the Stats component of the same GameObject, replacing
        // whatever the inspector held; without a Stats component these lookups throw a
        // NullReferenceException.
        GetComponent<Stats>().health = 100;
        GetComponent<Stats>().healthMax = 100;
        GetComponent<Stats>().attackSkill = 10;
        GetComponent<Stats>().defenseSkill = 10;
        GetComponent<Stats>().weapon = 1;
        GetComponent<Stats>().magerySkill = 0;
        GetComponent<Stats>().miningSkill = 10;
        // Only the mining and defending flags are cleared; isResting and the repair flags keep
        // their inspector values, and no manager slot or toggle is touched here.
        isDefending1 = false;
        isDefending2 = false;
        isDefending3 = false;
        isMining1 = false;
        isMining2 = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshes the label every frame; for example, health 75 shows "HP: 75".
        hpText.text = "HP: " + GetComponent<Stats>().health.ToString();
        // Zero counts as dead, and negative health from overkill takes the same path.
        if (GetComponent<Stats>().health <= 0)
        {
            Die();
        }
    }

    void Die()
    {
        // The soldier leaves its job first, so no manager slot stays set for a dead soldier.
        SetMining1(false);
        SetMining2(false);
        SetDefending1(false);
        SetDefending2(false);
        SetDefending3(false);
        SetResting(false);
        SetRepairing1(false);
        SetRepairing2(false);
        SetRepairing3(false);
        // This runs after all nine setters, so each of them can still reach this object's
        // PositionManager; Unity removes the object after the current frame's updates.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Assigns or releases the job at mine1. With module 2 and true, for example, it sets isMined2
    /// on mine1's MiningManager and stores this object in soldierOne. It then clears the other
    /// eight jobs and their toggles and moves the soldier to Mining1Position. With false it only
    /// writes the flag and slot, then unselects.
    /// </summary>
    public void SetMining1(bool newValue)
    {
        isMining1 = newValue;
        // The else-if chain writes exactly one slot for module 1 to 4 and none otherwise; a false
        // call writes false into this module's slot on mine1 even when the soldier was not mining
        // there.
        if (module == 1)
        {
            mine1.GetComponent<MiningManager>().isMined1 = newValue;
        }
        else if (module == 2)
        {
            mine1.GetComponent<MiningManager>().isMined2 = newValue;
        }
        else if (module == 3)
        {
            mine1.GetComponent<MiningManager>().isMined3 = newValue;
        }
        else if (module == 4)
        {
            mine1.GetComponent<MiningManager>().isMined4 = newValue;
        }
        if (newValue == true)
        {
            // soldierOne is written only on true; a false call leaves whatever reference it
            // already holds.
            mine1.GetComponent<MiningManager>().soldierOne = this.gameObject;
        }
        if (newValue == true)
        {
            // These calls pass false, so none of them calls further setters. One true call
            // therefore makes eight nested setter calls and nine Unselect calls in all, counting
            // its own.
            SetMining2(false);
            this.SetDefending1(false);
            this.SetDefending2(false);
            this.SetDefending3(false);
            this.SetResting(false);
            this.SetRepairing1(false);
            this.SetRepairing2(false);
            this.SetRepairing3(false);
        }
        if (newValue == true)
        {
            // Unity's Toggle.isOn setter raises onValueChanged when the value changes, so any
            // handler attached to these toggles runs during this step.
            isDefending1Toggle.isOn = false;
            isDefending2Toggle.isOn = false;
            isDefending3Toggle.isOn = false;
            isMining2Toggle.isOn = false;
            isRestingToggle.isOn = false;
            isRepairing1Toggle.isOn = false;
            isRepairing2Toggle.isOn = false;
            isRepairing3Toggle.isOn = false;
        }
        if (newValue == true)
        {
            this.gameObject.transform.position = GetComponent<PositionManager>().Mining1Position.transform.position;
            // Translate works in local space by default, so this moves 0.1 along the soldier's own
            // negative z; an unrotated soldier on a marker at z = 0 ends at z = -0.1.
            this.gameObject.transform.Translate(0, 0, -0.1f);
        }
        // This runs for true and false alike, including every nested false call, so the soldier
        // ends unselected whichever path was taken.
        GetComponent<PositionManager>().isSelected = false;
        GetComponent<PositionManager>().Unselect();
    }

    /// <summary>
    /// This mirrors SetMining1 for mine2 and Mining2Position; mine2's MiningManager also stores the
    /// soldier in its own soldierOne field.
    /// </summary>
    public void SetMining2(bool newValue)
    {
        isMining2 = newValue;
        if (module == 1)
        {
            mine2.GetComponent<MiningManager>().isMined1 = newValue;
        }
        else if (module == 2)
        {
            mine2.GetComponent<MiningManager>().isMined2 = newValue;
        }
        else if (module == 3)
        {
            mine2.GetComponent<MiningManager>().isMined3 = newValue;
        }
        else if (module == 4)
        {
            mine2.GetComponent<MiningManager>().isMined4 = newValue;
        }
        if (newValue == true)
        {
            mine2.GetComponent<MiningManager>().soldierOne = this.gameObject;
        }
        if (newValue == true)
        {
            // Calling SetMining1(false) here does not loop back, because only a true value makes a
            // setter call the others.
            SetMining1(false);
            this.SetDefending1(false);
            this.SetDefending2(false);
            this.SetDefending3(false);
            this.SetResting(false);
            this.SetRepairing1(false);
            this.SetRepairing2(false);
            this.SetRepairing3(false);
        }
        if (newValue == true)
        {
            isDefending1Toggle.isOn = false;
            isDefending2Toggle.isOn = false;
            isDefending3Toggle.isOn = false;
            isMining1Toggle.isOn = false;
            isRestingToggle.isOn = false;
            isRepairing1Toggle.isOn = false;
            isRepairing2Toggle.isOn = false;
            isRepairing3Toggle.isOn = false;
        }
        if (newValue == true)
        {
            this.gameObject.transform.position = GetComponent<PositionManager>().Mining2Position.transform.position;
            this.gameObject.transform.Translate(0, 0, -0.1f);
        }
        GetComponent<PositionManager>().isSelected = false;
        GetComponent<PositionManager>().Unselect();
    }

    /// <summary>
    /// Assigns or releases defense post 1. The slot goes to isDefended1 to isDefended4 on
    /// spawner1's CombatManager according to module, and on true the soldier becomes that manager's
    /// defender and moves to Defending1Position.
    /// </summary>
    public void SetDefending1(bool newValue)
    {
        isDefending1 = newValue;
        if (module == 1)
        {
            spawner1.GetComponent<CombatManager>().isDefended1 = newValue;
        }
        else if (module == 2)
        {
            spawner1.GetComponent<CombatManager>().isDefended2 = newValue;
        }
        else if (module == 3)
        {
            spawner1.GetComponent<CombatManager>().isDefended3 = newValue;
        }
        else if (module == 4)
        {
            spawner1.GetComponent<CombatManager>().isDefended4 = newValue;
        }
        if (newValue == true)
        {
            // defender holds a single GameObject and is only overwritten on true, so it holds the
            // last soldier set true at this post.
            spawner1.GetComponent<CombatManager>().defender = this.gameObject;
        }
        if (newValue == true)
        {
            SetMining1(false);
            SetMining2(false);
            this.SetDefending2(false);
            this.SetDefending3(false);
            this.SetResting(false);
            this.SetRepairing1(false);
            this.SetRepairing2(false);
            this.SetRepairing3(false);
        }
        if (newValue == true)
        {
            isMining1Toggle.isOn = false;
            isDefending2Toggle.isOn = false;
            isDefending3Toggle.isOn = false;
            isMining2Toggle.isOn = false;
            isRestingToggle.isOn = false;
            isRepairing1Toggle.isOn = false;
            isRepairing2Toggle.isOn = false;
            isRepairing3Toggle.isOn = false;
        }
        if (newValue == true)
        {
            this.gameObject.transform.position = GetComponent<PositionManager>().Defending1Position.transform.position;
            this.gameObject.transform.Translate(0, 0, -0.1f);
        }
        GetComponent<PositionManager>().isSelected = false;
        GetComponent<PositionManager>().Unselect();
    }

    /// <summary>
    /// This is the same job switch for defense post 2, through spawner2 and Defending2Position.
    /// </summary>
    public void SetDefending2(bool newValue)
    {
        isDefending2 = newValue;
        if (module == 1)
        {
            spawner2.GetComponent<CombatManager>().isDefended1 = newValue;
        }
        else if (module == 2)
        {
            spawner2.GetComponent<CombatManager>().isDefended2 = newValue;
        }
        else if (module == 3)
        {
            spawner2.GetComponent<CombatManager>().isDefended3 = newValue;
        }
        else if (module == 4)
        {
            spawner2.GetComponent<CombatManager>().isDefended4 = newValue;
        }
        if (newValue == true)
        {
            // Here the toggles are switched off before the defender is stored and the other jobs
            // are cleared, so any toggle handler runs while the other job flags are still set.
            isDefending1Toggle.isOn = false;
            isMining1Toggle.isOn = false;
            isDefending3Toggle.isOn = false;
            isMining2Toggle.isOn = false;
            isRestingToggle.isOn = false;
            isRepairing1Toggle.isOn = false;
            isRepairing2Toggle.isOn = false;
            isRepairing3Toggle.isOn = false;
        }
        if (newValue == true)
        {
            spawner2.GetComponent<CombatManager>().defender = this.gameObject;
        }
        if (newValue == true)
        {
            SetMining1(false);
            this.SetDefending1(false);
            SetMining2(false);
            this.SetDefending3(false);
            this.SetResting(false);
            this.SetRepairing1(false);
            this.SetRepairing2(false);
            this.SetRepairing3(false);
        }
        if (newValue == true)
        {
            this.gameObject.transform.position = GetComponent<PositionManager>().Defending2Position.transform.position;
            this.gameObject.transform.Translate(0, 0, -0.1f);
        }
        GetComponent<PositionManager>().isSelected = false;
        GetComponent<PositionManager>().Unselect();
    }

    /// <summary>
    /// This is the same job switch for defense post 3, through spawner3 and Defending3Position.
    /// </summary>
    public void SetDefending3(bool newValue)
    {
        isDefending3 = newValue;
        if (module == 1)
        {
            spawner3.GetComponent<CombatManager>().isDefended1 = newValue;
        }
        else if (module == 2)
        {
            spawner3.GetComponent<CombatManager>().isDefended2 = newValue;
        }
        else if (module == 3)
        {
            spawner3.GetComponent<CombatManager>().isDefended3 = newValue;
        }
        else if (module == 4)
        {
            spawner3.GetComponent<CombatManager>().isDefended4 = newValue;
        }
        if (newValue == true)
        {
            spawner3.GetComponent<CombatManager>().defender = this.gameObject;
        }
        if (newValue == true)
        {
            SetMining1(false);
            this.SetDefending1(false);
            this.SetDefending2(false);
            SetMining2(false);
            this.SetResting(false);
            this.SetRepairing1(false);
            this.SetRepairing2(false);
            this.SetRepairing3(false);
        }
        if (newValue == true)
        {
            isDefending1Toggle.isOn = false;
            isDefending2Toggle.isOn = false;
            isMining1Toggle.isOn = false;
            isMining2Toggle.isOn = false;
            isRestingToggle.isOn = false;
            isRepairing1Toggle.isOn = false;
            isRepairing2Toggle.isOn = false;
            isRepairing3Toggle.isOn = false;
        }
        if (newValue == true)
        {
            this.gameObject.transform.position = GetComponent<PositionManager>().Defending3Position.transform.position;
            this.gameObject.transform.Translate(0, 0, -0.1f);
        }
        GetComponent<PositionManager>().isSelected = false;
        GetComponent<PositionManager>().Unselect();
    }

    /// <summary>
    /// Assigns or releases rest. The slot goes to isResting1 to isResting4 on restingPlace's
    /// Resting component, and on true restingUnit is set to this soldier before it moves to
    /// RestingPosition.
    /// </summary>
    public void SetResting(bool newValue)
    {
        isResting = newValue;
        if (module == 1)
        {
            restingPlace.GetComponent<Resting>().isResting1 = newValue;
        }
        else if (module == 2)
        {
            restingPlace.GetComponent<Resting>().isResting2 = newValue;
        }
        else if (module == 3)
        {
            restingPlace.GetComponent<Resting>().isResting3 = newValue;
        }
        else if (module == 4)
        {
            restingPlace.GetComponent<Resting>().isResting4 = newValue;
        }
        if (newValue == true)
        {
            restingPlace.GetComponent<Resting>().restingUnit = this.gameObject;
        }
        if (newValue == true)
        {
            SetMining1(false);
            this.SetDefending1(false);
            this.SetDefending2(false);
            this.SetDefending3(false);
            SetMining2(false);
            this.SetRepairing1(false);
            this.SetRepairing2(false);
            this.SetRepairing3(false);
        }
        if (newValue == true)
        {
            isDefending1Toggle.isOn = false;
            isDefending2Toggle.isOn = false;
            isDefending3Toggle.isOn = false;
            isMining2Toggle.isOn = false;
            isMining1Toggle.isOn = false;
            isRepairing1Toggle.isOn = false;
            isRepairing2Toggle.isOn = false;
            isRepairing3Toggle.isOn = false;
        }
        if (newValue == true)
        {
            this.gameObject.transform.position = GetComponent<PositionManager>().RestingPosition.transform.position;
            this.gameObject.transform.Translate(0, 0, -0.1f);
        }
        GetComponent<PositionManager>().isSelected = false;
        GetComponent<PositionManager>().Unselect();
    }

    /// <summary>
    /// The repair setters clear the other jobs and turn their toggles off, as the other setters do.
    /// </summary>
    public void SetRepairing1(bool newValue)
    {
        // Repair post 1 uses the RepairManager on spawner1, the same object that holds defense
        // post 1's CombatManager, and moves the soldier to Building1Position on true.
        isRepairing1 = newValue;
        if (module == 1)
        {
            spawner1.GetComponent<RepairManager>().isRepairing1 = newValue;
        }
        else if (module == 2)
        {
            spawner1.GetComponent<RepairManager>().isRepairing2 = newValue;
        }
        else if (module == 3)
        {
            spawner1.GetComponent<RepairManager>().isRepairing3 = newValue;
        }
        else if (module == 4)
        {
            spawner1.GetComponent<RepairManager>().isRepairing4 = newValue;
        }
        // Unlike the mining, defending and resting setters, this stores no reference to the
        // soldier on the RepairManager; only the module slot records it.
        if (newValue == true)
        {
            SetMining1(false);
            this.SetDefending1(false);
            this.SetDefending2(false);
            this.SetDefending3(false);
            this.SetResting(false);
            SetMining2(false);
            this.SetRepairing2(false);
            this.SetRepairing3(false);
        }
        if (newValue == true)
        {
            isDefending1Toggle.isOn = false;
            isDefending2Toggle.isOn = false;
            isDefending3Toggle.isOn = false;
            isMining1Toggle.isOn = false;
            isMining2Toggle.isOn = false;
            isRestingToggle.isOn = false;
            isRepairing2Toggle.isOn = false;
            isRepairing3Toggle.isOn = false;
        }
        if (newValue == true)
        {
            this.gameObject.transform.position = GetComponent<PositionManager>().Building1Position.transform.position;
            this.gameObject.transform.Translate(0, 0, -0.1f);
        }
        GetComponent<PositionManager>().isSelected = false;
        GetComponent<PositionManager>().Unselect();
    }

    /// <summary>
    /// Repair post 2 goes through spawner2's RepairManager and Building2Position.
    /// </summary>
    public void SetRepairing2(bool newValue)
    {
        isRepairing2 = newValue;
        if (module == 1)
        {
            spawner2.GetComponent<RepairManager>().isRepairing1 = newValue;
        }
        else if (module == 2)
        {
            spawner2.GetComponent<RepairManager>().isRepairing2 = newValue;
        }
        else if (module == 3)
        {
            spawner2.GetComponent<RepairManager>().isRepairing3 = newValue;
        }
        else if (module == 4)
        {
            spawner2.GetComponent<RepairManager>().isRepairing4 = newValue;
        }
        if (newValue == true)
        {
            SetMining1(false);
            this.SetDefending1(false);
            this.SetDefending2(false);
            this.SetDefending3(false);
            this.SetResting(false);
            this.SetRepairing1(false);
            SetMining2(false);
            this.SetRepairing3(false);
        }
        if (newValue == true)
        {
            isDefending1Toggle.isOn = false;
            isDefending2Toggle.isOn = false;
            isDefending3Toggle.isOn = false;
            isMining1Toggle.isOn = false;
            isMining2Toggle.isOn = false;
            isRestingToggle.isOn = false;
            isRepairing1Toggle.isOn = false;
            isRepairing3Toggle.isOn = false;
        }
        if (newValue == true)
        {
            this.gameObject.transform.position = GetComponent<PositionManager>().Building2Position.transform.position;
            this.gameObject.transform.Translate(0, 0, -0.1f);
        }
        GetComponent<PositionManager>().isSelected = false;
        GetComponent<PositionManager>().Unselect();
    }

    /// <summary>
    /// Repair post 3 goes through spawner3's RepairManager and Building3Position.
    /// </summary>
    public void SetRepairing3(bool newValue)
    {
        isRepairing3 = newValue;
        if (module == 1)
        {
            spawner3.GetComponent<RepairManager>().isRepairing1 = newValue;
        }
        else if (module == 2)
        {
            spawner3.GetComponent<RepairManager>().isRepairing2 = newValue;
        }
        else if (module == 3)
        {
            spawner3.GetComponent<RepairManager>().isRepairing3 = newValue;
        }
        else if (module == 4)
        {
            spawner3.GetComponent<RepairManager>().isRepairing4 = newValue;
        }
        if (newValue == true)
        {
            SetMining1(false);
            this.SetDefending1(false);
            this.SetDefending2(false);
            this.SetDefending3(false);
            this.SetResting(false);
            this.SetRepairing1(false);
            this.SetRepairing2(false);
            SetMining2(false);
        }
        if (newValue == true)
        {
            isDefending1Toggle.isOn = false;
            isDefending2Toggle.isOn = false;
            isDefending3Toggle.isOn = false;
            isMining1Toggle.isOn = false;
            isMining2Toggle.isOn = false;
            isRestingToggle.isOn = false;
            isRepairing1Toggle.isOn = false;
            isRepairing2Toggle.isOn = false;
        }
        if (newValue == true)
        {
            this.gameObject.transform.position = GetComponent<PositionManager>().Building3Position.transform.position;
            this.gameObject.transform.Translate(0, 0, -0.1f);
        }
        GetComponent<PositionManager>().isSelected = false;
        GetComponent<PositionManager>().Unselect();
    }
}
