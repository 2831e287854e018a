// The battle jobs from summoned creatures to the joiner's match (B7 to B14), each run through the host as a player
// would: a room made and started from the menus, then keys, clicks, waits, animation events (`send`) and other
// players (`remote`).
using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Com.Teltara.MagicaeMundi.Tests
{
    public class BattleMoreJobs
    {
        const string Me = "Warrior(Clone)", Cam = "Warrior(Clone)/Third Person View";

        /// <summary>Ana makes a room (solo or two teams) as the Warrior, `before` runs in the room, then she starts.</summary>
        static string Battle(string before = "", bool solo = true)
        {
            string canvas = solo ? "CurrentRoomCanvas" : "CurrentRoomWithTwoTeamsCanvas";
            return @"
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/PlayOnlineButton
                type ControlPanel/PlayOnline/PlayerNameInput Ana
                click ControlPanel/PlayOnline/PlayButton
                wait 1
                type MainCanvas/LobbyCanvas/RoomNameInput Arena
                type MainCanvas/LobbyCanvas/NumOfPlayersInput 6
                " + (solo ? "" : "set MainCanvas/LobbyCanvas/soloBattleToggle false") + @"
                click MainCanvas/LobbyCanvas/CreateRoomButton
                click MainCanvas/SelectCharacter/SelectCharacter_CustomText/CharacterList/CharacterItem(Clone)[1]
                click MainCanvas/SelectCharacter/StartButton
                wait 1
                " + before + @"
                wait 1
                click MainCanvas/" + canvas + @"/StartMatchButton
                wait 0.5
                ";
        }

        /// <summary>The menu at the front: MainCanvas's last child printed.</summary>
        static string Front(string[] lines)
        {
            return lines.Last(l => l.StartsWith("MainCanvas/") && !l.Substring(11).Contains('/') && !l.Contains(':'));
        }

        /// <summary>The robot (MageBot or WarriorBot) summons `count` creatures of its sixth power (Golem or Wolf), each
        /// with its blade made live at once.</summary>
        static string Summons(int count)
        {
            return string.Concat(Enumerable.Range(0, count).Select(i => $@"
                send MageBot(Clone) SpawnAndThrowPower 5
                send WarriorBot(Clone) SpawnAndThrowPower 5
                send Golem(Clone)[{i}] SetSwordActive
                send Wolf(Clone)[{i}] SetSwordActive"));
        }

        static float[] At(string[] lines, string root)
        {
            string line = lines.Single(l => l.StartsWith(root + ": at "));
            return line.Substring(line.IndexOf(": at ") + 5).Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void B7_SummonedCreatureHuntsAnEnemyHitsItAndDies()
        {
            // The robot (MageBot or WarriorBot) summons five creatures of its sixth power (Golem or Wolf), whose blades are then
            // live. Bea is still loading, so the robot waits where it spawned, facing ahead: the creatures come out 1.5 ahead of
            // it, where no spawn position lies within a blade's reach (a blade that touches Ana before it is live never hits).
            string summons = Summons(5);
            // The seed repeats the draws, so the robot doesn't start on Ana's spot, where a creature that went for it would hit
            // her too. Another client's sword strikes the first creature: its hit arrives as the health RPC, first 40, then 60.
            string[][] shows = HostRun.Shows(HostRun.Run(Battle("remote join Bea\nclick MainCanvas/CurrentRoomCanvas/AddRobotButton") + summons + @"
                wait 4
                show
                send Golem(Clone)[0] RPC_DecreaseHealth 40
                send Wolf(Clone)[0] RPC_DecreaseHealth 40
                show
                send Golem(Clone)[0] RPC_DecreaseHealth 60
                send Wolf(Clone)[0] RPC_DecreaseHealth 60
                wait 1
                show
                wait 15
                show
                quit", null, "--seed=1"));
            string creature = shows[0].Any(l => l.StartsWith("Golem(Clone)")) ? "Golem(Clone)" : "Wolf(Clone)";
            string first = creature + "[0]";
            Assert.Equal(5, shows[0].Count(l => l.StartsWith(creature + "[") && l.Contains(": at ")));
            // Each went for Ana, not its summoner (else picked half the time), ran to her and struck her once: 5 × 10 of 100.
            Assert.Contains(Me + "/HUD/Health: Image fill=0.50 enabled", shows[0]);
            float[] me = At(shows[0], Me), it = At(shows[0], first);
            Assert.True(Math.Sqrt(Math.Pow(me[0] - it[0], 2) + Math.Pow(me[2] - it[2], 2)) <= 2.05, "the creature stands by Ana");
            Assert.Matches(@"Attack=[12]", shows[0].Single(l => l.StartsWith(first + ": Animator")));
            // 40 lowers its bar; 60 more ends it: dead, its bar hidden, gone 15 s later.
            string bar = shows[1].Single(l => l.StartsWith(first + "/HealthBar/Health"));
            Assert.DoesNotContain("Dead=true", shows[1].Single(l => l.StartsWith(first + ": Animator")));
            Assert.True(float.Parse(bar.Split("fill=")[1].Split(' ')[0], CultureInfo.InvariantCulture) <= 0.6f, bar);
            Assert.Contains("Dead=true", shows[2].Single(l => l.StartsWith(first + ": Animator")));
            Assert.DoesNotContain(shows[2], l => l.StartsWith(first + "/HealthBar"));
            Assert.Equal(4, shows[3].Count(l => l.StartsWith(creature) && l.Contains(": at ")));
        }

        [Fact]
        public void B8_WinAfterTheLastBotDiesOrTheOtherTeamLeaves()
        {
            // Solo: the robot's death animation ends; 5 s later Ana, alone, wins and the match is left.
            string[][] solo = HostRun.Shows(HostRun.Run(Battle("click MainCanvas/CurrentRoomCanvas/AddRobotButton") + @"
                send MageBot(Clone) OnDeath
                send WarriorBot(Clone) OnDeath
                wait 4.8
                show Scene
                wait 0.4
                show Scene
                show MainCanvas
                quit"));
            Assert.Matches("^Scene: Scenario [12]$", solo[0].Single());
            Assert.Equal(new[] { "Scene: Launcher" }, solo[1]);
            Assert.Equal("MainCanvas/BattleResultsCanvas", Front(solo[2]));
            Assert.Contains("MainCanvas/BattleResultsCanvas/battleResultsMessageText: Text \"You Win!\"", solo[2]);

            // Teams: Bea (team B) leaves while Cid stays: no win; Cid leaves too: Ana's team wins.
            string[][] teams = HostRun.Shows(HostRun.Run(Battle("remote join Bea\nremote join Cid", false) + @"
                remote leave Bea
                wait 5.5
                show Scene
                remote leave Cid
                wait 5.5
                show Scene
                show MainCanvas/BattleResultsCanvas
                quit"));
            Assert.Matches("^Scene: Scenario [12]$", teams[0].Single());
            Assert.Equal(new[] { "Scene: Launcher" }, teams[1]);
            Assert.Contains("MainCanvas/BattleResultsCanvas/battleResultsMessageText: Text \"Your Team Win!\"", teams[2]);
        }

        [Fact]
        public void B8_NoSoloWinWhileAPlayerOrABotRemains()
        {
            // A robot and Bea, whose character spawns after Ana's: whichever goes first leaves a rival, so no win; when the
            // other goes too, Ana wins (also when Bea's character went with her).
            const string robotDies = "send MageBot(Clone) OnDeath\nsend WarriorBot(Clone) OnDeath", beaLeaves = "remote leave Bea";
            foreach (var (first, second) in new[] { (robotDies, beaLeaves), (beaLeaves, robotDies) })
            {
                string[][] shows = HostRun.Shows(HostRun.Run(Battle("remote join Bea\nclick MainCanvas/CurrentRoomCanvas/AddRobotButton") + "remote spawn Bea Mage 3 0 3\n" + first + @"
                    wait 5.5
                    show Scene
                    " + second + @"
                    wait 5.5
                    show Scene
                    show MainCanvas/BattleResultsCanvas/battleResultsMessageText
                    quit"));
                Assert.Matches("^Scene: Scenario [12]$", shows[0].Single());
                Assert.Equal(new[] { "Scene: Launcher" }, shows[1]);
                Assert.Equal(new[] { "MainCanvas/BattleResultsCanvas/battleResultsMessageText: Text \"You Win!\"" }, shows[2]);
            }
        }

        [Fact]
        public void B9_LeaveMatchShowsResultsInTheLobbyAndExitShowsTheLobby()
        {
            // Ana leaves while her two robots stand; the next match, in a two-team room with Bea, starts clean.
            string output = HostRun.Run(Battle("click MainCanvas/CurrentRoomCanvas/AddRobotButton\nclick MainCanvas/CurrentRoomCanvas/AddRobotButton") + @"
                press Pause
                click Warrior(Clone)/OptionsPanel/LeaveMatchButton
                wait 1
                show Scene
                show Managers/Audio/LobbyMusic
                wait 5
                show MainCanvas
                click MainCanvas/BattleResultsCanvas/ExitButton
                show MainCanvas
                set MainCanvas/LobbyCanvas/soloBattleToggle false
                type MainCanvas/LobbyCanvas/RoomNameInput Duel
                click MainCanvas/LobbyCanvas/CreateRoomButton
                click MainCanvas/SelectCharacter/StartButton
                wait 1
                remote join Bea
                wait 0.5
                click MainCanvas/CurrentRoomWithTwoTeamsCanvas/StartMatchButton
                wait 0.5
                remote rpc Bea Managers RPC_LoadedGameScene Bea
                wait 0.5
                show
                quit");
            string[][] shows = HostRun.Shows(output);
            Assert.Equal(new[] { "Scene: Launcher" }, shows[0]);
            // Back in the lobby (its music, stopped in battle, plays again) with the results panel still in front, listing Ana.
            Assert.Equal(new[] { "Managers/Audio/LobbyMusic: AudioSource playing LobbyMusic" }, shows[1]);
            Assert.Equal("MainCanvas/BattleResultsCanvas", Front(shows[2]));
            Assert.Contains("MainCanvas/BattleResultsCanvas/Results/BattleResultsInfoListing(Clone)/_playerNameText: Text \"Name: Ana \"", shows[2]);
            Assert.Equal("MainCanvas/LobbyCanvas", Front(shows[3]));
            Assert.DoesNotContain(shows[3], l => l.StartsWith("MainCanvas/BattleResultsCanvas/Results/"));
            // Ana's Warrior in the next match, without robots, and no RPC goes to a Launcher copy that has gone.
            Assert.Single(shows[4], l => l.StartsWith(Me + ": at "));
            Assert.DoesNotContain(shows[4], l => l.Contains("Bot(Clone)"));
            Assert.DoesNotContain("has no [PunRPC] method", output);
        }

        [Fact]
        public void B10_PauseResumeInGameSlidersAndTabResults()
        {
            // Bea plays too, once her client has loaded the scene.
            string[][] shows = HostRun.Shows(HostRun.Run(Battle("remote join Bea") + @"
                remote rpc Bea Managers RPC_LoadedGameScene Bea
                show Cursor
                press Pause
                press Fire1
                show Warrior(Clone)
                show Cursor
                set Warrior(Clone)/OptionsPanel/EffectsVolumeSlider -20
                set Warrior(Clone)/OptionsPanel/CameraSpeedSlider 3
                show Mixer
                show ControlPanel/VolumeSettings/cameraSpeedSlider
                click Warrior(Clone)/OptionsPanel/ResumeButton
                show Cursor
                axis Mouse X 1
                axis Mouse X 0
                press Fire1
                show Warrior(Clone)
                hold Tab
                wait 1.5
                show MainCanvas
                show Warrior(Clone)/HUD
                release Tab
                show MainCanvas/BattleResultsCanvas
                show Warrior(Clone)/HUD
                quit"));
            // Paused: the options panel instead of HUD and feed; no attack; the cursor free.
            Assert.Equal(new[] { "Cursor: locked hidden" }, shows[0]);
            Assert.Contains(Me + "/OptionsPanel/LeaveMatchButton: Button", shows[1]);
            Assert.DoesNotContain(shows[1], l => l.StartsWith(Me + "/HUD") || l.StartsWith(Me + "/BattleUpdates"));
            Assert.Equal(Me + ": Animator ", shows[1].Single(l => l.StartsWith(Me + ": Animator")));
            Assert.Equal(new[] { "Cursor: free visible" }, shows[2]);
            // The sliders reach the mixer and the settings menu.
            Assert.Contains("EffectsVolume=-20", shows[3].Single());
            Assert.Equal(new[] { "ControlPanel/VolumeSettings/cameraSpeedSlider: Slider 3" }, shows[4]);
            // Resumed: the cursor locked, HUD and feed back, the panel gone, the attack on, and a mouse step turns the
            // camera by the new speed.
            Assert.Equal(new[] { "Cursor: locked hidden" }, shows[5]);
            Assert.Contains(Me + "/HUD/Health: Image fill=1.00 enabled", shows[6]);
            Assert.Contains(Me + "/BattleUpdates", shows[6]);
            Assert.DoesNotContain(shows[6], l => l.StartsWith(Me + "/OptionsPanel"));
            Assert.Equal(Me + ": Animator Attack=1", shows[6].Single(l => l.StartsWith(Me + ": Animator")));
            Assert.Equal(3f, Camera(shows[6]).cam[4]);
            // Tab held: the results in front with each player's ping (Ana's own round trip, Bea's 30 to 80 ms), the HUD
            // hidden; released: back.
            Assert.Equal("MainCanvas/BattleResultsCanvas", Front(shows[7]));
            int[] pings = shows[7].Where(l => l.Contains("/playerPing: Text ")).Select(l => int.Parse(l.Split('"')[1])).ToArray();
            Assert.Equal(2, pings.Length);
            Assert.InRange(pings[1], 30, 80);
            Assert.Equal(new[] { Me + "/HUD: inactive" }, shows[8]);
            Assert.Equal(new[] { "MainCanvas/BattleResultsCanvas: inactive" }, shows[9]);
            Assert.Contains(Me + "/HUD/Health: Image fill=1.00 enabled", shows[10]);
        }

        [Fact]
        public void B12_FootstepsByGroundJumpSwooshAndGrunts()
        {
            // Ana stands on the grass; Bea's two Mages on the sand (x 20) and in the water (x -20).
            string[][] shows = HostRun.Shows(HostRun.Run(Battle("remote join Bea") + @"
                remote spawn Bea Mage 20 0 0
                remote spawn Bea Mage -20 0 0
                wait 0.2
                send Warrior(Clone) Play_FootStepAudio
                send Mage(Clone)[0] Play_FootStepAudio
                send Mage(Clone)[1] Play_FootStepAudio
                show Warrior(Clone)/StepAudio
                show Mage(Clone)[0]/StepAudio
                show Mage(Clone)[1]/StepAudio
                send Mage(Clone)[1] PlayerFootJumpAudio
                show Mage(Clone)[1]/StepAudio
                send Warrior(Clone) Play_WeaponSwooshAudio
                send Warrior(Clone) Play_HittedGruntAudio
                show Warrior(Clone)/WeaponAudio
                show Warrior(Clone)/MainAudio
                send Warrior(Clone) Play_AttackingGruntAudio
                show Warrior(Clone)/MainAudio
                send Warrior(Clone) Play_DodgeGruntAudio
                show Warrior(Clone)/MainAudio
                quit"));
            string[] heard = shows.Select(s => s.Single()).ToArray();
            Assert.Matches(@"^Warrior\(Clone\)/StepAudio: AudioSource playing Step Grass [123]$", heard[0]);
            Assert.Matches(@"^Mage\(Clone\)\[0\]/StepAudio: AudioSource playing Step Sand [123]$", heard[1]);
            // A step and a jump in the water splash.
            Assert.Matches(@"^Mage\(Clone\)\[1\]/StepAudio: AudioSource playing Step Water [123]$", heard[2]);
            Assert.Matches(@"^Mage\(Clone\)\[1\]/StepAudio: AudioSource playing Step Water [123]$", heard[3]);
            Assert.Equal("Warrior(Clone)/WeaponAudio: AudioSource playing Weapon Swoosh", heard[4]);
            Assert.Matches(@"MainAudio: AudioSource playing Hit Grunt [12]$", heard[5]);
            Assert.Matches(@"MainAudio: AudioSource playing Attack Grunt [12]$", heard[6]);
            Assert.Matches(@"MainAudio: AudioSource playing Dodge Grunt [12]$", heard[7]);
        }

        static float[] Numbers(string line, string after)
        {
            return line.Substring(line.IndexOf(after) + after.Length).Split(' ').Where(w => w.Length > 0 && (char.IsDigit(w[0]) || w[0] == '-')).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>The orbit camera's x y z pitch yaw, and its distance across the ground from Ana.</summary>
        static (float[] cam, double reach) Camera(string[] lines)
        {
            float[] c = Numbers(lines.Single(l => l.StartsWith(Cam + ": Camera at ")), "Camera at ");
            float[] me = Numbers(lines.Single(l => l.StartsWith(Me + ": at ")), ": at ");
            return (c, Math.Sqrt(Math.Pow(c[0] - me[0], 2) + Math.Pow(c[2] - me[2], 2)));
        }

        [Fact]
        public void B11_OrbitCameraFollowsMouseAndStickClampsMovesInAndStaysWhenDead()
        {
            // Bea's Mages stand 1.2 behind every spawn position, so one blocks the view behind Ana.
            string blockers = string.Concat(new[] { "0 0 1.2", "2.38 0 -0.53", "1.47 0 -3.32", "-1.47 0 -3.32", "-2.38 0 -0.53" }.Select(p => "remote spawn Bea Mage " + p + "\n"));
            string[][] shows = HostRun.Shows(HostRun.Run(Battle("remote join Bea") + @"
                show Warrior(Clone)
                " + blockers + @"
                wait 1
                show Warrior(Clone)
                axis Mouse X 1
                axis Mouse X 0
                show Warrior(Clone)
                axis Mouse Y 1
                wait 1
                axis Mouse Y 0
                show Warrior(Clone)
                axis Mouse Y -1
                wait 1
                axis Mouse Y 0
                show Warrior(Clone)
                axis Analog X 1
                wait 0.25
                axis Analog X 0
                show Warrior(Clone)
                quit"));
            var (start, reach) = Camera(shows[0]);
            Assert.Equal(new[] { 0f, 0f }, start.Skip(3));
            Assert.Equal(2.04, reach, 2);
            Assert.Equal(1.55, Camera(shows[1]).reach, 2);
            Assert.Equal(new[] { 0f, 6f }, Camera(shows[2]).cam.Skip(3));
            Assert.Equal(new[] { -30f, 6f }, Camera(shows[3]).cam.Skip(3));
            Assert.Equal(new[] { 60f, 6f }, Camera(shows[4]).cam.Skip(3));
            // The stick: 6 degrees a frame at full tilt, for the 16 frames it is held.
            Assert.Equal(6 + 16 * 6, Camera(shows[5]).cam[4]);

            // Mobile: a drag on the touch field turns it (30 across = 12 degrees), the mouse does not.
            string[][] mobile = HostRun.Shows(HostRun.Run(Battle() + @"
                axis Mouse X 1
                axis Mouse X 0
                mouse 100 100
                send Warrior(Clone)/MobileControls/TouchField OnPointerDown
                mouse 130 100
                send Warrior(Clone)/MobileControls/TouchField OnPointerUp
                show Warrior(Clone)
                quit", null, "--mobile"));
            Assert.Equal(new[] { 0f, 12f }, Camera(mobile[0]).cam.Skip(3));

            // Dead (ten creatures' blows, as in B7): the camera no longer moves.
            string summons = Summons(10);
            string[][] dead = HostRun.Shows(HostRun.Run(Battle("remote join Bea\nclick MainCanvas/CurrentRoomCanvas/AddRobotButton") + summons + @"
                wait 4
                show Warrior(Clone)
                axis Mouse X 1
                axis Mouse Y 1
                wait 0.5
                show Warrior(Clone)
                quit"));
            Assert.Contains("Death=true", dead[0].Single(l => l.StartsWith(Me + ": Animator")));
            Assert.Equal(Camera(dead[0]).cam, Camera(dead[1]).cam);
        }

        [Fact]
        public void B13_TeamBattleShowsTeammatesNamesAndOthersAsEnemies()
        {
            // Bea moves to Ana's team A (her client's team button); Cid stays in team B.
            string[][] shows = HostRun.Shows(HostRun.Run(Battle(@"
                remote join Bea
                remote join Cid
                wait 1
                remote rpc Bea MainCanvas/CurrentRoomWithTwoTeamsCanvas RPC_PlayerChangeToTeamA Bea", false) + @"
                remote spawn Bea Mage 3 0 3
                remote spawn Cid Mage -3 0 3
                wait 0.2
                show Mage(Clone)[0]
                show Mage(Clone)[1]
                quit"));
            Assert.Contains("Mage(Clone)[0]/PlayerName: Text \"Bea\"", shows[0]);
            Assert.Contains("Mage(Clone)[0]/MiniMapIcons/Teammate: Image sprite=MiniMap Teammate fill=1.00 enabled", shows[0]);
            Assert.DoesNotContain(shows[0], l => l.Contains("MiniMapIcons/Enemy") || l.Contains("MiniMapIcons/Self"));
            Assert.Contains("Mage(Clone)[1]/MiniMapIcons/Enemy: Image sprite=MiniMap Enemy fill=1.00 enabled", shows[1]);
            Assert.Contains("Mage(Clone)[1]/PlayerName: Text \"\"", shows[1]);
        }

        [Fact]
        public void B14_JoinersMatchLoadsSpawnsFillsResultsAndTakesTheMastersDamage()
        {
            // Ana joins Master's room as the Warrior; Master's client starts the match, fills the results and hurts her.
            string output = HostRun.Run(@"
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/PlayOnlineButton
                type ControlPanel/PlayOnline/PlayerNameInput Ana
                click ControlPanel/PlayOnline/PlayButton
                wait 1
                remote room Siege 4 open solo Scenario 2
                wait 1
                click MainCanvas/LobbyCanvas/RoomList/RoomListing(Clone)
                click MainCanvas/SelectCharacter/SelectCharacter_CustomText/CharacterList/CharacterItem(Clone)[1]
                click MainCanvas/SelectCharacter/StartButton
                wait 1
                remote rpc Master Managers RPC_LoadGameOthers
                wait 0.5
                show Scene
                remote rpcs
                remote spawn Master Mage 3 0 3
                remote rpc Master Managers RPC_AllPlayersAreInScene
                remote rpc Master Managers RPC_AddPlayerStatsInOthers Master
                remote rpc Master Managers RPC_AddPlayerStatsInOthers Ana
                remote rpc Master Managers RPC_StartBattleResultsPanelInfo
                hold Tab
                show MainCanvas/BattleResultsCanvas/Results
                release Tab
                remote rpc Master Warrior(Clone) RPC_NewHealth 60 1001
                show Warrior(Clone)
                remote rpc Master Warrior(Clone) RPC_NewHealth 0 1001
                show Warrior(Clone)
                remote rpcs
                remote spawn Master MageBot -3 0 3
                show MageBot(Clone)
                remote rpc Master MageBot(Clone) RPC_SynchronizePowers 1002 Fireball 1
                remote rpc Master MageBot(Clone) RPC_SynchronizePowers 1002 Meteor 2
                show MageBot(Clone)
                quit", null, "--seed=3");
            string[][] shows = HostRun.Shows(output);
            Assert.Equal("Scene: Scenario 2", shows[0].Single());
            Assert.Equal(new[] { "remote rpcs: Master Managers RPC_LoadedGameScene Ana" }, HostRun.Shows(output, "remote rpcs")[0]);
            Assert.Equal(new[] { "Name: Master", "Name: Ana" }, shows[1].Where(l => l.Contains("/_playerNameText: ")).Select(l => l.Split('"')[1].Trim()));
            Assert.Equal(2, shows[1].Count(l => l.EndsWith("/playerKillsText: Text \"Killed: 0\"")));
            // Her Warrior stands on a spawn position; 60 is a hit of 40, 0 her death, which goes on to the others.
            Assert.Contains(shows[2].Single(l => l.StartsWith(Me + ": at ")).Substring(Me.Length + 5), BattleJobs.Spawns);
            Assert.Contains(Me + ": Animator Damage Received=40", shows[2]);
            Assert.Contains(Me + "/HUD/Health: Image fill=0.60 enabled", shows[2]);
            Assert.Contains("Death=true", shows[3].Single(l => l.StartsWith(Me + ": Animator")));
            Assert.DoesNotContain(shows[3], l => l.StartsWith(Me + "/HUD"));
            Assert.Equal(new[] { "remote rpcs: Master Warrior(Clone) RPC_NewBattleUpdate 1001 Ana" }, HostRun.Shows(output, "remote rpcs")[1]);
            // Master's robot: its own draws gave slots 2 and 3 Ice Shard and Lightning Orb; the master's spells replace them.
            string clips = shows[4].Single(l => l.StartsWith("MageBot(Clone): Animator"));
            Assert.Contains("| Powers 2 - 1=Throw 2 | Powers 3 - 1=Charge 2 |", clips);
            Assert.Equal(clips.Replace("Throw 2", "Throw").Replace("Charge 2", "Charge"), shows[5].Single(l => l.StartsWith("MageBot(Clone): Animator")));
        }
    }
}
