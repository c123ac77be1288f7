/*
 * Drives the combat of the built level through simulated time. It covers when enemies spawn, how a
 * defended rift trades hits with its soldier, and how an undefended rift wears down and ends the
 * level. It also checks the damage formulas of the unit and enemy classes by direct calls.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CombatTests : Play
{
    [Fact]
    public void TheFirstEnemyComesAtTenSecondsAndTheNextOnlyOnceTheLastIsGoneAfterTheWavesWait()
    {
        // 8.8 seconds is short of the first spawn at 10 seconds, so no clone exists yet and the
        // wave label is still empty.
        Engine.Run(8.8f);
        Assert.Null(Get("Enemy(Clone)"));
        Assert.Equal("", TextOf("Spawner1Wave"));

        GameObject first = AwaitEnemy("Spawner1", 1.2f);
        Assert.True(first != null);
        Assert.Equal(Get("Spawner1").transform.position, first.transform.position);
        Assert.Equal(3, Object.FindObjectsOfType<EnemyClass>().Length);
        Assert.Equal("Wave: Calm", TextOf("Spawner1Wave"));

        // Ten more seconds pass with the same enemy in place, so an enemy that is still standing
        // is not replaced.
        Engine.Run(10);
        Assert.Same(first, Get<CombatManager>("Spawner1").enemy);
        Object.Destroy(first);
        Engine.Step();
        // A destroyed Unity object equals null through Unity's == overload but is not a C# null
        // reference, so the test uses == null and not Assert.Null.
        Assert.True(Get<CombatManager>("Spawner1").enemy == null);

        // The next spawn was due at 18 s, while the first enemy stood, so a new wait was drawn then:
        // a calm wave's, 35 to 74 seconds.
        Engine.Run(32);
        // About 52 seconds have passed. The next enemy comes between 18 + 35 = 53 and 18 + 74 = 92
        // seconds, and waiting up to 41 seconds more reaches about 93 seconds, which covers the
        // latest case.
        Assert.True(Get<CombatManager>("Spawner1").enemy == null);
        Assert.True(AwaitEnemy("Spawner1", 41) != null);
    }

    [Fact]
    public void InTheTutorialNoEnemyComesBeforeStepThree()
    {
        Build(tutorial: true);
        // Twenty seconds pass the usual spawn time with no enemy. Moving a soldier to a mine then
        // takes the tutorial from step 1 to step 3.
        Engine.Run(20);
        Assert.Null(Get("Enemy(Clone)"));

        Move("Soldier1", "Mine1");
        Assert.Equal(3, Get<TutorialManager>("Tutorial").tutoStep);
        Assert.True(AwaitEnemy("Spawner1", 1) != null);
    }

    [Fact]
    public void ADefendedRiftFightsWithRetaliationAndAKilledEnemyIsRemoved()
    {
        // Seeding before Build makes every roll repeatable, so the loop is sure to meet both
        // normal and critical hits on each side.
        Random.InitState(3);
        Build(tutorial: false);
        Move("Soldier1", "Rift1");
        GameObject enemy = AwaitEnemy("Spawner1");
        Stats enemyStats = enemy.GetComponent<Stats>(), soldier = Get<Stats>("Soldier1");
        DynamicTextManager texts = Get<DynamicTextManager>("Spawner1");

        var seen = new HashSet<string>();
        for (int second = 0; second < 60 && enemy != null; second++)
        {
            int enemyBefore = enemyStats.health, soldierBefore = soldier.health;
            Engine.Run(1);
            // Damage is the weapon times the attack skill, doubled on a critical, whatever the roll.
            Assert.Contains(texts.dynamicTextEnemy.text, new[] { "", "10", "20" });
            Assert.Contains(texts.dynamicTextDefender.text, new[] { "", "7", "14" });
            Assert.Equal(soldierBefore - soldier.health, texts.dynamicTextDefender.text == "" ? 0 : int.Parse(texts.dynamicTextDefender.text));
            seen.Add(texts.dynamicTextDefender.text);
            // The defender's check runs even in the second the enemy dies. The enemy's health and
            // sliders are compared only while it still exists.
            if (enemy == null) break;
            Assert.Equal(enemyBefore - enemyStats.health, texts.dynamicTextEnemy.text == "" ? 0 : int.Parse(texts.dynamicTextEnemy.text));
            Assert.Equal(enemyStats.health, texts.EnemySlider.value);
            Assert.Equal(soldier.health, texts.DefenderSlider.value);
            seen.Add(texts.dynamicTextEnemy.text);
        }
        Assert.Superset(new HashSet<string> { "10", "20", "7", "14" }, seen);
        Assert.True(enemy == null);
        // After the kill the rift still has its full 20 HP, because the soldier took every hit.
        Assert.Equal(0, texts.EnemySlider.GetComponent<CanvasGroup>().alpha);
        Assert.Equal("Attacked: False", TextOf("Spawner1Attacked"));
        Assert.Equal("HP: 20", TextOf("Spawner1HP"));
    }

    [Fact]
    public void AnUndefendedRiftLosesTheEnemysWeaponEachSecondWithAParticleAndFallsAtNoHealth()
    {
        GameObject enemy = AwaitEnemy("Spawner1");
        Stats rift = Get<Stats>("Spawner1");
        int before = rift.health;
        Engine.Run(1);
        Assert.Equal(before - 1, rift.health);
        Assert.Equal("Attacked: True", TextOf("Spawner1Attacked"));
        Assert.NotNull(Get("Particle(Clone)"));
        Engine.Run(1.5f);
        // Health drops once per whole second: after 2.5 seconds the rift has lost 2, not 3.
        Assert.Equal(before - 2, rift.health);

        rift.health = 1;
        // From 1 the next hit reaches 0. Level 4 loads, and the enemy moves to End and is scaled
        // above 1.
        Engine.Run(1);
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(Get("End").transform.position, enemy.transform.position);
        Assert.True(enemy.transform.localScale.x > 1);
    }

    [Fact]
    public void ARiftWhoseDefenderDiedIsUndefendedAndANewDefenderFightsAgain()
    {
        Move("Soldier1", "Rift1");
        AwaitEnemy("Spawner1");
        Get<Stats>("Soldier1").health = 0;
        Engine.Step();
        Assert.Null(Get("Soldier1"));

        Stats rift = Get<Stats>("Spawner1");
        int before = rift.health;
        Engine.Run(2);
        Assert.Equal("Defended: False", TextOf("Spawner1Defended"));
        // With its defender gone, the rift loses one point each second, so two seconds cost 2.
        Assert.Equal(before - 2, rift.health);

        Move("Soldier2", "Rift1");
        before = rift.health;
        Engine.Run(3);
        Assert.Equal("Defended: True", TextOf("Spawner1Defended"));
        // Once Soldier2 defends the rift, three seconds cost it nothing.
        Assert.Equal(before, rift.health);
    }

    [Fact]
    public void CharacterAndPersonTakeDamageLessTheirDefensePercentAndDealAttackPlusItsTenths()
    {
        GameObject unit = new GameObject("Unit");
        // Both classes sit on one object but keep separate health and skills, so each check is
        // made on both with the same numbers.
        CharacterClass character = unit.AddComponent<CharacterClass>();
        PersonClass person = unit.AddComponent<PersonClass>();
        Engine.Step();
        Assert.Equal(20, character.DealDamage());
        Assert.Equal(20, person.DealDamage());
        character.TakeDamage(30);
        person.TakeDamage(30);
        Assert.Equal(73, character.health);
        Assert.Equal(73, person.health);

        character.defenseSkill = person.defenseSkill = 20;
        character.TakeDamage(30);
        person.TakeDamage(30);
        // At defense 20 a 30-point hit costs 30 * 0.8 = 24, which takes 73 to 49.
        Assert.Equal(49, character.health);
        Assert.Equal(49, person.health);

        character.defenseSkill = person.defenseSkill = 9;
        character.attackSkill = person.attackSkill = 9;
        // With attack 9 the tenth adds nothing, so the damage is 9.
        Assert.Equal(9, character.DealDamage());
        Assert.Equal(9, person.DealDamage());
        // At defense 9 a 100-point hit costs 91, which takes 49 to -42, and the next frame removes
        // the object.
        character.TakeDamage(100);
        person.TakeDamage(100);
        Engine.Step();
        Assert.Null(Get("Unit"));
    }

    [Fact]
    public void AnEnemyTakesFullDamageDealsItsAttackAndAtNoHealthLeavesItsRiftUnattacked()
    {
        GameObject enemy = AwaitEnemy("Spawner2");
        EnemyClass enemyClass = enemy.GetComponent<EnemyClass>();
        Assert.Equal(7, enemyClass.DealDamage());
        // The enemy ignores defense: 30 damage takes its 100 to exactly 70.
        enemyClass.TakeDamage(30);
        Assert.Equal(70, enemy.GetComponent<Stats>().health);

        enemyClass.TakeDamage(70);
        // Within 0.2 seconds of the killing blow, the rift drops the enemy and shows it
        // unattacked.
        Engine.Run(0.2f);
        Assert.True(Get<CombatManager>("Spawner2").enemy == null);
        Assert.Equal("Attacked: False", TextOf("Spawner2Attacked"));
    }
}
