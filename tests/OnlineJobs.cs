// The Launcher scene's online jobs (regions, connecting, the lobby, rooms, characters and the spell book: O1 to O10), each run through the host as a player would,
// against the in-process Photon server stand-in; other players' rooms come from the host's `remote` commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Com.Teltara.MagicaeMundi.Tests
{
    /// <summary>
    /// Scripts are built from the constants below, and the host's output is read with the small
    /// parsers that follow. Region names and notification titles are checked against a GameWords
    /// built in this process; scenario, character and spell names are checked against fixed lists.
    /// </summary>
    public class OnlineJobs
    {
        /// <summary>
        /// Prefix for every online script: English words, then the PlayOnline menu.
        /// </summary>
        const string Online = "click ControlPanel/Language/EnglishButton\nclick ControlPanel/MainMenu/PlayOnlineButton\n";
        /// <summary>
        /// Adds Play and a short wait, so the connection reaches the lobby before the next command.
        /// </summary>
        const string Lobby = Online + "click ControlPanel/PlayOnline/PlayButton\nwait 0.1\n";
        const string Regions = "ControlPanel/PlayOnline/SelectRegion_CustomText/RegionList";
        const string LC = "MainCanvas/LobbyCanvas", SC = "MainCanvas/SelectCharacter", RC = "MainCanvas/CurrentRoomCanvas";
        const string Rows = LC + "/RoomList";
        const string Scenes = LC + "/SelectScene_CustomText/SceneList";
        const string Note = "MainCanvas/MainNotificationCanvas/Notification";
        /// <summary>
        /// Creates a room from the lobby's current inputs, starts with the character already
        /// selected, then waits for the room to open. Tests type a name, a count or a scenario
        /// before it where they need them.
        /// </summary>
        const string Create = "click " + LC + "/CreateRoomButton\nclick " + SC + "/StartButton\nwait 0.1\n";

        /// <summary>The active children of path printed in a block, in sibling order.</summary>
        static string[] Children(string[] block, string path)
        {
            // "MainCanvas/LobbyCanvas/RoomList: ..." and "MainCanvas/LobbyCanvas: ..." both give
            // "LobbyCanvas". Distinct keeps the first appearance, so the result follows printed
            // order and each child counts once, however many lines lie under it.
            return block.Where(l => l.StartsWith(path + "/")).Select(l => l.Substring(path.Length + 1).Split(':', '/')[0]).Distinct().ToArray();
        }

        /// <summary>The front menu (the last child of MainCanvas) after each `show MainCanvas`.</summary>
        static string[] Fronts(string output)
        {
            // The last printed child is taken as the front. Last throws on a block with no child
            // line.
            return HostRun.Shows(output, "show MainCanvas").Select(b => Children(b, "MainCanvas").Last()).ToArray();
        }

        /// <summary>
        /// The child just under the front, such as the canvas a notification covers. ElementAt(1)
        /// throws when fewer than two children were printed.
        /// </summary>
        static string Behind(string[] block)
        {
            return Children(block, "MainCanvas").Reverse().ElementAt(1);
        }

        /// <summary>What the children named `name` show as `kind` ("Text", "Item") in a block, in order.</summary>
        static string[] Texts(string[] block, string name, string kind = "Text")
        {
            // With name "Title" and kind "Text", the mark is "/Title: Text \"". With a null name
            // it is just ": Item \"", which matches every item. A name may carry a path, such as
            // "CurrentRoomWithTwoTeamsCanvas/roomNameTitle".
            string mark = (name == null ? "" : "/" + name) + ": " + kind + " \"";
            // Takes what follows the mark and strips the closing quote, leaving the shown text.
            return block.Where(l => l.Contains(mark)).Select(l => l.Substring(l.IndexOf(mark) + mark.Length).TrimEnd('"')).ToArray();
        }

        static GameWords Words(string language = "English")
        {
            // Built in the test process and switched with the same SetLanguageTo method naming
            // that the language buttons' names follow.
            GameWords words = new GameObject("words").AddComponent<GameWords>();
            typeof(GameWords).GetMethod("SetLanguageTo" + language).Invoke(words, null);
            return words;
        }

        /// <summary>The twelve region names in GameWords (var_60 to var_71), in RegionsGroupItems' order.</summary>
        static string[] RegionWords(GameWords w)
        {
            // Every field with "_PhotonRegion_" in its name, sorted by name. The two-digit numbers
            // after "var_" make name order equal number order, so var_60 comes first.
            return typeof(GameWords).GetFields().Where(f => f.Name.Contains("_PhotonRegion_")).OrderBy(f => f.Name).Select(f => (string)f.GetValue(w)).ToArray();
        }

        [Fact]
        public void O1_RegionsInLanguageRebuiltAndPickStored()
        {
            // The language is switched twice before PlayOnline is opened, so the second list shows
            // the region items are rebuilt for each language.
            string output = HostRun.Run($@"
                click ControlPanel/Language/SpanishButton
                show {Regions}
                click ControlPanel/Language/FrenchButton
                click ControlPanel/Language/EnglishButton
                show {Regions}
                click ControlPanel/MainMenu/PlayOnlineButton
                click {Regions}/RegionItem(Clone)[6]
                show ControlPanel/PlayOnline/SelectRegion_CustomText
                click ControlPanel/PlayOnline/PlayButton
                quit");
            // Two region lists, one per show: Spanish first, English second.
            string[][] lists = HostRun.Shows(output, "show " + Regions);
            Assert.Equal(RegionWords(Words("Spanish")), Texts(lists[0], null, "Item"));
            string[] english = RegionWords(Words());
            Assert.Equal(english, Texts(lists[1], null, "Item"));
            // The picked item [6] writes its English region name on the dropdown.
            Assert.Contains("SelectRegion_CustomText: Dropdown \"" + english[6] + "\"", output);
            // Play then connects to the picked region, which the log names before its comma.
            Assert.Contains("log: Connected to the master server of region jp,", output);
        }

        [Fact]
        public void O2_PlayConnectsToBestOrPickedRegionAndSetsPing()
        {
            string output = HostRun.Run(Online + $@"
                click ControlPanel/PlayOnline/PlayButton
                show MainCanvas
                wait 0.1
                show MainCanvas
                click {LC}/DisconnectButton
                wait 0.1
                click ControlPanel/MainMenu/PlayOnlineButton
                click {Regions}/RegionItem(Clone)[10]
                click ControlPanel/PlayOnline/PlayButton
                wait 0.1
                {Create}
                click {RC}/StartMatchButton
                wait 1
                hold Tab
                show MainCanvas/BattleResultsCanvas/Results
                release Tab
                quit");
            // The MainCanvas show right after Play has the loading canvas at the front; 0.1
            // seconds later, the lobby.
            Assert.Equal(new[] { "LoadingCanvas", "LobbyCanvas" }, Fronts(output));
            // Substring(46) skips "log: Connected to the master server of region " (46
            // characters), and the comma ends the region, giving for example "eu (best region)".
            string[] connections = output.Split('\n').Where(l => l.StartsWith("log: Connected to the master server of region ")).Select(l => l.Substring(46).Split(',')[0]).ToArray();
            // Without a pick, the first connection goes to the best region and says so. After item
            // [10] is picked, it goes to that region.
            Assert.Equal(new[] { "eu (best region)", "au" }, connections);
            // The results' ping column reads the player's "Ping" property.
            string ping = Texts(HostRun.Shows(output, "show MainCanvas/BattleResultsCanvas/Results")[0], "playerPing").Single();
            // int.Parse throws on a non-number; the ping text is passed as the failure message.
            Assert.True(int.Parse(ping) > 0, ping);
        }

        [Fact]
        public void O3_SteamSignInWithHexTicketAndSteamName()
        {
            string output = HostRun.Run(Online + $@"
                click {Regions}/RegionItem(Clone)[2]
                click ControlPanel/PlayOnline/PlayButton
                wait 0.1
                {Create}
                show {RC}/Players
                quit", null, "--steam");
            // The server stand-in refuses a Steam sign-in without a "ticket" of hex digits.
            Assert.Contains("log: Connected to the master server of region kr, authentication: Steam.", output);
            // No PRINT log line means nothing was logged as failing in the signed-in run.
            Assert.DoesNotContain("log: PRINT", output);
            // The Steam name is compared with the user running the tests, whose environment the
            // started host process inherits.
            Assert.Equal("Player: " + Environment.UserName, Texts(HostRun.Shows(output, "show MainCanvas/CurrentRoomCanvas/Players")[0], "playerName").Single());

            // No one signed in to Steam: no ticket, so the server refuses the sign-in, which is logged, and the
            // disconnect brings back the start menu.
            string refused = HostRun.Run(Online + $@"
                click {Regions}/RegionItem(Clone)[2]
                click ControlPanel/PlayOnline/PlayButton
                wait 0.1
                show MainCanvas
                quit", null, "--steam", "STEAM_SIGNED_OUT=1");
            // STEAM_SIGNED_OUT=1 has no leading "--" and contains "=", so it reaches the host as
            // an environment variable. The refusal is logged with a PRINT prefix.
            Assert.Contains("log: PRINTSteam authentication failed", refused);
            Assert.DoesNotContain("log: Connected to the master server", refused);
            // Exactly one MainCanvas show, and its front is the start menu.
            Assert.Equal("StartMenu", Fronts(refused).Single());
        }

        [Fact]
        public void O4_LobbyFiguresRefreshAndDisconnect()
        {
            string output = HostRun.Run(Lobby + $@"
                show MainCanvas/LobbyCanvas
                remote room Arena 4 open solo
                remote room Vault 4 open solo
                wait 1
                show MainCanvas/LobbyCanvas
                wait 3
                show MainCanvas/LobbyCanvas
                click {LC}/DisconnectButton
                wait 0.1
                show MainCanvas
                quit");
            // Three lobby shows: before the remote rooms, one second after them, and three seconds
            // after that.
            string[][] lobby = HostRun.Shows(output, "show MainCanvas/LobbyCanvas");
            Assert.True(int.Parse(Texts(lobby[0], "pingText").Single()) > 0);
            // Players available stays 1 in all three shows, whatever rooms appear.
            Assert.Equal(new[] { "1", "1", "1" }, lobby.Select(b => Texts(b, "playersAvaiableNumber").Single()));
            // The in-room count still reads 0 one second after the rooms appear and 2 only at the
            // third show, so the figures refresh on a later cycle.
            Assert.Equal(new[] { "0", "0", "2" }, lobby.Select(b => Texts(b, "playersInRoomNumber").Single()));
            Assert.Equal("StartMenu", Fronts(output).Single());
        }

        [Fact]
        public void O5_RoomListRowsFollowRooms()
        {
            string output = HostRun.Run(Lobby + $@"
                remote room Vault 3 closed teams Scenario 2
                type {LC}/RoomNameInput Mine
                type {LC}/NumOfPlayersInput 5
                {Create}
                remote join Bob
                remote join Cid
                click {RC}/LeaveRoomButton
                wait 0.2
                show {Rows}
                remote leave Cid
                show {Rows}
                remote leave Bob
                show {Rows}
                quit");
            // Three row lists: after the player leaves Mine with Bob and Cid in it, after Cid
            // leaves, and after Bob leaves.
            string[][] lists = HostRun.Shows(output, "show " + Rows);
            // Rows are in list order: the remote room first, then the room this player made.
            Assert.Equal(new[] { "Vault", "Mine" }, Texts(lists[0], "_roomNameText"));
            // Counts read "players / max". Mine keeps Bob and Cid after the player leaves, so it
            // reads 2 / 5.
            Assert.Equal(new[] { "1 / 3", "2 / 5" }, Texts(lists[0], "countPlayersText"));
            Assert.Equal("Scenario 2", Texts(lists[0], "mapTextLabel")[0]);
            // The last word of each lock-icon line is enabled for the closed Vault and disabled
            // for the open Mine.
            Assert.Equal(new[] { "enabled", "disabled" }, lists[0].Where(l => l.Contains("/roomLockIcon: Image")).Select(l => l.Split(' ').Last()));
            // Cid's leaving drops Mine to 1 / 5.
            Assert.Equal(new[] { "1 / 3", "1 / 5" }, Texts(lists[1], "countPlayersText"));
            // With its last player gone, Mine leaves the list.
            Assert.Equal(new[] { "Vault" }, Texts(lists[2], "_roomNameText"));
        }

        [Fact]
        public void O6_ScenarioItemsPerLobbyJoinAndPick()
        {
            string output = HostRun.Run(Lobby + $@"
                show {Scenes}
                click {Scenes}/ScenarioItem(Clone)[1]
                {Create}
                show {RC}/mapTextLabel
                click {RC}/LeaveRoomButton
                wait 0.2
                show {Scenes}
                click {Scenes}/ScenarioItem(Clone)[0]
                {Create}
                show {RC}/mapTextLabel
                click {RC}/LeaveRoomButton
                wait 0.2
                click {LC}/DisconnectButton
                wait 0.1
                click ControlPanel/MainMenu/PlayOnlineButton
                click ControlPanel/PlayOnline/PlayButton
                wait 0.1
                show {Scenes}
                quit");
            string[] scenarios = { "Green Valley", "Sunset Dunes" };
            // The scenario list reads the same at first join, after leaving a room, and after
            // reconnecting.
            Assert.All(HostRun.Shows(output, "show " + Scenes), b => Assert.Equal(scenarios, Texts(b, null, "Item")));
            // The count check keeps Assert.All from passing on fewer shows than the script prints.
            Assert.Equal(3, HostRun.Shows(output, "show " + Scenes).Length);
            // Item [1] makes a room labelled "Scenario 2" and item [0] one labelled "Scenario 1".
            // The room label names the scenario by position, not by the item text.
            Assert.Equal(new[] { "Scenario 2", "Scenario 1" }, HostRun.Shows(output, "show MainCanvas/CurrentRoomCanvas/mapTextLabel").Select(b => Texts(b, "mapTextLabel").Single()));
        }

        [Fact]
        public void O7_CreateRoomWithNameMaxScenarioAndSolo()
        {
            string output = HostRun.Run(Lobby + $@"
                remote room Taken 4 open solo
                type {LC}/RoomNameInput Taken
                {Create}
                show MainCanvas
                type {LC}/RoomNameInput Duel
                click {Scenes}/ScenarioItem(Clone)[1]
                set {LC}/soloBattleToggle false
                {Create}
                show MainCanvas
                click MainCanvas/CurrentRoomWithTwoTeamsCanvas/LeaveRoomButton
                wait 0.2
                type {LC}/RoomNameInput Trio
                type {LC}/NumOfPlayersInput 3
                set {LC}/soloBattleToggle true
                {Create}
                show MainCanvas
                click {RC}/LeaveRoomButton
                wait 0.2
                remote room Clash 4 open teams
                wait 0.1
                click {Rows}/RoomListing(Clone)[1]
                click {SC}/StartButton
                wait 0.1
                click MainCanvas/CurrentRoomWithTwoTeamsCanvas/LeaveRoomButton
                wait 0.2
                show {LC}/soloBattleToggle
                type {LC}/RoomNameInput Solo
                {Create}
                show MainCanvas
                quit");
            // Four MainCanvas shows, one after each create.
            string[][] shows = HostRun.Shows(output, "show MainCanvas");
            // After a two-team room of another player's, the toggle still shows solo, and so is the room made then.
            Assert.Contains(LC + "/soloBattleToggle: Toggle on", HostRun.Shows(output, "show " + LC + "/soloBattleToggle")[0]);
            // A name already taken gives a notification, solo off gives the two-team room, and
            // Trio and Solo, with solo on, give the solo room.
            Assert.Equal(new[] { "MainNotificationCanvas", "CurrentRoomWithTwoTeamsCanvas", "CurrentRoomCanvas", "CurrentRoomCanvas" }, Fronts(output));
            Assert.Equal(Words().var_52_Notification_32766_Title, Texts(shows[0], "Title").Single());
            // The notification covers the lobby, which stays behind it.
            Assert.Equal("LobbyCanvas", Behind(shows[0]));
            // Returns the single text under path in the i-th MainCanvas show.
            string Shown(int i, string path) => Texts(shows[i], path).Single();
            Assert.Equal("Duel", Shown(1, "CurrentRoomWithTwoTeamsCanvas/roomNameTitle"));
            Assert.Equal("Scenario 2", Shown(1, "CurrentRoomWithTwoTeamsCanvas/mapTextLabel"));
            // Substring(4) of "1 / 4" is "4", the room's maximum; this holds only while the player
            // count has one digit. With no count typed, that maximum must lie from 2 to 6.
            Assert.InRange(int.Parse(Shown(1, "CurrentRoomWithTwoTeamsCanvas/countPlayersText").Substring(4)), 2, 6);
            Assert.Equal("Trio", Shown(2, "CurrentRoomCanvas/roomNameTitle"));
            // The typed count 3 becomes the maximum, with only this player in the room.
            Assert.Equal("1 / 3", Shown(2, "CurrentRoomCanvas/countPlayersText"));
        }

        [Fact]
        public void O8_JoinRoomFromRowWithRefusals()
        {
            string output = HostRun.Run(Lobby + $@"
                remote room Shut 4 closed solo
                remote room Tiny 1 open solo
                remote room Arena 4 open solo
                remote room Hall 4 open solo
                wait 0.1
                click {Rows}/RoomListing(Clone)[0]
                show {Note}
                click {Rows}/RoomListing(Clone)[1]
                show {Note}
                click {Rows}/RoomListing(Clone)[2]
                show MainCanvas
                remote close Arena
                click {SC}/StartButton
                wait 0.1
                show MainCanvas
                click {Rows}/RoomListing(Clone)[3]
                click {SC}/StartButton
                wait 0.1
                show MainCanvas/CurrentRoomCanvas
                quit");
            GameWords words = Words();
            // Two notification shows: after clicking row [0], Shut, and row [1], Tiny.
            string[][] notes = HostRun.Shows(output, "show " + Note);
            Assert.Equal(words.var_54_Notification_32764_Title, Texts(notes[0], "Title").Single());
            // The closed room and the one-seat room are refused with different notification
            // titles.
            Assert.Equal(words.var_56_Notification_32765_Title, Texts(notes[1], "Title").Single());
            // The open row leads to the character choice; Arena closes before Start, so the join is refused.
            Assert.Equal(new[] { "SelectCharacter", "MainNotificationCanvas" }, Fronts(output));
            // The second MainCanvas show, taken after Start on Arena once it was closed.
            string[] refused = HostRun.Shows(output, "show MainCanvas")[1];
            Assert.Equal(words.var_54_Notification_32764_Title, Texts(refused, "Title").Single());
            Assert.Equal("LobbyCanvas", Behind(refused));
            string[] room = HostRun.Shows(output, "show " + RC)[0];
            Assert.Equal(new[] { "Hall" }, Texts(room, "roomNameTitle"));
            // Hall reads 2 / 4 once this player has joined.
            Assert.Equal(new[] { "2 / 4" }, Texts(room, "countPlayersText"));
        }

        [Fact]
        public void O9_CharacterPickPreviewAndBack()
        {
            string output = HostRun.Run(Lobby + $@"
                remote room Arena 4 open solo
                wait 0.1
                click {Rows}/RoomListing(Clone)[0]
                show {SC}/SelectCharacter_CustomText/CharacterList
                click {SC}/SelectCharacter_CustomText/CharacterList/CharacterItem(Clone)[0]
                click {SC}/SelectCharacter_CustomText/CharacterList/CharacterItem(Clone)[1]
                show Managers/CharacterPreviewSpot
                click {SC}/BackButton
                show MainCanvas
                type {LC}/RoomNameInput Mine
                {Create}
                show {RC}/roomNameTitle
                quit");
            Assert.Equal(new[] { "Mage", "Warrior" }, Texts(HostRun.Shows(output, "show MainCanvas/SelectCharacter/SelectCharacter_CustomText/CharacterList")[0], null, "Item"));
            // Both items are clicked, yet only the last pick's clone sits in the preview spot, so
            // each pick replaces the earlier preview.
            string[] spot = HostRun.Shows(output, "show Managers/CharacterPreviewSpot")[0];
            Assert.Equal(new[] { "Warrior(Clone)" }, Children(spot, "Managers/CharacterPreviewSpot"));
            // Back from the character choice returns the lobby to the front.
            Assert.Equal("LobbyCanvas", Fronts(output).Single());
            // Back forgot Arena: Start creates the new room instead of joining.
            Assert.Contains("MainCanvas/CurrentRoomCanvas/roomNameTitle: Text \"Mine\"", output);
        }

        [Fact]
        public void O10_SpellBookPicksAndSlots()
        {
            string output = HostRun.Run(Lobby + $@"
                click {LC}/SpellBookButton
                show MainCanvas
                click MainCanvas/SpellBookCanvas/basicSpells/Fireball
                show MainCanvas/SpellBookCanvas
                click MainCanvas/SpellBookCanvas/basicSpells/Ice Shard
                show MainCanvas/SpellBookCanvas
                click MainCanvas/SpellBookCanvas/BackButton
                show MainCanvas
                quit");
            Assert.Equal(new[] { "SpellBookCanvas", "LobbyCanvas" }, Fronts(output));
            // The categories under SpellBookCanvas, in the same order as Slot1 to Slot6.
            string[] categories = { "weaponSpells", "basicSpells", "superSpells", "basicShields", "healingSpells", "advancedShields" };
            string[] book = HostRun.Shows(output, "show MainCanvas")[0];
            // Reads slot i + 1's sprite. From "Slot2: Image sprite=Ice Shard fill=1.00 enabled",
            // Split('=')[1] is "Ice Shard fill", and the Replace leaves "Ice Shard". Single
            // requires exactly one such line.
            string Slot(string[] b, int i) => b.Single(l => l.StartsWith("MainCanvas/SpellBookCanvas/SelectedSpells/Slot" + (i + 1) + ": Image sprite=")).Split('=')[1].Replace(" fill", "");
            for (int i = 0; i < 6; i++)
            {
                // A category's spells are its printed children, minus its title.
                string[] spells = Children(book, "MainCanvas/SpellBookCanvas/" + categories[i]).Where(n => !n.EndsWith("Title")).ToArray();
                Assert.True(spells.Length >= 2);
                // Each slot starts filled with a spell from its own category.
                Assert.Contains(Slot(book, i), spells);
            }
            // Each click takes its category's slot only, and fills the info panel.
            foreach ((string[] after, string spell) in HostRun.Shows(output, "show MainCanvas/SpellBookCanvas").Zip(new[] { "Fireball", "Ice Shard" }))
            {
                // Fireball and Ice Shard both sit in basicSpells, the second category, so only
                // Slot2 changes and the other five keep their first values.
                Assert.Equal(new[] { Slot(book, 0), spell, Slot(book, 2), Slot(book, 3), Slot(book, 4), Slot(book, 5) }, Enumerable.Range(0, 6).Select(i => Slot(after, i)));
                Assert.Contains("MainCanvas/SpellBookCanvas/InfoPanel/spell_infoPanel_image: Image sprite=" + spell + " fill=1.00 enabled", after);
                Assert.Equal(spell, Texts(after, "spell_infoPanel_name").Single());
                // The description text only has to be non-empty, since its wording is not fixed
                // here.
                Assert.NotEqual("", Texts(after, "spell_infoPanel_text").Single());
            }
        }
    }
}
