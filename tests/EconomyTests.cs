/*
 * Checks the once-a-second economy: mining income with and without the king's lead, rift repair by
 * the mage, healing by resting and by the mage, and research that spends crystals until the level
 * is won.
 */
using UnityEngine;
using Xunit;

public class EconomyTests : Play
{
    /// <summary>
    /// The count is read again on every use, because it changes each second.
    /// </summary>
    static int Crystals => Get<ResourceManager>("Resources").crystal;

    [Fact]
    public void ASoldierInAMineAddsItsSkillEachSecondPlusTheKingsLeadershipWhileHeLeadsMining()
    {
        Move("Soldier1", "Mine1");
        Engine.Run(1);
        Assert.Equal(10, Crystals);
        Assert.Equal("Crystal: 10", TextOf("CrystalText"));

        Move("King", "LeadMine");
        int before = Crystals;
        Engine.Run(1);
        // While the king leads mining he adds 3 to the soldier's 10 each second, giving 13.
        Assert.Equal(before + 13, Crystals);

        Move("King", "LeadBuild");
        before = Crystals;
        Engine.Run(1);
        Assert.Equal(before + 10, Crystals);
        Assert.Equal("Crystal: " + Crystals, TextOf("CrystalText"));
        Assert.Equal("Stone: 0", TextOf("StoneText"));

        Get<Stats>("Soldier1").health = 0;
        // Once the soldier dies, the mine frees slot 1 and income stops.
        Engine.Step();
        Assert.False(Get<MiningManager>("Mine1").isMined1);
        before = Crystals;
        Engine.Run(1);
        Assert.Equal(before, Crystals);
    }

    [Fact]
    public void AMageOnABuildSpotRepairsItsRiftUpToItsMaximumFasterWhileTheKingLeadsBuilding()
    {
        Stats rift = Get<Stats>("Spawner1");
        rift.health = 15;
        Engine.Run(1);
        // With no mage on a build spot the rift gains nothing.
        Assert.Equal(15, rift.health);

        Move("Mage", "Build1");
        Engine.Run(1);
        Assert.Equal(16, rift.health);
        Assert.Equal("HP: 16", TextOf("Spawner1HP"));

        Move("King", "LeadBuild");
        Engine.Run(1);
        // The king leading building raises repair from 1 to 2 per second.
        Assert.Equal(18, rift.health);

        rift.health = 19;
        Engine.Run(2);
        // Repair stops at the rift's maximum of 20, so 19 plus two seconds gives 20.
        Assert.Equal(20, rift.health);
    }

    [Fact]
    public void ARestingSoldierHealsOneASecondOrTheMagesMageryWhileTheMageCuresNeverAboveItsMaximum()
    {
        Move("Soldier1", "Rest");
        Stats soldier = Get<Stats>("Soldier1");
        soldier.health = 50;
        Engine.Run(1);
        Assert.Equal(51, soldier.health);

        Move("Mage", "Heal");
        Engine.Run(1);
        // While the mage cures, a resting soldier gains 10 a second instead of 1, so 51 becomes
        // 61.
        Assert.Equal(61, soldier.health);

        soldier.health = 95;
        Engine.Run(1);
        // Healing is capped at 100, so 95 plus 10 gives 100.
        Assert.Equal(100, soldier.health);
    }

    [Theory]
    [InlineData(false, 3)]
    [InlineData(true, 7)]
    public void TheResearchingMageSpendsCrystalsAndFullResearchWinsTheLevel(bool tutorial, int victoryLevel)
    {
        Build(tutorial);
        Get<ResourceManager>("Resources").crystal = 1000;
        Move("Mage", "Research");
        Engine.Run(10);
        // Ten seconds buy six payments of 25 and bring research to 30%, with no victory load yet.
        Assert.Equal(1000 - 6 * 25, Crystals);
        Assert.Equal("Research: 30%", TextOf("ResearchText"));
        Assert.Equal(-1, Application.loadedLevel);

        Engine.Run(14);
        // After 24 seconds in all, 500 crystals, or twenty payments, have been spent. The victory
        // level is 7 in the tutorial and 3 otherwise.
        Assert.Equal(victoryLevel, Application.loadedLevel);
        Assert.Equal(500, Crystals);
    }

    [Fact]
    public void ResearchNeedsMoreThan25Crystals()
    {
        Get<ResourceManager>("Resources").crystal = 51;
        Move("Mage", "Research");
        Engine.Run(10);
        // The 51 crystals allow two payments, 51 to 26 to 1, and the display reads 10%.
        Assert.Equal(1, Crystals);
        Assert.Equal("Research: 10%", TextOf("ResearchText"));

        Get<ResourceManager>("Resources").crystal = 25;
        Engine.Run(3);
        // With exactly 25 crystals nothing is paid and research stays at 10%.
        Assert.Equal(25, Crystals);
        Assert.Equal("Research: 10%", TextOf("ResearchText"));
    }
}
