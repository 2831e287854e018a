// The Launcher scene's online jobs (JOBS.md "Online", O1 to O10), each run through the host as a player would,
// against the in-process Photon server stand-in; other players' rooms come from the host's `remote` commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Com.Teltara.MagicaeMundi.Tests
{
    public class OnlineJobs
    {
        const string Lobby = "click ControlPanel/Language/EnglishButton\nclick ControlPanel/MainMenu/PlayOnlineButton\nclick ControlPanel/PlayOnline/PlayButton\nwait 0.1\n";
        const string Regions = "ControlPanel/PlayOnline/SelectRegion_CustomText/RegionList";
        const string Rows = "MainCanvas/LobbyCanvas/RoomList";
        const string Scenes = "MainCanvas/LobbyCanvas/SelectScene_CustomText/SceneList";
        const string Note = "MainCanvas/MainNotificationCanvas/Notification/";
        const string Create = "click MainCanvas/LobbyCanvas/CreateRoomButton\nclick MainCanvas/SelectCharacter/StartButton\nwait 0.1\n";

        /// <summary>The lines printed by each run of `command`.</summary>
        static string[][] Shows(string output, string command)
        {
            return output.Split("> " + command + "\n").Skip(1).Select(b => b.Split('\n').TakeWhile(l => l != "" && !l.StartsWith("> ")).ToArray()).ToArray();
        }

        /// <summary>The active children of path printed in a block, in sibling order.</summary>
        static string[] Children(string[] block, string path)
        {
            return block.Where(l => l.StartsWith(path + "/")).Select(l => l.Substring(path.Length + 1).Split(':', '/')[0]).Distinct().ToArray();
        }

        /// <summary>The front menu (the last child of MainCanvas printed) after each `show MainCanvas`.</summary>
        static string[] Fronts(string output)
        {
            return Shows(output, "show MainCanvas").Select(b => Children(b, "MainCanvas").Last()).ToArray();
        }

        /// <summary>The texts shown by the children named `name` in a block, in order.</summary>
        static string[] Texts(string[] block, string name)
        {
            return block.Where(l => l.Contains("/" + name + ": Text \"")).Select(l => l.Substring(l.IndexOf(": Text \"") + 8).TrimEnd('"')).ToArray();
        }

        static string[] Items(string[] block)
        {
            return block.Where(l => l.Contains(": Item \"")).Select(l => l.Substring(l.IndexOf(": Item \"") + 8).TrimEnd('"')).ToArray();
        }

        static GameWords Words(Action<GameWords> language)
        {
            GameWords words = new GameObject("words").AddComponent<GameWords>();
            language(words);
            return words;
        }

        static string[] RegionWords(GameWords w)
        {
            return new[] { w.var_60_PhotonRegion_USA_WEST, w.var_61_PhotonRegion_USA_EAST, w.var_62_PhotonRegion_SOUTH_KOREA, w.var_63_PhotonRegion_SOUTH_AMERICA,
                w.var_64_PhotonRegion_RUSSIA_EAST, w.var_65_PhotonRegion_RUSSIA, w.var_66_PhotonRegion_JAPAN, w.var_67_PhotonRegion_INDIA, w.var_68_PhotonRegion_EUROPE,
                w.var_69_PhotonRegion_CANADA_EAST, w.var_70_PhotonRegion_AUSTRALIA, w.var_71_PhotonRegion_ASIA };
        }

        [Fact]
        public void O1_RegionsInLanguageRebuiltAndPickStored()
        {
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
            string[][] lists = Shows(output, "show " + Regions);
            Assert.Equal(RegionWords(Words(w => w.SetLanguageToSpanish())), Items(lists[0]));
            string[] english = RegionWords(Words(w => w.SetLanguageToEnglish()));
            Assert.Equal(english, Items(lists[1]));
            Assert.Equal(english, Texts(lists[1], "Text"));
            Assert.Contains("SelectRegion_CustomText: Dropdown \"" + english[6] + "\"", output);
            Assert.Contains("log: Connected to the master server of region jp,", output);
        }

        [Fact]
        public void O2_PlayConnectsToBestOrPickedRegionAndSetsPing()
        {
            string output = HostRun.Run(@"
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/PlayOnlineButton
                click ControlPanel/PlayOnline/PlayButton
                show MainCanvas
                wait 0.1
                show MainCanvas
                click MainCanvas/LobbyCanvas/DisconnectButton
                wait 0.1
                click ControlPanel/MainMenu/PlayOnlineButton
                click ControlPanel/PlayOnline/SelectRegion_CustomText/RegionList/RegionItem(Clone)[10]
                click ControlPanel/PlayOnline/PlayButton
                wait 0.1
                click MainCanvas/LobbyCanvas/CreateRoomButton
                click MainCanvas/SelectCharacter/StartButton
                wait 0.1
                click MainCanvas/CurrentRoomCanvas/StartMatchButton
                wait 1
                hold Tab
                show MainCanvas/BattleResultsCanvas/Results
                release Tab
                quit");
            Assert.Equal(new[] { "LoadingCanvas", "LobbyCanvas" }, Fronts(output));
            string[] connections = output.Split('\n').Where(l => l.StartsWith("log: Connected to the master server")).ToArray();
            Assert.Equal(2, connections.Length);
            Assert.StartsWith("log: Connected to the master server of region eu (best region),", connections[0]);
            Assert.StartsWith("log: Connected to the master server of region au,", connections[1]);
            // The results' ping column reads the player's "Ping" property.
            string ping = Texts(Shows(output, "show MainCanvas/BattleResultsCanvas/Results")[0], "playerPing").Single();
            Assert.True(int.Parse(ping) > 0, ping);
        }

        [Fact]
        public void O3_SteamSignInWithHexTicketAndSteamName()
        {
            string output = HostRun.Run($@"
                click ControlPanel/Language/EnglishButton
                click ControlPanel/MainMenu/PlayOnlineButton
                click ControlPanel/PlayOnline/SelectRegion_CustomText/RegionList/RegionItem(Clone)[8]
                click ControlPanel/PlayOnline/PlayButton
                wait 0.1
                {Create}
                show MainCanvas/CurrentRoomCanvas/Players
                quit", null, "--steam");
            // The server stand-in refuses a Steam sign-in without a "ticket" of hex digits.
            Assert.Contains("log: Connected to the master server of region eu, authentication: Steam.", output);
            Assert.DoesNotContain("log: PRINT", output);
            Assert.Equal("Player: " + Environment.UserName, Texts(Shows(output, "show MainCanvas/CurrentRoomCanvas/Players")[0], "playerName").Single());
        }

        [Fact]
        public void O4_LobbyFiguresRefreshAndDisconnect()
        {
            string output = HostRun.Run(Lobby + @"
                show MainCanvas/LobbyCanvas
                remote room Arena 4 open solo
                remote room Vault 4 open solo
                wait 1
                show MainCanvas/LobbyCanvas
                wait 3
                show MainCanvas/LobbyCanvas
                click MainCanvas/LobbyCanvas/DisconnectButton
                wait 0.1
                show MainCanvas
                quit");
            string[][] lobby = Shows(output, "show MainCanvas/LobbyCanvas");
            Assert.True(int.Parse(Texts(lobby[0], "pingText").Single()) > 0);
            Assert.Equal(new[] { "1", "1", "1" }, lobby.Select(b => Texts(b, "playersAvaiableNumber").Single()));
            Assert.Equal(new[] { "0", "0", "2" }, lobby.Select(b => Texts(b, "playersInRoomNumber").Single()));
            Assert.Equal("StartMenu", Fronts(output).Single());
        }

        [Fact]
        public void O5_RoomListRowsFollowRooms()
        {
            string output = HostRun.Run(Lobby + $@"
                remote room Vault 3 closed teams Scenario 2
                type MainCanvas/LobbyCanvas/RoomNameInput Mine
                type MainCanvas/LobbyCanvas/NumOfPlayersInput 5
                {Create}
                remote join Bob
                remote join Cid
                click MainCanvas/CurrentRoomCanvas/LeaveRoomButton
                wait 0.2
                show {Rows}
                remote leave Cid
                show {Rows}
                remote leave Bob
                show {Rows}
                quit");
            string[][] lists = Shows(output, "show " + Rows);
            Assert.Equal(new[] { "Vault", "Mine" }, Texts(lists[0], "_roomNameText"));
            Assert.Equal(new[] { "1 / 3", "2 / 5" }, Texts(lists[0], "countPlayersText"));
            Assert.Equal("Scenario 2", Texts(lists[0], "mapTextLabel")[0]);
            Assert.Equal(new[] { "enabled", "disabled" }, lists[0].Where(l => l.Contains("/roomLockIcon: Image")).Select(l => l.Split(' ').Last()));
            Assert.Equal(new[] { "1 / 3", "1 / 5" }, Texts(lists[1], "countPlayersText"));
            Assert.Equal(new[] { "Vault" }, Texts(lists[2], "_roomNameText"));
        }

        [Fact]
        public void O6_ScenarioItemsPerLobbyJoinAndPick()
        {
            string output = HostRun.Run(Lobby + $@"
                show {Scenes}
                click {Scenes}/ScenarioItem(Clone)[1]
                {Create}
                show MainCanvas/CurrentRoomCanvas/mapTextLabel
                click MainCanvas/CurrentRoomCanvas/LeaveRoomButton
                wait 0.2
                show {Scenes}
                click {Scenes}/ScenarioItem(Clone)[0]
                {Create}
                show MainCanvas/CurrentRoomCanvas/mapTextLabel
                click MainCanvas/CurrentRoomCanvas/LeaveRoomButton
                wait 0.2
                click MainCanvas/LobbyCanvas/DisconnectButton
                wait 0.1
                click ControlPanel/MainMenu/PlayOnlineButton
                click ControlPanel/PlayOnline/PlayButton
                wait 0.1
                show {Scenes}
                quit");
            string[] scenarios = { "Green Valley", "Sunset Dunes" };
            Assert.All(Shows(output, "show " + Scenes), b => Assert.Equal(scenarios, Items(b)));
            Assert.Equal(3, Shows(output, "show " + Scenes).Length);
            Assert.Equal(new[] { "Scenario 2", "Scenario 1" }, Shows(output, "show MainCanvas/CurrentRoomCanvas/mapTextLabel").Select(b => Texts(b, "mapTextLabel").Single()));
        }

        [Fact]
        public void O7_CreateRoomWithNameMaxScenarioAndSolo()
        {
            string output = HostRun.Run(Lobby + $@"
                remote room Taken 4 open solo
                type MainCanvas/LobbyCanvas/RoomNameInput Taken
                {Create}
                show MainCanvas
                type MainCanvas/LobbyCanvas/RoomNameInput Duel
                click {Scenes}/ScenarioItem(Clone)[1]
                set MainCanvas/LobbyCanvas/soloBattleToggle false
                {Create}
                show MainCanvas
                click MainCanvas/CurrentRoomWithTwoTeamsCanvas/LeaveRoomButton
                wait 0.2
                type MainCanvas/LobbyCanvas/RoomNameInput Trio
                type MainCanvas/LobbyCanvas/NumOfPlayersInput 3
                set MainCanvas/LobbyCanvas/soloBattleToggle true
                {Create}
                show MainCanvas
                quit");
            GameWords words = Words(w => w.SetLanguageToEnglish());
            string[][] shows = Shows(output, "show MainCanvas");
            Assert.Equal(new[] { "MainNotificationCanvas", "CurrentRoomWithTwoTeamsCanvas", "CurrentRoomCanvas" }, Fronts(output));
            Assert.Contains(Note + "Title: Text \"" + words.var_52_Notification_32766_Title + "\"", shows[0]);
            Assert.Equal("LobbyCanvas", Children(shows[0], "MainCanvas").Reverse().ElementAt(1));

            string[] teams = shows[1].Where(l => l.StartsWith("MainCanvas/CurrentRoomWithTwoTeamsCanvas/")).ToArray();
            Assert.Equal(new[] { "Duel" }, Texts(teams, "roomNameTitle"));
            Assert.Equal(new[] { "Scenario 2" }, Texts(teams, "mapTextLabel"));
            int max = int.Parse(Texts(teams, "countPlayersText").Single().Substring(4));
            Assert.InRange(max, 2, 6);

            string[] solo = shows[2].Where(l => l.StartsWith("MainCanvas/CurrentRoomCanvas/")).ToArray();
            Assert.Equal(new[] { "Trio" }, Texts(solo, "roomNameTitle"));
            Assert.Equal(new[] { "1 / 3" }, Texts(solo, "countPlayersText"));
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
                show {Note.TrimEnd('/')}
                click {Rows}/RoomListing(Clone)[1]
                show {Note.TrimEnd('/')}
                click {Rows}/RoomListing(Clone)[2]
                show MainCanvas
                remote close Arena
                click MainCanvas/SelectCharacter/StartButton
                wait 0.1
                show MainCanvas
                click {Rows}/RoomListing(Clone)[3]
                click MainCanvas/SelectCharacter/StartButton
                wait 0.1
                show MainCanvas/CurrentRoomCanvas
                quit");
            GameWords words = Words(w => w.SetLanguageToEnglish());
            string[][] notes = Shows(output, "show " + Note.TrimEnd('/'));
            Assert.Contains(Note + "Title: Text \"" + words.var_54_Notification_32764_Title + "\"", notes[0]);
            Assert.Contains(Note + "Title: Text \"" + words.var_56_Notification_32765_Title + "\"", notes[1]);
            // The open row leads to the character choice; Arena closes before Start, so the join is refused.
            Assert.Equal(new[] { "SelectCharacter", "MainNotificationCanvas" }, Fronts(output));
            string[] refused = Shows(output, "show MainCanvas")[1];
            Assert.Contains(Note + "Title: Text \"" + words.var_54_Notification_32764_Title + "\"", refused);
            Assert.Equal("LobbyCanvas", Children(refused, "MainCanvas").Reverse().ElementAt(1));
            string[] room = Shows(output, "show MainCanvas/CurrentRoomCanvas")[0];
            Assert.Equal(new[] { "Hall" }, Texts(room, "roomNameTitle"));
            Assert.Equal(new[] { "2 / 4" }, Texts(room, "countPlayersText"));
        }

        [Fact]
        public void O9_CharacterPickPreviewAndBack()
        {
            string output = HostRun.Run(Lobby + $@"
                remote room Arena 4 open solo
                wait 0.1
                click {Rows}/RoomListing(Clone)[0]
                show MainCanvas/SelectCharacter/SelectCharacter_CustomText/CharacterList
                click MainCanvas/SelectCharacter/SelectCharacter_CustomText/CharacterList/CharacterItem(Clone)[0]
                click MainCanvas/SelectCharacter/SelectCharacter_CustomText/CharacterList/CharacterItem(Clone)[1]
                show Managers/CharacterPreviewSpot
                click MainCanvas/SelectCharacter/BackButton
                show MainCanvas
                type MainCanvas/LobbyCanvas/RoomNameInput Mine
                {Create}
                show MainCanvas/CurrentRoomCanvas/roomNameTitle
                quit");
            Assert.Equal(new[] { "Mage", "Warrior" }, Items(Shows(output, "show MainCanvas/SelectCharacter/SelectCharacter_CustomText/CharacterList")[0]));
            string[] spot = Shows(output, "show Managers/CharacterPreviewSpot")[0];
            Assert.Equal(new[] { "Warrior(Clone)" }, Children(spot, "Managers/CharacterPreviewSpot"));
            Assert.Equal("LobbyCanvas", Fronts(output).Single());
            // Back forgot Arena: Start creates the new room instead of joining.
            Assert.Contains("MainCanvas/CurrentRoomCanvas/roomNameTitle: Text \"Mine\"", output);
        }

        [Fact]
        public void O10_SpellBookPicksAndSlots()
        {
            string output = HostRun.Run(Lobby + @"
                click MainCanvas/LobbyCanvas/SpellBookButton
                show MainCanvas
                click MainCanvas/SpellBookCanvas/basicSpells/Ice Shard
                show MainCanvas/SpellBookCanvas
                click MainCanvas/SpellBookCanvas/BackButton
                show MainCanvas
                quit");
            Assert.Equal(new[] { "SpellBookCanvas", "LobbyCanvas" }, Fronts(output));
            string[] categories = { "weaponSpells", "basicSpells", "superSpells", "basicShields", "healingSpells", "advancedShields" };
            string[] book = Shows(output, "show MainCanvas")[0];
            string Slot(string[] b, int i) => b.Single(l => l.StartsWith("MainCanvas/SpellBookCanvas/SelectedSpells/Slot" + (i + 1) + ": Image sprite=")).Split('=')[1].Replace(" fill", "");
            for (int i = 0; i < 6; i++)
            {
                string[] spells = book.Where(l => l.StartsWith("MainCanvas/SpellBookCanvas/" + categories[i] + "/") && l.EndsWith(": Button")).Select(l => l.Split('/')[3].Split(':')[0]).ToArray();
                Assert.True(spells.Length >= 2);
                Assert.Contains(Slot(book, i), spells);
            }
            string[] after = Shows(output, "show MainCanvas/SpellBookCanvas")[0];
            Assert.Equal("Ice Shard", Slot(after, 1));
            Assert.Equal(new[] { 0, 2, 3, 4, 5 }.Select(i => Slot(book, i)), new[] { 0, 2, 3, 4, 5 }.Select(i => Slot(after, i)));
            Assert.Contains("MainCanvas/SpellBookCanvas/InfoPanel/spell_infoPanel_image: Image sprite=Ice Shard fill=1.00 enabled", after);
            Assert.Equal("Ice Shard", Texts(after, "spell_infoPanel_name").Single());
            Assert.NotEqual("", Texts(after, "spell_infoPanel_text").Single());
        }
    }
}
