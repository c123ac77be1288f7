/*
 * Exercises the units on the board: selecting and lighting their spots, moving only to spots of
 * their own category, holding one job at a time, and removal at zero health.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnitTests : Play
{
    [Theory]
    [InlineData("Soldier1", "Rift1 Rift2 Rift3 Mine1 Mine2 Rest Soldier1Selection")]
    [InlineData("King", "LeadMine LeadBuild KingSelection")]
    [InlineData("Mage", "Build1 Build2 Build3 Heal Research MageSelection")]
    public void ClickingAUnitLightsItsSpotsAndASecondClickPutsThemOut(string unit, string lit)
    {
        Click(unit);
        // Each unit lights only the spots it may take, plus its own selection box, as a
        // space-separated list.
        Assert.Equal(lit, Lit());
        Assert.Same(Get(unit), Get<BoardManager>("Board").selected);

        Click(unit);
        Assert.Equal("", Lit());
        Assert.Null(Get<BoardManager>("Board").selected);
    }

    [Fact]
    public void ClickingASpotMovesTheSelectedUnitThereOnlyWhenTheSpotTakesItsCategory()
    {
        Vector3 start = Get("Soldier1").transform.position;
        // With nothing selected, clicking a spot moves no one.
        Click("Rift1");
        Assert.Equal(start, Get("Soldier1").transform.position);

        Move("Soldier1", "LeadMine");
        // LeadMine is not a soldier spot, so the soldier stays where it is and remains selected
        // for the next click.
        Assert.Equal(start, Get("Soldier1").transform.position);
        Assert.False(Get<SoldierClass>("Soldier1").isDefending1);

        Click("Rift1");
        Assert.Equal(At("Rift1", -0.1f), Get("Soldier1").transform.position);
        Assert.True(Get<SoldierClass>("Soldier1").isDefending1);
        Assert.Same(Get("Soldier1"), Get<CombatManager>("Spawner1").defender);
        Assert.Equal("Defended: True", TextOf("Spawner1Defended"));
        Assert.Equal("", Lit());
    }

    [Fact]
    public void ASoldierHoldsOneJobAtATimeAndTheToggleOffButtonsEndIt()
    {
        // Soldier2 takes mine slot 2, which matches its module number.
        Move("Soldier2", "Mine1");
        Assert.True(Get<MiningManager>("Mine1").isMined2);

        // Moving to a rift ends the mining job and frees the mine slot.
        Move("Soldier2", "Rift2");
        SoldierClass soldier = Get<SoldierClass>("Soldier2");
        Assert.False(soldier.isMining1);
        Assert.False(Get<MiningManager>("Mine1").isMined2);
        Assert.True(soldier.isDefending2);
        Assert.True(Get<CombatManager>("Spawner2").isDefended2);

        // The toggle is switched on first so the test can see SetDefending2Off switch it back off.
        soldier.isDefending2Toggle.isOn = true;
        Send("Soldier2", "SetDefending2Off");
        Assert.False(soldier.isDefending2Toggle.isOn);
        Assert.False(soldier.isDefending2);
        Assert.Equal("Defended: False", TextOf("Spawner2Defended"));

        Get<Stats>("Soldier2").health = 42;
        // The HP label catches up with the new health within one frame.
        Engine.Step();
        Assert.Equal("HP: 42", TextOf("Soldier2HP"));
    }

    [Fact]
    public void TheMageHoldsOneTaskAtATime()
    {
        Move("Mage", "Research");
        MagusClass mage = Get<MagusClass>("Mage");
        Assert.True(mage.isResearching);
        Assert.Equal(At("Research"), Get("Mage").transform.position);

        // The toggle is switched on first so the test can see the switch to curing turn it off.
        mage.isResearchingToggle.isOn = true;
        Send("Mage", "SetCuring", true);
        Assert.False(mage.isResearching);
        Assert.False(mage.isResearchingToggle.isOn);
        Assert.True(mage.isCuring);
        Assert.Equal(At("Heal"), Get("Mage").transform.position);

        Move("Mage", "Build2");
        Assert.False(mage.isCuring);
        // Build2 has the mage repair Spawner2, recorded in that rift's slot 1.
        Assert.True(Get<RepairManager>("Spawner2").isRepairing1);

        Send("Mage", "SetRepairing3", true);
        Assert.False(Get<RepairManager>("Spawner2").isRepairing1);
        // Switching to SetRepairing3 moves the repair from Spawner2 to Spawner3.
        Assert.True(Get<RepairManager>("Spawner3").isRepairing1);
    }

    [Fact]
    public void TheKingHoldsOneLeadRoleAtATime()
    {
        Move("King", "LeadMine");
        KingClass king = Get<KingClass>("King");
        Assert.True(king.isLeadingMining);
        Assert.Equal(At("LeadMine"), Get("King").transform.position);

        king.isLeadingMiningToggle.isOn = true;
        // The new lead role clears the old one, turns its toggle off, moves the king and lights
        // nothing.
        Move("King", "LeadBuild");
        Assert.False(king.isLeadingMining);
        Assert.False(king.isLeadingMiningToggle.isOn);
        Assert.True(king.isLeadingBuilding);
        Assert.Equal(At("LeadBuild"), Get("King").transform.position);
        Assert.Equal("", Lit());
    }

    [Theory]
    [InlineData("Soldier1")]
    [InlineData("Mage")]
    public void AUnitAtNoHealthIsRemoved(string unit)
    {
        Get<Stats>(unit).health = 0;
        // One frame after health reaches 0, the unit's object is gone.
        Engine.Step();
        Assert.Null(Get(unit));
    }
}
