// The project's assets and prefabs, built in code as the asset and prefab files would hold them:
// layers, scenarios, character previews, battle characters, bots, spells and what they spawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi.Host
{
    /// <summary>
    /// Create must run before LauncherScene.Build, which reads Scenarios, CharacterPreviews, Bots
    /// and Spells from here. Every field below stays null until then.
    /// </summary>
    public static class Assets
    {
        /// <summary>
        /// Only layers 8 to 13 are registered in Create. Water (4) and Ignore Raycast (2) are
        /// Unity's built-in layers and already carry their names.
        /// </summary>
        public const int PlayerLayer = 8, EnemyLayer = 9, BotLayer = 10, GrassLayer = 11, SandLayer = 12, WaterLayer = 4, InvocationLayer = 13, IgnoreRaycastLayer = 2;

        public static Scenario[] Scenarios;
        public static GameObject[] CharacterPreviews;
        public static GameObject[] Characters;
        public static GameObject[] Bots;

        /// <summary>SpellBook's categories in its order: weapon, basic, super, basic shields, healing, advanced shields.</summary>
        public static Spell[][] Spells;

        public static PostProcessingProfile BattleProfile;

        /// <summary>
        /// Every controller made by Controller gets this same list of clip names, so a name changed
        /// here changes it for previews, characters, summons and bots alike.
        /// </summary>
        internal static readonly string[] Clips = { "Idle", "Run", "Jump", "Damage", "Death", "Powers 1 - 1", "Powers 2 - 1", "Powers 3 - 1", "Powers 4 - 1", "Powers 5 - 1", "Powers 6 - 1" };
        /// <summary>
        /// Spells that name the same spawn point share one point prefab. Both weapons, for example,
        /// get the same "WeaponPoint" object.
        /// </summary>
        static readonly Dictionary<string, GameObject> points = new Dictionary<string, GameObject>();

        /// <summary>
        /// Layers are registered first, so that the layer numbers assigned below already have their
        /// names.
        /// </summary>
        public static void Create()
        {
            LayerMask.Register(PlayerLayer, "Player");
            LayerMask.Register(EnemyLayer, "Enemy");
            LayerMask.Register(BotLayer, "BOT");
            LayerMask.Register(GrassLayer, "Grass");
            LayerMask.Register(SandLayer, "Sand");
            LayerMask.Register(InvocationLayer, "Invocation");

            Scenarios = new[] { NewScenario("Scenario 1", "Green Valley"), NewScenario("Scenario 2", "Sunset Dunes") };
            BattleProfile = Build.Asset<PostProcessingProfile>("Battle Profile");

            GameObject ironSword = Sword("IronSword"), fireSword = Sword("FireSword");
            // Row c is category c in the order of the summary above. LauncherScene indexes these
            // rows by the position of its category field names, so the row order and that list
            // must change together. Each spell's powerType is its row index plus one, from 1 for
            // weapons to 6 for advanced shields.
            Spells = new[]
            {
                new[] { NewSpell("Iron Sword", "A plain blade.", ironSword, "WeaponPoint", 1, 1f, false, "Sword Slash"),
                        NewSpell("Fire Sword", "A blade that burns.", fireSword, "WeaponPoint", 1, 1.2f, false, "Sword Slash 2") },
                new[] { NewSpell("Fireball", "Throws a ball of fire.", Effect("Fireball", 12f), "HandPoint", 2, 1f, true, "Throw"),
                        NewSpell("Ice Shard", "Throws a shard of ice.", Effect("IceShard", 15f), "HandPoint", 2, 1f, true, "Throw 2") },
                new[] { NewSpell("Meteor", "Charges a meteor, then throws it.", Effect("Meteor", 8f), "HandPoint", 3, 0.8f, false, "Charge"),
                        NewSpell("Lightning Orb", "Charges an orb of lightning, then throws it.", Effect("LightningOrb", 10f), "HandPoint", 3, 0.8f, false, "Charge 2") },
                new[] { NewSpell("Stone Shield", "A wall of stone around you.", Effect("StoneShield", 0f), "BodyPoint", 4, 1f, false, "Shield"),
                        NewSpell("Wind Shield", "A ring of wind around you.", Effect("WindShield", 0f), "BodyPoint", 4, 1f, false, "Shield 2") },
                new[] { NewSpell("Healing Light", "Light that heals.", Effect("HealingLight", 0f), "BodyPoint", 5, 1f, false, "Heal"),
                        NewSpell("Regrowth", "Nature that heals.", Effect("Regrowth", 0f), "BodyPoint", 5, 1f, false, "Heal 2") },
                new[] { NewSpell("Summon Golem", "A golem that fights for you.", Creature("Golem"), "GroundPoint", 6, 1f, false, "Summon"),
                        NewSpell("Summon Wolf", "A wolf that fights for you.", Creature("Wolf"), "GroundPoint", 6, 1f, false, "Summon 2") },
            };

            CharacterPreviews = new[] { Preview("Mage"), Preview("Warrior") };
            Characters = new[] { Character("Mage"), Character("Warrior") };
            Bots = new[] { Bot("MageBot"), Bot("WarriorBot") };
            // Only battle characters and bots are registered, by prefab name. The previews reuse
            // the names "Mage" and "Warrior" and would clash if they were added. The four
            // registered names must stay distinct.
            foreach (GameObject prefab in Characters.Concat(Bots))
            {
                Resources.Register(prefab.name, prefab);
            }
        }

        static Scenario NewScenario(string name, string display)
        {
            Scenario s = ScriptableObject.CreateInstance<Scenario>();
            s.name = name;
            s.sceneName = display;
            // The image is looked up by the display name, not by the asset name.
            s.scenarioImage = Build.Asset<Sprite>(display);
            return s;
        }

        static Spell NewSpell(string name, string description, GameObject prefab, string point, int type, float speed, bool aimed, string clip)
        {
            Spell s = ScriptableObject.CreateInstance<Spell>();
            s.name = name;
            s.spell_name = name;
            s.spell_description = description;
            // The image is looked up by the spell's name, so renaming a spell also renames the
            // sprite it needs.
            s.spell_Image = Build.Asset<Sprite>(name);
            s.spell_prefab = prefab;
            // The assignment expression both caches the new point prefab and yields it. A point
            // name seen for the first time creates the prefab once.
            s.spell_spawn_position = points.TryGetValue(point, out GameObject p) ? p : points[point] = Engine.NewPrefab(point);
            s.powerType = type;
            s.spell_animation_clip = Build.Asset<AnimationClip>(clip);
            s.spell_animation_speed = speed;
            // This is true only for the thrown basic spells, whose spawn rotation follows the
            // camera.
            s.spell_spawnRotation_equals_camera = aimed;
            return s;
        }

        static RuntimeAnimatorController Controller(string name)
        {
            return new RuntimeAnimatorController(name, Clips);
        }

        static AudioClip[] Sounds(string name, int count)
        {
            // The assets are numbered from 1, for example Sounds("Sword Hit", 2) gives "Sword Hit
            // 1" and "Sword Hit 2". A count of 0 gives an empty array.
            return Enumerable.Range(1, count).Select(i => Build.Asset<AudioClip>(name + " " + i)).ToArray();
        }

        static T Collider<T>(GameObject go, bool trigger) where T : Collider
        {
            T c = Build.On<T>(go);
            c.isTrigger = trigger;
            return c;
        }

        static CapsuleCollider Body(GameObject go)
        {
            CapsuleCollider c = Collider<CapsuleCollider>(go, false);
            // With center y 1 and height 2, the capsule spans from the pivot at the feet up to 2.
            // The radius of 0.5 makes it 1 wide.
            c.center = new Vector3(0, 1, 0);
            c.radius = 0.5f;
            c.height = 2;
            return c;
        }

        /// <summary>A blade at dir's root: a trigger box reaching 2.2 forward, on Ignore Raycast so it
        /// does not hide targets from the bots' sight.</summary>
        static SwordCheckCollision AddBlade(GameObject go)
        {
            go.layer = IgnoreRaycastLayer;
            BoxCollider box = Collider<BoxCollider>(go, true);
            // With center z 1.1 and length 2.2, the box runs from the object's origin to 2.2
            // ahead.
            box.center = new Vector3(0, 0, 1.1f);
            box.size = new Vector3(0.2f, 0.2f, 2.2f);
            SwordCheckCollision sword = Build.On<SwordCheckCollision>(go);
            sword.weaponAudioSource = Build.On<AudioSource>(go);
            Build.Set(sword, "hitAudio", Sounds("Sword Hit", 2));
            return sword;
        }

        static GameObject Sword(string name)
        {
            GameObject go = Engine.NewPrefab(name);
            // A bot's blade: blank clips don't swing it, so its box covers the sweep of a swing, from the
            // hilt at the body's side to 2.2 ahead and 0.5 to either side.
            BoxCollider box = AddBlade(go).GetComponent<BoxCollider>();
            // These values overwrite the box AddBlade just set, so AddBlade must come first. Along
            // z, 1 ± 1.2 spans -0.2 to 2.2. Along x, the width of 1 spans -0.5 to 0.5.
            box.center = new Vector3(0, 0, 1f);
            box.size = new Vector3(1f, 0.2f, 2.4f);
            return go;
        }

        /// <summary>A spell effect: "PowerOwnerPhotonView" and "Collision" children; speed 0 stays put (shields, heals).</summary>
        static GameObject Effect(string name, float speed)
        {
            GameObject go = Engine.NewPrefab(name);
            go.layer = IgnoreRaycastLayer;
            Build.Add<PowerOwnerPhotonView>(go, "PowerOwnerPhotonView");
            GameObject collision = Build.Child(go, "Collision");
            SphereCollider sphere = Collider<SphereCollider>(collision, true);
            // A moving effect gets a small 0.3 hit sphere. A stationary one, such as a shield or
            // heal, gets a 1.2 sphere around the caster.
            sphere.radius = speed > 0 ? 0.3f : 1.2f;
            RFX1_TransformMotion motion = Build.On<RFX1_TransformMotion>(collision);
            motion.Speed = speed;
            // With speed 0 the motion script is disabled, so the effect stays where it spawned.
            motion.enabled = speed > 0;
            return go;
        }

        /// <summary>A networked body that walks on its own: view, animator, agent and capsule.</summary>
        static GameObject Walker(string name, string tag, int layer)
        {
            GameObject go = Engine.NewPrefab(name);
            go.tag = tag;
            go.layer = layer;
            Build.On<PhotonView>(go);
            Build.On<Animator>(go).runtimeAnimatorController = Controller(name + " Controller");
            NavMeshAgent agent = Build.On<NavMeshAgent>(go);
            agent.speed = 3.5f;
            // The agent stops 1.5 short of its destination.
            agent.stoppingDistance = 1.5f;
            Body(go);
            return go;
        }

        /// <summary>A summoned creature that runs to an enemy and strikes it.</summary>
        static GameObject Creature(string name)
        {
            GameObject go = Walker(name, "Invocation", InvocationLayer);
            PhotonView view = go.GetComponent<PhotonView>();
            Animator anim = go.GetComponent<Animator>();
            NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
            GameObject blade = Build.Child(go, "Sword");
            // This is the same offset as the bots' WeaponPoint.
            blade.transform.localPosition = new Vector3(0.3f, 1, 0.5f);
            SwordCheckCollision sword = AddBlade(blade);

            InvocationControl control = Build.On<InvocationControl>(go);
            Build.Set(control, "_photonView", view);
            Build.Set(control, "anim", anim);
            Build.Set(control, "navAgent", agent);
            Build.Set(control, "powerOwnerPhotonViewScript", Build.Add<PowerOwnerPhotonView>(go, "PowerOwnerPhotonView"));
            Build.Set(control, "swordCheckCollision", sword);
            Build.Set(control, "numberMaxAttacks", 3);
            // The mask covers Player, Enemy and BOT (256 + 512 + 1024 = 1792). Other summons on
            // the Invocation layer are never chosen as enemies.
            control.enemiesLayer = (1 << PlayerLayer) | (1 << EnemyLayer) | (1 << BotLayer);
            control.radiusToDetect = 20;

            InvocationHealth health = Build.On<InvocationHealth>(go);
            Build.Set(health, "healthTotal", 100f);
            Build.Set(health, "health_Img", Build.Add<Image>(go, "HealthBar/Health"));
            Build.Set(health, "healthBarCanvas", Build.Child(go, "HealthBar"));
            Build.Set(health, "anim", anim);
            Build.Set(health, "_photonView", view);
            return go;
        }

        static GameObject Preview(string name)
        {
            GameObject go = Engine.NewPrefab(name);
            Build.On<Animator>(go).runtimeAnimatorController = Controller(name + " Preview Controller");
            // The idle clips are named "<name> Idle A", "<name> Idle B" and "<name> Idle C".
            Build.Set(Build.On<StaticCharacterController>(go), "idle_Animations", new[] { "Idle A", "Idle B", "Idle C" }.Select(n => Build.Asset<AnimationClip>(name + " " + n)).ToArray());
            return go;
        }

        /// <summary>A player's battle character, with its cameras, HUD, battle feed, options panel and mobile controls.</summary>
        static GameObject Character(string name)
        {
            GameObject go = Engine.NewPrefab(name);
            PhotonView view = Build.On<PhotonView>(go);
            Animator anim = Build.On<Animator>(go);
            anim.runtimeAnimatorController = Controller(name + " Controller");
            Body(go);
            PlayerSetup setup = Build.On<PlayerSetup>(go);
            PlayerHealth health = Build.On<PlayerHealth>(go);
            PlayerEnergy energy = Build.On<PlayerEnergy>(go);
            PlayerAttack attack = Build.On<PlayerAttack>(go);
            PowerBarController powerBar = Build.On<PowerBarController>(go);
            PlayerUIManager ui = Build.On<PlayerUIManager>(go);
            PlayerAudioManager audio = Build.On<PlayerAudioManager>(go);
            AimBehaviourBasic aim = Build.On<AimBehaviourBasic>(go);

            // Cameras.
            GameObject view3 = Build.Child(go, "Third Person View");
            Build.On<Camera>(view3);
            Build.On<PostProcessingBehaviour>(view3);
            ThirdPersonOrbitCamBasic cam = Build.On<ThirdPersonOrbitCamBasic>(view3);
            Build.Add<Camera>(go, "UI Camera");

            // HUD and power bar.
            GameObject hud = Build.Child(go, "HUD");
            Image healthImg = Build.Add<Image>(hud, "Health");
            Image energyImg = Build.Add<Image>(hud, "Energy");
            // These are six wait images, one per spell category, and all start hidden.
            Image[] waits = Enumerable.Range(1, 6).Select(i => Build.Add<Image>(hud, "PowerBar/Wait" + i)).ToArray();
            foreach (Image w in waits)
            {
                w.gameObject.SetActive(false);
            }
            Build.Label(go, "PlayerName", "");
            // Only the Self icon starts active. The teammate and enemy icons are created inactive.
            GameObject[] icons = { Build.Child(go, "MiniMapIcons/Self"), Build.Child(go, "MiniMapIcons/Teammate", false), Build.Child(go, "MiniMapIcons/Enemy", false) };
            foreach (GameObject icon in icons)
            {
                Build.On<Image>(icon).sprite = Build.Asset<Sprite>("MiniMap " + icon.name);
            }

            // Battle feed.
            GameObject row = Engine.NewPrefab("BattleUpdate");
            Build.Set(Build.On<BattleUpdatesListing>(row), "_battleUpdatesText", Build.Label(row, "Text", ""));
            BattleUpdatesLayoutGroup feed = Build.Add<BattleUpdatesLayoutGroup>(go, "BattleUpdates");
            Build.Set(feed, "_battleUpdatesPrefab", row);

            // Options panel (hidden until Pause).
            GameObject panel = Build.Child(go, "OptionsPanel");
            OptionsPanelInGame options = Build.On<OptionsPanelInGame>(panel);
            options.resumeButton = Build.Add<Button>(panel, "ResumeButton");
            Build.Label(panel, "ResumeButton/ResumeOptionButton_Text", "");
            Build.Label(panel, "ResumeButton/ResumeOptionButton_TextHighlighted", "");
            options.leaveMatchButton = Build.Add<Button>(panel, "LeaveMatchButton");
            Build.Label(panel, "LeaveMatchButton/LeaveMatchButton_Text", "");
            Build.Label(panel, "LeaveMatchButton/LeaveMatchButton_TextHighlighted", "");
            // The range is -80 to 0 with a default of 0, the same range as the effects slider in
            // the launcher's settings.
            options.effectsAudioSlider = Build.Slider(panel, "EffectsVolumeSlider", -80, 0, 0, options, (o, v) => o.UpdateEffectsvolume(v));
            Build.Label(panel, "EffectsVolumeSlider/EffectsVolume_Text", "");
            Build.Set(options, "playerSetup", setup);
            Build.Set(options, "playerUIManager", ui);
            ModifyCameraSpeed speed = Build.Add<ModifyCameraSpeed>(panel, "CameraSpeedSlider");
            speed.thirdPersonOrbitCamBasic = cam;
            // The range is 1 to 10 with a default of 6, the same as the launcher's camera speed
            // slider.
            speed.cameraSpeedSlider = Build.Slider(panel, "CameraSpeedSlider", 1, 10, 6, speed, (m, v) => m.UpdateAimSpeed(v));
            Build.Label(panel, "CameraSpeedSlider/CameraSpeedTitle_Text", "");
            // The panel is deactivated only after its controls are built and wired.
            panel.SetActive(false);

            // Mobile controls (shown by PlayerSetup on the mobile build).
            GameObject mobile = Build.Child(go, "MobileControls");
            Build.Button(mobile, "FireButton", attack, a => a.InputFire());
            FixedTouchField touch = Build.Add<FixedTouchField>(mobile, "TouchField");
            Build.On<Image>(touch.gameObject);
            mobile.SetActive(false);

            // Sounds.
            AudioSource steps = Build.Add<AudioSource>(go, "StepAudio");
            AudioSource weapon = Build.Add<AudioSource>(go, "WeaponAudio");
            AudioSource main = Build.Add<AudioSource>(go, "MainAudio");
            Build.Set(audio, "stepAudioSource", steps);
            Build.Set(audio, "weaponAudioSource", weapon);
            Build.Set(audio, "mainAudioSource", main);
            Build.Set(audio, "playerFootStepAudios_Grass", Sounds("Step Grass", 3));
            Build.Set(audio, "playerFootStepAudios_Water", Sounds("Step Water", 3));
            Build.Set(audio, "playerFootStepAudios_Sand", Sounds("Step Sand", 3));
            Build.Set(audio, "weaponSwoosh_AudioClip", Build.Asset<AudioClip>("Weapon Swoosh"));
            Build.Set(audio, "playerHittedGrunts", Sounds("Hit Grunt", 2));
            Build.Set(audio, "playerAttackingGrunts", Sounds("Attack Grunt", 2));
            Build.Set(audio, "dodgeGrunts", Sounds("Dodge Grunt", 2));

            // Wiring.
            setup.componentsForDisable = new MonoBehaviour[] { attack, powerBar };
            setup.mobileButtons = mobile;
            Build.Set(setup, "playerMiniMapIcons", icons);
            // Wire fills fields from children by name, so it runs after the PlayerName label and
            // the other children exist.
            Build.Wire(setup);
            Build.Set(health, "MaxHealth", 100f);
            // The character starts at full health, the same 100 as the launcher's
            // defaultMaxHealthCharacters.
            health.health = 100;
            Build.Set(health, "anim", anim);
            Build.Set(health, "health_Img", healthImg);
            Build.Set(health, "playerUIManager", ui);
            Build.Set(health, "playerSetup", setup);
            Build.Set(health, "aimBehaviourBasic", aim);
            Build.Set(energy, "energy_Img", energyImg);
            Build.Set(attack, "powerBarController", powerBar);
            powerBar.fillWaitImage = waits;
            // There is one entry per wait image, six in both arrays.
            powerBar.fadeImages = new int[6];
            // The mobile controls are kept in a separate list from the HUD, feed and options
            // panel.
            ui.objsUI = new[] { hud, feed.gameObject, panel };
            ui.objsUIMobile = new[] { mobile };
            Build.Set(ui, "playerSetup", setup);
            Build.Set(ui, "battleUpdatesLayoutGroup", feed);
            Build.Set(ui, "playerHealth", health);
            // Wire runs after the HUD, feed and panel children exist.
            Build.Wire(ui);
            Build.Set(aim, "camScript", cam);
            cam.player = go.transform;
            Build.Set(cam, "playerHealth", health);
            cam.fixedTouchField = touch;
            // The mask covers Enemy, BOT and Invocation (512 + 1024 + 8192 = 9728), never the
            // Player layer.
            cam.layerToAttractCameraView = (1 << EnemyLayer) | (1 << BotLayer) | (1 << InvocationLayer);
            return go;
        }

        /// <summary>A robot: walks to its target and uses the spell book's powers on it.</summary>
        static GameObject Bot(string name)
        {
            GameObject go = Walker(name, "BOT_Enemy", BotLayer);
            PhotonView view = go.GetComponent<PhotonView>();
            Animator anim = go.GetComponent<Animator>();
            NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
            Transform aiming = Build.Child(go, "BOTAiming").transform;
            // The aiming point sits at 1.5, about head height on the 2-tall capsule.
            aiming.localPosition = new Vector3(0, 1.5f, 0);
            // These names match the spawn point names the spells use.
            GameObject[] spawnPoints =
            {
                Point(go, "WeaponPoint", new Vector3(0.3f, 1, 0.5f)),
                Point(go, "HandPoint", new Vector3(0.3f, 1.3f, 0.8f)),
                Point(go, "BodyPoint", new Vector3(0, 1, 0)),
                Point(go, "GroundPoint", new Vector3(0, 0, 1.5f)),
            };
            Image[] waits = Enumerable.Range(1, 6).Select(i => Build.Add<Image>(go, "PowerBar/Wait" + i)).ToArray();
            foreach (Image w in waits)
            {
                w.gameObject.SetActive(false);
            }

            BOTCharacterController controller = Build.On<BOTCharacterController>(go);
            BOTPowersController powers = Build.On<BOTPowersController>(go);
            BOTPowersConfiguration config = Build.On<BOTPowersConfiguration>(go);
            BOTHealth health = Build.On<BOTHealth>(go);

            Build.Set(controller, "navAgent", agent);
            Build.Set(controller, "anim", anim);
            Build.Set(controller, "_BOTPowersController", powers);
            Build.Set(controller, "_BOTHealth", health);
            Build.Set(controller, "BOTAiming", aiming);
            Build.Set(controller, "_photonView", view);
            Build.Set(controller, "numberMaxAttacks", 3);
            // The mask covers Player and Enemy only (256 + 512 = 768), so bots never pick other
            // bots or summons as targets.
            controller.enemiesLayer = (1 << PlayerLayer) | (1 << EnemyLayer);
            // The bots' detection radius is 100, against 20 for summoned creatures.
            controller.radiusToDetectEnemies = 100;

            Build.Set(powers, "botPowersConfiguration", config);
            Build.Set(powers, "anim", anim);
            powers.fillWaitImage = waits;
            powers.fadeImages = new int[6];

            Build.Set(config, "spawn_Points_in_Player", spawnPoints);
            Build.Set(config, "BOT_Aiming", aiming);
            Build.Set(config, "_photonView", view);
            Build.Set(config, "MeleeAtack_Damage", 10);
            Build.Set(config, "anim", anim);
            Build.Set(config, "_BOTCharacterController", controller);

            Build.Set(health, "anim", anim);
            Build.Set(health, "_photonView", view);
            return go;
        }

        static GameObject Point(GameObject parent, string name, Vector3 at)
        {
            // All of a bot's points sit under one "SpawnPoints" child.
            GameObject go = Build.Child(parent, "SpawnPoints/" + name);
            go.transform.localPosition = at;
            return go;
        }
    }
}
