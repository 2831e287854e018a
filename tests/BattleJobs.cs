// The battle jobs from match start to deaths (B1 to B6), each run through the host as a player would: a room made and
// started from the menus, then keys, clicks, waits and the animation events that blank clips can't carry (`send`).
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Com.Teltara.MagicaeMundi.Tests
{
    public class BattleJobs
    {
        // A fixed seed repeats the draws (spawn spots among them), so the robot starts apart from Ana, where it
        // chases and swings; the tests still say what holds when it draws her spot.
        static readonly string[] Seed = { "--seed=1" };

        // The scene's spawn positions, as `show` prints a character standing on one.
        internal static readonly string[] Spawns = { "0.00 0.00 2.50", "2.38 0.00 0.77", "1.47 0.00 -2.02", "-1.47 0.00 -2.02", "-2.38 0.00 0.77" };

        /// <summary>Ana makes a solo room on the scenario and as the character picked in the menus, plays `room`
        /// there, adds robots, starts and plays `script`. A robot's prefab is drawn at random, so `Bot` lines go to
        /// both prefabs (the absent one is refused without running a frame).</summary>
        static string Battle(string script, int robots = 0, int character = 0, int scenario = 0, string room = "", params string[] options)
        {
            script = Regex.Replace(script, @"^\s*Bot (.*)$", m => "send MageBot(Clone) " + m.Groups[1].Value + "\nsend WarriorBot(Clone) " + m.Groups[1].Value, RegexOptions.Multiline);
            return HostRun.Run(@"
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/PlayOnlineButton
                type ControlPanel/PlayOnline/PlayerNameInput Ana
                click ControlPanel/PlayOnline/PlayButton
                wait 1
                click MainCanvas/LobbyCanvas/SelectScene_CustomText/SceneList/ScenarioItem(Clone)[" + scenario + @"]
                type MainCanvas/LobbyCanvas/RoomNameInput Arena
                click MainCanvas/LobbyCanvas/CreateRoomButton
                click MainCanvas/SelectCharacter/SelectCharacter_CustomText/CharacterList/CharacterItem(Clone)[" + character + @"]
                click MainCanvas/SelectCharacter/StartButton
                wait 1
                " + room + "\n" + string.Concat(Enumerable.Repeat("click MainCanvas/CurrentRoomCanvas/AddRobotButton\n", robots)) + @"
                click MainCanvas/CurrentRoomCanvas/StartMatchButton
                wait 0.1
                " + script + "\nquit", null, options);
        }

        static string Line(string[] lines, string start)
        {
            return lines.SingleOrDefault(l => l.StartsWith(start));
        }

        /// <summary>Where `root` stands ("x y z"), from its `at` line.</summary>
        static string At(string[] lines, string root)
        {
            return Line(lines, root + ": at ")?.Substring(root.Length + 5);
        }

        static string Attack(string[] lines)
        {
            return Line(lines, "Mage(Clone): Animator").Substring(22);
        }

        static double Distance(string a, string b)
        {
            double[] d = a.Split(' ').Zip(b.Split(' '), (p, q) => double.Parse(p, CultureInfo.InvariantCulture) - double.Parse(q, CultureInfo.InvariantCulture)).ToArray();
            return Math.Sqrt(d[0] * d[0] + d[2] * d[2]);
        }

        static float Fill(string line)
        {
            return float.Parse(Regex.Match(line, @"fill=(\S+)").Groups[1].Value, CultureInfo.InvariantCulture);
        }

        static string Bot(string[] lines)
        {
            return lines.Select(l => Regex.Match(l, @"^((Mage|Warrior)Bot\(Clone\)): at ")).First(m => m.Success).Groups[1].Value;
        }

        [Fact]
        public void B1_StartLoadsSceneCountsEveryoneInSpawnsCharacterAndBots()
        {
            string output = Battle(@"
                show Scene
                show
                remote rpc Bob Managers RPC_LoadedGameScene Bob
                wait 0.1
                show
                show MainCanvas
                hold Tab
                show MainCanvas/BattleResultsCanvas/Results
                release Tab
                show MainCanvas", robots: 2, character: 1, scenario: 1, room: "remote join Bob");
            string[][] shows = HostRun.Shows(output);

            // The picked scenario and character; Ana's Warrior stands on a spawn position and sees through the battle's profile.
            Assert.Equal("Scene: Scenario 2", shows[0].Single());
            Assert.Contains(At(shows[1], "Warrior(Clone)"), Spawns);
            Assert.Null(At(shows[1], "Mage(Clone)"));
            Assert.Contains("Warrior(Clone)/Third Person View: PostProcessing Battle Profile", shows[1]);
            // Two robots on spawn positions, idle until Bob's client too has loaded the scene; then they act.
            string[] bots = shows[1].Where(l => Regex.IsMatch(l, @"^(Mage|Warrior)Bot\(Clone\)(\[\d\])?: at ")).ToArray();
            Assert.Equal(2, bots.Length);
            Assert.All(bots, l => Assert.Contains(l.Substring(l.IndexOf(": at ") + 5), Spawns));
            Assert.DoesNotContain(shows[1], l => l.Contains("Bot(Clone)") && l.Contains("Attack="));
            Assert.Equal(2, shows[2].Count(l => Regex.IsMatch(l, @"Bot\(Clone\)(\[\d\])?: Animator .*Attack=5")));
            Assert.Contains("log: PhotonNetwork.playerList.Length 2 PlayersInGame 1", output);
            Assert.Contains("log: PhotonNetwork.playerList.Length 2 PlayersInGame 2\nlog: All players are in the game scene.", output);

            // Tab shows the table: each player with no kills, and a row per robot (named by its view).
            string[] rows = shows[4];
            Assert.Equal(new[] { "Name: Ana ", "Killed: 0", "Name: Bob", "Killed: 0" }, rows.Where(l => l.Contains("/BattleResultsInfoListing(Clone)") && !l.Contains("playerPing") && l.Contains('"')).Select(l => l.Split('"')[1]));
            Assert.Equal(2, rows.Count(l => Regex.IsMatch(l, @"BOTBattleResultsInfoListing\(Clone\)\[\d\]/playerNameText: Text ""Robot \(\d+\)""")));
            Assert.Equal(2, rows.Count(l => l.Contains("BOTBattleResultsInfoListing(Clone)[") && l.EndsWith("playerKillsText: Text \"Killed: 0\"")));
            // The menus are hidden in battle, and again once Tab is let go (the cursor locks too, which `show` doesn't print).
            Assert.All(new[] { shows[3], shows[5] }, menus => Assert.Equal(new[] { "MainCanvas" }, menus));
        }

        [Fact]
        public void B2_KeysPickPowerFireAttacksAndCoolsDown()
        {
            string[][] shows = HostRun.Shows(Battle(@"
                press 3
                press Fire1
                show Mage(Clone)
                send Mage(Clone) End_Power
                press Fire1
                show Mage(Clone)
                press 1
                press Fire1
                send Mage(Clone) End_Power
                press Fire1
                show Mage(Clone)
                press 5
                press Fire1
                send Mage(Clone) End_Power
                wait 5
                press Fire1
                show Mage(Clone)
                wait 5.1
                press Fire1
                show Mage(Clone)"));

            // Power 3 fires and starts its 100 s wait on the bar; End_Power resets; a second shot while it waits does nothing.
            Assert.Equal("Attack=3", Attack(shows[0]));
            Assert.Contains("Mage(Clone)/HUD/PowerBar/Wait3: Image fill=1.00 enabled", shows[0]);
            Assert.Equal("Attack=0", Attack(shows[1]));
            // Power 1 has no wait: it fires again right after End_Power.
            Assert.Equal("Attack=1", Attack(shows[2]));
            // Power 5 waits 10 s: refused half way (its bar half full), fired again once the bar is gone.
            Assert.Equal("Attack=0", Attack(shows[3]));
            Assert.InRange(Fill(Line(shows[3], "Mage(Clone)/HUD/PowerBar/Wait5")), 0.4f, 0.6f);
            Assert.Equal("Attack=5", Attack(shows[4]));
            Assert.Contains("Mage(Clone)/HUD/PowerBar/Wait5: Image fill=1.00 enabled", shows[4]);
        }

        [Fact]
        public void B2_MobileFiresWithTheButtonOnly()
        {
            string[][] shows = HostRun.Shows(Battle(@"
                press 2
                press Fire1
                show Mage(Clone)
                click Mage(Clone)/MobileControls/FireButton
                show Mage(Clone)", options: new[] { "--mobile" }));

            Assert.Equal("", Attack(shows[0]));
            Assert.Contains("Mage(Clone)/MobileControls/FireButton: Button", shows[0]);
            Assert.Equal("Attack=2", Attack(shows[1]));
        }

        [Fact]
        public void B3_EnergyDropsToNoLessThanZeroAndComesBack()
        {
            string[][] shows = HostRun.Shows(Battle(@"
                send Mage(Clone) LessEnergy 30
                show Mage(Clone)/HUD/Energy
                wait 4
                show Mage(Clone)/HUD/Energy
                send Mage(Clone) LessEnergy 150
                show Mage(Clone)/HUD/Energy
                wait 2
                show Mage(Clone)/HUD/Energy
                wait 40
                show Mage(Clone)/HUD/Energy"));

            // 100 - 30; +2.5/s for 4 s; down to 0, not -70; 5 after 2 s; full again.
            string[] fills = shows.Select(s => Regex.Match(s.Single(), @"fill=(\S+)").Groups[1].Value).ToArray();
            Assert.Equal(new[] { "0.70", "0.80", "0.00", "0.05", "1.00" }, fills);
        }

        [Fact]
        public void B4_BotHealsFirstThrowsSpellsChasesAndSwings()
        {
            string[][] shows = HostRun.Shows(Battle(@"
                show
                Bot SpawnAndThrowPower 1
                Bot SpawnPowerToLoadItBeforeThrow 2
                show
                Bot ThrowFarLoadedPower
                Bot End_Power
                wait 0.2
                show
                wait 2
                show
                wait 8.5
                show", robots: 1, options: Seed));
            string bot = Bot(shows[0]), me = "Mage(Clone)";

            // It found Ana and heals first; its heal waits 10 s on its power bar.
            Assert.Matches("SelectedPowerType=5 .*Attack=5", Line(shows[0], bot + ": Animator"));
            Assert.Matches(@"/PowerBar/Wait5: Image fill=0\.9\d enabled", Line(shows[0], bot + "/PowerBar/Wait5"));
            // A basic spell flies off from the world's root; a charged one waits in its hand until thrown.
            Assert.Single(shows[1], l => l == "Fireball(Clone)" || l == "IceShard(Clone)");
            Assert.Single(shows[1], l => Regex.IsMatch(l, "^" + Regex.Escape(bot) + @"/SpawnPoints/HandPoint/(Meteor|LightningOrb)\(Clone\)$"));
            Assert.Single(shows[2], l => l == "Meteor(Clone)" || l == "LightningOrb(Clone)");
            Assert.DoesNotContain(shows[2], l => l.Contains("/HandPoint/"));

            // 2.9 or 4.8 away it runs at Ana, and within 2 it shows its sword (a bot put on her spot can't see her, and waits).
            if (At(shows[0], bot) != At(shows[0], me))
            {
                Assert.Contains("Run=true", Line(shows[2], bot + ": Animator"));
                Assert.InRange(Distance(At(shows[3], bot), At(shows[3], me)), 1, 2);
                Assert.Matches("SelectedPowerType=1 .*Run=false Attack=1", Line(shows[3], bot + ": Animator"));
                Assert.Single(shows[3], l => Regex.IsMatch(l, "^" + Regex.Escape(bot) + @"/SpawnPoints/WeaponPoint/(Iron|Fire)Sword\(Clone\)"));
            }

            // Once the heal's wait has run out, it heals again.
            float before = Fill(Line(shows[3], bot + "/PowerBar/Wait5")), after = Fill(Line(shows[4], bot + "/PowerBar/Wait5"));
            Assert.InRange(before, 0.6f, 0.9f);
            Assert.True(after > before, after + " after " + before);
        }

        [Fact]
        public void B5_SwordsHurtPlayersBotsAndCreaturesButNotTheirOwner()
        {
            string[][] shows = HostRun.Shows(Battle(@"
                Bot WeaponPowerStart
                Bot End_Power
                show
                wait 2.5
                show
                Bot SpawnAndThrowPower 5
                send Golem(Clone) SetSwordActive
                send Wolf(Clone) SetSwordActive
                wait 3
                show", robots: 1, options: Seed));
            string bot = Bot(shows[0]), me = "Mage(Clone)";
            string creature = Regex.Match(string.Join("\n", shows[2]), @"(Golem|Wolf)\(Clone\)").Value;
            bool apart = At(shows[0], bot) != At(shows[0], me);

            // The robot's blade is out over its own body: it never hurts itself.
            Assert.DoesNotContain("Damage Received", Line(shows[1], bot + ": Animator"));
            if (apart)
            {
                // Come within reach, its blade takes 10 of Ana's 100, then 10 of the creature it summons into it.
                Assert.Equal(me + "/HUD/Health: Image fill=0.90 enabled", Line(shows[1], me + "/HUD/Health"));
                Assert.Contains("Damage Received=10", Line(shows[1], me + ": Animator"));
                Assert.Equal(creature + "/HealthBar/Health: Image fill=0.90 enabled", Line(shows[2], creature + "/HealthBar/Health"));
            }
            else
            {
                // A robot put on Ana's spot can't reach her; the creature it summons turns round to her and
                // its blade sweeps through her and the robot, which both lose 10.
                Assert.Equal(me + "/HUD/Health: Image fill=1.00 enabled", Line(shows[1], me + "/HUD/Health"));
                Assert.Equal(me + "/HUD/Health: Image fill=0.90 enabled", Line(shows[2], me + "/HUD/Health"));
                Assert.Contains("Damage Received=10", Line(shows[2], bot + ": Animator"));
                Assert.Equal(creature + "/HealthBar/Health: Image fill=1.00 enabled", Line(shows[2], creature + "/HealthBar/Health"));
            }
        }

        [Fact]
        public void B6_RobotKillsAnaScoresAndHerControlsTurnOff()
        {
            string output = Battle(@"
                Bot WeaponPowerStart
                Bot End_Power
                show
                wait 150
                show Mage(Clone)
                click Mage(Clone)/MobileControls/FireButton
                send Mage(Clone) DoIfDeath
                wait 1
                show MainCanvas/BattleResultsCanvas/Results", robots: 1, options: new[] { "--mobile", Seed[0] });
            string[][] shows = HostRun.Shows(output);
            string bot = Bot(shows[0]), me = "Mage(Clone)";
            bool apart = At(shows[0], bot) != At(shows[0], me);

            // The robot's blade comes out again after each heal: ten blows kill Ana (a robot put on her spot can't).
            Assert.Equal(apart, Line(shows[1], me + ": Animator").Contains("Death=true"));
            // Dead, her HUD, feed and mobile controls are off, so the fire button can't be pressed.
            Assert.Equal(!apart, shows[1].Any(l => l.StartsWith(me + "/HUD")) && shows[1].Contains(me + "/BattleUpdates"));
            Assert.Equal(!apart, shows[1].Any(l => l.StartsWith(me + "/MobileControls/FireButton")));
            Assert.Equal(apart, output.Contains("error: Mage(Clone)/MobileControls/FireButton is not active"));
            // Back in the Launcher, the results give the robot the kill and Ana none.
            Assert.Contains("MainCanvas/BattleResultsCanvas/Results/BattleResultsInfoListing(Clone)/playerKillsText: Text \"Killed: 0\"", shows[2]);
            Assert.Equal("Killed: " + (apart ? 1 : 0), Line(shows[2], "MainCanvas/BattleResultsCanvas/Results/BOTBattleResultsInfoListing(Clone)/playerKillsText").Split('"')[1]);

            // Two robots, idle while Bea loads, summon sixteen creatures that strike the other robot: a robot kills a
            // robot, and Ana's feed has it at the top.
            string summons = string.Concat(Enumerable.Range(0, 16).Select(i => $"Bot SpawnAndThrowPower 5\nsend Golem(Clone)[{i}] SetSwordActive\nsend Wolf(Clone)[{i}] SetSwordActive\n"));
            string[] feed = HostRun.Shows(Battle(summons + "wait 4\nshow Mage(Clone)/BattleUpdates", robots: 2, room: "remote join Bea", options: "--seed=2"))[0];
            Assert.Equal("Mage(Clone)/BattleUpdates/BattleUpdate(Clone)[0]/Text: Text \"Player: Robot   killed   Player: Robot\"", feed[2]);
        }
    }
}
