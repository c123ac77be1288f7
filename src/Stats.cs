using UnityEngine;

/// <summary>
/// This is the plain stat holder that SoldierClass sets up in its own Start.
/// </summary>
public class Stats : MonoBehaviour
{
    public int health, attackSkill, defenseSkill, weapon, magerySkill, miningSkill, healthMax, leadership;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This Die destroys the object directly; the health check and removal in SoldierClass do not
    /// call it.
    /// </summary>
    public void Die()
    {
        Destroy(this.gameObject);
    }
}
