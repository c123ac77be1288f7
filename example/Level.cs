/*
 * Assembles the whole level from code: audio, music, tutorial panels, a board with thirteen named
 * spots, two mines, three rifts, two soldiers, a king, a mage, resting and research scripts, and a
 * menu. Scripts find objects later with GameObject.Find, so an object must exist before anything
 * is wired to it. Every inspector field is set directly. Two reflection helpers fill groups of
 * fields at once: WireSpots copies the thirteen spot references into a script, and Fill gives each
 * still-empty field of one type a new value named after the field.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level in code, as the scene does in Unity: its objects, their scripts and every
/// inspector field that the scripts read. Art and sound are blank placeholders.
/// </summary>
public static class Level
{
    /// <summary>Each board spot's name, which is its category, the spot field it fills, and where it stands.</summary>
    static readonly (string name, string field, float x, float y)[] Spots =
    {
        ("Rift1", "Defending1Position", -4, 4), ("Rift2", "Defending2Position", 0, 4), ("Rift3", "Defending3Position", 4, 4),
        ("Build1", "Building1Position", -4, 2), ("Build2", "Building2Position", 0, 2), ("Build3", "Building3Position", 4, 2),
        ("Mine1", "Mining1Position", -4, -2), ("Mine2", "Mining2Position", -2, -2), ("LeadMine", "LeadMiningPosition", -3, -4),
        ("Rest", "RestingPosition", 0, -2), ("Heal", "HealingPosition", 0, -4),
        ("Research", "ResearchingPosition", 3, -2), ("LeadBuild", "LeadBuildingPosition", 3, -4),
    };

    /// <summary>
    /// The order of steps matters. Spots are created before WireSpots, the mines and the units look
    /// them up, and the rifts exist before the units store them. The tutorial flag enables the
    /// TutorialManager and is also copied into every EnemyManager and into the ResearchManager.
    /// </summary>
    public static void Build(bool tutorial)
    {
        Engine.Reset();

        GameObject audio = new GameObject("AudioManager");
        audio.AddComponent<AudioSource>();
        // Fill infers AudioClip[] from the lambda and gives each still-null field of that type a
        // one-element array. The clip in it lasts one second and is named after the field, which
        // is how the effects test reads back select, move and mine.
        Fill(audio.AddComponent<SFXManager>(), field => new[] { Clip(field, 1) });

        AudioSource music = Add<AudioSource>("Music");
        // Nothing starts this source on awake, so playback is left to RandomAudio and its three
        // tracks of 3, 4 and 5 seconds.
        music.playOnAwake = false;
        music.gameObject.AddComponent<RandomAudio>().soundtrack = new[] { Clip("Track1", 3), Clip("Track2", 4), Clip("Track3", 5) };

        TutorialManager tutorialManager = Add<TutorialManager>("Tutorial");
        // In the normal level the manager is disabled, so tutoStep stays 0 and every panel keeps
        // the alpha of 0 set below.
        tutorialManager.enabled = tutorial;
        // Only the panel's GameObject is stored; Hidden has already set its CanvasGroup alpha to
        // 0.
        tutorialManager.tutorialPanel = Hidden(Add<CanvasGroup>("TutorialPanel")).gameObject;
        tutorialManager.presentationText = Panel("TutorialPresentation", "Welcome. Select a soldier.");
        tutorialManager.moveToMineText = Panel("TutorialMoveToMine", "Send the soldier to a mine.");
        tutorialManager.defenseText = Panel("TutorialDefense", "Send a soldier to Rift3.");
        tutorialManager.cureText = Panel("TutorialCure", "Send a soldier to rest.");
        tutorialManager.researchText = Panel("TutorialResearch", "Put the mage on Research.");
        GameObject tutorialObject = tutorialManager.gameObject;

        BoardManager board = Add<BoardManager>("Board");
        board.Tutorial = tutorialObject;
        // King, Resources and End are made empty here because mines, rifts and units point at them
        // before their own components are added further down.
        GameObject king = new GameObject("King");
        GameObject resources = new GameObject("Resources");
        GameObject end = new GameObject("End");

        foreach ((string name, string field, float x, float y) in Spots)
        {
            PositionToBoard spot = Add<PositionToBoard>(name, x, y);
            spot.gameObject.AddComponent<SpriteRenderer>();
            // A spot's category is its own name, such as Rift1.
            spot.categoryName = name;
            spot.boardManager = board.gameObject;
            spot.AudioManager = audio;
            spot.Tutorial = tutorialObject;
        }
        // This must follow the loop, since WireSpots looks up each spot by name and stores null
        // for one not yet created.
        WireSpots(board);
        foreach (string name in new[] { "Mine1", "Mine2" })
        {
            MiningManager mine = GameObject.Find(name).AddComponent<MiningManager>();
            mine.king = king;
            mine.ResourceManager = resources;
            mine.AudioManager = audio;
        }

        ResourceManager resourceManager = resources.AddComponent<ResourceManager>();
        resourceManager.stoneText = Add<Text>("StoneText");
        resourceManager.crystalText = Add<Text>("CrystalText");
        resourceManager.metalText = Add<Text>("MetalText");

        GameObject enemy = new GameObject("Enemy");
        enemy.AddComponent<Stats>();
        enemy.AddComponent<EnemyClass>();
        enemy.AddComponent<Particles>().particle = new GameObject("Particle");
        Engine.Prefab(enemy.GetComponent<Particles>().particle);
        Engine.Prefab(enemy);

        GameObject[] rifts = new GameObject[3];
        // Rifts stand at x = i * 4 - 4, so Spawner1, 2 and 3 sit at -4, 0 and 4 on y = 6, directly
        // above Rift1, 2 and 3.
        for (int i = 0; i < 3; i++)
        {
            string name = "Spawner" + (i + 1);
            // The chained assignment also keeps the rift in rifts[i], which the soldiers and the
            // mage receive later.
            GameObject rift = rifts[i] = Add<Stats>(name, i * 4 - 4, 6).gameObject;
            DynamicTextManager texts = rift.AddComponent<DynamicTextManager>();
            texts.dynamicTextEnemy = Add<Text>(name + "EnemyDamage");
            texts.dynamicTextDefender = Add<Text>(name + "DefenderDamage");
            texts.EnemySlider = Add<Slider>(name + "EnemySlider");
            // Each slider gets a CanvasGroup so its visibility can be driven by alpha; the combat
            // test expects 0 once an enemy dies.
            texts.EnemySlider.gameObject.AddComponent<CanvasGroup>();
            texts.DefenderSlider = Add<Slider>(name + "DefenderSlider");
            texts.DefenderSlider.gameObject.AddComponent<CanvasGroup>();
            CombatManager combat = rift.AddComponent<CombatManager>();
            combat.isDefended = Add<Text>(name + "Defended");
            combat.isAttacked = Add<Text>(name + "Attacked");
            combat.healthDisplay = Add<Text>(name + "HP");
            combat.AudioManager = audio;
            EnemyManager waves = rift.AddComponent<EnemyManager>();
            waves.isTutorial = tutorial;
            waves.Tutorial = tutorialObject;
            waves.enemyClass = enemy;
            waves.waveText = Add<Text>(name + "Wave");
            RepairManager repair = rift.AddComponent<RepairManager>();
            repair.king = king;
            repair.endPosition = end;
        }

        for (int module = 1; module <= 2; module++)
        {
            // Module 1 and 2 place Soldier1 at x = -6 and Soldier2 at x = -5, and the same number
            // is stored as the soldier's module.
            SoldierClass soldier = Unit(new GameObject("Soldier" + module), "Soldier", module - 7, 0, board, audio).AddComponent<SoldierClass>();
            soldier.module = module;
            soldier.spawner1 = rifts[0];
            soldier.spawner2 = rifts[1];
            soldier.spawner3 = rifts[2];
            soldier.restingPlace = GameObject.Find("Rest");
            soldier.mine1 = GameObject.Find("Mine1");
            soldier.mine2 = GameObject.Find("Mine2");
            soldier.hpText = Add<Text>("Soldier" + module + "HP");
            // Fill must run before the toggle-off control copies the soldier's toggle fields
            // below, or it would copy nulls. Each toggle is named Soldier, the module and the
            // field, for example Soldier1isMining1Toggle.
            Fill(soldier, field => Add<Toggle>("Soldier" + module + field));
            SoldierToggleControl toggleOff = soldier.gameObject.AddComponent<SoldierToggleControl>();
            toggleOff.StoneToggle = soldier.isMining1Toggle;
            toggleOff.CrystalToggle = soldier.isMining2Toggle;
            toggleOff.Defending1 = soldier.isDefending1Toggle;
            toggleOff.Defending2 = soldier.isDefending2Toggle;
            toggleOff.Defending3 = soldier.isDefending3Toggle;
        }

        // The King object made earlier is reused here, so the mines and rifts already hold the
        // unit that now gets its KingClass.
        KingClass kingClass = Unit(king, "King", 6, 0, board, audio).AddComponent<KingClass>();
        kingClass.leadership = 200;
        Fill(kingClass, field => Add<Toggle>("King" + field));

        MagusClass mage = Unit(new GameObject("Mage"), "Mage", 5, 0, board, audio).AddComponent<MagusClass>();
        mage.spawner1 = rifts[0];
        mage.spawner2 = rifts[1];
        mage.spawner3 = rifts[2];
        mage.restingPlace = GameObject.Find("Rest");
        mage.hpText = Add<Text>("MageHP");
        Fill(mage, field => Add<Toggle>("Mage" + field));

        GameObject.Find("Rest").AddComponent<Resting>().magus = mage.gameObject;
        ResearchManager research = GameObject.Find("Research").AddComponent<ResearchManager>();
        research.isTutorial = tutorial;
        research.researcher = mage.gameObject;
        research.resources = resources;
        research.researchText = Add<Text>("ResearchText");
        // Research starts at 10, the 10% that the research tests first read.
        research.researchPorgression = 10;

        GameObject menu = new GameObject("Menu");
        menu.AddComponent<LoadOnClick>();
        menu.AddComponent<QuitApp>();
    }

    /// <summary>A unit: its stats, and a PositionManager with its category, selection box and spots.</summary>
    static GameObject Unit(GameObject unit, string category, float x, float y, BoardManager board, GameObject audio)
    {
        // The soldiers, the king and the mage are all built through this method, and it returns
        // the same object so the caller can add its class script.
        unit.transform.position = new Vector3(x, y, 0);
        unit.AddComponent<Stats>();
        PositionManager position = unit.AddComponent<PositionManager>();
        position.categoryName = category;
        position.boardManager = board.gameObject;
        position.AudioManager = audio;
        // The selection box is a separate object named after the unit plus Selection, standing
        // where the unit starts.
        position.selectionBox = Add<SpriteRenderer>(unit.name + "Selection", x, y).gameObject;
        WireSpots(position);
        return unit;
    }

    /// <summary>
    /// Each call makes a new root GameObject at (x, y, 0). Lookups by name depend on these names,
    /// so two objects with the same name would leave GameObject.Find free to return either one.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject.AddComponent<T>();
    }

    static CanvasGroup Hidden(CanvasGroup group)
    {
        // The same group is returned so the call can sit inside an expression.
        group.alpha = 0f;
        return group;
    }

    static Text Panel(string name, string text)
    {
        Text panel = Add<Text>(name);
        panel.text = text;
        // A tutorial text starts hidden behind its own CanvasGroup at alpha 0.
        Hidden(panel.gameObject.AddComponent<CanvasGroup>());
        return panel;
    }

    /// <summary>
    /// This makes a silent mono clip with seconds * 8000 samples at 8000 Hz. For example,
    /// Clip("Track2", 4) holds 32000 samples and lasts 4 seconds.
    /// </summary>
    static AudioClip Clip(string name, int seconds) => AudioClip.Create(name, seconds * 8000, 1, 8000, false);

    /// <summary>Gives the script's spot fields the board spots of the same job.</summary>
    static void WireSpots(Component script)
    {
        // GetField returns null for a field name the script lacks, and calling SetValue on that
        // null throws. So every script passed here must declare all thirteen public spot fields.
        foreach ((string name, string field, float x, float y) in Spots)
            script.GetType().GetField(field).SetValue(script, GameObject.Find(name));
    }

    /// <summary>Gives every public field of type T that is still empty a new value, made from the field's name.</summary>
    static void Fill<T>(Component script, Func<string, T> make)
    {
        // Only public fields whose type is exactly T are filled, and make is called only for those
        // still null, so values set beforehand are kept.
        foreach (FieldInfo field in script.GetType().GetFields())
            if (field.FieldType == typeof(T) && field.GetValue(script) == null) field.SetValue(script, make(field.Name));
    }
}
